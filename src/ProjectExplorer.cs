/*
 * A dockable panel that shows the current project as a tree: a root node named after the project,
 * with one child per document. DrawTreeView rebuilds the tree and m_DocsNodes together, and
 * SelectedItem uses that list to map nodes back to ProjectFile objects. Menu commands for adding,
 * opening and excluding files only raise events for the host to handle. Renaming the project and
 * dropping files are handled here, and both save the project directly. The context menu decides
 * which node it is on from the node's icon index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace SelraRio
{
    public class ProjectExplorer : DockContent
	{
        /// <summary>
        /// Each kind of node has a loaded icon at an even index and its unloaded twin at the next
        /// odd index, matching the image list order. DrawTreeView relies on this to get the
        /// unloaded icon by adding one.
        /// </summary>
        private const int ICON_PROJECT_LOAD = 0;
        private const int ICON_PROJECT_UNLOAD = 1;
        private const int ICON_XMLFILE_LOAD = 2;
        private const int ICON_XMLFILE_UNLOAD = 3;
        private const int ICON_TEXTFILE_LOAD = 4;
        private const int ICON_TEXTFILE_UNLOAD = 5;
        private const int ICON_CONFIGFILE_LOAD = 6;
        private const int ICON_CONFIGFILE_UNLOAD = 7;

        public ProjectInfo Project
        {
            get
            {
                return m_CurrentProject;
            }

            set
            {
                // A redraw happens only when a different reference is assigned, so reassigning the
                // same object does not refresh the tree.
                if (m_CurrentProject != value)
                {
                    m_CurrentProject = value;
                    DrawTreeView();
                }
            }
        }

        public ProjectFile SelectedItem
        {
            get
            {
                // The project root and the placeholder node have no pair, so selecting them also
                // gives null.
                if (m_DocsNodes.Count == 0 || projectTreeView.SelectedNode == null) return null;

                foreach (DocumentNodePair pair in m_DocsNodes)
                {
                    if (pair.TreeNode == projectTreeView.SelectedNode)
                    {
                        return pair.ProjectFile;
                    }
                }

                return null;
            }

            set
            {
                // If no pair holds the given file, including when null is passed, the current
                // selection is left as it is.
                foreach (DocumentNodePair pair in m_DocsNodes)
                {
                    if (pair.ProjectFile == value)
                    {
                        projectTreeView.SelectedNode = pair.TreeNode;
                        break;
                    }
                }
            }
        }

        private ProjectInfo m_CurrentProject = null;
        private bool m_RenameClicked = false;

        //	Triggered after clicking on {"Add New File"}
        public event EventHandler AddNewFileClicked;

        //	Triggered after clicking on {"Open"}
        public event EventHandler OpenFileClicked;

        //	Triggered after clicking on {"Add Existing File"}
        public event EventHandler AddExistingFileClicked;

        //	Triggered after clicking on {"Exclude from Project"}
        public event EventHandler ExcludeFromProjectClicked;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView projectTreeView;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenuStrip projContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addNewFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addExistingFileToProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem excludeFromProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;

        /// <summary>
        /// Pairs each document node with its file, in project order. The list is cleared and
        /// refilled on every redraw, so the TreeNode references in it are valid only until the next
        /// DrawTreeView.
        /// </summary>
        private List<DocumentNodePair> m_DocsNodes = new List<DocumentNodePair>();

		public ProjectExplorer()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Draw 'treeView'
        /// </summary>
        public void DrawTreeView()
        {
            m_DocsNodes.Clear();
            projectTreeView.Nodes.Clear();

            // The placeholder uses the unloaded project icon; the context menu checks for that
            // icon to refuse to open on it.
            if (m_CurrentProject == null)
            {
                TreeNode noProj = new TreeNode("(no project loaded)", ICON_PROJECT_UNLOAD,
                    ICON_PROJECT_UNLOAD);
                noProj.NodeFont = new Font(projectTreeView.Font, FontStyle.Italic);
                projectTreeView.Nodes.Add(noProj);
                return;
            }


            TreeNode projectNode = new TreeNode(m_CurrentProject.ProjectName, ICON_PROJECT_LOAD, ICON_PROJECT_LOAD);

            //Draw documents
            string docName;
            int imageIndex;
            foreach (ProjectFile doc in m_CurrentProject.Documents)
            {
                // An alias is shown when it is set; otherwise the path is used.
                docName = (doc.Alias.Length > 0) ? doc.Alias : doc.Path;

                // File types outside Text, WebConfig and XML take the text file icon, as they open
                // as plain text.
                imageIndex = ICON_TEXTFILE_LOAD;
                switch (doc.FileType)
                {
                    case FileType.Text:
                        imageIndex = ICON_TEXTFILE_LOAD;
                        break;
                    case FileType.WebConfig:
                        imageIndex = ICON_CONFIGFILE_LOAD;
                        break;
                    case FileType.XML:
                        imageIndex = ICON_XMLFILE_LOAD;
                        break;
                }

                // For example, a missing XML file goes from index 2 to index 3, the greyed XML
                // icon, and the line below sets its label in italics.
                if (!doc.FileExists) imageIndex++;

                TreeNode docNode = new TreeNode(docName, imageIndex, imageIndex);

                if (!doc.FileExists)
                {
                    docNode.NodeFont = new Font(projectTreeView.Font, FontStyle.Italic);
                }

                projectNode.Nodes.Add(docNode);
                m_DocsNodes.Add(new DocumentNodePair(doc, docNode));
            }


            projectNode.ExpandAll();
            projectTreeView.Nodes.Add(projectNode);
            // Sorting is done after all nodes are added, so documents appear in order of their
            // labels, not in project order.
            projectTreeView.Sort();
        }

		private void ProjectExplorer_Load(object sender, EventArgs e)
		{
            //Draw docs tree
            DrawTreeView();
		}

		private void projContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// Right-clicking empty space selects nothing (see the mouse-down handler), so no menu
			// appears.
			if(projectTreeView.SelectedNode == null) 
			{
				e.Cancel = true;
				return;
			}

			// (node flags) Project Level
			// ===========================
            bool isProject = projectTreeView.SelectedNode.ImageIndex == ICON_PROJECT_LOAD ||
                projectTreeView.SelectedNode.ImageIndex == ICON_PROJECT_UNLOAD;

			// (node flags) Inactive File
			// ==========================
            bool isInactiveFile = projectTreeView.SelectedNode.ImageIndex == ICON_PROJECT_UNLOAD ||
                projectTreeView.SelectedNode.ImageIndex == ICON_XMLFILE_UNLOAD ||
                projectTreeView.SelectedNode.ImageIndex == ICON_TEXTFILE_UNLOAD ||
                projectTreeView.SelectedNode.ImageIndex == ICON_CONFIGFILE_UNLOAD;


			// No project loaded
			if(isProject && isInactiveFile)
			{
				// Only the placeholder node carries ICON_PROJECT_UNLOAD, so this is the no-project
				// case.
				e.Cancel = true;
				return;
			}
			// ===============================

            addExistingFileToProjectToolStripMenuItem.Visible = isProject;
            addNewFileToolStripMenuItem.Visible = isProject;
			renameToolStripMenuItem.Visible   = isProject;
			// Properties is always hidden here and has no click handler.
			propertiesToolStripMenuItem.Visible = false;

			// Only files
			openToolStripMenuItem.Visible = !isProject;
			// A missing file's Open item is shown but disabled; OpenFile checks FileExists again
			// for double-clicks.
			openToolStripMenuItem.Enabled = !isInactiveFile;
			excludeFromProjectToolStripMenuItem.Visible = !isProject;
		}


		private void projectTreeView_MouseDown(object sender, MouseEventArgs e)
		{
			//	Select the node
			TreeNode clickedNode = projectTreeView.GetNodeAt(e.Location);
			// Selects the node under the pointer before the context menu opens, so menu actions
			// apply to the node that was right-clicked.
			if(clickedNode != null) projectTreeView.SelectedNode = clickedNode;
		}

		
        /// <summary>
        /// Open selected file in the editor panel
        /// </summary>
		private void OpenFile(object sender, EventArgs e)
		{
			// Only raises the event. The host reads SelectedItem to know which file to open.
			if(SelectedItem != null && SelectedItem.FileExists) OnOpenFileClicked(EventArgs.Empty);
		}



		private void addNewFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OnAddNewFileClicked(EventArgs.Empty);
		}

		/// <summary>
		/// Add an already existing file to the current project
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void addExistingFileToProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OnAddExistingFileClicked(EventArgs.Empty);
		}
		
		/// <summary>
		/// Removes file from current project
		/// </summary>
		private void excludeFromProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OnExcludeFromProjectClicked(EventArgs.Empty);
		}

		private void renameToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(projectTreeView.SelectedNode != null)
			{
				// This flag is what lets the edit started next pass the check in BeforeLabelEdit.
				m_RenameClicked = true;
				projectTreeView.SelectedNode.BeginEdit();
			}
		}

		private void projectTreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e) 
		{
			// Editing a label by slow clicks is refused. The flag is reset on every attempt, so
			// each menu click allows exactly one edit.
			if(!m_RenameClicked) e.CancelEdit = true;
			m_RenameClicked = false;
		}

		private void projectTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if(m_CurrentProject != null)
			{
				// Label is null when the edit ends without a change, so the node's existing text
				// is kept. The project is saved either way.
				m_CurrentProject.ProjectName = e.Label ?? e.Node.Text;
				m_CurrentProject.Save();
			}
		}

		private void ProjectExplorer_FormClosing(object sender, FormClosingEventArgs e)
		{
			projectTreeView.LabelEdit = false;
		}

		private void projectTreeView_DragDrop(object sender, DragEventArgs e)
		{
			// DragEnter accepts the drop only when a project is loaded and the data holds a file
			// list.
			string [] fileArray = (string[])e.Data.GetData(DataFormats.FileDrop);
			
			string fileExt;
			FileType fileType;
			ProjectFile projFile;

			foreach(string file in fileArray)
			{
				fileExt = System.IO.Path.GetExtension(file);

				// Files with no extension, such as "README", are skipped because their type cannot
				// be found.
				if (fileExt.Length > 0)
				{
					fileType = DocumentFileUtil.GetFileType(fileExt);
					projFile = new ProjectFile(file, fileType);
					
					m_CurrentProject.AddFile(projFile);
				}
			}
			// Saving and redrawing happen once, after the whole batch has been added.
			m_CurrentProject.Save();
			DrawTreeView();
		}

		private void projectTreeView_DragEnter(object sender, DragEventArgs e)
		{
			if(m_CurrentProject != null && e.Data.GetDataPresent(DataFormats.FileDrop, false))
			{
				e.Effect = DragDropEffects.All;
			}
		}

        #region OnXXX events

        protected virtual void OnAddNewFileClicked(EventArgs e)
        {
            if (AddNewFileClicked != null)
                AddNewFileClicked(this, e);
        }

        protected virtual void OnAddExistingFileClicked(EventArgs e)
        {
            if (AddExistingFileClicked != null)
                AddExistingFileClicked(this, e);
        }

        protected virtual void OnOpenFileClicked(EventArgs e)
        {
            if (OpenFileClicked != null)
                OpenFileClicked(this, e);
        }

        protected virtual void OnExcludeFromProjectClicked(EventArgs e)
        {
            if (ExcludeFromProjectClicked != null)
                ExcludeFromProjectClicked(this, e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectExplorer));
            this.projectTreeView = new System.Windows.Forms.TreeView();
            this.projContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addExistingFileToProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excludeFromProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.projContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectTreeView
            // 
            this.projectTreeView.AllowDrop = true;
            this.projectTreeView.ContextMenuStrip = this.projContextMenuStrip;
            this.projectTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectTreeView.FullRowSelect = true;
            this.projectTreeView.HideSelection = false;
            this.projectTreeView.ImageIndex = 0;
            this.projectTreeView.ImageList = this.imageList1;
            this.projectTreeView.LabelEdit = true;
            this.projectTreeView.Location = new System.Drawing.Point(0, 0);
            this.projectTreeView.Name = "projectTreeView";
            this.projectTreeView.SelectedImageIndex = 0;
            this.projectTreeView.Size = new System.Drawing.Size(250, 402);
            this.projectTreeView.TabIndex = 0;
            this.projectTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.projectTreeView_AfterLabelEdit);
            this.projectTreeView.DoubleClick += new System.EventHandler(this.OpenFile);
            this.projectTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.projectTreeView_DragDrop);
            this.projectTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.projectTreeView_MouseDown);
            this.projectTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.projectTreeView_DragEnter);
            this.projectTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.projectTreeView_BeforeLabelEdit);
            // 
            // projContextMenuStrip
            // 
            this.projContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewFileToolStripMenuItem,
            this.addExistingFileToProjectToolStripMenuItem,
            this.openToolStripMenuItem,
            this.excludeFromProjectToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.propertiesToolStripMenuItem});
            this.projContextMenuStrip.Name = "projContextMenuStrip";
            this.projContextMenuStrip.Size = new System.Drawing.Size(186, 136);
            this.projContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.projContextMenuStrip_Opening);
            // 
            // addNewFileToolStripMenuItem
            // 
            this.addNewFileToolStripMenuItem.Image = global::SelraRio.Properties.Resources.page_white_new;
            this.addNewFileToolStripMenuItem.Name = "addNewFileToolStripMenuItem";
            this.addNewFileToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.addNewFileToolStripMenuItem.Text = "Add New File";
            this.addNewFileToolStripMenuItem.Click += new System.EventHandler(this.addNewFileToolStripMenuItem_Click);
            // 
            // addExistingFileToProjectToolStripMenuItem
            // 
            this.addExistingFileToProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addExistingFileToProjectToolStripMenuItem.Image")));
            this.addExistingFileToProjectToolStripMenuItem.Name = "addExistingFileToProjectToolStripMenuItem";
            this.addExistingFileToProjectToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.addExistingFileToProjectToolStripMenuItem.Text = "Add Existing File";
            this.addExistingFileToProjectToolStripMenuItem.Click += new System.EventHandler(this.addExistingFileToProjectToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = global::SelraRio.Properties.Resources.open_file;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.OpenFile);
            // 
            // excludeFromProjectToolStripMenuItem
            // 
            this.excludeFromProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("excludeFromProjectToolStripMenuItem.Image")));
            this.excludeFromProjectToolStripMenuItem.Name = "excludeFromProjectToolStripMenuItem";
            this.excludeFromProjectToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.excludeFromProjectToolStripMenuItem.Text = "Exclude From Project";
            this.excludeFromProjectToolStripMenuItem.Click += new System.EventHandler(this.excludeFromProjectToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.renameToolStripMenuItem.Text = "Rename project";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("propertiesToolStripMenuItem.Image")));
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "application_edit.png");
            this.imageList1.Images.SetKeyName(1, "application_edit_bw.png");
            this.imageList1.Images.SetKeyName(2, "page_code.png");
            this.imageList1.Images.SetKeyName(3, "page_code_bw.png");
            this.imageList1.Images.SetKeyName(4, "page.png");
            this.imageList1.Images.SetKeyName(5, "page_bw.png");
            this.imageList1.Images.SetKeyName(6, "page_world.png");
            this.imageList1.Images.SetKeyName(7, "page_world_bw.png");
            // 
            // ProjectExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 402);
            this.Controls.Add(this.projectTreeView);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProjectExplorer";
            this.TabText = "Project Explorer";
            this.Text = "Project Explorer";
            this.Load += new System.EventHandler(this.ProjectExplorer_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectExplorer_FormClosing);
            this.projContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// A value pair, so copying it copies only the two references.
        /// </summary>
        private struct DocumentNodePair
        {
            public readonly ProjectFile ProjectFile;
            public readonly TreeNode TreeNode;

            public DocumentNodePair(ProjectFile pf, TreeNode tn)
            {
                ProjectFile = pf;
                TreeNode = tn;
            }
        }
	}
}
