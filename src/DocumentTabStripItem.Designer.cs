namespace SelraRio
{
    partial class DocumentTabStripItem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            SelraRio.GraphicNodeList graphicNodeList1 = new SelraRio.GraphicNodeList();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentTabStripItem));
            Fireball.Windows.Forms.LineMarginRender lineMarginRender1 = new Fireball.Windows.Forms.LineMarginRender();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.nodesViewer = new SelraRio.NodesViewer();
            this.nodeCMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelError = new System.Windows.Forms.Panel();
            this.lblError = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.codeEditorControl = new Fireball.Windows.Forms.CodeEditorControl();
            this.editorCMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.copyContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.reformatContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.syntaxDocument1 = new Fireball.Syntax.SyntaxDocument(this.components);
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rBtnDesign = new System.Windows.Forms.RadioButton();
            this.buttonsImageList = new System.Windows.Forms.ImageList(this.components);
            this.rBtnCode = new System.Windows.Forms.RadioButton();
            this.rButtnSplitView = new System.Windows.Forms.RadioButton();
            this.rBtnVertical = new System.Windows.Forms.RadioButton();
            this.rBtnHorizontal = new System.Windows.Forms.RadioButton();
            this.syncViews = new System.Windows.Forms.Button();
            this.timerError = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.nodeCMenuStrip.SuspendLayout();
            this.panelError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.editorCMenuStrip.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.nodesViewer);
            this.splitContainer1.Panel1MinSize = 50;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelError);
            this.splitContainer1.Panel2.Controls.Add(this.codeEditorControl);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(676, 306);
            this.splitContainer1.SplitterDistance = 153;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // nodesViewer
            // 
            this.nodesViewer.AllowDrop = true;
            this.nodesViewer.AspVersion = "";
            this.nodesViewer.AutoScroll = true;
            this.nodesViewer.ConfigDocument = null;
            this.nodesViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodesViewer.GraphicNodes = graphicNodeList1;
            this.nodesViewer.Location = new System.Drawing.Point(0, 0);
            this.nodesViewer.Name = "nodesViewer";
            this.nodesViewer.NodeIndent = 40;
            this.nodesViewer.NodesContextMenu = this.nodeCMenuStrip;
            this.nodesViewer.NodeSize = new System.Drawing.Size(120, 30);
            this.nodesViewer.NodeSpacing = 2;
            this.nodesViewer.ShowRootElement = true;
            this.nodesViewer.Size = new System.Drawing.Size(676, 153);
            this.nodesViewer.TabIndex = 0;
            this.nodesViewer.DragDrop += new System.Windows.Forms.DragEventHandler(this.nodesViewer_DragDrop);
            this.nodesViewer.Changed += new System.EventHandler(this.nodesViewer_Changed);
            this.nodesViewer.DragEnter += new System.Windows.Forms.DragEventHandler(this.nodesViewer_DragEnter);
            this.nodesViewer.NodePositionChanged += new SelraRio.NodePositionChangedEventHandler(this.nodesViewer_NodePositionChanged);
            // 
            // nodeCMenuStrip
            // 
            this.nodeCMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.nodeCMenuStrip.Name = "contextMenuStrip2";
            this.nodeCMenuStrip.Size = new System.Drawing.Size(139, 70);
            this.nodeCMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.nodeCMenuStrip_Opening);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveUpToolStripMenuItem.Image")));
            this.moveUpToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.moveUpToolStripMenuItem.Text = "Move Up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveDownToolStripMenuItem.Image")));
            this.moveDownToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.moveDownToolStripMenuItem.Text = "Move Down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripMenuItem.Image")));
            this.deleteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.deleteToolStripMenuItem.Text = "Remove";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // panelError
            // 
            this.panelError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelError.Controls.Add(this.lblError);
            this.panelError.Controls.Add(this.pictureBox1);
            this.panelError.Location = new System.Drawing.Point(3, 109);
            this.panelError.Name = "panelError";
            this.panelError.Size = new System.Drawing.Size(656, 20);
            this.panelError.TabIndex = 2;
            this.panelError.Visible = false;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblError.Location = new System.Drawing.Point(20, 1);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(406, 13);
            this.lblError.TabIndex = 1;
            this.lblError.Text = "An error occured while parsing the document.  The document cannot be reformatted.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SelraRio.Properties.Resources.error;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(14, 14);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // codeEditorControl
            // 
            this.codeEditorControl.ActiveView = Fireball.Windows.Forms.CodeEditor.ActiveView.BottomRight;
            this.codeEditorControl.AllowDrop = true;
            this.codeEditorControl.AutoListPosition = null;
            this.codeEditorControl.AutoListSelectedText = "a123";
            this.codeEditorControl.AutoListVisible = false;
            this.codeEditorControl.ContextMenuStrip = this.editorCMenuStrip;
            this.codeEditorControl.CopyAsRTF = false;
            this.codeEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codeEditorControl.Document = this.syntaxDocument1;
            this.codeEditorControl.InfoTipCount = 1;
            this.codeEditorControl.InfoTipPosition = null;
            this.codeEditorControl.InfoTipSelectedIndex = 1;
            this.codeEditorControl.InfoTipVisible = false;
            lineMarginRender1.Bounds = new System.Drawing.Rectangle(0, 0, 19, 16);
            this.codeEditorControl.LineMarginRender = lineMarginRender1;
            this.codeEditorControl.Location = new System.Drawing.Point(0, 0);
            this.codeEditorControl.LockCursorUpdate = false;
            this.codeEditorControl.Name = "codeEditorControl";
            this.codeEditorControl.Saved = false;
            this.codeEditorControl.ShowGutterMargin = false;
            this.codeEditorControl.ShowScopeIndicator = false;
            this.codeEditorControl.Size = new System.Drawing.Size(676, 149);
            this.codeEditorControl.SmoothScroll = false;
            this.codeEditorControl.SplitviewH = -4;
            this.codeEditorControl.SplitviewV = -4;
            this.codeEditorControl.TabGuideColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.codeEditorControl.TabIndex = 0;
            this.codeEditorControl.Text = "codeEditorControl1";
            this.codeEditorControl.WhitespaceColor = System.Drawing.SystemColors.ControlDark;
            this.codeEditorControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.codeEditorControl_DragDrop);
            this.codeEditorControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.codeEditorControl_KeyPress);
            this.codeEditorControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.codeEditorControl_KeyUp);
            this.codeEditorControl.SelectionChange += new System.EventHandler(this.codeEditorControl_SelectionChange);
            this.codeEditorControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.codeEditorControl_KeyDown);
            this.codeEditorControl.TextChanged += new System.EventHandler(this.codeEditorControl_TextChanged);
            // 
            // editorCMenuStrip
            // 
            this.editorCMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutContextMenu,
            this.copyContextMenu,
            this.pasteContextMenu,
            this.selectAllContextMenu,
            this.toolStripMenuItem2,
            this.reformatContextMenu});
            this.editorCMenuStrip.Name = "contextMenuStrip1";
            this.editorCMenuStrip.Size = new System.Drawing.Size(182, 120);
            this.editorCMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.editorCMenuStrip_Opening);
            // 
            // cutContextMenu
            // 
            this.cutContextMenu.Enabled = false;
            this.cutContextMenu.Image = ((System.Drawing.Image)(resources.GetObject("cutContextMenu.Image")));
            this.cutContextMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutContextMenu.Name = "cutContextMenu";
            this.cutContextMenu.Size = new System.Drawing.Size(181, 22);
            this.cutContextMenu.Text = "Cu&t";
            this.cutContextMenu.Click += new System.EventHandler(this.cutContextMenu_Click);
            // 
            // copyContextMenu
            // 
            this.copyContextMenu.Enabled = false;
            this.copyContextMenu.Image = ((System.Drawing.Image)(resources.GetObject("copyContextMenu.Image")));
            this.copyContextMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyContextMenu.Name = "copyContextMenu";
            this.copyContextMenu.Size = new System.Drawing.Size(181, 22);
            this.copyContextMenu.Text = "&Copy";
            this.copyContextMenu.Click += new System.EventHandler(this.copyContextMenu_Click);
            // 
            // pasteContextMenu
            // 
            this.pasteContextMenu.Enabled = false;
            this.pasteContextMenu.Image = ((System.Drawing.Image)(resources.GetObject("pasteContextMenu.Image")));
            this.pasteContextMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteContextMenu.Name = "pasteContextMenu";
            this.pasteContextMenu.Size = new System.Drawing.Size(181, 22);
            this.pasteContextMenu.Text = "&Paste";
            this.pasteContextMenu.Click += new System.EventHandler(this.pasteContextMenu_Click);
            // 
            // selectAllContextMenu
            // 
            this.selectAllContextMenu.Name = "selectAllContextMenu";
            this.selectAllContextMenu.Size = new System.Drawing.Size(181, 22);
            this.selectAllContextMenu.Text = "Select &all";
            this.selectAllContextMenu.Click += new System.EventHandler(this.selectAllContextMenu_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(178, 6);
            // 
            // reformatContextMenu
            // 
            this.reformatContextMenu.Name = "reformatContextMenu";
            this.reformatContextMenu.Size = new System.Drawing.Size(181, 22);
            this.reformatContextMenu.Text = "Reformat document";
            this.reformatContextMenu.Click += new System.EventHandler(this.reformatContextMenu_Click);
            // 
            // syntaxDocument1
            // 
            this.syntaxDocument1.Lines = new string[] {
        ""};
            this.syntaxDocument1.MaxUndoBufferSize = 1000;
            this.syntaxDocument1.Modified = false;
            this.syntaxDocument1.UndoStep = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.panel1);
            this.bottomPanel.Controls.Add(this.rBtnVertical);
            this.bottomPanel.Controls.Add(this.rBtnHorizontal);
            this.bottomPanel.Controls.Add(this.syncViews);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 306);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(676, 36);
            this.bottomPanel.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.rBtnDesign);
            this.panel1.Controls.Add(this.rBtnCode);
            this.panel1.Controls.Add(this.rButtnSplitView);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(221, 36);
            this.panel1.TabIndex = 9;
            // 
            // rBtnDesign
            // 
            this.rBtnDesign.Appearance = System.Windows.Forms.Appearance.Button;
            this.rBtnDesign.AutoSize = true;
            this.rBtnDesign.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rBtnDesign.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rBtnDesign.ImageIndex = 1;
            this.rBtnDesign.ImageList = this.buttonsImageList;
            this.rBtnDesign.Location = new System.Drawing.Point(67, 6);
            this.rBtnDesign.Name = "rBtnDesign";
            this.rBtnDesign.Size = new System.Drawing.Size(62, 23);
            this.rBtnDesign.TabIndex = 4;
            this.rBtnDesign.Text = "    Design";
            this.rBtnDesign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rBtnDesign.UseVisualStyleBackColor = true;
            this.rBtnDesign.CheckedChanged += new System.EventHandler(this.rBtnDesign_CheckedChanged);
            // 
            // buttonsImageList
            // 
            this.buttonsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonsImageList.ImageStream")));
            this.buttonsImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.buttonsImageList.Images.SetKeyName(0, "code.png");
            this.buttonsImageList.Images.SetKeyName(1, "design.png");
            this.buttonsImageList.Images.SetKeyName(2, "both.png");
            this.buttonsImageList.Images.SetKeyName(3, "horizontal.png");
            this.buttonsImageList.Images.SetKeyName(4, "vertical.png");
            // 
            // rBtnCode
            // 
            this.rBtnCode.Appearance = System.Windows.Forms.Appearance.Button;
            this.rBtnCode.AutoSize = true;
            this.rBtnCode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rBtnCode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rBtnCode.ImageIndex = 0;
            this.rBtnCode.ImageList = this.buttonsImageList;
            this.rBtnCode.Location = new System.Drawing.Point(10, 6);
            this.rBtnCode.Name = "rBtnCode";
            this.rBtnCode.Size = new System.Drawing.Size(54, 23);
            this.rBtnCode.TabIndex = 3;
            this.rBtnCode.Text = "    Code";
            this.rBtnCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rBtnCode.UseVisualStyleBackColor = true;
            this.rBtnCode.CheckedChanged += new System.EventHandler(this.rBtnCode_CheckedChanged);
            // 
            // rButtnSplitView
            // 
            this.rButtnSplitView.Appearance = System.Windows.Forms.Appearance.Button;
            this.rButtnSplitView.AutoSize = true;
            this.rButtnSplitView.Checked = true;
            this.rButtnSplitView.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rButtnSplitView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rButtnSplitView.ImageIndex = 2;
            this.rButtnSplitView.ImageList = this.buttonsImageList;
            this.rButtnSplitView.Location = new System.Drawing.Point(132, 6);
            this.rButtnSplitView.Name = "rButtnSplitView";
            this.rButtnSplitView.Size = new System.Drawing.Size(75, 23);
            this.rButtnSplitView.TabIndex = 5;
            this.rButtnSplitView.TabStop = true;
            this.rButtnSplitView.Text = "    Split View";
            this.rButtnSplitView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rButtnSplitView.UseVisualStyleBackColor = false;
            this.rButtnSplitView.CheckedChanged += new System.EventHandler(this.rBtnSplitView_CheckedChanged);
            // 
            // rBtnVertical
            // 
            this.rBtnVertical.Appearance = System.Windows.Forms.Appearance.Button;
            this.rBtnVertical.AutoSize = true;
            this.rBtnVertical.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rBtnVertical.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rBtnVertical.ImageIndex = 4;
            this.rBtnVertical.ImageList = this.buttonsImageList;
            this.rBtnVertical.Location = new System.Drawing.Point(309, 6);
            this.rBtnVertical.Name = "rBtnVertical";
            this.rBtnVertical.Size = new System.Drawing.Size(64, 23);
            this.rBtnVertical.TabIndex = 8;
            this.rBtnVertical.Text = "    Vertical";
            this.rBtnVertical.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rBtnVertical.UseVisualStyleBackColor = true;
            this.rBtnVertical.CheckedChanged += new System.EventHandler(this.rBtnVertical_CheckedChanged);
            // 
            // rBtnHorizontal
            // 
            this.rBtnHorizontal.Appearance = System.Windows.Forms.Appearance.Button;
            this.rBtnHorizontal.AutoSize = true;
            this.rBtnHorizontal.Checked = true;
            this.rBtnHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.rBtnHorizontal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rBtnHorizontal.ImageIndex = 3;
            this.rBtnHorizontal.ImageList = this.buttonsImageList;
            this.rBtnHorizontal.Location = new System.Drawing.Point(230, 6);
            this.rBtnHorizontal.Name = "rBtnHorizontal";
            this.rBtnHorizontal.Size = new System.Drawing.Size(76, 23);
            this.rBtnHorizontal.TabIndex = 7;
            this.rBtnHorizontal.TabStop = true;
            this.rBtnHorizontal.Text = "    Horizontal";
            this.rBtnHorizontal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rBtnHorizontal.UseVisualStyleBackColor = true;
            this.rBtnHorizontal.CheckedChanged += new System.EventHandler(this.rBtnHorizontal_CheckedChanged);
            // 
            // syncViews
            // 
            this.syncViews.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.syncViews.Image = ((System.Drawing.Image)(resources.GetObject("syncViews.Image")));
            this.syncViews.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.syncViews.Location = new System.Drawing.Point(403, 6);
            this.syncViews.Name = "syncViews";
            this.syncViews.Size = new System.Drawing.Size(120, 23);
            this.syncViews.TabIndex = 6;
            this.syncViews.Text = "Synchronize Views";
            this.syncViews.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.syncViews.UseVisualStyleBackColor = true;
            this.syncViews.Click += new System.EventHandler(this.syncViews_Click);
            // 
            // timerError
            // 
            this.timerError.Interval = 2500;
            this.timerError.Tick += new System.EventHandler(this.timerError_Tick);
            // 
            // DocumentTabStripItem
            // 
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.bottomPanel);
            this.Name = "DocumentTabStripItem";
            this.Size = new System.Drawing.Size(676, 342);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.nodeCMenuStrip.ResumeLayout(false);
            this.panelError.ResumeLayout(false);
            this.panelError.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.editorCMenuStrip.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private NodesViewer nodesViewer;
        private Fireball.Windows.Forms.CodeEditorControl codeEditorControl;
        private Fireball.Syntax.SyntaxDocument syntaxDocument1;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.RadioButton rBtnCode;
        private System.Windows.Forms.RadioButton rButtnSplitView;
        private System.Windows.Forms.RadioButton rBtnDesign;
        private System.Windows.Forms.Button syncViews;
        private System.Windows.Forms.ContextMenuStrip nodeCMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip editorCMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem cutContextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyContextMenu;
        private System.Windows.Forms.ToolStripMenuItem pasteContextMenu;
        private System.Windows.Forms.ToolStripMenuItem selectAllContextMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem reformatContextMenu;
        private System.Windows.Forms.Timer timerError;
        private System.Windows.Forms.Panel panelError;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton rBtnVertical;
        private System.Windows.Forms.RadioButton rBtnHorizontal;
        private System.Windows.Forms.ImageList buttonsImageList;
        private System.Windows.Forms.Panel panel1;
    }
}
