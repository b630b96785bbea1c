namespace SelraRio
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.autoSaveTimer = new System.Windows.Forms.Timer(this.components);
			this.newWebConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem("New &web.config", null, new System.EventHandler(this.newWebConfig_Click));
			this.newWebConfigMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
			this.newXmlMenuItem = new System.Windows.Forms.ToolStripMenuItem("New &XML file", null, new System.EventHandler(this.newXml_Click));
			this.newTextMenuItem = new System.Windows.Forms.ToolStripMenuItem("New &text file", null, new System.EventHandler(this.newText_Click));
			this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Open...", null, new System.EventHandler(this.open_Click));
			this.openMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
			this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Save", null, new System.EventHandler(this.save_Click));
			this.saveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem("Save &As...", null, new System.EventHandler(this.saveAs_Click));
			this.saveAllMenuItem = new System.Windows.Forms.ToolStripMenuItem("Save A&ll", null, new System.EventHandler(this.saveAll_Click));
			this.saveAllMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S;
			this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Close", null, new System.EventHandler(this.close_Click));
			this.closeMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4;
			this.closeAllMenuItem = new System.Windows.Forms.ToolStripMenuItem("Close All", null, new System.EventHandler(this.closeAll_Click));
			this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem("E&xit", null, new System.EventHandler(this.exit_Click));
			this.exitMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4;
			this.fileMenu = new System.Windows.Forms.ToolStripMenuItem("&File", null, new System.Windows.Forms.ToolStripItem[] { this.newWebConfigMenuItem, this.newXmlMenuItem, this.newTextMenuItem, this.openMenuItem, this.saveMenuItem, this.saveAsMenuItem, this.saveAllMenuItem, this.closeMenuItem, this.closeAllMenuItem, this.exitMenuItem });
			this.undoMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Undo", null, new System.EventHandler(this.undo_Click));
			this.undoMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
			this.redoMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Redo", null, new System.EventHandler(this.redo_Click));
			this.redoMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
			this.cutMenuItem = new System.Windows.Forms.ToolStripMenuItem("Cu&t", null, new System.EventHandler(this.cut_Click));
			this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Copy", null, new System.EventHandler(this.copy_Click));
			this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Paste", null, new System.EventHandler(this.paste_Click));
			this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem("Select &All", null, new System.EventHandler(this.selectAll_Click));
			this.reformatMenuItem = new System.Windows.Forms.ToolStripMenuItem("Re&format document", null, new System.EventHandler(this.reformat_Click));
			this.reformatMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K;
			this.synchronizeMenuItem = new System.Windows.Forms.ToolStripMenuItem("S&ynchronize views", null, new System.EventHandler(this.synchronize_Click));
			this.synchronizeMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.editMenu = new System.Windows.Forms.ToolStripMenuItem("&Edit", null, new System.Windows.Forms.ToolStripItem[] { this.undoMenuItem, this.redoMenuItem, this.cutMenuItem, this.copyMenuItem, this.pasteMenuItem, this.selectAllMenuItem, this.reformatMenuItem, this.synchronizeMenuItem });
			this.projectExplorerMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Project Explorer", null, new System.EventHandler(this.projectExplorerMenuItem_Click));
			this.nodesExplorerMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Reference", null, new System.EventHandler(this.nodesExplorerMenuItem_Click));
			this.propertiesExplorerMenuItem = new System.Windows.Forms.ToolStripMenuItem("P&roperties", null, new System.EventHandler(this.propertiesExplorerMenuItem_Click));
			this.startPageMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Start Page", null, new System.EventHandler(this.startPageMenuItem_Click));
			this.codeViewMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Code", null, new System.EventHandler(this.codeView_Click));
			this.designViewMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Design", null, new System.EventHandler(this.designView_Click));
			this.splitViewMenuItem = new System.Windows.Forms.ToolStripMenuItem("Spli&t", null, new System.EventHandler(this.splitView_Click));
			this.horizontalMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Horizontal split", null, new System.EventHandler(this.horizontal_Click));
			this.verticalMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Vertical split", null, new System.EventHandler(this.vertical_Click));
			this.viewMenu = new System.Windows.Forms.ToolStripMenuItem("&View", null, new System.Windows.Forms.ToolStripItem[] { this.projectExplorerMenuItem, this.nodesExplorerMenuItem, this.propertiesExplorerMenuItem, this.startPageMenuItem, this.codeViewMenuItem, this.designViewMenuItem, this.splitViewMenuItem, this.horizontalMenuItem, this.verticalMenuItem });
			this.newProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem("&New project...", null, new System.EventHandler(this.newProject_Click));
			this.openProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Open project...", null, new System.EventHandler(this.openProject_Click));
			this.closeProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Close project", null, new System.EventHandler(this.closeProject_Click));
			this.addNewFileMenuItem = new System.Windows.Forms.ToolStripMenuItem("Add &new file...", null, new System.EventHandler(this.addNewFile_Click));
			this.addExistingFileMenuItem = new System.Windows.Forms.ToolStripMenuItem("Add &existing file...", null, new System.EventHandler(this.addExistingFile_Click));
			this.projectMenu = new System.Windows.Forms.ToolStripMenuItem("&Project", null, new System.Windows.Forms.ToolStripItem[] { this.newProjectMenuItem, this.openProjectMenuItem, this.closeProjectMenuItem, this.addNewFileMenuItem, this.addExistingFileMenuItem });
			this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Options...", null, new System.EventHandler(this.options_Click));
			this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem("&Tools", null, new System.Windows.Forms.ToolStripItem[] { this.optionsMenuItem });
			this.checkForUpdatesMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Check for updates...", null, new System.EventHandler(this.checkForUpdates_Click));
			this.helpMenu = new System.Windows.Forms.ToolStripMenuItem("&Help", null, new System.Windows.Forms.ToolStripItem[] { this.checkForUpdatesMenuItem });
			this.newButton = new System.Windows.Forms.ToolStripButton("New", global::SelraRio.Properties.Resources.page_white_new, new System.EventHandler(this.newWebConfig_Click));
			this.openButton = new System.Windows.Forms.ToolStripButton("Open", global::SelraRio.Properties.Resources.open_file, new System.EventHandler(this.open_Click));
			this.saveButton = new System.Windows.Forms.ToolStripButton("Save", global::SelraRio.Properties.Resources.save, new System.EventHandler(this.save_Click));
			this.undoButton = new System.Windows.Forms.ToolStripButton("Undo", global::SelraRio.Properties.Resources.blue_arrow_up, new System.EventHandler(this.undo_Click));
			this.redoButton = new System.Windows.Forms.ToolStripButton("Redo", global::SelraRio.Properties.Resources.blue_arrow_down, new System.EventHandler(this.redo_Click));
			this.versionComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.menuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileMenu, this.editMenu, this.viewMenu, this.projectMenu, this.toolsMenu, this.helpMenu });
			this.menuStrip.Name = "menuStrip";
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.newButton, this.openButton, this.saveButton, this.undoButton, this.redoButton, this.versionComboBox });
			this.toolStrip.Name = "toolStrip";
			// 
			// versionComboBox
			// 
			this.versionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.versionComboBox.Name = "versionComboBox";
			this.versionComboBox.ToolTipText = "ASP.NET version";
			this.versionComboBox.SelectedIndexChanged += new System.EventHandler(this.versionComboBox_SelectedIndexChanged);
			// 
			// dockPanel
			// 
			this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
			this.dockPanel.Name = "dockPanel";
			// 
			// autoSaveTimer
			// 
			this.autoSaveTimer.Tick += new System.EventHandler(this.autoSaveTimer_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Controls.Add(this.dockPanel);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.Icon = global::SelraRio.Properties.Resources.ico;
			this.MainMenuStrip = this.menuStrip;
			this.Name = "MainForm";
			this.Text = "SelraRio";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStrip toolStrip;
		private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
		private System.Windows.Forms.Timer autoSaveTimer;
		private System.Windows.Forms.ToolStripComboBox versionComboBox;
		private System.Windows.Forms.ToolStripMenuItem fileMenu;
		private System.Windows.Forms.ToolStripMenuItem newWebConfigMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newXmlMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newTextMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAllMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeAllMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editMenu;
		private System.Windows.Forms.ToolStripMenuItem undoMenuItem;
		private System.Windows.Forms.ToolStripMenuItem redoMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reformatMenuItem;
		private System.Windows.Forms.ToolStripMenuItem synchronizeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewMenu;
		private System.Windows.Forms.ToolStripMenuItem projectExplorerMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nodesExplorerMenuItem;
		private System.Windows.Forms.ToolStripMenuItem propertiesExplorerMenuItem;
		private System.Windows.Forms.ToolStripMenuItem startPageMenuItem;
		private System.Windows.Forms.ToolStripMenuItem codeViewMenuItem;
		private System.Windows.Forms.ToolStripMenuItem designViewMenuItem;
		private System.Windows.Forms.ToolStripMenuItem splitViewMenuItem;
		private System.Windows.Forms.ToolStripMenuItem horizontalMenuItem;
		private System.Windows.Forms.ToolStripMenuItem verticalMenuItem;
		private System.Windows.Forms.ToolStripMenuItem projectMenu;
		private System.Windows.Forms.ToolStripMenuItem newProjectMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openProjectMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeProjectMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addNewFileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addExistingFileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsMenu;
		private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpMenu;
		private System.Windows.Forms.ToolStripMenuItem checkForUpdatesMenuItem;
		private System.Windows.Forms.ToolStripButton newButton;
		private System.Windows.Forms.ToolStripButton openButton;
		private System.Windows.Forms.ToolStripButton saveButton;
		private System.Windows.Forms.ToolStripButton undoButton;
		private System.Windows.Forms.ToolStripButton redoButton;
	}
}
