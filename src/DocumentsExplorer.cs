/*
 * Hosts open documents as tabs in a docking panel and keeps their editors in line with the stored
 * settings. Documents come in through ShowDocument, which selects a tab already holding the same
 * object or path, or else builds a DocumentTabStripItem and reapplies the settings to every tab.
 * The engine, formatter and IntelliSense objects are held once here and pushed to each open tab
 * when they are set, and an engine version change is copied to each node viewer. The inner tab
 * strip's closing, closed and selection events are raised again as this class's own events. Each
 * selection change also offers to reload files that changed on disk.
 */
using System;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;
using FarsiLibrary.Win;
using Fireball.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Schema;
using SelraRio.Properties;
namespace SelraRio
{
	public class DocumentsExplorer : DockContent
	{
		#region Fields ( 11 )

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set together with the two fields below by the selection handler from the newly selected
		/// document tab. All three are cleared first, so they stay null when the selected tab holds
		/// no document.
		/// </summary>
		private CodeEditorControl m_CurrentCodeEditor;

		private DocumentFile m_CurrentDocument;

		private NodesViewer m_CurrentNodesViewer;

		/// <summary>
		/// Syntax-highlighting styles read from an embedded resource in the constructor;
		/// ApplySettings rewrites their colours and copies them into each XML editor.
		/// </summary>
		private EditorSettings m_EditorSettings;

		private Engine m_Engine;

		private IntelliSense.IntelliSense m_ISense;

		/// <summary>
		/// The tab last found under the mouse pointer, kept so the tooltip is updated only when the
		/// pointer reaches a different tab.
		/// </summary>
		private FATabStripItem m_MouseOverTab;

		private FarsiLibrary.Win.FATabStrip tabStrip;

		private ToolTip toolTip1;

		/// <summary>
		/// One formatter shared by all tabs; setting the property also hands the new one to each
		/// open tab, and new tabs get it in CreateTabStripItem.
		/// </summary>
		private XmlFormatter m_XmlFormatter = new XmlFormatter();

		#endregion Fields

		#region Delegates and Events ( 4 )

		// Events ( 4 )

		public event EventHandler TabStripItemSelectionChanged;

		public event EventHandler TabStripItemClosed;

		/// <summary>
		/// Raised with the event args only and no sender, so a handler can act on the args before
		/// the tab is removed.
		/// </summary>
		public event TabStripItemClosingHandler TabStripItemClosing;

		/// <summary>
		/// Raised last in CreateTabStripItem, after the new tab is selected, filled and has the
		/// settings applied.
		/// </summary>
		public event TabStripItemCreatedEventHander TabStripItemCreated;

		#endregion Delegates and Events

		#region Constructors ( 1 )

		public DocumentsExplorer()
		{
			InitializeComponent();

			//Set the editor styles used for syntax highlighting
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SelraRio.xmleditor.syn"))
			{
				// These styles are only a starting point; ApplySettings overwrites the six named
				// styles from user settings before they reach an editor.
				m_EditorSettings = new EditorSettings(stream);
			}
		}

		#endregion Constructors

		#region Properties ( 7 )

		public XmlFormatter XmlFormatter
		{
			get { return m_XmlFormatter; }
			set
			{
				m_XmlFormatter = value;
				foreach (DocumentTabStripItem dsti in Documents)
					dsti.DocumentFormatter = value;
			}
		}

		public Engine Engine
		{
			get { return m_Engine; }
			// The handler is attached only when the engine changes, so reassigning the same engine
			// adds no duplicate subscription. It is taken off the engine replaced.
			set
			{
				if (m_Engine != value)
				{
					if (m_Engine != null)
						m_Engine.VersionChanged -= new EventHandler(m_Engine_VersionChanged);
					m_Engine = value;
					m_Engine.VersionChanged += new EventHandler(m_Engine_VersionChanged);
				}
			}
		}

		/// <summary>
		/// Skips tabs that are not document tabs and returns a new array in tab order, which is
		/// empty when every document is saved.
		/// </summary>
		public DocumentTabStripItem[] UnsavedDocuments
		{
			get
			{
				List<DocumentTabStripItem> docList = new List<DocumentTabStripItem>();
				foreach (FATabStripItem tsi in tabStrip.Items)
				{
					if (tsi is DocumentTabStripItem)
					{
						DocumentTabStripItem dsti = (DocumentTabStripItem)tsi;
						if (!dsti.Document.IsSaved)
							docList.Add(dsti);
					}
				}
				return docList.ToArray();
			}
		}

