/*
 * Keeps a project's name and file list in memory and moves them to and from an XML file. Open
 * reads the root's name attribute and each file element, builds a ProjectFile per element and adds
 * it through AddFile, so loaded files and added files follow the same duplicate rule. Save writes
 * the list back in list order to the path given at construction. Open passes the path it loaded to
 * the constructor, so a project that is opened and then saved goes back to the same file.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SelraRio
{
    /// <summary>
    /// A project: a name and a list of files, kept in an .aspproj XML file as
    /// &lt;project name="..."&gt;&lt;file path="..." alias="..." type="..."/&gt;&lt;/project&gt;.
    /// </summary>
    public class ProjectInfo
    {
        #region Fields

        private string m_Path;
        private string m_ProjectName;
        /// <summary>
        /// Documents hands out this list itself, so callers can add to it directly and skip the
        /// path check that AddFile makes.
        /// </summary>
        private List<ProjectFile> m_Documents = new List<ProjectFile>();

        #endregion

        #region Constructors

        public ProjectInfo(string path, string projectName)
        {
            m_Path = path;
            m_ProjectName = projectName;
        }

        #endregion

        #region Properties

        public string Path
        {
            get { return m_Path; }
        }

        public string ProjectName
        {
            get { return m_ProjectName; }
            set { m_ProjectName = value; }
        }

        public List<ProjectFile> Documents
        {
            get { return m_Documents; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads a project back from the file that Save wrote.
        /// </summary>
        public static ProjectInfo Open(string path)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, a DTD or external entity named by the file is not fetched while
            // loading.
            doc.XmlResolver = null;
            doc.Load(path);
            ProjectInfo project = new ProjectInfo(path, doc.DocumentElement.GetAttribute("name"));
            // GetElementsByTagName finds file elements at any depth under the root, not only
            // direct children.
            foreach (XmlElement el in doc.DocumentElement.GetElementsByTagName("file"))
            {
                // A type attribute that is missing or is not a FileType member name makes
                // Enum.Parse throw, and the whole open fails.
                ProjectFile pf = new ProjectFile(el.GetAttribute("path"),
                    (FileType)Enum.Parse(typeof(FileType), el.GetAttribute("type")));
                // A missing alias attribute reads as empty text, which matches the Alias default.
                pf.Alias = el.GetAttribute("alias");
                project.AddFile(pf);
            }
            return project;
        }

        /// <summary>
        /// A file whose path is already in the project is not added twice.
        /// </summary>
        public void AddFile(ProjectFile file)
        {
            foreach (ProjectFile pf in m_Documents)
            {
                // Paths are compared ignoring case, so C:\A.xml and c:\a.xml count as one file,
                // and the one added first is kept.
                if (String.Compare(pf.Path, file.Path, true) == 0) return;
            }
            m_Documents.Add(file);
        }

        public void RemoveFile(ProjectFile file)
        {
            // Removes by reference, not by path, so a different ProjectFile instance with an equal
            // path is not removed.
            m_Documents.Remove(file);
        }

        /// <summary>
        /// A closed document no longer belongs to the project; the file stays in it.
        /// </summary>
        public void CloseFile(DocumentFile document)
        {
            document.Project = null;
        }

        public void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("project");
            root.SetAttribute("name", m_ProjectName);
            doc.AppendChild(root);
            foreach (ProjectFile pf in m_Documents)
            {
                XmlElement el = doc.CreateElement("file");
                el.SetAttribute("path", pf.Path);
                // Alias is never null here, since its setter turns null into empty text.
                el.SetAttribute("alias", pf.Alias);
                el.SetAttribute("type", pf.FileType.ToString());
                root.AppendChild(el);
            }
            doc.Save(m_Path);
        }

        #endregion
    }

    /// <summary>
    /// A file of a project.
    /// </summary>
    public class ProjectFile
    {
        #region Fields

        private string m_Path;
        private string m_Alias = string.Empty;
        private FileType m_FileType;

        #endregion

        public ProjectFile(string path, FileType fileType)
        {
            m_Path = path;
            m_FileType = fileType;
        }

        #region Properties

        public string Path
        {
            get { return m_Path; }
        }

        public string Alias
        {
            get { return m_Alias; }
            set { m_Alias = value ?? string.Empty; }
        }

        public FileType FileType
        {
            get { return m_FileType; }
        }

        public bool FileExists
        {
            // Checked on disk each time it is read; nothing is cached.
            get { return System.IO.File.Exists(m_Path); }
        }

        #endregion
    }
}
