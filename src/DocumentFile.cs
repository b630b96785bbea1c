using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace SelraRio
{
    /// <summary>
    /// Holds a document's text, path and saved state. It watches its file on disk for writes.
    /// </summary>
    public class DocumentFile
    {
        protected bool m_Saving;
        private ProjectInfo m_Project;
        private bool m_FileSystemReportsChange;

        private string m_Alias = string.Empty;
        private string m_FilePath = string.Empty;
        private string m_Text = string.Empty;
        private bool m_IsSaved = true;
        private List<DocumentFile> m_ChildDocuments = new List<DocumentFile>();

        /// <summary>
        /// Watches only LastWrite of the single file named by Path.
        /// </summary>
        private FileSystemWatcher fsw = new FileSystemWatcher();
        private DateTime m_FileLastModified = DateTime.MinValue;

        public string Alias
        {
            get { return m_Alias; }
            set { m_Alias = value; }
        }

        /// <summary>
        /// DocumentPathChanged is raised only on a real change, but the watcher is re-aimed and
        /// enabled on every assignment. Mono's watcher keeps the file it was started with, so a
        /// real change stops it first; a save to the same file does not, lest the restart drop
        /// the event of the save's own write.
        /// </summary>
        public string Path
        {
            get { return m_FilePath; }
            set
            {
                if (m_FilePath != value)
                {
                    m_FilePath = value;
                    fsw.EnableRaisingEvents = false;
                    OnDocumentPathChanged(EventArgs.Empty);
                }
                fsw.Path = System.IO.Path.GetDirectoryName(value);
                fsw.Filter = System.IO.Path.GetFileName(value);
                fsw.EnableRaisingEvents = true;
            }
        }

        public bool IsSaved
        {
            get { return m_IsSaved; }
            set { m_IsSaved = value; }
        }

        public ProjectInfo Project
        {
            get { return m_Project; }
            set { m_Project = value; }
        }

        public virtual string Text
        {
            get { return m_Text; }
            // Any assignment marks the document unsaved and raises DocumentChanged.
            set { m_Text = value; m_IsSaved = false; OnDocumentChanged(EventArgs.Empty); }
        }

        public virtual string OriginalText
        {
            get { return string.Empty; }
        }

        public event EventHandler DocumentChanged;

        protected virtual void OnDocumentChanged(EventArgs e)
        {
            IsSaved = false;
            if (DocumentChanged != null)
                DocumentChanged(this, e);
        }

        public bool FileSystemReportsChange
        {
            get { return m_FileSystemReportsChange; }
            set { m_FileSystemReportsChange = value; }
        }

        public event EventHandler DocumentLoaded;

        protected virtual void OnDocumentLoaded(EventArgs e)
        {
            if (DocumentLoaded != null)
                DocumentLoaded(this, e);
        }

        public event EventHandler DocumentPathChanged;

        protected virtual void OnDocumentPathChanged(EventArgs e)
        {
            if (DocumentPathChanged != null)
                DocumentPathChanged(this, e);
        }

        public event DocumentFileSavingEventHandler DocumentFileSaving;

        protected virtual void OnDocumentFileSavingEventHandler(DocumentFileSavingEventArgs e)
        {
            if (DocumentFileSaving != null)
                DocumentFileSaving(this, e);
        }

        public DocumentFile()
        {
            fsw.NotifyFilter = NotifyFilters.LastWrite;
            fsw.Changed += new FileSystemEventHandler(fsw_Changed);
        }

        public DocumentFile(string path, string alias) : this()
        {
            this.Path = path;
            this.Alias = alias;
        }

        /// <summary>
        /// One write can raise several events. Only a write time later than the stored one counts,
        /// and the stored time is pushed one second ahead. A write at time t stores t + 1 s, so
        /// events up to then are dropped. Any event ends a save, a dropped one too, since the
        /// write of a second save within that second is dropped. With no SynchronizingObject set,
        /// this runs on a thread-pool thread.
        /// </summary>
        private void fsw_Changed(object sender, FileSystemEventArgs e)
        {
            System.IO.FileInfo info = new System.IO.FileInfo(e.FullPath);
            if (info.LastWriteTime > m_FileLastModified)
            {
                m_FileLastModified = info.LastWriteTime.AddSeconds(1);
                // The first counted event after Save is this document's own write. It is not
                // flagged as an outside change.
                if (!m_Saving)
                {
                    m_FileSystemReportsChange = true;
                }
            }
            m_Saving = false;
        }

        /// <summary>
        /// Reads the whole file as UTF-8, the encoding Save writes. The field is set directly
        /// and DocumentChanged is raised. IsSaved is set last, because raising DocumentChanged
        /// marks the document unsaved.
        /// </summary>
        public virtual void Load(string file)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(file, FileMode.Open);
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8);
                m_Text = sr.ReadToEnd();
                sr.Close();
                Path = file;
                OnDocumentChanged(EventArgs.Empty);
                OnDocumentLoaded(EventArgs.Empty);
                IsSaved = true;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// DocumentFileSaving handlers may replace the text before it is written. m_Saving is set
        /// first so the watcher ignores this write; only when the watcher already watches file,
        /// since a write to a new path is never seen. On failure it is reset and the exception
        /// rethrown.
        /// </summary>
        public virtual void Save(string file)
        {
            FileStream fs = null;

            try
            {
                m_Saving = file == Path;
                DocumentFileSavingEventArgs e = new DocumentFileSavingEventArgs(m_Text);
                OnDocumentFileSavingEventHandler(e);
                // This assignment marks the document unsaved, so IsSaved is set only after the
                // write succeeds.
                this.Text = e.TextToSave;

                // Creates the file or truncates an existing one. The StreamWriter uses its default
                // UTF-8 encoding, the encoding Load reads with.
                fs = new FileStream(file, FileMode.Create);
                StreamWriter writer = new StreamWriter(fs);
                writer.Write(m_Text);
                writer.Close();
                this.IsSaved = true;
                this.Path = file;
                // The disk now matches the text, so any pending outside-change flag is dropped.
                FileSystemReportsChange = false;
            }
            catch (Exception gEx)
            {
                m_Saving = false;
                throw gEx;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
    }
}