		/// <summary>
		/// Used by the XmlFormatter and IntelliSense setters to reach every open document tab;
		/// non-document tabs are left out.
		/// </summary>
		public DocumentTabStripItem[] Documents
		{
			get
			{
				List<DocumentTabStripItem> docList = new List<DocumentTabStripItem>();
				foreach (FATabStripItem tsi in tabStrip.Items)
				{
					if (tsi is DocumentTabStripItem)
					{
						DocumentTabStripItem dsti = (DocumentTabStripItem)tsi;
						docList.Add(dsti);
					}
				}
				return docList.ToArray();
			}
		}

		public FATabStripItem SelectedTabStripItem
		{
			get
			{
				// With no tabs, this returns null without asking the strip for a selection.
				if (tabStrip.Items.Count == 0)
					return null;
				return tabStrip.SelectedItem;
			}
		}

		public FATabStripItemCollection TabStripItems
		{
			get { return tabStrip.Items; }
		}

		public IntelliSense.IntelliSense IntelliSense
		{
			get { return m_ISense; }
			set
			{
				m_ISense = value;
				foreach (DocumentTabStripItem dsti in Documents)
					dsti.IntelliSense = value;
			}
		}

		#endregion Properties

		#region Methods ( 24 )

		/// <summary>
		/// Gathers every document whose FileSystemReportsChange flag is set and asks once for all
		/// of them, then reloads the whole list only when the answer is Yes.
		/// </summary>
		public void AskFilesReloadIfChanged()
		{
			List<DocumentFile> list = new List<DocumentFile>();
			foreach (FATabStripItem tsi in tabStrip.Items)
			{
				if (tsi is DocumentTabStripItem)
				{
					DocumentTabStripItem dsti = (DocumentTabStripItem)tsi;
					if (dsti.Document.FileSystemReportsChange)
					{
						list.Add(dsti.Document);
					}
				}
			}
			if (list.Count == 0)
			{
				return;
			}
			using (ReloadChangedDocsForm form = new ReloadChangedDocsForm())
			{
				form.ChangedDocuments = list.ToArray();
				// The flags are cleared before the dialog opens, so answering No still stops the
				// next selection change from asking again about the same change.
				foreach (DocumentFile doc in list)
					doc.FileSystemReportsChange = false;
				if (form.ShowDialog() == DialogResult.Yes)
				{
					// A file that no longer loads, such as one left as broken XML, is reported and
					// its document is kept as it was.
					foreach (DocumentFile doc in list)
					{
						try
						{
							doc.Load(doc.Path);
						}
						catch (Exception exc)
						{
							MessageBox.Show(this, exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks backwards so removing a tab does not shift the ones still to visit. With three
		/// tabs, indexes 2, 1 and 0 are handled in that order. Non-document tabs stay in place, and
		/// the first one left is selected.
		/// </summary>
		public void ClearAllDocuments()
		{
			for (int i = tabStrip.Items.Count - 1; i >= 0; i--)
			{
				FATabStripItem tsi = tabStrip.Items[i];
				if (tsi is DocumentTabStripItem)
				{
					DocumentTabStripItem doc = (DocumentTabStripItem)tsi;
					if (doc.Document.Project != null)
						doc.Document.Project.CloseFile(doc.Document);
					tabStrip.Items.Remove(tsi);
				}
			}

			if (tabStrip.Items.Count > 0)
				tabStrip.SelectedItem = tabStrip.Items[0];
		}

		/// <summary>
		/// Removes every tab, document or not, without telling projects or raising
		/// TabStripItemClosed.
		/// </summary>
		public void ClearAllTabs()
		{
			tabStrip.Items.Clear();
		}

		public void CloseSelectedTab()
		{
			if (tabStrip.SelectedItem != null)
			{
				tabStrip.RemoveTab(tabStrip.SelectedItem);
				OnTabStripItemClosed(EventArgs.Empty);
			}
		}

		/// <summary>
		/// A tab that is not in this strip is ignored and raises no event.
		/// </summary>
		public void CloseTab(FATabStripItem tsi)
		{
			if (tabStrip.Contains(tsi))
			{
				tabStrip.RemoveTab(tsi);
				OnTabStripItemClosed(EventArgs.Empty);
			}
		}

		/// <summary>
		/// An open document is only selected. XML documents go through the overload that first
		/// gives them the shared engine and formatter.
		/// </summary>
		public void ShowDocument(DocumentFile df)
		{
			if (CheckDocumentOpened(df))
				return;
			if (df is XmlDocumentFile)
				ShowDocument((XmlDocumentFile)df);
			else
				CreateTabStripItem(df);
		}

		public void ShowDocument(XmlDocumentFile xdf)
		{
			if (CheckDocumentOpened(xdf))
				return;
			xdf.Engine = m_Engine;
			xdf.Formatter = m_XmlFormatter;
			CreateTabStripItem(xdf);
		}

		/// <summary>
		/// A tab already in the strip is only selected. A new one is added, selected and gets the
		/// current settings.
		/// </summary>
		public void ShowTabStripItem(FATabStripItem tsi)
		{
			foreach (FATabStripItem item in tabStrip.Items)
			{
				if (item == tsi)
				{
					tabStrip.SelectedItem = item;
					return;
				}
			}
			tabStrip.Items.Add(tsi);
			tabStrip.SelectedItem = tsi;
			ApplySettings();
		}

		/// <summary>
		/// Compares paths case-insensitively with the invariant culture, so "C:\A.xml" matches
		/// "c:\a.xml". Returns false and leaves the selection as it is when no tab matches.
		/// </summary>
		public bool TrySwitchToFile(string path)
		{
			foreach (FATabStripItem item in tabStrip.Items)
			{
				if (item is DocumentTabStripItem)
				{
					DocumentTabStripItem dsti = (DocumentTabStripItem)item;
					if ((dsti.Document != null) && dsti.Document.Path.Equals(path, StringComparison.InvariantCultureIgnoreCase))
					{
						tabStrip.SelectedItem = dsti;
						return true;
					}
				}
			}
			return false;
		}

		internal void ApplySettings()
		{
			//Update editor styles
			bool bold   = Settings.Default.EditorFont.Bold;
			bool italic = Settings.Default.EditorFont.Italic;
			bool under  = Settings.Default.EditorFont.Underline;
			// All six styles share the editor font's bold, italic and underline flags and a
			// transparent background; only the foreground colour differs.
			m_EditorSettings.SetStyle("Text",         new EditorStyle(Color.Transparent, Settings.Default.ColorText, bold, italic, under));
			m_EditorSettings.SetStyle("HTML Tag",     new EditorStyle(Color.Transparent, Settings.Default.ColorElementName, bold, italic, under));
			m_EditorSettings.SetStyle("HTML String",  new EditorStyle(Color.Transparent, Settings.Default.ColorAttributeValue, bold, italic, under));
			m_EditorSettings.SetStyle("HTML Attrib",  new EditorStyle(Color.Transparent, Settings.Default.ColorAttributeName, bold, italic, under));
			m_EditorSettings.SetStyle("HTML Comment", new EditorStyle(Color.Transparent, Settings.Default.ColorComment, bold, italic, under));
			m_EditorSettings.SetStyle("HTML gnu",     new EditorStyle(Color.Transparent, Settings.Default.ColorCDATA, bold, italic, under));

			//For each tab..
			foreach (FATabStripItem item in tabStrip.Items)
			{
				//from a document
				DocumentTabStripItem doc = item as DocumentTabStripItem;
				if (doc != null)
				{
					// apply the settings to it
					NodesViewer nv = doc.NodesViewer;

					// A style left null in settings falls back to the matching built-in NodeStyle
					// default.
					nv.NormalStyle = Settings.Default.NormalNodeStyle ?? NodeStyle.DefaultStyle;
					nv.NormalSelectedNodeStyle = Settings.Default.NormalSelectedNodeStyle ?? NodeStyle.DefaultSelectedStyle;
					nv.RootStyle = Settings.Default.RootNodeStyle ?? NodeStyle.DefaultRootStyle;
					nv.RootSelectedStyle = Settings.Default.RootSelectedNodeStyle ?? NodeStyle.DefaultRootStyle;
					nv.NotFoundStyle = Settings.Default.NotFoundNodeStyle ?? NodeStyle.DefaultNotFoundStyle;
					nv.NotFoundSelectedStyle = Settings.Default.NotFoundSelectedNodeStyle ?? NodeStyle.DefaultNotFoundSelectedStyle;
					// The placeholder styles are derived from the styles just assigned, so these
					// lines must come after them.
					nv.NotFoundPlaceHolderStyle = nv.NotFoundStyle.ConvertToPlaceHolderStyle();
					nv.PlaceHolderStyle = nv.NormalStyle.ConvertToPlaceHolderStyle();

					
					nv.NodeIndent = Settings.Default.NodeIndent;
					nv.NodeSize = Settings.Default.NodeSize;
					nv.NodeSpacing = Settings.Default.NodeSpacing;
					nv.ShowRootElement = Settings.Default.ShowRoot;

					// Styles and sizes are applied first, then layout is redone with the new node
					// sizes, and then the viewer is repainted.
					nv.ApplyStyles();
					nv.PerformLayout();
					nv.Invalidate();

					// When the setting is off, IntelliSense is detached by passing null, while the
					// shared instance stays in m_ISense.
					doc.IntelliSense = (Settings.Default.UseIntelliSense ? m_ISense : null);

					// Only XML documents get line numbers, the editor font and the highlighting
					// styles.
					if (doc.Document is XmlDocumentFile)
					{
						doc.CodeEditor.ShowLineNumbers = Settings.Default.ShowLineNumbers;
						doc.CodeEditor.FontName = Settings.Default.EditorFont.Name;
						doc.CodeEditor.FontSize = Settings.Default.EditorFont.Size;
						m_EditorSettings.ApplyToEditor(doc.CodeEditor);
					}
				}
			}
		}

		/// <summary>
		/// Matches either the same object or the same non-empty path, compared case-sensitively.
		/// Two new documents with empty paths are therefore never merged. A match is selected as a
		/// side effect.
		/// </summary>
		private bool CheckDocumentOpened(DocumentFile df)
		{
			foreach (FATabStripItem item in tabStrip.Items)
			{
				if (item is DocumentTabStripItem)
				{
					DocumentTabStripItem doc = (DocumentTabStripItem)item;
					if ((doc.Document == df) || ((doc.Document.Path == df.Path) && !string.IsNullOrEmpty(df.Path)))
					{
						tabStrip.SelectedItem = doc;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Text is loaded between BeginEdit and EndEdit. IsSaved is put back afterwards because
		/// filling the editor marks the document as changed; a new or changed one stays unsaved.
		/// </summary>
		private void CreateTabStripItem(DocumentFile df)
		{
			bool saved = df.IsSaved;
			DocumentTabStripItem dsti = new DocumentTabStripItem(df);
			dsti.BeginEdit();
			dsti.IntelliSense = m_ISense;
			dsti.DocumentFormatter = m_XmlFormatter;
			if (df is XmlDocumentFile)
				dsti.NodesViewer.ConfigDocument = (XmlDocumentFile)df;
			// The tab is added and selected before the text is set, and ApplySettings then styles
			// it together with every other tab.
			tabStrip.Items.Add(dsti);
			tabStrip.SelectedItem = dsti;
			dsti.CodeEditor.Document.Text = df.Text;
			dsti.EndEdit();
			ApplySettings();
			df.IsSaved = saved;
			OnTabStripItemCreated(new TabStripItemCreatedEventArgs(dsti));
		}

		/// <summary>
		/// Builds the tab strip and its tooltip. The strip gets a single-space tooltip text, which
		/// the mouse-move and popup handlers replace with the hovered tab's Tag text.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabStrip = new FarsiLibrary.Win.FATabStrip();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
			this.SuspendLayout();
			// 
			// tabStrip
			// 
			this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.tabStrip.Location = new System.Drawing.Point(0, 0);
			this.tabStrip.Name = "tabStrip";
			this.tabStrip.Size = new System.Drawing.Size(640, 430);
			this.tabStrip.TabIndex = 0;
			this.toolTip1.SetToolTip(this.tabStrip, " ");
			this.tabStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabStrip_MouseMove);
			this.tabStrip.TabStripItemClosed += new System.EventHandler(this.tabStrip_TabStripItemClosed);
			this.tabStrip.TabStripItemSelectionChanged += new FarsiLibrary.Win.TabStripItemChangedHandler(this.tabStrip_TabStripItemSelectionChanged);
			this.tabStrip.TabStripItemClosing += new FarsiLibrary.Win.TabStripItemClosingHandler(this.tabStrip_TabStripItemClosing);
			// 
			// toolTip1
			// 
			this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
			// 
			// DocumentsExplorer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 430);
			this.Controls.Add(this.tabStrip);
			this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "DocumentsExplorer";
			this.TabText = "Documents Explorer";
			this.Text = "Documents Explorer";
			((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Copies the engine's new AspVersion into each document tab's node viewer.
		/// </summary>
		private void m_Engine_VersionChanged(object sender, EventArgs e)
		{
			foreach (FATabStripItem tsi in tabStrip.Items)
			{
				DocumentTabStripItem dsti = tsi as DocumentTabStripItem;
				if (dsti != null)
					dsti.NodesViewer.AspVersion = m_Engine.AspVersion;
			}
		}

		/// <summary>
		/// The On methods below raise their events only when there are subscribers; derived classes
		/// can override them.
		/// </summary>
		protected virtual void OnTabStripItemClosed(EventArgs e)
		{
			if (TabStripItemClosed != null)
				TabStripItemClosed(this, e);
		}

		protected virtual void OnTabStripItemClosing(TabStripItemClosingEventArgs e)
		{
			if (TabStripItemClosing != null)
				TabStripItemClosing(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected virtual void OnTabStripItemCreated(TabStripItemCreatedEventArgs e)
		{
			if (TabStripItemCreated != null)
				TabStripItemCreated(this, e);
		}

		protected virtual void OnTabStripItemSelectionChanged(EventArgs e)
		{
			if (TabStripItemSelectionChanged != null)
				TabStripItemSelectionChanged(this, e);
		}

		/// <summary>
		/// Acts only when the tab under the pointer changes. A tab whose Tag is a non-empty string
		/// shows that text; no tab, or any other Tag, hides the tooltip.
		/// </summary>
		private void tabStrip_MouseMove(object sender, MouseEventArgs e)
		{
			FATabStripItem tabItemByPoint = tabStrip.GetTabItemByPoint(tabStrip.PointToClient(Control.MousePosition));
			if (this.m_MouseOverTab != tabItemByPoint)
			{
				this.m_MouseOverTab = tabItemByPoint;
				if (m_MouseOverTab != null)
				{
					string toolText = m_MouseOverTab.Tag as string;
					if (!string.IsNullOrEmpty(toolText))
					{
						toolTip1.SetToolTip(tabStrip, toolText);
					}
					else
					{
						toolTip1.Hide(tabStrip);
					}
				}
				else
				{
					toolTip1.Hide(tabStrip);
				}
			}
		}

		private void tabStrip_TabStripItemClosed(object sender, EventArgs e)
		{
			OnTabStripItemClosed(EventArgs.Empty);
		}

		private void tabStrip_TabStripItemClosing(TabStripItemClosingEventArgs e)
		{
			//Raise our custom Closing event
			OnTabStripItemClosing(e);
		}

		private void tabStrip_TabStripItemSelectionChanged(TabStripItemChangedEventArgs e)
		{
			// Additions and removals of tabs come through this event too, and they are ignored
			// here.
			if (e.ChangeType != FATabStripItemChangeTypes.SelectionChanged)
				return;
			m_CurrentNodesViewer = null;
			m_CurrentDocument = null;
			m_CurrentCodeEditor = null;
			if (e.Item is DocumentTabStripItem)
			{
				DocumentTabStripItem dsti = (DocumentTabStripItem)e.Item;
				m_CurrentNodesViewer = dsti.NodesViewer;
				m_CurrentDocument = dsti.Document;
				m_CurrentCodeEditor = dsti.CodeEditor;
				// The editor keeps its own text, which may hold typing the document has not seen.
				if (m_CurrentDocument is XmlDocumentFile)
					m_CurrentNodesViewer.GraphicNodes = ((XmlDocumentFile)m_CurrentDocument).GraphicNodes;
			}
			// Listeners are told about the new selection before the reload prompt can appear.
			OnTabStripItemSelectionChanged(EventArgs.Empty);
			AskFilesReloadIfChanged();
		}

		/// <summary>
		/// Works out the hovered tab again when the tooltip is about to show. The popup is
		/// cancelled when there is no tab or no non-empty Tag text.
		/// </summary>
		private void toolTip1_Popup(object sender, PopupEventArgs e)
		{
			this.m_MouseOverTab = tabStrip.GetTabItemByPoint(tabStrip.PointToClient(Control.MousePosition));
			if (m_MouseOverTab == null)
			{
				e.Cancel = true;
				return;
			}
			string toolText = m_MouseOverTab.Tag as string;
			if (string.IsNullOrEmpty(toolText))
			{
				e.Cancel = true;
			}
			else
			{
				toolTip1.SetToolTip(tabStrip, toolText);
			}
		}
		#endregion Methods
	}
}
