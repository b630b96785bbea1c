/*
 * Shows one open document as a tab with two views, a node tree (NodesViewer) and a text editor,
 * kept in step by copying text between the DocumentFile and the editor. Only an XmlDocumentFile
 * gets the node view; any other document shows the editor alone. Undo and redo run over two
 * histories: the editor's own, and a stack of frames for node and attribute edits. A pair of tag
 * stacks records which history each step belongs to, and a flag stops edits replayed by undo or
 * redo from being recorded again. The chosen view, split orientation and splitter distance are
 * written to the application settings, and new tabs read their start layout from there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRio
{
    /// <summary>
    /// The view of a document in a tab strip.
    /// </summary>
    public partial class DocumentTabStripItem : FarsiLibrary.Win.FATabStripItem
    {
        /// <summary>
        /// Shown in the error strip when the editor text fails to parse during Reformat; the error
        /// panel hides it again on the error timer's tick.
        /// </summary>
        private const string REFORMAT_ERROR = "An error occured while parsing the document. " +
            "The document cannot be reformatted.";
        /// <summary>
        /// Shown when SynchronizeViews cannot parse the editor text into the node tree.
        /// </summary>
        private const string SYNC_ERROR = "An error occured while parsing the document. " +
            "The views cannot be synchronized.";
        /// <summary>
        /// Tab title used when there is no document, or the document has neither an alias nor a
        /// path.
        /// </summary>
        private const string NEW_DOC = "New document";

        /// <summary>
        /// Starts true so that the splitter distance set in the constructor does not fire
        /// SplitterMoved back into the settings; the constructors clear it as their last step.
        /// </summary>
        private bool m_SuppressSpliterSave = true;
        /// <summary>
        /// Holds the frames for node-view changes only (nodes added, removed or moved, attributes
        /// inserted or changed); editor typing never goes here.
        /// </summary>
        private UndoRedoStack m_UndoRedoStack = new UndoRedoStack();
        /// <summary>
        /// One tag per undoable step, newest on top; Undo pops it to decide whether the editor's
        /// own undo or m_UndoRedoStack runs.
        /// </summary>
        private Stack<UndoRedoCaused> m_UndoCausedStack = new Stack<UndoRedoCaused>();
        /// <summary>
        /// Tags moved here by Undo and back by Redo; AddNewUndo empties it, so any fresh edit
        /// discards the redo branch.
        /// </summary>
        private Stack<UndoRedoCaused> m_RedoCausedStack = new Stack<UndoRedoCaused>();
        /// <summary>
        /// Raised by one for each editor undo and lowered by one for each editor redo.
        /// </summary>
        private int m_UndoRedoDiff = 0;
        /// <summary>
        /// True while Undo or Redo replays a step, so that the NodeAdded, NodeRemoved,
        /// NodePositionChanged and attribute callbacks it triggers do not push new frames.
        /// </summary>
        private bool m_PerformingUndoRedo = false;
        /// <summary>
        /// True between KeyDown and KeyUp in the editor; it holds back per-move selection events
        /// while a key is down.
        /// </summary>
        private bool m_KeyPressed = false;
        /// <summary>
        /// Same object as m_Document when that is an XmlDocumentFile, otherwise null; every
        /// node-view path goes through this field.
        /// </summary>
        private DocumentFile m_Document = null;
        private XmlDocumentFile m_XmlDocument = null;
        private SelraRio.IntelliSense.IntelliSense m_ISense = null;
        private XmlFormatter m_XmlFormatter = null;
        /// <summary>
        /// Only a start value: both constructors overwrite it from the settings through
        /// SplitOrientation.
        /// </summary>
        private Orientation m_SplitStyle = Orientation.Vertical;
        DocumentTabStripView m_SplitView = DocumentTabStripView.BothView;

        /// <summary>
        /// Creates a new DocumentTabStripItem.
        /// </summary>
        public DocumentTabStripItem()
        {
            // InitializeComponent must come first, because every following line reaches controls
            // it creates.
            InitializeComponent();
            nodesViewer.BackColor = Properties.Settings.Default.ViusalEditorBackColor;
            // The setter also ticks the matching radio button and writes the value back to the
            // settings.
            this.SplitOrientation = Properties.Settings.Default.SplitOrientation;
            this.SplitView = Properties.Settings.Default.SplitView;
            splitContainer1.SplitterDistance = Properties.Settings.Default.DocumentSplitterDistance;
            this.Title = NEW_DOC;
            // With no document there is no XML check, so the message filter for the node viewer is
            // registered unconditionally here.
            AddMessageFilter();
            m_SuppressSpliterSave = false;
        }

        /// <summary>
        /// Creates a new DocumentTabStripItem.
        /// </summary>
        /// <param name="document">The DocumentFile to open.</param>
        public DocumentTabStripItem(DocumentFile document)
        {
            // Stored before InitializeComponent so the field is already set for any handler the
            // designer code triggers, such as TextChanged, which tests m_Document for null.
            m_Document = document;
            InitializeComponent();
            nodesViewer.BackColor = Properties.Settings.Default.ViusalEditorBackColor;
            this.SplitOrientation = Properties.Settings.Default.SplitOrientation;
            this.SplitView = Properties.Settings.Default.SplitView;
            splitContainer1.SplitterDistance = Properties.Settings.Default.DocumentSplitterDistance;
            // Title and node background follow the settings whenever they are saved, so a change
            // to ShowFullPathInTab reaches open tabs.
            Properties.Settings.Default.SettingsSaving += new SettingsSavingEventHandler(Default_SettingsSaving);
            SetTitle();
            // Only XML documents get node events and undo frames; the node viewer stays empty for
            // other kinds.
            if (document is XmlDocumentFile)
            {
                m_XmlDocument = (XmlDocumentFile)document;
                m_XmlDocument.NodeAdded += new XmlDocumentFile.DocumentChangedEventHandler(m_XmlDocument_NodeAdded);
                m_XmlDocument.NodeRemoved += new XmlDocumentFile.DocumentChangedEventHandler(m_XmlDocument_NodeRemoved);
                m_XmlDocument.NodeChanged += new XmlDocumentFile.NodeChangedEventHandler(m_XmlDocument_NodeChanged);
                AddMessageFilter();
            }
            else
            {
                // hide visual editor and switch page to editor only
                codeEditorControl.Parent = this;
                // The split container and the view buttons are hidden because there is no node
                // view to show.
                splitContainer1.Visible = false;
                bottomPanel.Visible = false;
            }
            // These four handlers are attached for every kind of document, XML or not.
            document.DocumentChanged += new EventHandler(document_DocumentChanged);
            document.DocumentLoaded += new EventHandler(document_DocumentLoaded);
            document.DocumentPathChanged += new EventHandler(document_DocumentPathChanged);
            document.DocumentFileSaving += new DocumentFileSavingEventHandler(document_DocumentFileSaving);
            m_SuppressSpliterSave = false;
        }

        /// <summary>
        /// Gets a value indicating whether there is an operation to undo.
        /// </summary>
        public bool CanUndo
        {
            // Counts steps from both histories, since each editor keystroke and each node edit
            // pushes one tag.
            get { return m_UndoCausedStack.Count > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether there is an operation to redo.
        /// </summary>
        public bool CanRedo
        {
            get { return m_RedoCausedStack.Count > 0; }
        }

        /// <summary>
        /// Disables the tab's splitter bar from saving the location.
        /// </summary>
        public void BeginEdit()
        {
            // Between BeginEdit and EndEdit, splitter moves are not saved, so layout changes made
            // during that time leave the stored distance alone.
            m_SuppressSpliterSave = true;
        }

        /// <summary>
        /// Enables the tab's splitter bar to save the location.
        /// </summary>
        public void EndEdit()
        {
            m_SuppressSpliterSave = false;
            // Reapplies the stored distance, bringing this tab back to the one value all tabs
            // share.
            splitContainer1.SplitterDistance = Properties.Settings.Default.DocumentSplitterDistance;
        }

        /// <summary>
        /// Raised by the application settings when they are saved.
        /// </summary>
        void Default_SettingsSaving(object sender, CancelEventArgs e)
        {
            this.SetTitle();
            nodesViewer.BackColor = Properties.Settings.Default.ViusalEditorBackColor;
        }

        #region Events

        /// <summary>
        /// The text written to disk is taken from the editor, so editor edits not yet synchronized
        /// to the node view are still saved.
        /// </summary>
        void document_DocumentFileSaving(object sender, DocumentFileSavingEventArgs e)
        {
            e.TextToSave = codeEditorControl.Document.Text;
        }

        void document_DocumentPathChanged(object sender, EventArgs e)
        {
            this.SetTitle();
        }

        void document_DocumentLoaded(object sender, EventArgs e)
        {
            SynchronizeViews();
        }

        /// <summary>
        /// Overwrites the editor with the document's text; for XML, the viewer also gets the
        /// document's current node list so both views match.
        /// </summary>
        void document_DocumentChanged(object sender, EventArgs e)
        {
            this.CodeEditor.Document.Text = this.Document.Text;
            if (m_XmlDocument != null)
            {
                this.NodesViewer.GraphicNodes = m_XmlDocument.GraphicNodes;
            }
        }

        #endregion

        /// <summary>
        /// Each call adds a new filter to the application-wide message loop, tied to this tab's
        /// node viewer.
        /// </summary>
        private void AddMessageFilter()
        {
            ScrollPanelMessageFilter spmg = new ScrollPanelMessageFilter(nodesViewer);
            Application.AddMessageFilter(spmg);
        }

        #region Undo Redo

        /// <summary>
        /// Undoes the last action.
        /// </summary>
        public void Undo()
        {
            // Callers should check CanUndo first. Popping an empty stack throws, and every
            // exception here is swallowed, so a failed undo changes nothing visible and reports
            // nothing; it only ends the undo, so that later edits are recorded again.
            try
            {
                // Set before the replay so that node events raised by the frame are ignored rather
                // than pushed as new undo steps.
                m_PerformingUndoRedo = true;
                UndoRedoCaused urc = m_UndoCausedStack.Pop();
                // The tag moves to the redo stack so that Redo replays the same history.
                m_RedoCausedStack.Push(urc);

                // Editor steps use the CodeEditorControl's own undo buffer; only the tag is kept
                // here.
                if (urc == UndoRedoCaused.CausedByEditor)
                {
                    codeEditorControl.Undo();
                    m_UndoRedoDiff++;
                }
                else
                {
                    // The frame undoes a node change in m_XmlDocument; its node is reselected when
                    // still shown, else the selection is dropped.
                    IStackFrame sf = m_UndoRedoStack.Undo();
                    sf.Execute();
                    GraphicNode gn = sf.GetGraphicNode();
                    if (gn != null && gn.Visible)
                    {
                        nodesViewer.SelectNode(gn);
                    }
                    else
                    {
                        nodesViewer.DeselectNode();
                    }
                    nodesViewer.PerformLayout();
                    // The node change is copied into the editor as the whole XML text.
                    codeEditorControl.Document.Text = m_XmlDocument.Text;
                }
                // Raised before the flag is cleared, so handlers still see the replay as running.
                OnUndoRedoChanged(EventArgs.Empty);
                m_PerformingUndoRedo = false;
            }
            catch (Exception)
            {
                m_PerformingUndoRedo = false;
            }
        }

        /// <summary>
        /// Redoes the last undo operation.
        /// </summary>
        public void Redo()
        {
            // Mirror of Undo: the tag moves back from the redo stack to the undo stack, and the
            // flag keeps the replayed node events from being recorded again.
            try
            {
                m_PerformingUndoRedo = true;
                UndoRedoCaused urc = m_RedoCausedStack.Pop();
                m_UndoCausedStack.Push(urc);

                if (urc == UndoRedoCaused.CausedByEditor)
                {
                    codeEditorControl.Redo();
                    // Lowers the counter Undo raised, so an undo followed by a redo leaves it
                    // unchanged.
                    m_UndoRedoDiff--;
                }
                else
                {
                    IStackFrame sf = m_UndoRedoStack.Redo();
                    sf.Execute();
                    GraphicNode gn = sf.GetGraphicNode();
                    if (gn != null && gn.Visible)
                    {
                        nodesViewer.SelectNode(gn);
                    }
                    else
                    {
                        nodesViewer.DeselectNode();
                    }
                    nodesViewer.PerformLayout();
                    codeEditorControl.Document.Text = m_XmlDocument.Text;
                }
                OnUndoRedoChanged(EventArgs.Empty);
                m_PerformingUndoRedo = false;
            }
            catch (Exception)
            {
                m_PerformingUndoRedo = false;
            }
        }

        /// <summary>
        /// Clears the undo redo lists out.
        /// </summary>
        public void ClearUndoRedo()
        {
            // Empties the frame stack and both tag stacks; the CodeEditorControl's own undo buffer
            // is not touched here.
            m_UndoRedoStack.ClearUndoRedo();
            m_RedoCausedStack.Clear();
            m_UndoCausedStack.Clear();
            OnUndoRedoChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Places the undo redo command into the stack.
        /// </summary>
        /// <param name="urc">The UndoRedoCaused.</param>
        private void AddNewUndo(UndoRedoCaused urc)
        {
            // A new step always empties the redo stack, e.g. undo twice, then type a key: both
            // redo entries are gone and CanRedo is false.
            m_UndoCausedStack.Push(urc);
            m_RedoCausedStack.Clear();
        }

        #endregion

        /// <summary>
        /// Gets an instance of the NodesViewer.
        /// </summary>
        [Browsable(false)]
        public NodesViewer NodesViewer { get { return nodesViewer; } }

        /// <summary>
        /// Gets an instance of the CodeEditorControl.
        /// </summary>
        [Browsable(false)]
        public Fireball.Windows.Forms.CodeEditorControl CodeEditor { get { return codeEditorControl; } }

        /// <summary>
        /// Gets an instance of the DocumentFile.
        /// </summary>
        [Browsable(false)]
        public DocumentFile Document { get { return m_Document; } }

        /// <summary>
        /// Gets or sets an instance of the IntelliSense.
        /// </summary>
        [Browsable(false)]
        public IntelliSense.IntelliSense IntelliSense
        {
            get { return m_ISense; }
            set
            {
                // Handlers are attached only when a different, non-null instance is set, so
                // setting the same instance twice does not attach them twice.
                IntelliSense.IntelliSense old = m_ISense;
                m_ISense = value;
                if (m_ISense != old && m_ISense != null)
                {
                    m_ISense.IntelliSenseCancelled += new EventHandler(m_ISense_IntelliSenseCancelled);
                    m_ISense.IntelliSenseAccepted += new EventHandler(m_ISense_IntelliSenseAccepted);
                    m_ISense.KeyPress += new KeyPressEventHandler(m_ISense_KeyPress);
                }
            }
        }

        /// <summary>
        /// Gets or sets the instance of the XmlFormatter.
        /// </summary>
        public XmlFormatter DocumentFormatter
        {
            get { return m_XmlFormatter; }
            set { m_XmlFormatter = value; }
        }

        /// <summary>
        /// Gets or sets the value of how the <see cref="NodesViewer"/>
        /// and <see cref="Fireball.Windows.Forms.CodeEditorControl"/> should
        /// be laid out.
        /// </summary>
        public Orientation SplitOrientation
        {
            // The value stored here is the one last passed to the setter.
            get { return m_SplitStyle; }
            set
            {
                m_SplitStyle = value;
                splitContainer1.Orientation = m_SplitStyle;
                // Setting Checked raises CheckedChanged, which calls this setter again with the
                // same value; that inner call changes no button, so no further event fires and the
                // loop ends.
                rBtnHorizontal.Checked = m_SplitStyle == Orientation.Horizontal;
                rBtnVertical.Checked = m_SplitStyle == Orientation.Vertical;
                // Stored so that the next tab opened starts with this orientation.
                Properties.Settings.Default.SplitOrientation = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating what kind of view should be
        /// shown in the tabstrip item.
        /// </summary>
        public DocumentTabStripView SplitView
        {
            get { return m_SplitView; }
            set
            {
                // Like SplitOrientation, ticking a radio button re-enters this setter once with
                // the same value.
                m_SplitView = value;
                switch (m_SplitView)
                {
                    case DocumentTabStripView.BothView:
                        splitContainer1.Panel1Collapsed = false;
                        splitContainer1.Panel2Collapsed = false;
                        rButtnSplitView.Checked = true;
                        break;
                    case DocumentTabStripView.CodeEditorView:
                        // The other panel is expanded here too: Mono's SplitContainer leaves it
                        // collapsed when the view before collapsed it.
                        splitContainer1.Panel2Collapsed = false;
                        splitContainer1.Panel1Collapsed = true;
                        rBtnCode.Checked = true;
                        break;
                    case DocumentTabStripView.DesignView:
                        splitContainer1.Panel1Collapsed = false;
                        splitContainer1.Panel2Collapsed = true;
                        rBtnDesign.Checked = true;
                        break;
                }
                // The horizontal and vertical buttons only mean something when both panels are
                // shown, so they are enabled only in BothView.
                rBtnVertical.Enabled = rButtnSplitView.Checked;
                rBtnHorizontal.Enabled = rButtnSplitView.Checked;
                // The last view chosen is kept as the default for new tabs.
                Properties.Settings.Default.SplitView = value;
            }
        }

        /// <summary>
        /// Sets the title.
        /// </summary>
        public void SetTitle()
        {
            // Tag is cleared first and set to the path only when the title comes from the path, so
            // an alias title or a new document leaves Tag null.
            base.Tag = null;
            if (m_Document == null)
            {
                this.Title = NEW_DOC;
                return;
            }
            else if (!String.IsNullOrEmpty(m_Document.Alias))
            {
                // An alias wins over the path.
                this.Title = m_Document.Alias;
            }
            else if (!String.IsNullOrEmpty(m_Document.Path))
            {
                base.Tag = m_Document.Path;
                if (Properties.Settings.Default.ShowFullPathInTab)
                {
                    this.Title = m_Document.Path;
                }
                else
                {
                    // For a path such as dir/app.config the title is app.config unless the setting
                    // asks for the full path.
                    this.Title = System.IO.Path.GetFileName(m_Document.Path);
                }
            }
            else
            {
                this.Title = NEW_DOC;
            }
        }

        /// <summary>
        /// Synchronizes the visual editor and the code editor.
        /// </summary>
        public void SynchronizeViews()
        {
            try
            {
                // Setting Text reparses the editor content into the node tree. A parse error
                // throws here and leaves the undo history as it was. Reparsing is no edit, so the
                // saved state is kept.
                bool saved = m_Document.IsSaved;
                m_XmlDocument.Text = codeEditorControl.Document.Text;
                m_Document.IsSaved = saved;
                ClearUndoRedo();
            }
            catch (Exception)
            {
                DisplayErrorText(SYNC_ERROR);
            }
            // The node selection is dropped and the event raised after a successful sync and after
            // a failed one alike.
            nodesViewer.DeselectNode();
            OnSynchronizedViews(EventArgs.Empty);
        }

        private void syncViews_Click(object sender, EventArgs e)
        {
            SynchronizeViews();
        }

        /// <summary>
        /// The error panel stays up until the next tick of timerError, 2500 ms as set in the
        /// designer.
        /// </summary>
        private void DisplayErrorText(string text)
        {
            lblError.Text = text;
            panelError.Visible = true;
            timerError.Enabled = true;
        }

        private void timerError_Tick(object sender, EventArgs e)
        {
            // The timer is switched off on its first tick, so each error is shown once.
            panelError.Visible = false;
            timerError.Enabled = false;
        }

        #region XmlDocumentFile events

        private void m_XmlDocument_NodeRemoved(object sender, DocumentChangedEventArgs e)
        {
            // Outside undo and redo, a removal becomes a frame holding the removed nodes so Undo
            // can put them back.
            if (!m_PerformingUndoRedo)
            {
                NodeDeletedStackFrame sf = new NodeDeletedStackFrame(e.GraphicNodes, m_XmlDocument);
                m_UndoRedoStack.NewUndoAction(sf);
                AddNewUndo(UndoRedoCaused.CausedByNodesViewer);
                OnUndoRedoChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern as NodeRemoved: an added node becomes one node-view step unless it was
        /// replayed by undo or redo.
        /// </summary>
        private void m_XmlDocument_NodeAdded(object sender, DocumentChangedEventArgs e)
        {
            if (!m_PerformingUndoRedo)
            {
                NodeAddedStackFrame sf = new NodeAddedStackFrame(e.GraphicNodes, m_XmlDocument);
                m_UndoRedoStack.NewUndoAction(sf);
                AddNewUndo(UndoRedoCaused.CausedByNodesViewer);
                OnUndoRedoChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// An attribute set, ticked or cleared in the properties, or by its undo or redo, reaches
        /// the editor as the document's own text, which leaves IsSaved alone; it is marked here.
        /// </summary>
        private void m_XmlDocument_NodeChanged(object sender, System.Xml.XmlNodeChangedEventArgs e)
        {
            // Any node change, recorded or replayed, marks the document unsaved.
            m_Document.IsSaved = false;
        }

        #endregion

        #region NodesViewer Events

        /// <summary>
        /// Performs the attribute change.
        /// </summary>
        /// <param name="attrChange">EventArgs describing the change.</param>
        public void PerformAttibuteChange(AttributeChangedEventArgs attrChange)
        {
            // Called from outside this class; a change with no AttributeChanger, or one arriving
            // during a replay, is not recorded.
            if (!m_PerformingUndoRedo && attrChange.AttributeChanger != null)
            {
                // A newly inserted attribute gets an insert frame; an edited one gets a change
                // frame holding the old and new values for both directions.
                if (attrChange.InsertState)
                {
                    AttributeInsertedStackFrame sf = new AttributeInsertedStackFrame(attrChange.AttributeChanger.Attribute);
                    m_UndoRedoStack.NewUndoAction(sf);
                }
                else
                {
                    AttributeChangedStackFrame sf = new AttributeChangedStackFrame(attrChange.AttributeChanger.Attribute,
                        attrChange.OldValue, attrChange.NewValue);
                    m_UndoRedoStack.NewUndoAction(sf);
                }
                AddNewUndo(UndoRedoCaused.CausedByNodesViewer);
                OnUndoRedoChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// A move becomes one frame that keeps the old and new positions, so Undo and Redo can swap
        /// them.
        /// </summary>
        private void nodesViewer_NodePositionChanged(object sender, NodePositionChangedEventArgs e)
        {
            if (!m_PerformingUndoRedo)
            {
                NodeMovedStackFrame sf = new NodeMovedStackFrame(e.GraphicNode, m_XmlDocument,
                   e.OldPosition, e.NewPosition);
                m_UndoRedoStack.NewUndoAction(sf);
                AddNewUndo(UndoRedoCaused.CausedByNodesViewer);
                OnUndoRedoChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Updates the CodeEditor.
        /// </summary>
        public void UpdateCodeEditor()
        {
            // Copies the document's text into the editor; TextChanged then finds both equal and
            // leaves IsSaved alone.
            this.CodeEditor.Document.Text = m_Document.Text;
        }

        #endregion

        #region Control Events

        private void nodeCMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            GraphicNode gn = nodesViewer.SelectedNode;
            // With no XML document or no selected node the menu does not open at all.
            if (nodesViewer == null || m_XmlDocument == null || gn == null)
            {
                e.Cancel = true;
                return;
            }

            bool moveUpEnabled = false;
            bool moveDownEnabled = false;
            // Looks only at siblings, nodes with the same parent: any lower Position enables Move
            // Up, any higher one enables Move Down. With siblings at 0, 1 and 2 and node 0
            // selected, only Move Down is enabled.
            foreach (GraphicNode node in m_XmlDocument.GraphicNodes)
            {
                if (node.ParentGraphicNode == gn.ParentGraphicNode)
                {
                    if (node.Position < gn.Position)
                    {
                        moveUpEnabled = true;
                    }
                    if (node.Position > gn.Position)
                    {
                        moveDownEnabled = true;
                    }
                    // Once both are known there is nothing left to learn, so the scan stops early.
                    if (moveUpEnabled && moveDownEnabled)
                    {
                        break;
                    }
                }
            }

            moveUpToolStripMenuItem.Enabled = moveUpEnabled;
            moveDownToolStripMenuItem.Enabled = moveDownEnabled;
        }

        #region ContextMenu Events

        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nodesViewer.NodeMoveUp();
        }

        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nodesViewer.NodeMoveDown();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nodesViewer.NodeDelete();
        }

        private void cutContextMenu_Click(object sender, EventArgs e)
        {
            codeEditorControl.Cut();
        }

        private void copyContextMenu_Click(object sender, EventArgs e)
        {
            codeEditorControl.Copy();
        }

        private void pasteContextMenu_Click(object sender, EventArgs e)
        {
            codeEditorControl.Paste();
        }

        private void selectAllContextMenu_Click(object sender, EventArgs e)
        {
            codeEditorControl.SelectAll();
        }

        private void reformatContextMenu_Click(object sender, EventArgs e)
        {
            Reformat();
        }

        /// <summary>
        /// Formats the editor text: Reformat of the editor's menu and of the Edit menu.
        /// </summary>
        public void Reformat()
        {
            try
            {
                // The editor text is parsed into the XML document first; if it does not parse, the
                // error is shown and the editor text stays as it was.
                m_XmlDocument.Text = codeEditorControl.Document.Text;
            }
            catch (Exception)
            {
                DisplayErrorText(REFORMAT_ERROR);
                return;
            }
            // Formats the parsed tree and writes it back, replacing the editor text.
            m_XmlDocument.FormatDocument();
            codeEditorControl.Document.Text = m_XmlDocument.Text;
        }

        private void editorCMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            copyContextMenu.Enabled = codeEditorControl.CanCopy;
            // Cut follows CanCopy, since both need a selection.
            cutContextMenu.Enabled = codeEditorControl.CanCopy;
            pasteContextMenu.Enabled = codeEditorControl.CanPaste;
            selectAllContextMenu.Enabled = codeEditorControl.Document.Text.Length > 0;
            // The separator and Reformat are shown only for XML documents, the only kind that can
            // be parsed.
            toolStripMenuItem2.Visible = m_XmlDocument != null ? true : false;
            reformatContextMenu.Visible = m_XmlDocument != null ? true : false;
        }

        #endregion

        #region ButtonEvents

        /// <summary>
        /// All five radio handlers act only for the button that became checked; the one losing its
        /// check also raises CheckedChanged and is ignored.
        /// </summary>
        private void rBtnCode_CheckedChanged(object sender, EventArgs e)
        {
            if (rBtnCode.Checked)
            {
                this.SplitView = DocumentTabStripView.CodeEditorView;
            }
        }

        private void rBtnDesign_CheckedChanged(object sender, EventArgs e)
        {
            if (rBtnDesign.Checked)
            {
                this.SplitView = DocumentTabStripView.DesignView;
            }
        }

        private void rBtnSplitView_CheckedChanged(object sender, EventArgs e)
        {
            if (rButtnSplitView.Checked)
            {
                this.SplitView = DocumentTabStripView.BothView;
            }
        }

        private void rBtnHorizontal_CheckedChanged(object sender, EventArgs e)
        {
            if (rBtnHorizontal.Checked)
            {
                this.SplitOrientation = Orientation.Horizontal;
            }
        }

        private void rBtnVertical_CheckedChanged(object sender, EventArgs e)
        {
            if (rBtnVertical.Checked)
            {
                this.SplitOrientation = Orientation.Vertical;
            }
        }

        #endregion

        private void codeEditorControl_TextChanged(object sender, EventArgs e)
        {
            if (m_Document != null)
            {
                // Only a real difference marks the document unsaved; copying the document's own
                // text into the editor, as sync, load and undo of node edits do, leaves IsSaved as
                // it was.
                if (m_Document.Text != codeEditorControl.Document.Text)
                {
                    m_Document.IsSaved = false;
                }
            }
        }

        private void nodesViewer_DragEnter(object sender, DragEventArgs e)
        {
            // Only text can be dropped, and only when a document is open.
            if (e.Data.GetDataPresent(DataFormats.Text) && m_Document != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void nodesViewer_DragDrop(object sender, DragEventArgs e)
        {
            // Drops change the document only for ConfigDocumentFile; the dropped string is passed
            // to CreateElement and the viewer is laid out and repainted.
            if (m_Document is ConfigDocumentFile)
            {
                (m_Document as ConfigDocumentFile).CreateElement((string)e.Data.GetData(typeof(string)));
                nodesViewer.PerformLayout();
                nodesViewer.Invalidate();
            }
        }

        private void nodesViewer_Changed(object sender, EventArgs e)
        {
            // Any change in the node viewer is copied into the editor as the document's full text.
            this.CodeEditor.Document.Text = this.Document.Text;
        }

        private void codeEditorControl_DragDrop(object sender, DragEventArgs e)
        {
            // Unlike the node-viewer drop, nothing here refreshes the viewer after the element is
            // created.
            if (m_Document is ConfigDocumentFile)
            {
                (m_Document as ConfigDocumentFile).CreateElement((string)e.Data.GetData(typeof(string)));
            }
        }

        private void codeEditorControl_SelectionChange(object sender, EventArgs e)
        {
            // While a key is down the event is held back, so holding an arrow key yields one
            // event, raised from KeyUp.
            if (!m_KeyPressed)
            {
                OnEditorSelectionChange(EventArgs.Empty);
            }
        }

        private void codeEditorControl_KeyDown(object sender, KeyEventArgs e)
        {
            m_KeyPressed = true;
            Fireball.Windows.Forms.CodeEditorControl cec = sender as Fireball.Windows.Forms.CodeEditorControl;
            if (cec == null)
            {
                return;
            }

            // When the formatter replaces tabs, the indent string is inserted instead and the
            // caret moves past it: with an indent of four spaces and the caret at column 2, it
            // ends at column 6.
            if (e.KeyCode == Keys.Tab && m_XmlFormatter != null && m_XmlFormatter.ReplaceTabs)
            {
                e.Handled = true;
                cec.Document.InsertText(m_XmlFormatter.NodeIndent,
                    cec.Caret.Position.X, cec.Caret.Position.Y, true);
                cec.Caret.Position.X += m_XmlFormatter.NodeIndent.Length;
            }
            else if (e.KeyCode == Keys.Space && e.Control)
            {
                // Ctrl+Space opens the IntelliSense list with no filter.
                e.Handled = true;
                ShowISense();
            }
        }

        private void codeEditorControl_KeyUp(object sender, KeyEventArgs e)
        {
            m_KeyPressed = false;
            OnEditorSelectionChange(EventArgs.Empty);
        }

        private void codeEditorControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every character typed counts as one editor step, whitespace and punctuation
            // included, matching one entry in the editor's own undo buffer.
            AddNewUndo(UndoRedoCaused.CausedByEditor);
            OnUndoRedoChanged(EventArgs.Empty);

            if (char.IsWhiteSpace(e.KeyChar))
            {
                return;
            }

            // Letters and digits open the list pre-filtered by that character; other non-space
            // keys only record the step.
            if (char.IsLetterOrDigit(e.KeyChar))
            {
                ShowISense(e.KeyChar.ToString());
            }
        }

        private void ShowISense()
        {
            // An empty filter shows the list unfiltered.
            ShowISense("");
        }

        private void ShowISense(string selectFilter)
        {
            if (m_ISense != null)
            {
                // The list opens just below the caret's line, taken as the font height.
                Point currentPoint = this.CodeEditor.Caret.ClientPosition + new Size(0, this.CodeEditor.Font.Height);
                // The list is shown for this tab's editor, with the form that holds the tab as
                // owner and a position in screen coordinates.
                m_ISense.ShowISense(this.FindForm(), this.CodeEditor,
                    this.CodeEditor.PointToScreen(currentPoint), selectFilter);
            }
        }

        private void m_ISense_IntelliSenseAccepted(object sender, EventArgs e)
        {
            // Accepting a suggestion opens the list again straight away, so completion can
            // continue. The IntelliSense is shared by all tabs: only the shown tab, whose editor
            // showed the list, acts. A closed tab, out of the strip, still reports Visible.
            // The accepted item is one editor step.
            if (this.Visible && this.Parent != null)
            {
                AddNewUndo(UndoRedoCaused.CausedByEditor);
                OnUndoRedoChanged(EventArgs.Empty);
                ShowISense();
            }
        }

        private void m_ISense_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each key the open list puts into the shown tab's editor is one editor step.
            if (this.Visible && this.Parent != null)
            {
                AddNewUndo(UndoRedoCaused.CausedByEditor);
                OnUndoRedoChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Nothing is done when the list is cancelled.
        /// </summary>
        private void m_ISense_IntelliSenseCancelled(object sender, EventArgs e)
        {
        }

        #endregion

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moves are saved only outside construction and outside BeginEdit and EndEdit, and the
            // saved value is shared by all tabs.
            if (!m_SuppressSpliterSave)
            {
                Properties.Settings.Default.DocumentSplitterDistance = splitContainer1.SplitterDistance;
            }
        }

        #region Events

        /// <summary>
        /// Occurs when a document is synchronized with its two views.
        /// </summary>
        public event EventHandler SynchronizedViews;

        /// <summary>
        /// Fires the <see cref="SynchronizedViews"/> event.
        /// </summary>
        /// <param name="e">Should be set to EventArgs.Empty.</param>
        protected virtual void OnSynchronizedViews(EventArgs e)
        {
            // Raised after every SynchronizeViews call, whether the parse succeeded or not.
            if (SynchronizedViews != null)
            {
                SynchronizedViews(this, e);
            }
        }

        /// <summary>
        /// Occurs when the undo redo stack changes.
        /// </summary>
        public event EventHandler UndoRedoChanged;

        /// <summary>
        /// Fires the <see cref="UndoRedoChanged"/> event.
        /// </summary>
        /// <param name="e">Should be set to EventArgs.Empty.</param>
        protected virtual void OnUndoRedoChanged(EventArgs e)
        {
            // Raised whenever either tag stack changes, so listeners can re-read CanUndo and
            // CanRedo.
            if (UndoRedoChanged != null)
            {
                UndoRedoChanged(this, e);
            }
        }

        /// <summary>
        /// Occurs when the editor selection changes.
        /// </summary>
        public event EventHandler EditorSelectionChange;

        /// <summary>
        /// Fires the <see cref="EditorSelectionChange"/> event.
        /// </summary>
        /// <param name="e">Should be set to EventArgs.Empty;</param>
        protected virtual void OnEditorSelectionChange(EventArgs e)
        {
            // Raised from SelectionChange when no key is down, and once from each KeyUp.
            if (EditorSelectionChange != null)
            {
                EditorSelectionChange(this, e);
            }
        }

        /// <summary>
        /// A value indicating where the last undo/redo operation
        /// was performed.
        /// </summary>
        private enum UndoRedoCaused
        {
            /// <summary>
            /// Undo calls the editor's Undo and Redo calls its Redo.
            /// </summary>
            CausedByEditor,
            /// <summary>
            /// Undo and Redo replay a frame from m_UndoRedoStack, then copy the XML text into the
            /// editor.
            /// </summary>
            CausedByNodesViewer,
        }

        #endregion
    }
}
