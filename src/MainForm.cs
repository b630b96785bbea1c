/*
 * Builds the editor's main window: the constructor loads an Engine from an embedded reference
 * resource, hands it to the document and reference explorers, applies the stored settings, wires
 * the explorers' and start page's events to this form, and docks the panes. User actions reach the
 * same few methods: NewDocument, OpenFile, SaveDocument and CloseTab for documents, and
 * NewProject, OpenProject, AddFileToProject and ExcludeFromProject for projects. The shared state
 * is m_Engine, the explorers and Settings.Default. UpdateCommands runs again after every tab
 * selection, close, undo/redo, editor selection or view sync, so the Edit and View commands always
 * follow CurrentTab.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FarsiLibrary.Win;
using SelraRio.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace SelraRio
{
	/// <summary>
	/// The main window: menus and a tool bar over a dock panel that holds the documents, the
	/// project, the reference tree and the properties. It makes the engine and joins the parts.
	/// </summary>
	public partial class MainForm : Form
	{
		#region Fields

		/// <summary>
		/// Each description|pattern pair is one choice in the file dialogs, so this offers four:
		/// config, XML, text and all files.
		/// </summary>
		private const string FILE_FILTER = "Configuration files (*.config)|*.config|XML files (*.xml)|*.xml|Text files (*.txt)|*.txt|All files (*.*)|*.*";
		private const string PROJECT_FILTER = "Projects (*.aspproj)|*.aspproj";
		/// <summary>
		/// {0} receives the tab's title in AskSaveChanges.
		/// </summary>
		private const string SAVE_CHANGES = "Save the changes to {0}?";

		/// <summary>
		/// The sections of a new site's web.config, made when a new file is not blank.
		/// </summary>
		private static readonly string[] NEW_SITE_ELEMENTS = { "appSettings", "connectionStrings",
			"system.web\\compilation", "system.web\\authentication", "system.web\\customErrors" };

		/// <summary>
		/// Made once in the constructor; the explorers, the start page and the version box all
		/// share this one instance.
		/// </summary>
		private Engine m_Engine;
		/// <summary>
		/// The explorers are made at field initialisation, so the constructor can wire their events
		/// before any of them is shown.
		/// </summary>
		private DocumentsExplorer m_DocumentsExplorer = new DocumentsExplorer();
		private ProjectExplorer m_ProjectExplorer = new ProjectExplorer();
		private NodesExplorer m_NodesExplorer = new NodesExplorer();
		private PropertiesExplorer m_PropertiesExplorer = new PropertiesExplorer();
		private StartTabStripItem m_StartPage = new StartTabStripItem();

		#endregion Fields

		#region Constructors

		public MainForm()
		{
			InitializeComponent();
			// The theme is set before any content is shown on the dock panel.
			dockPanel.Theme = new PlainTheme();

			// The stream is disposed as soon as the Engine constructor returns, so the reference
			// data must be fully read there.
			using (Stream stream = typeof(MainForm).Assembly.GetManifestResourceStream("SelraRio.Reference.xml"))
			{
				m_Engine = new Engine(stream);
			}
			// The engine must be in place before the tree loads and before ApplySettings runs,
			// because both use it.
			m_DocumentsExplorer.Engine = m_Engine;
			m_DocumentsExplorer.IntelliSense = new IntelliSense.IntelliSense(m_Engine);
			m_NodesExplorer.Engine = m_Engine;
			m_NodesExplorer.LoadTreeNodes();
			// ApplySettings sets the auto-save timer and the formatter, and the tree is already
			// loaded at this point.
			ApplySettings();
			// The newest version is chosen, so that versioned elements show.
			versionComboBox.Items.AddRange(m_Engine.GetAspVersions());
			// With three versions the index becomes 2, the last one. Setting the index fires
			// versionComboBox_SelectedIndexChanged, which was wired during control setup, so
			// m_Engine and the properties viewer get the version here. With no versions the index
			// is -1 and no item is selected.
			versionComboBox.SelectedIndex = versionComboBox.Items.Count - 1;

			// Each document tab made from now on gets its own handlers in
			// documentsExplorer_TabStripItemCreated.
			m_DocumentsExplorer.TabStripItemCreated += new TabStripItemCreatedEventHander(documentsExplorer_TabStripItemCreated);
			m_DocumentsExplorer.TabStripItemSelectionChanged += new EventHandler(documentsExplorer_TabChanged);
			// Selecting and closing a tab both clear the properties and refresh the commands
			// through the same handler.
			m_DocumentsExplorer.TabStripItemClosed += new EventHandler(documentsExplorer_TabChanged);
			m_DocumentsExplorer.TabStripItemClosing += new TabStripItemClosingHandler(documentsExplorer_TabStripItemClosing);
			m_NodesExplorer.NodeSelected += new EventHandler(nodesExplorer_NodeSelected);
			m_PropertiesExplorer.AttributeChanged += new AttributeChangedEventHandler(propertiesExplorer_AttributeChanged);
			m_ProjectExplorer.AddNewFileClicked += new EventHandler(projectExplorer_AddNewFileClicked);
			m_ProjectExplorer.AddExistingFileClicked += new EventHandler(projectExplorer_AddExistingFileClicked);
			m_ProjectExplorer.OpenFileClicked += new EventHandler(projectExplorer_OpenFileClicked);
			m_ProjectExplorer.ExcludeFromProjectClicked += new EventHandler(projectExplorer_ExcludeFromProjectClicked);
			m_StartPage.NewFileClicked += new EventHandler(newWebConfig_Click);
			m_StartPage.OpenFileClicked += new EventHandler(open_Click);
			m_StartPage.NewProjectClicked += new EventHandler(newProject_Click);
			m_StartPage.OpenProjectClicked += new EventHandler(openProject_Click);
			// A recent-list entry on the start page opens either a project or a file, depending on
			// the entry's kind.
			m_StartPage.StartTabItemClicked += new StartTabItemClickedEventHandler(startPage_StartTabItemClicked);
			m_StartPage.RecentFiles = Settings.Default.RecentFiles;
			m_StartPage.RecentProjects = Settings.Default.RecentProjects;

			// HideOnClose makes a pane's close button hide it instead of disposing it, so the View
			// menu handlers can call Show on the same instance again.
			m_ProjectExplorer.HideOnClose = m_NodesExplorer.HideOnClose = m_PropertiesExplorer.HideOnClose = true;
			m_DocumentsExplorer.Show(dockPanel, DockState.Document);
			m_ProjectExplorer.Show(dockPanel, DockState.DockLeft);
			// This uses the project explorer's pane, which exists only after the project explorer
			// has been shown on the line above; the reference tree is docked below it with a
			// proportion of 0.65.
			m_NodesExplorer.Show(m_ProjectExplorer.Pane, DockAlignment.Bottom, 0.65);
			m_PropertiesExplorer.Show(dockPanel, DockState.DockRight);
			if (Settings.Default.ShowStartPage)
				m_DocumentsExplorer.ShowTabStripItem(m_StartPage);
			// The start page is not a DocumentTabStripItem, so when it is the only tab the
			// document commands start disabled.
			UpdateCommands();
		}

		#endregion Constructors

		#region Properties

		internal DocumentsExplorer DocumentsExplorer { get { return m_DocumentsExplorer; } }

		internal ProjectExplorer ProjectExplorer { get { return m_ProjectExplorer; } }

		internal NodesExplorer NodesExplorer { get { return m_NodesExplorer; } }

		internal PropertiesExplorer PropertiesExplorer { get { return m_PropertiesExplorer; } }

		internal StartTabStripItem StartPage { get { return m_StartPage; } }

		/// <summary>
		/// The selected document tab, or null when the start page or nothing is selected.
		/// </summary>
		internal DocumentTabStripItem CurrentTab
		{
			// The "as" cast turns the start page and other non-document tabs into null.
			get { return m_DocumentsExplorer.SelectedTabStripItem as DocumentTabStripItem; }
		}

		#endregion Properties

		#region Documents

		/// <summary>
		/// A new web.config is blank, or holds the sections of a new site when CreateBlankFile is
		/// off; they are made through CreateElement, so required attributes and defaults apply.
		/// </summary>
		internal DocumentFile NewDocument(FileType type)
		{
			DocumentFile df = DocumentFileUtil.CreateDocumentFile(type);
			ConfigDocumentFile config = df as ConfigDocumentFile;
			// When the document is not a config document, or blank files are wanted, the sections
			// are skipped and the document is shown as created.
			if (config != null && !Settings.Default.CreateBlankFile)
			{
				config.Engine = m_Engine;
				config.Formatter = m_DocumentsExplorer.XmlFormatter;
				foreach (string path in NEW_SITE_ELEMENTS)
				{
					// A section is only created while the document already has at least one
					// graphic node; otherwise the path is skipped and the loop goes on.
					if (config.GraphicNodes.Count > 0)
						config.CreateElement(path);
				}
			}
			m_DocumentsExplorer.ShowDocument(df);
			return df;
		}

		/// <summary>
		/// Opens a file, or only brings it forward when it is open already; the type comes from
		/// the extension. Returns the new document, or null.
		/// </summary>
		internal DocumentFile OpenFile(string path, ProjectInfo project, string alias)
		{
			// A file that is already open only gets its tab selected. The result is then null, the
			// same as when loading fails.
			if (m_DocumentsExplorer.TrySwitchToFile(path))
				return null;
			// The document type is chosen from the extension, e.g. ".config", ".xml" or ".txt".
			DocumentFile df = DocumentFileUtil.CreateDocumentFile(DocumentFileUtil.GetFileType(Path.GetExtension(path)));
			df.Project = project;
			df.Alias = alias;
			try
			{
				// On a load failure the message is shown, and the document is never shown or added
				// to the recent files.
				df.Load(path);
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			m_DocumentsExplorer.ShowDocument(df);
			// Only a successful open adds the path to the recent files.
			AddRecent(Settings.Default.RecentFiles, path, alias);
			return df;
		}

		/// <summary>
		/// Saves to the given path, else to the document's own path, else to one the user picks.
		/// Returns false when nothing was saved.
		/// </summary>
		internal bool SaveDocument(DocumentTabStripItem tab, string path)
		{
			// A properties field commits its value when it loses the focus; taking the focus here
			// lets the field being edited reach the editor text before it is saved.
			Focus();
			// An explicit path comes from Save As. Without one, the document's own path is used,
			// and a document that has never been saved falls through to the dialog.
			if (string.IsNullOrEmpty(path))
				path = tab.Document.Path;
			if (string.IsNullOrEmpty(path))
				path = AskPath(new SaveFileDialog(), FILE_FILTER);
			// A cancelled dialog means nothing was written. Callers use this false to keep a tab
			// or the window open.
			if (path == null)
				return false;
			// The recent entry keeps the document's alias, and it is only added after a successful
			// save.
			tab.Document.Save(path);
			AddRecent(Settings.Default.RecentFiles, path, tab.Document.Alias);
			return true;
		}

		/// <summary>
		/// Closes a tab as its close button does: a document with unsaved changes asks first.
		/// </summary>
		internal bool CloseTab(FATabStripItem tab)
		{
			// The same handler as the tab's close button runs here, so menu closes and button
			// closes ask the same question.
			TabStripItemClosingEventArgs e = new TabStripItemClosingEventArgs(tab);
			documentsExplorer_TabStripItemClosing(e);
			if (!e.Cancel)
				m_DocumentsExplorer.CloseTab(tab);
			// False means the user cancelled, or the save behind "Yes" was not done.
			// closeAll_Click stops at the first such tab.
			return !e.Cancel;
		}

		protected virtual DialogResult AskSaveChanges(DocumentTabStripItem tab)
		{
			return MessageBox.Show(this, string.Format(SAVE_CHANGES, tab.Title), Text,
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		private void AddRecent(RecentFilesCollection list, string path, string alias)
		{
			// A null alias is stored as an empty string.
			list.Add(new RecentFileInfo(path, alias ?? string.Empty));
			// Both start page lists are refreshed whichever list changed, so one helper serves
			// both files and projects.
			m_StartPage.RecentFiles = Settings.Default.RecentFiles;
			m_StartPage.RecentProjects = Settings.Default.RecentProjects;
		}

		private string AskPath(FileDialog dialog, string filter)
		{
			// The dialog is disposed when this returns, so callers pass a new dialog each time.
			using (dialog)
			{
				dialog.Filter = filter;
				// Any result other than OK, such as Cancel or closing the dialog, gives null.
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
			}
		}

		#endregion Documents

		#region Projects

		internal void NewProject(string path)
		{
			// The project name is the file name without its extension, e.g. "site.aspproj" gives
			// "site".
			ProjectInfo project = new ProjectInfo(path, Path.GetFileNameWithoutExtension(path));
			// The project file is written before it is shown, so it exists on disk at once.
			project.Save();
			SetProject(project);
		}

		internal void OpenProject(string path)
		{
			try
			{
				// If opening fails, the message is shown and the project that was open stays in
				// place.
				SetProject(ProjectInfo.Open(path));
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void SetProject(ProjectInfo project)
		{
			// Null clears the explorer without touching the recent list; closeProject_Click sets
			// Project to null directly instead of calling this.
			m_ProjectExplorer.Project = project;
			if (project != null)
			{
				AddRecent(Settings.Default.RecentProjects, project.Path, project.ProjectName);
				m_ProjectExplorer.Show();
			}
		}

		/// <summary>
		/// A new file of the project is written with the text a new document of its type has.
		/// </summary>
		internal void AddNewFileToProject(string path)
		{
			FileType type = DocumentFileUtil.GetFileType(Path.GetExtension(path));
			// The file is written before it joins the project and is opened, so the project never
			// lists a file that is missing on disk.
			DocumentFileUtil.CreateDocumentFile(type).Save(path);
			AddFileToProject(new ProjectFile(path, type));
			// If the path is already open in a tab, OpenFile only selects that tab.
			OpenFile(path, m_ProjectExplorer.Project, string.Empty);
		}

		internal void AddFileToProject(ProjectFile file)
		{
			// This expects an open project; the menu handlers check for one before getting here.
			// Every change is saved to the project file at once, before the tree is redrawn.
			m_ProjectExplorer.Project.AddFile(file);
			m_ProjectExplorer.Project.Save();
			m_ProjectExplorer.DrawTreeView();
		}

		internal void ExcludeFromProject(ProjectFile file)
		{
			m_ProjectExplorer.Project.RemoveFile(file);
			m_ProjectExplorer.Project.Save();
			m_ProjectExplorer.DrawTreeView();
		}

		#endregion Projects

		#region Commands

		/// <summary>
		/// Puts the settings into the engine, the formatter, the auto-save timer and every open
		/// document.
		/// </summary>
		internal void ApplySettings()
		{
			m_Engine.DontInsertDefault = Settings.Default.DontInsertDefault;
			m_DocumentsExplorer.XmlFormatter.ReplaceTabs = Settings.Default.ReplaceTabs;
			m_DocumentsExplorer.XmlFormatter.NumOfSpaces = Settings.Default.NumberOfSpaces;
			m_DocumentsExplorer.ApplySettings();
			// The setting is in minutes and the timer works in milliseconds. Values below 1 become
			// 1, so 0 gives 60000 ms and 5 gives 300000 ms.
			autoSaveTimer.Interval = Math.Max(1, (int)Settings.Default.AutoSavingInterval) * 60000;
			autoSaveTimer.Enabled = Settings.Default.AutoSaving;
		}

		/// <summary>
		/// Enables the Edit and View commands for the selected tab.
		/// </summary>
		private void UpdateCommands()
		{
			DocumentTabStripItem tab = CurrentTab;
			// Only XML-based documents allow reformatting, view sync and the code, design and
			// split views; text documents leave them disabled.
			bool xml = tab != null && tab.Document is XmlDocumentFile;
			undoMenuItem.Enabled = undoButton.Enabled = tab != null && tab.CanUndo;
			redoMenuItem.Enabled = redoButton.Enabled = tab != null && tab.CanRedo;
			// Cut and Copy both follow whether the editor can copy, that is, whether something is
			// selected.
			cutMenuItem.Enabled = copyMenuItem.Enabled = tab != null && tab.CodeEditor.CanCopy;
			pasteMenuItem.Enabled = tab != null && tab.CodeEditor.CanPaste;
			// Save All and Close All are not set here, so they stay enabled even with no document
			// open.
			selectAllMenuItem.Enabled = saveMenuItem.Enabled = saveAsMenuItem.Enabled = closeMenuItem.Enabled = tab != null;
			reformatMenuItem.Enabled = synchronizeMenuItem.Enabled = xml;
			codeViewMenuItem.Enabled = designViewMenuItem.Enabled = splitViewMenuItem.Enabled = xml;
			horizontalMenuItem.Enabled = verticalMenuItem.Enabled = xml;
		}

		#endregion Commands

		#region Event handlers

		private void documentsExplorer_TabStripItemCreated(object sender, TabStripItemCreatedEventArgs e)
		{
			DocumentTabStripItem tab = (DocumentTabStripItem)e.CreatedTabStripItem;
			tab.NodesViewer.NodeSelectedChanged += new EventHandler(nodesViewer_NodeSelectedChanged);
			tab.NodesViewer.NodeDeselected += new EventHandler(nodesViewer_NodeDeselected);
			tab.UndoRedoChanged += new EventHandler(documentsExplorer_TabChanged);
			tab.EditorSelectionChange += new EventHandler(documentsExplorer_TabChanged);
			tab.SynchronizedViews += new EventHandler(documentsExplorer_TabChanged);
		}

		private void documentsExplorer_TabChanged(object sender, EventArgs e)
		{
			// Only a tab selection or close comes from the explorer; the old properties belong to
			// the previous tab, so they are cleared. Undo/redo, editor selection and sync events
			// come from the tab itself and keep the properties.
			if (sender is DocumentsExplorer)
				m_PropertiesExplorer.PropViewer.ClearProperties();
			UpdateCommands();
		}

		private void documentsExplorer_TabStripItemClosing(TabStripItemClosingEventArgs e)
		{
			DocumentTabStripItem tab = e.Item as DocumentTabStripItem;
			// The start page and saved documents close without a question.
			if (tab == null || tab.Document.IsSaved)
				return;
			switch (AskSaveChanges(tab))
			{
				// "No" leaves Cancel false, so the tab closes and its changes are dropped.
				case DialogResult.Yes:
					// If the save dialog is cancelled, nothing is saved and the tab stays open.
					e.Cancel = !SaveDocument(tab, null);
					break;
				case DialogResult.Cancel:
					e.Cancel = true;
					break;
			}
		}

		private void nodesViewer_NodeSelectedChanged(object sender, EventArgs e)
		{
			// The sender is the viewer of the tab that raised the event.
			m_PropertiesExplorer.PropViewer.ShowProperties(((NodesViewer)sender).SelectedNode);
		}

		private void nodesViewer_NodeDeselected(object sender, EventArgs e)
		{
			m_PropertiesExplorer.PropViewer.ClearProperties();
		}

		private void nodesExplorer_NodeSelected(object sender, EventArgs e)
		{
			DocumentTabStripItem tab = CurrentTab;
			// Only config documents take elements from the reference tree; XML and text tabs
			// ignore the selection.
			if (tab != null && tab.Document is ConfigDocumentFile)
				((ConfigDocumentFile)tab.Document).CreateElement(m_NodesExplorer.SelectedNodeFullPath);
		}

		private void propertiesExplorer_AttributeChanged(object sender, AttributeChangedEventArgs e)
		{
			DocumentTabStripItem tab = CurrentTab;
			if (tab != null)
			{
				// The change is applied to the tab first and the code editor is refreshed
				// afterwards, so the text shows the new attribute value.
				tab.PerformAttibuteChange(e);
				tab.UpdateCodeEditor();
			}
		}

		private void projectExplorer_AddNewFileClicked(object sender, EventArgs e)
		{
			// Save dialog: the user names a file that need not exist yet, and it is then created
			// with AddNewFileToProject.
			string path = AskPath(new SaveFileDialog(), FILE_FILTER);
			if (path != null)
				AddNewFileToProject(path);
		}

		private void projectExplorer_AddExistingFileClicked(object sender, EventArgs e)
		{
			string path = AskPath(new OpenFileDialog(), FILE_FILTER);
			if (path != null)
				AddFileToProject(new ProjectFile(path, DocumentFileUtil.GetFileType(Path.GetExtension(path))));
		}

		private void projectExplorer_OpenFileClicked(object sender, EventArgs e)
		{
			// Null when nothing is selected in the project tree.
			ProjectFile file = m_ProjectExplorer.SelectedItem;
			if (file != null)
				OpenFile(file.Path, m_ProjectExplorer.Project, file.Alias);
		}

		private void projectExplorer_ExcludeFromProjectClicked(object sender, EventArgs e)
		{
			if (m_ProjectExplorer.SelectedItem != null)
				ExcludeFromProject(m_ProjectExplorer.SelectedItem);
		}

		private void startPage_StartTabItemClicked(object sender, StartTabItemClickedEventArgs e)
		{
			if (e.ProjectFileClicked)
				OpenProject(e.FileName);
			else
			{
				// The entry's alias is kept, for the tab and for the entry that replaces it.
				string alias = string.Empty;
				// No break, so if several entries share the path, the last one's alias is used.
				foreach (RecentFileInfo recent in Settings.Default.RecentFiles)
					if (recent.Path == e.FileName)
						alias = recent.AliasOrProjectName;
				// The file is opened without a project even when it came from one; only the alias
				// is kept.
				OpenFile(e.FileName, null, alias);
			}
		}

		private void newWebConfig_Click(object sender, EventArgs e)
		{
			NewDocument(FileType.WebConfig);
		}

		private void newXml_Click(object sender, EventArgs e)
		{
			NewDocument(FileType.XML);
		}

		private void newText_Click(object sender, EventArgs e)
		{
			NewDocument(FileType.Text);
		}

		private void open_Click(object sender, EventArgs e)
		{
			string path = AskPath(new OpenFileDialog(), FILE_FILTER);
			if (path != null)
				OpenFile(path, null, string.Empty);
		}

		private void save_Click(object sender, EventArgs e)
		{
			if (CurrentTab != null)
				SaveDocument(CurrentTab, null);
		}

		private void saveAs_Click(object sender, EventArgs e)
		{
			string path = CurrentTab == null ? null : AskPath(new SaveFileDialog(), FILE_FILTER);
			if (path != null)
				SaveDocument(CurrentTab, path);
		}

		private void saveAll_Click(object sender, EventArgs e)
		{
			// Taking the focus first commits the field being edited, as SaveDocument does, so its
			// document is in the list.
			Focus();
			// A document with no path makes SaveDocument show a save dialog, once for each such
			// document.
			foreach (DocumentTabStripItem tab in m_DocumentsExplorer.UnsavedDocuments)
				SaveDocument(tab, null);
		}

		private void close_Click(object sender, EventArgs e)
		{
			if (m_DocumentsExplorer.SelectedTabStripItem != null)
				CloseTab(m_DocumentsExplorer.SelectedTabStripItem);
		}

		private void closeAll_Click(object sender, EventArgs e)
		{
			// Start page tabs are not included here; only document tabs are closed.
			foreach (DocumentTabStripItem tab in m_DocumentsExplorer.Documents)
			{
				// After the first tab the user keeps open, the rest stay open as well.
				if (!CloseTab(tab))
					break;
			}
		}

		private void exit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Coming back to the window is when files changed by another program are offered for
		/// reload.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			m_DocumentsExplorer.AskFilesReloadIfChanged();
		}

		/// <summary>
		/// Unsaved documents are listed once: Yes saves them, No drops them, Cancel stays. The
		/// settings are saved on the way out.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// All unsaved documents are asked about in one dialog instead of one question per tab.
			DocumentTabStripItem[] unsaved = m_DocumentsExplorer.UnsavedDocuments;
			if (unsaved.Length > 0)
			{
				using (SaveForm form = new SaveForm())
				{
					form.SetItems(unsaved);
					DialogResult answer = form.ShowDialog(this);
					foreach (DocumentTabStripItem tab in unsaved)
					{
						// With "Yes" the documents are saved in order, and the first one not saved
						// stops the exit; those saved before it stay saved. With "No" no document
						// meets this test and the exit goes on.
						if (answer == DialogResult.Cancel || (answer == DialogResult.Yes && !SaveDocument(tab, null)))
						{
							e.Cancel = true;
							return;
						}
					}
				}
			}
			// The reference tree's search options are stored only when the window really closes,
			// since a cancelled close has returned above.
			Settings.Default.SearchElName = m_NodesExplorer.SearchElementName;
			Settings.Default.SearchElDesc = m_NodesExplorer.SearchElementDescription;
			Settings.Default.SearchAttrName = m_NodesExplorer.SearchAttributeName;
			Settings.Default.SearchAttrDesc = m_NodesExplorer.SearchAttributeDescription;
			Settings.Default.SearchIgnoreCase = m_NodesExplorer.SearchIgnoreCase;
			Settings.Default.Save();
			base.OnFormClosing(e);
		}

		private void newProject_Click(object sender, EventArgs e)
		{
			string path = AskPath(new SaveFileDialog(), PROJECT_FILTER);
			if (path != null)
				NewProject(path);
		}

		private void openProject_Click(object sender, EventArgs e)
		{
			string path = AskPath(new OpenFileDialog(), PROJECT_FILTER);
			if (path != null)
				OpenProject(path);
		}

		private void closeProject_Click(object sender, EventArgs e)
		{
			// A project closed here is not added to the recent list.
			m_ProjectExplorer.Project = null;
		}

		private void addNewFile_Click(object sender, EventArgs e)
		{
			if (m_ProjectExplorer.Project != null)
				projectExplorer_AddNewFileClicked(sender, e);
		}

		private void addExistingFile_Click(object sender, EventArgs e)
		{
			if (m_ProjectExplorer.Project != null)
				projectExplorer_AddExistingFileClicked(sender, e);
		}

		private void undo_Click(object sender, EventArgs e)
		{
			if (CurrentTab != null && CurrentTab.CanUndo)
				CurrentTab.Undo();
		}

		private void redo_Click(object sender, EventArgs e)
		{
			if (CurrentTab != null && CurrentTab.CanRedo)
				CurrentTab.Redo();
		}

		private void cut_Click(object sender, EventArgs e)
		{
			// This runs only from the menu item, which UpdateCommands enables only when a document
			// tab is selected; the same holds for the editing and view handlers below.
			CurrentTab.CodeEditor.Cut();
		}

		private void copy_Click(object sender, EventArgs e)
		{
			CurrentTab.CodeEditor.Copy();
		}

		private void paste_Click(object sender, EventArgs e)
		{
			CurrentTab.CodeEditor.Paste();
		}

		private void selectAll_Click(object sender, EventArgs e)
		{
			CurrentTab.CodeEditor.SelectAll();
		}

		private void reformat_Click(object sender, EventArgs e)
		{
			CurrentTab.Reformat();
		}

		private void synchronize_Click(object sender, EventArgs e)
		{
			CurrentTab.SynchronizeViews();
		}

		private void codeView_Click(object sender, EventArgs e)
		{
			// Code, design and split select which panes of the tab are visible.
			CurrentTab.SplitView = DocumentTabStripView.CodeEditorView;
		}

		private void designView_Click(object sender, EventArgs e)
		{
			CurrentTab.SplitView = DocumentTabStripView.DesignView;
		}

		private void splitView_Click(object sender, EventArgs e)
		{
			CurrentTab.SplitView = DocumentTabStripView.BothView;
		}

		private void horizontal_Click(object sender, EventArgs e)
		{
			CurrentTab.SplitOrientation = Orientation.Horizontal;
		}

		private void vertical_Click(object sender, EventArgs e)
		{
			CurrentTab.SplitOrientation = Orientation.Vertical;
		}

		private void projectExplorerMenuItem_Click(object sender, EventArgs e)
		{
			// Because the panes hide instead of closing, Show brings back the same instance with
			// its state.
			m_ProjectExplorer.Show(dockPanel);
		}

		private void nodesExplorerMenuItem_Click(object sender, EventArgs e)
		{
			m_NodesExplorer.Show(dockPanel);
		}

		private void propertiesExplorerMenuItem_Click(object sender, EventArgs e)
		{
			m_PropertiesExplorer.Show(dockPanel);
		}

		private void startPageMenuItem_Click(object sender, EventArgs e)
		{
			m_DocumentsExplorer.ShowTabStripItem(m_StartPage);
		}

		/// <summary>
		/// OK saves the settings and applies them; Cancel leaves everything as it was.
		/// </summary>
		private void options_Click(object sender, EventArgs e)
		{
			using (SettingsForm form = new SettingsForm())
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					Settings.Default.Save();
					ApplySettings();
				}
			}
		}

		private void checkForUpdates_Click(object sender, EventArgs e)
		{
			using (UpdateForm form = new UpdateForm())
			{
				form.ShowDialog(this);
			}
		}

		private void versionComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The engine and the properties viewer both get the selected item's text, so they use
			// the same version.
			m_Engine.AspVersion = versionComboBox.Text;
			m_PropertiesExplorer.PropViewer.AspVersion = versionComboBox.Text;
		}

		/// <summary>
		/// Saves every unsaved document that has a path.
		/// </summary>
		private void autoSaveTimer_Tick(object sender, EventArgs e)
		{
			foreach (DocumentTabStripItem tab in m_DocumentsExplorer.UnsavedDocuments)
			{
				// A document that has never been saved has no path and is skipped, so auto-save
				// never opens a dialog. Unlike SaveDocument, this does not take the focus or
				// update the recent files.
				if (!string.IsNullOrEmpty(tab.Document.Path))
					tab.Document.Save(tab.Document.Path);
			}
		}

		#endregion Event handlers
	}
}
