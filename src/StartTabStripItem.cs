/*
 * Shows a start page tab that lists recent projects and recent files and offers Open and Create
 * links for files and projects. The host assigns RecentProjects and RecentFiles, and each
 * assignment rebuilds the matching list view through SetItems, which stores the full path in each
 * item's Tag. Clicking a link raises the matching parameterless event. Activating a list item
 * raises StartTabItemClicked with that path and a flag telling which list it came from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FarsiLibrary.Win;
using System.Windows.Forms;
using System.IO;

namespace SelraRio {
	public class StartTabStripItem:FATabStripItem {
		/// <summary>
		/// These indices match the order of the images keyed in imageList1 inside
		/// InitializeComponent; both list views use imageList1 as their small image list.
		/// </summary>
		private const int ICON_PROJECT = 0;
		private const int ICON_TEXT_FILE = 1;
		private const int ICON_XML_FILE = 2;
		private const int ICON_CONFIG_FILE = 3;
		private RecentFilesCollection m_RecentProjects;
		private RecentFilesCollection m_RecentFiles;
		public RecentFilesCollection RecentProjects {
			get {
				return this.m_RecentProjects;
			}
			// Setting null stores null but leaves the list view as it was, because SetItems
			// returns early on null.
			set {
				this.m_RecentProjects = value;
				this.SetItems(this.recentProjectsListView, this.m_RecentProjects);
			}
		}
		public RecentFilesCollection RecentFiles {
			get {
				return this.m_RecentFiles;
			}
			set {
				this.m_RecentFiles = value;
				this.SetItems(this.recentFilesListView, this.m_RecentFiles);
			}
		}
		/// <summary>
		/// The four link events carry EventArgs.Empty and fire only for left-button clicks;
		/// StartTabItemClicked carries the activated item's path.
		/// </summary>
		public event StartTabItemClickedEventHandler StartTabItemClicked;
		public event System.EventHandler NewFileClicked;
		public event System.EventHandler NewProjectClicked;
		public event System.EventHandler OpenFileClicked;
		public event System.EventHandler OpenProjectClicked;
		protected virtual void OnStartTabItemClicked(StartTabItemClickedEventArgs e) {
			if(StartTabItemClicked != null) {
				StartTabItemClicked(this, e);
			}
		}
		protected virtual void OnNewFileClicked(System.EventArgs e) {
			if(NewFileClicked != null) {
				NewFileClicked(this, e);
			}
		}
		protected virtual void OnNewProjectClicked(System.EventArgs e) {
			if(NewProjectClicked != null) {
				NewProjectClicked(this, e);
			}
		}
		protected virtual void OnOpenFileClicked(System.EventArgs e) {
			if(OpenFileClicked != null) {
				OpenFileClicked(this, e);
			}
		}
		protected virtual void OnOpenProjectClicked(System.EventArgs e) {
			if(OpenProjectClicked != null) {
				OpenProjectClicked(this, e);
			}
		}
		public StartTabStripItem() {
			InitializeComponent();
			this.Title = "Start Page";
		}
		/// <summary>
		/// Rebuilds one list view from files and places every item in the view's first group, the
		/// only group InitializeComponent adds to each view.
		/// </summary>
		private void SetItems(ListView lv, RecentFilesCollection files) {
			if(files== null)
				return;
			lv.SuspendLayout();
			lv.Items.Clear();
			// An empty collection still gets one blank item so the group is not left empty; that
			// item has no Tag, so the ItemActivate handlers ignore it.
			if(files.Count == 0) {
				ListViewItem lvItemDummy = new ListViewItem("");
				lvItemDummy.Group = lv.Groups[0];
				lv.Items.Add(lvItemDummy);
			}
			foreach(RecentFileInfo fi in files) {
				// Shows the alias when it is non-empty and otherwise the full path; the path
				// itself always goes into Tag for the click event.
				string strFile = fi.AliasOrProjectName.Length>0?fi.AliasOrProjectName:fi.Path;
				ListViewItem lvItem = new ListViewItem(strFile);
				string ext = Path.GetExtension(fi.Path).ToLower();
				// A ".aspproj" extension keeps the project icon. Other extensions are mapped
				// through DocumentFileUtil.GetFileType, and a type not listed in the switch also
				// falls back to index 0.
				byte iconIndex = ICON_PROJECT;
				if(ext != ".aspproj") {
					switch(DocumentFileUtil.GetFileType(ext)) {
						case FileType.Text:
							iconIndex = ICON_TEXT_FILE;
							break;
						case FileType.XML:
							iconIndex = ICON_XML_FILE;
							break;
						case FileType.WebConfig:
							iconIndex = ICON_CONFIG_FILE;
							break;
					}
				}
				lvItem.ImageIndex = iconIndex;
				lvItem.StateImageIndex = iconIndex;
				lvItem.Tag = fi.Path;
				lvItem.Group = lv.Groups[0];
				lv.Items.Add(lvItem);
			}
			// Stretches the single header-less column to the view's width so the one column spans
			// the whole view.
			lv.Columns[0].Width = lv.Width;
			lv.ResumeLayout();
		}
		private void linkOpenFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				OnOpenFileClicked(EventArgs.Empty);
			}
		}
		private void linkCreateFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				OnNewFileClicked(EventArgs.Empty);
			}
		}

		private void linkOpenProject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				OnOpenProjectClicked(EventArgs.Empty);
			}
		}

		private void linkCreateProject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				OnNewProjectClicked(EventArgs.Empty);
			}
		}
		private void recentProjectsListView_ItemActivate(object sender, EventArgs e) {
			// MultiSelect is off, so at most one item can be selected; this check also skips
			// activation when nothing is selected.
			if(this.recentProjectsListView.SelectedItems.Count == 1) {
				ListViewItem lvItem = this.recentProjectsListView.SelectedItems[0];
				if(lvItem.Tag is string) {
					string link = lvItem.Tag.ToString();
					// true marks an entry from the recent-projects list; the files list passes
					// false.
					this.OnStartTabItemClicked(new StartTabItemClickedEventArgs(link, true));
				}
			}
		}
		private void recentFilesListView_ItemActivate(object sender, EventArgs e) {
			if(this.recentFilesListView.SelectedItems.Count == 1) {
				ListViewItem lvItem = this.recentFilesListView.SelectedItems[0];
				if(lvItem.Tag is string) {
					string link = lvItem.Tag.ToString();
					this.OnStartTabItemClicked(new StartTabItemClickedEventArgs(link, false));
				}
			}
		}

		#region Designer Stuff
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// imageList1 was created with components as its container, so disposing components
			// also releases the image list.
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartTabStripItem));
			System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Recent Projects", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
			System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Recent Files", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("");
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.recentProjectsListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.recentFilesListView = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.linkOpenProject = new System.Windows.Forms.LinkLabel();
			this.linkOpenFile = new System.Windows.Forms.LinkLabel();
			this.linkCreateProject = new System.Windows.Forms.LinkLabel();
			this.linkCreateFile = new System.Windows.Forms.LinkLabel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(166)))), ((int)(((byte)(227)))));
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(877, 131);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Open:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(0, 23);
			this.label2.Margin = new System.Windows.Forms.Padding(0, 10, 10, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Create:";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "application_edit.png");
			this.imageList1.Images.SetKeyName(1, "page.png");
			this.imageList1.Images.SetKeyName(2, "page_code.png");
			this.imageList1.Images.SetKeyName(3, "page_world.png");
			// 
			// recentProjectsListView
			// 
			this.recentProjectsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.recentProjectsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.recentProjectsListView.Cursor = System.Windows.Forms.Cursors.Default;
			listViewGroup1.Header = "Recent Projects";
			listViewGroup1.Name = "Recent Projects";
			this.recentProjectsListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
			this.recentProjectsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			listViewItem1.Group = listViewGroup1;
			listViewItem1.StateImageIndex = 0;
			this.recentProjectsListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
			this.recentProjectsListView.LabelWrap = false;
			this.recentProjectsListView.Location = new System.Drawing.Point(29, 154);
			this.recentProjectsListView.MultiSelect = false;
			this.recentProjectsListView.Name = "recentProjectsListView";
			this.recentProjectsListView.Size = new System.Drawing.Size(225, 152);
			this.recentProjectsListView.SmallImageList = this.imageList1;
			this.recentProjectsListView.TabIndex = 6;
			this.recentProjectsListView.UseCompatibleStateImageBehavior = false;
			this.recentProjectsListView.View = System.Windows.Forms.View.Details;
			this.recentProjectsListView.ItemActivate += new System.EventHandler(this.recentProjectsListView_ItemActivate);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = -1;
			// 
			// recentFilesListView
			// 
			this.recentFilesListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.recentFilesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
			listViewGroup2.Header = "Recent Files";
			listViewGroup2.Name = "Recent Files";
			this.recentFilesListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup2});
			this.recentFilesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			listViewItem2.Group = listViewGroup2;
			listViewItem2.StateImageIndex = 0;
			this.recentFilesListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem2});
			this.recentFilesListView.LabelWrap = false;
			this.recentFilesListView.Location = new System.Drawing.Point(288, 154);
			this.recentFilesListView.MultiSelect = false;
			this.recentFilesListView.Name = "recentFilesListView";
			this.recentFilesListView.Size = new System.Drawing.Size(225, 152);
			this.recentFilesListView.SmallImageList = this.imageList1;
			this.recentFilesListView.TabIndex = 7;
			this.recentFilesListView.UseCompatibleStateImageBehavior = false;
			this.recentFilesListView.View = System.Windows.Forms.View.Details;
			this.recentFilesListView.ItemActivate += new System.EventHandler(this.recentFilesListView_ItemActivate);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Width = -1;
			// 
			// linkOpenProject
			// 
			this.linkOpenProject.AutoSize = true;
			this.linkOpenProject.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkOpenProject.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.linkOpenProject.LinkColor = System.Drawing.Color.RoyalBlue;
			this.linkOpenProject.Location = new System.Drawing.Point(90, 0);
			this.linkOpenProject.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.linkOpenProject.Name = "linkOpenProject";
			this.linkOpenProject.Size = new System.Drawing.Size(46, 13);
			this.linkOpenProject.TabIndex = 8;
			this.linkOpenProject.TabStop = true;
			this.linkOpenProject.Text = " Project ";
			this.linkOpenProject.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
			this.linkOpenProject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOpenProject_LinkClicked);
			// 
			// linkOpenFile
			// 
			this.linkOpenFile.AutoSize = true;
			this.linkOpenFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkOpenFile.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.linkOpenFile.LinkColor = System.Drawing.Color.RoyalBlue;
			this.linkOpenFile.Location = new System.Drawing.Point(51, 0);
			this.linkOpenFile.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.linkOpenFile.Name = "linkOpenFile";
			this.linkOpenFile.Size = new System.Drawing.Size(29, 13);
			this.linkOpenFile.TabIndex = 9;
			this.linkOpenFile.TabStop = true;
			this.linkOpenFile.Text = " File ";
			this.linkOpenFile.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
			this.linkOpenFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOpenFile_LinkClicked);
			// 
			// linkCreateProject
			// 
			this.linkCreateProject.AutoSize = true;
			this.linkCreateProject.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkCreateProject.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.linkCreateProject.LinkColor = System.Drawing.Color.RoyalBlue;
			this.linkCreateProject.Location = new System.Drawing.Point(90, 23);
			this.linkCreateProject.Margin = new System.Windows.Forms.Padding(0, 10, 10, 0);
			this.linkCreateProject.Name = "linkCreateProject";
			this.linkCreateProject.Size = new System.Drawing.Size(46, 13);
			this.linkCreateProject.TabIndex = 10;
			this.linkCreateProject.TabStop = true;
			this.linkCreateProject.Text = " Project ";
			this.linkCreateProject.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
			this.linkCreateProject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCreateProject_LinkClicked);
			// 
			// linkCreateFile
			// 
			this.linkCreateFile.AutoSize = true;
			this.linkCreateFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkCreateFile.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.linkCreateFile.LinkColor = System.Drawing.Color.RoyalBlue;
			this.linkCreateFile.Location = new System.Drawing.Point(51, 23);
			this.linkCreateFile.Margin = new System.Windows.Forms.Padding(0, 10, 10, 0);
			this.linkCreateFile.Name = "linkCreateFile";
			this.linkCreateFile.Size = new System.Drawing.Size(29, 13);
			this.linkCreateFile.TabIndex = 11;
			this.linkCreateFile.TabStop = true;
			this.linkCreateFile.Text = " File ";
			this.linkCreateFile.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
			this.linkCreateFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCreateFile_LinkClicked);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.linkCreateProject, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.linkCreateFile, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.linkOpenFile, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.linkOpenProject, 2, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(29, 362);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(146, 36);
			this.tableLayoutPanel1.TabIndex = 12;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(677, 222);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(200, 209);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox3.TabIndex = 13;
			this.pictureBox3.TabStop = false;
			// 
			// StartTabStripItem
			// 
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.recentFilesListView);
			this.Controls.Add(this.recentProjectsListView);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox3);
			this.Name = "StartTabStripItem";
			this.Size = new System.Drawing.Size(877, 431);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ListView recentProjectsListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ListView recentFilesListView;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.LinkLabel linkOpenProject;
		private System.Windows.Forms.LinkLabel linkOpenFile;
		private System.Windows.Forms.LinkLabel linkCreateProject;
		private System.Windows.Forms.LinkLabel linkCreateFile;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.PictureBox pictureBox3;

		#endregion

	}
	/// <summary>
	/// Carries the activated path and whether it came from the recent-projects list; unlike the
	/// other events' arguments, it does not derive from EventArgs.
	/// </summary>
	public class StartTabItemClickedEventArgs {
		private string m_FileName;
		private bool m_ProjectFileClicked;
		public string FileName {
			get {
				return this.m_FileName;
			}
			set {
				this.m_FileName = value;
			}
		}
		public bool ProjectFileClicked {
			get {
				return this.m_ProjectFileClicked;
			}
			set {
				this.m_ProjectFileClicked = value;
			}
		}
		public StartTabItemClickedEventArgs(string fileName, bool projectFileClicked) {
			this.m_ProjectFileClicked = projectFileClicked;
			this.m_FileName = fileName;
		}
	}
}
