namespace SelraRio
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("General");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("General");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Styles");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Visual Editor", new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3});
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("XML Editor");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Creating Files");
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.chBoxShowLineNumbers = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.fcbEditorFont = new SelraRio.FontComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cBoxEditorFontSize = new System.Windows.Forms.ComboBox();
            this.chBoxEditorFontBold = new System.Windows.Forms.CheckBox();
            this.chBoxEditorFontItalic = new System.Windows.Forms.CheckBox();
            this.chBoxEditorFontUnderline = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.textColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.cdataColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.commentColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.label6 = new System.Windows.Forms.Label();
            this.attribValueColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.elementColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.attribNameColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.label8 = new System.Windows.Forms.Label();
            this.grpBoxCreatingFiles = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.chBoxReplaceTabs = new System.Windows.Forms.CheckBox();
            this.nudSpacesForReplace = new System.Windows.Forms.NumericUpDown();
            this.lblSpaces = new System.Windows.Forms.Label();
            this.rButtonInsertAll = new System.Windows.Forms.RadioButton();
            this.rButtonDontInsert = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rButtText = new System.Windows.Forms.RadioButton();
            this.chBoxShowRoot = new System.Windows.Forms.CheckBox();
            this.rButtBubble = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.nudVisualSpacing = new System.Windows.Forms.NumericUpDown();
            this.lblWidth = new System.Windows.Forms.Label();
            this.nudVisualIndent = new System.Windows.Forms.NumericUpDown();
            this.lblVertSpacing = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.nudVisualWidth = new System.Windows.Forms.NumericUpDown();
            this.lblIndent = new System.Windows.Forms.Label();
            this.nudVisualHeight = new System.Windows.Forms.NumericUpDown();
            this.lblSample = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.nodeFontColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.lblFontColor = new System.Windows.Forms.Label();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.nodeBorderColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.lblBorderColor = new System.Windows.Forms.Label();
            this.nodeColor1ColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.nodeColor2ColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.lblStyle = new System.Windows.Forms.Label();
            this.groupBoxVisualFont = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblVisualFont = new System.Windows.Forms.Label();
            this.fcbVisualFont = new SelraRio.FontComboBox();
            this.lblVisualFontSize = new System.Windows.Forms.Label();
            this.cBoxVisualFontSize = new System.Windows.Forms.ComboBox();
            this.chBoxVisualFontBold = new System.Windows.Forms.CheckBox();
            this.chBoxVisualFontItalic = new System.Windows.Forms.CheckBox();
            this.chBoxVisualFontUnderline = new System.Windows.Forms.CheckBox();
            this.cBoxStyles = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.rButtActLikeVS = new System.Windows.Forms.RadioButton();
            this.rButtCreateBlank = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.chBoxShowStartPage = new System.Windows.Forms.CheckBox();
            this.chBoxUseIntellisense = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.chBoxFullPathInTab = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.chBoxAutoSave = new System.Windows.Forms.CheckBox();
            this.nudAutoSaveMinutes = new System.Windows.Forms.NumericUpDown();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.tabVisualEditor_General = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblVisualEditorBackground = new System.Windows.Forms.Label();
            this.visualEditorBackgroundColorPicker = new OfficePickers.ColorPicker.ComboBoxColorPicker();
            this.tabVisualEditor_Styles = new System.Windows.Forms.TabPage();
            this.tabXmlEditor = new System.Windows.Forms.TabPage();
            this.tabCreatingFiles = new System.Windows.Forms.TabPage();
            this.nodeSampleStyles = new SelraRio.GraphicNodes.DragNodeControl();
            this.nodeSampleVisualEditor = new SelraRio.GraphicNodes.DragNodeControl();
            this.buttonsPanel.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.grpBoxCreatingFiles.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpacesForReplace)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVisualSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVisualIndent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVisualWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVisualHeight)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBoxVisualFont.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoSaveMinutes)).BeginInit();
            this.tabVisualEditor_General.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.tabVisualEditor_Styles.SuspendLayout();
            this.tabXmlEditor.SuspendLayout();
            this.tabCreatingFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.button3);
            this.buttonsPanel.Controls.Add(this.btnCancel);
            this.buttonsPanel.Controls.Add(this.btnOK);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 311);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(512, 39);
            this.buttonsPanel.TabIndex = 1;
            // 
            // button3
            // 
            this.button3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button3.Location = new System.Drawing.Point(8, 6);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(108, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "Restore defaults";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.restore_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(425, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(344, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            // 
            // fontDialog
            // 
            this.fontDialog.FontMustExist = true;
            // 
            // chBoxShowLineNumbers
            // 
            this.chBoxShowLineNumbers.AutoSize = true;
            this.chBoxShowLineNumbers.Checked = true;
            this.chBoxShowLineNumbers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBoxShowLineNumbers.Location = new System.Drawing.Point(6, 6);
            this.chBoxShowLineNumbers.Name = "chBoxShowLineNumbers";
            this.chBoxShowLineNumbers.Size = new System.Drawing.Size(115, 17);
            this.chBoxShowLineNumbers.TabIndex = 13;
            this.chBoxShowLineNumbers.Text = "Show line numbers";
            this.chBoxShowLineNumbers.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.flowLayoutPanel3);
            this.groupBox5.Location = new System.Drawing.Point(6, 64);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(375, 62);
            this.groupBox5.TabIndex = 12;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Font";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel3.Controls.Add(this.label11);
            this.flowLayoutPanel3.Controls.Add(this.fcbEditorFont);
            this.flowLayoutPanel3.Controls.Add(this.label10);
            this.flowLayoutPanel3.Controls.Add(this.cBoxEditorFontSize);
            this.flowLayoutPanel3.Controls.Add(this.chBoxEditorFontBold);
            this.flowLayoutPanel3.Controls.Add(this.chBoxEditorFontItalic);
            this.flowLayoutPanel3.Controls.Add(this.chBoxEditorFontUnderline);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(17, 19);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(352, 37);
            this.flowLayoutPanel3.TabIndex = 15;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(3, 7);
            this.label11.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(28, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "Font";
            // 
            // fcbEditorFont
            // 
            this.fcbEditorFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.fcbEditorFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fcbEditorFont.FormattingEnabled = true;
            this.fcbEditorFont.IntegralHeight = false;
            this.fcbEditorFont.Location = new System.Drawing.Point(37, 3);
            this.fcbEditorFont.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.fcbEditorFont.MaxDropDownItems = 20;
            this.fcbEditorFont.Name = "fcbEditorFont";
            this.fcbEditorFont.Size = new System.Drawing.Size(121, 21);
            this.fcbEditorFont.TabIndex = 33;
            this.fcbEditorFont.SelectedIndexChanged += new System.EventHandler(this.EditorFontChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(171, 7);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(27, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Size";
            // 
            // cBoxEditorFontSize
            // 
            this.cBoxEditorFontSize.FormattingEnabled = true;
            this.cBoxEditorFontSize.Location = new System.Drawing.Point(204, 3);
            this.cBoxEditorFontSize.Name = "cBoxEditorFontSize";
            this.cBoxEditorFontSize.Size = new System.Drawing.Size(55, 21);
            this.cBoxEditorFontSize.TabIndex = 6;
            this.cBoxEditorFontSize.Leave += new System.EventHandler(this.cBoxEditorFontSize_Leave);
            // 
            // chBoxEditorFontBold
            // 
            this.chBoxEditorFontBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.chBoxEditorFontBold.AutoSize = true;
            this.chBoxEditorFontBold.Image = global::SelraRio.Properties.Resources.bold;
            this.chBoxEditorFontBold.Location = new System.Drawing.Point(264, 2);
            this.chBoxEditorFontBold.Margin = new System.Windows.Forms.Padding(2, 2, 0, 3);
            this.chBoxEditorFontBold.Name = "chBoxEditorFontBold";
            this.chBoxEditorFontBold.Size = new System.Drawing.Size(22, 22);
            this.chBoxEditorFontBold.TabIndex = 30;
            this.chBoxEditorFontBold.UseVisualStyleBackColor = true;
            this.chBoxEditorFontBold.CheckedChanged += new System.EventHandler(this.EditorFontChanged);
            // 
            // chBoxEditorFontItalic
            // 
            this.chBoxEditorFontItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.chBoxEditorFontItalic.AutoSize = true;
            this.chBoxEditorFontItalic.Image = global::SelraRio.Properties.Resources.italic1;
            this.chBoxEditorFontItalic.Location = new System.Drawing.Point(288, 2);
            this.chBoxEditorFontItalic.Margin = new System.Windows.Forms.Padding(2, 2, 0, 3);
            this.chBoxEditorFontItalic.Name = "chBoxEditorFontItalic";
            this.chBoxEditorFontItalic.Size = new System.Drawing.Size(22, 22);
            this.chBoxEditorFontItalic.TabIndex = 31;
            this.chBoxEditorFontItalic.UseVisualStyleBackColor = true;
            this.chBoxEditorFontItalic.CheckedChanged += new System.EventHandler(this.EditorFontChanged);
            // 
            // chBoxEditorFontUnderline
            // 
            this.chBoxEditorFontUnderline.Appearance = System.Windows.Forms.Appearance.Button;
            this.chBoxEditorFontUnderline.AutoSize = true;
            this.chBoxEditorFontUnderline.Image = global::SelraRio.Properties.Resources.underline2;
            this.chBoxEditorFontUnderline.Location = new System.Drawing.Point(312, 2);
            this.chBoxEditorFontUnderline.Margin = new System.Windows.Forms.Padding(2, 2, 0, 3);
            this.chBoxEditorFontUnderline.Name = "chBoxEditorFontUnderline";
            this.chBoxEditorFontUnderline.Size = new System.Drawing.Size(22, 22);
            this.chBoxEditorFontUnderline.TabIndex = 32;
            this.chBoxEditorFontUnderline.UseVisualStyleBackColor = true;
            this.chBoxEditorFontUnderline.CheckedChanged += new System.EventHandler(this.EditorFontChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.tableLayoutPanel4);
            this.groupBox2.Location = new System.Drawing.Point(6, 132);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(375, 137);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Syntax Highlighting";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.textColorPicker, 3, 2);
            this.tableLayoutPanel4.Controls.Add(this.cdataColorPicker, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.commentColorPicker, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.attribValueColorPicker, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.elementColorPicker, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label2, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.label4, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.label7, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.attribNameColorPicker, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.label8, 0, 2);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(17, 19);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(352, 112);
            this.tableLayoutPanel4.TabIndex = 18;
            // 
            // textColorPicker
            // 
            this.textColorPicker.Color = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)this.textColorPicker).Location = new System.Drawing.Point(251, 69);
            ((System.Windows.Forms.Control)this.textColorPicker).Name = "textColorPicker";
            ((System.Windows.Forms.Control)this.textColorPicker).Size = new System.Drawing.Size(43, 21);
            ((System.Windows.Forms.Control)this.textColorPicker).TabIndex = 12;
            ((System.Windows.Forms.Control)this.textColorPicker).Text = "comboBoxColorPicker6";
            // 
            // cdataColorPicker
            // 
            this.cdataColorPicker.Color = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)this.cdataColorPicker).Location = new System.Drawing.Point(251, 3);
            ((System.Windows.Forms.Control)this.cdataColorPicker).Name = "cdataColorPicker";
            ((System.Windows.Forms.Control)this.cdataColorPicker).Size = new System.Drawing.Size(43, 21);
            ((System.Windows.Forms.Control)this.cdataColorPicker).TabIndex = 17;
            ((System.Windows.Forms.Control)this.cdataColorPicker).Text = "comboBoxColorPicker4";
            // 
            // commentColorPicker
            // 
            this.commentColorPicker.Color = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)this.commentColorPicker).Location = new System.Drawing.Point(251, 36);
            ((System.Windows.Forms.Control)this.commentColorPicker).Name = "commentColorPicker";
            ((System.Windows.Forms.Control)this.commentColorPicker).Size = new System.Drawing.Size(43, 21);
            ((System.Windows.Forms.Control)this.commentColorPicker).TabIndex = 11;
            ((System.Windows.Forms.Control)this.commentColorPicker).Text = "comboBoxColorPicker5";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(3, 8);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Element";
            // 
            // attribValueColorPicker
            // 
            this.attribValueColorPicker.Color = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)this.attribValueColorPicker).Location = new System.Drawing.Point(84, 69);
            ((System.Windows.Forms.Control)this.attribValueColorPicker).Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
            ((System.Windows.Forms.Control)this.attribValueColorPicker).Name = "attribValueColorPicker";
            ((System.Windows.Forms.Control)this.attribValueColorPicker).Size = new System.Drawing.Size(43, 21);
            ((System.Windows.Forms.Control)this.attribValueColorPicker).TabIndex = 16;
            ((System.Windows.Forms.Control)this.attribValueColorPicker).Text = "comboBoxColorPicker3";
            // 
            // elementColorPicker
            // 
            this.elementColorPicker.Color = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)this.elementColorPicker).Location = new System.Drawing.Point(84, 3);
            ((System.Windows.Forms.Control)this.elementColorPicker).Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
            ((System.Windows.Forms.Control)this.elementColorPicker).Name = "elementColorPicker";
            ((System.Windows.Forms.Control)this.elementColorPicker).Size = new System.Drawing.Size(43, 21);
            ((System.Windows.Forms.Control)this.elementColorPicker).TabIndex = 14;
            ((System.Windows.Forms.Control)this.elementColorPicker).Text = "comboBoxColorPicker1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(165, 74);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Normal text";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(165, 41);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Comment";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(3, 41);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Attribute name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(165, 8);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "CDATA section";
            // 
            // attribNameColorPicker
            // 
            this.attribNameColorPicker.Color = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)this.attribNameColorPicker).Location = new System.Drawing.Point(84, 36);
            ((System.Windows.Forms.Control)this.attribNameColorPicker).Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
            ((System.Windows.Forms.Control)this.attribNameColorPicker).Name = "attribNameColorPicker";
            ((System.Windows.Forms.Control)this.attribNameColorPicker).Size = new System.Drawing.Size(43, 21);
            ((System.Windows.Forms.Control)this.attribNameColorPicker).TabIndex = 15;
            ((System.Windows.Forms.Control)this.attribNameColorPicker).Text = "comboBoxColorPicker2";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(3, 74);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Attribute value";
            // 
            // grpBoxCreatingFiles
            // 
            this.grpBoxCreatingFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxCreatingFiles.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxCreatingFiles.Controls.Add(this.flowLayoutPanel1);
            this.grpBoxCreatingFiles.Controls.Add(this.rButtonInsertAll);
            this.grpBoxCreatingFiles.Controls.Add(this.rButtonDontInsert);
            this.grpBoxCreatingFiles.Location = new System.Drawing.Point(6, 96);
            this.grpBoxCreatingFiles.Name = "grpBoxCreatingFiles";
            this.grpBoxCreatingFiles.Size = new System.Drawing.Size(375, 114);
            this.grpBoxCreatingFiles.TabIndex = 3;
            this.grpBoxCreatingFiles.TabStop = false;
            this.grpBoxCreatingFiles.Text = "Creating files";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.chBoxReplaceTabs);
            this.flowLayoutPanel1.Controls.Add(this.nudSpacesForReplace);
            this.flowLayoutPanel1.Controls.Add(this.lblSpaces);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(26, 19);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(343, 37);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // chBoxReplaceTabs
            // 
            this.chBoxReplaceTabs.AutoSize = true;
            this.chBoxReplaceTabs.Checked = true;
            this.chBoxReplaceTabs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBoxReplaceTabs.Location = new System.Drawing.Point(3, 4);
            this.chBoxReplaceTabs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.chBoxReplaceTabs.Name = "chBoxReplaceTabs";
            this.chBoxReplaceTabs.Size = new System.Drawing.Size(111, 17);
            this.chBoxReplaceTabs.TabIndex = 0;
            this.chBoxReplaceTabs.Text = "Replace tabs with";
            this.chBoxReplaceTabs.UseVisualStyleBackColor = true;
            // 
            // nudSpacesForReplace
            // 
            this.nudSpacesForReplace.Location = new System.Drawing.Point(117, 3);
            this.nudSpacesForReplace.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.nudSpacesForReplace.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSpacesForReplace.Name = "nudSpacesForReplace";
            this.nudSpacesForReplace.Size = new System.Drawing.Size(48, 20);
            this.nudSpacesForReplace.TabIndex = 1;
            this.nudSpacesForReplace.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblSpaces
            // 
            this.lblSpaces.AutoSize = true;
            this.lblSpaces.Location = new System.Drawing.Point(168, 5);
            this.lblSpaces.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
            this.lblSpaces.Name = "lblSpaces";
            this.lblSpaces.Size = new System.Drawing.Size(41, 13);
            this.lblSpaces.TabIndex = 2;
            this.lblSpaces.Text = "spaces";
            // 
            // rButtonInsertAll
            // 
            this.rButtonInsertAll.AutoSize = true;
            this.rButtonInsertAll.Location = new System.Drawing.Point(29, 85);
            this.rButtonInsertAll.Name = "rButtonInsertAll";
            this.rButtonInsertAll.Size = new System.Drawing.Size(110, 17);
            this.rButtonInsertAll.TabIndex = 1;
            this.rButtonInsertAll.Text = "Insert all attributes";
            this.rButtonInsertAll.UseVisualStyleBackColor = true;
            // 
            // rButtonDontInsert
            // 
            this.rButtonDontInsert.AutoSize = true;
            this.rButtonDontInsert.Checked = true;
            this.rButtonDontInsert.Location = new System.Drawing.Point(29, 62);
            this.rButtonDontInsert.Name = "rButtonDontInsert";
            this.rButtonDontInsert.Size = new System.Drawing.Size(215, 17);
            this.rButtonDontInsert.TabIndex = 0;
            this.rButtonDontInsert.TabStop = true;
            this.rButtonDontInsert.Text = "Don't insert attributes with default values";
            this.rButtonDontInsert.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Visual represenation of elements";
            // 
            // rButtText
            // 
            this.rButtText.AutoSize = true;
            this.rButtText.Location = new System.Drawing.Point(152, 94);
            this.rButtText.Name = "rButtText";
            this.rButtText.Size = new System.Drawing.Size(46, 17);
            this.rButtText.TabIndex = 29;
            this.rButtText.Text = "Text";
            this.rButtText.UseVisualStyleBackColor = true;
            // 
            // chBoxShowRoot
            // 
            this.chBoxShowRoot.AutoSize = true;
            this.chBoxShowRoot.Checked = true;
            this.chBoxShowRoot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBoxShowRoot.Location = new System.Drawing.Point(6, 6);
            this.chBoxShowRoot.Name = "chBoxShowRoot";
            this.chBoxShowRoot.Size = new System.Drawing.Size(114, 17);
            this.chBoxShowRoot.TabIndex = 26;
            this.chBoxShowRoot.Text = "Show root element";
            this.chBoxShowRoot.UseVisualStyleBackColor = true;
            // 
            // rButtBubble
            // 
            this.rButtBubble.AutoSize = true;
            this.rButtBubble.Checked = true;
            this.rButtBubble.Location = new System.Drawing.Point(59, 94);
            this.rButtBubble.Name = "rButtBubble";
            this.rButtBubble.Size = new System.Drawing.Size(58, 17);
            this.rButtBubble.TabIndex = 28;
            this.rButtBubble.TabStop = true;
            this.rButtBubble.Text = "Bubble";
            this.rButtBubble.UseVisualStyleBackColor = true;
            this.rButtBubble.CheckedChanged += new System.EventHandler(this.rButtBubble_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Location = new System.Drawing.Point(6, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(375, 88);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Size && Position";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.nudVisualSpacing, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblWidth, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.nudVisualIndent, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblVertSpacing, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblHeight, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.nudVisualWidth, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblIndent, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.nudVisualHeight, 1, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(17, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.79365F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.20635F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(352, 63);
            this.tableLayoutPanel2.TabIndex = 31;
            // 
            // nudVisualSpacing
            // 
            this.nudVisualSpacing.Location = new System.Drawing.Point(237, 35);
            this.nudVisualSpacing.Name = "nudVisualSpacing";
            this.nudVisualSpacing.Size = new System.Drawing.Size(69, 20);
            this.nudVisualSpacing.TabIndex = 23;
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(3, 5);
            this.lblWidth.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(35, 13);
            this.lblWidth.TabIndex = 3;
            this.lblWidth.Text = "Width";
            this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudVisualIndent
            // 
            this.nudVisualIndent.Location = new System.Drawing.Point(237, 3);
            this.nudVisualIndent.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudVisualIndent.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudVisualIndent.Name = "nudVisualIndent";
            this.nudVisualIndent.Size = new System.Drawing.Size(69, 20);
            this.nudVisualIndent.TabIndex = 21;
            this.nudVisualIndent.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblVertSpacing
            // 
            this.lblVertSpacing.AutoSize = true;
            this.lblVertSpacing.Location = new System.Drawing.Point(149, 37);
            this.lblVertSpacing.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblVertSpacing.Name = "lblVertSpacing";
            this.lblVertSpacing.Size = new System.Drawing.Size(82, 13);
            this.lblVertSpacing.TabIndex = 22;
            this.lblVertSpacing.Text = "Vertical spacing";
            this.lblVertSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(3, 37);
            this.lblHeight.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(38, 13);
            this.lblHeight.TabIndex = 2;
            this.lblHeight.Text = "Height";
            this.lblHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudVisualWidth
            // 
            this.nudVisualWidth.Location = new System.Drawing.Point(47, 3);
            this.nudVisualWidth.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
            this.nudVisualWidth.Maximum = new decimal(new int[] {
            350,
            0,
            0,
            0});
            this.nudVisualWidth.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nudVisualWidth.Name = "nudVisualWidth";
            this.nudVisualWidth.Size = new System.Drawing.Size(69, 20);
            this.nudVisualWidth.TabIndex = 0;
            this.nudVisualWidth.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nudVisualWidth.ValueChanged += new System.EventHandler(this.nodeStyleChanged);
            // 
            // lblIndent
            // 
            this.lblIndent.AutoSize = true;
            this.lblIndent.Location = new System.Drawing.Point(149, 5);
            this.lblIndent.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblIndent.Name = "lblIndent";
            this.lblIndent.Size = new System.Drawing.Size(37, 13);
            this.lblIndent.TabIndex = 20;
            this.lblIndent.Text = "Indent";
            this.lblIndent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudVisualHeight
            // 
            this.nudVisualHeight.Location = new System.Drawing.Point(47, 35);
            this.nudVisualHeight.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
            this.nudVisualHeight.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudVisualHeight.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudVisualHeight.Name = "nudVisualHeight";
            this.nudVisualHeight.Size = new System.Drawing.Size(69, 20);
            this.nudVisualHeight.TabIndex = 1;
            this.nudVisualHeight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudVisualHeight.ValueChanged += new System.EventHandler(this.nodeStyleChanged);
            // 
            // lblSample
            // 
            this.lblSample.AutoSize = true;
            this.lblSample.Location = new System.Drawing.Point(3, 229);
            this.lblSample.Name = "lblSample";
            this.lblSample.Size = new System.Drawing.Size(45, 13);
            this.lblSample.TabIndex = 22;
            this.lblSample.Text = "Sample:";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.tableLayoutPanel3);
            this.groupBox3.Location = new System.Drawing.Point(6, 141);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(375, 91);
            this.groupBox3.TabIndex = 37;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Colors";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.nodeFontColorPicker, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblFontColor, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblColor1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.nodeBorderColorPicker, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblBorderColor, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.nodeColor1ColorPicker, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblColor2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.nodeColor2ColorPicker, 1, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(17, 19);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(352, 66);
            this.tableLayoutPanel3.TabIndex = 40;
            // 
            // nodeFontColorPicker
            // 
            this.nodeFontColorPicker.CloseAfterColorSelect = false;
            this.nodeFontColorPicker.Color = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)this.nodeFontColorPicker).Location = new System.Drawing.Point(229, 36);
            ((System.Windows.Forms.Control)this.nodeFontColorPicker).Name = "nodeFontColorPicker";
            ((System.Windows.Forms.Control)this.nodeFontColorPicker).Size = new System.Drawing.Size(45, 21);
            ((System.Windows.Forms.Control)this.nodeFontColorPicker).TabIndex = 31;
            ((System.Windows.Forms.Control)this.nodeFontColorPicker).Text = "comboBoxColorPicker1";
            this.nodeFontColorPicker.SelectedColorChanged += new System.EventHandler(this.nodeStyleChanged);
            // 
            // lblFontColor
            // 
            this.lblFontColor.AutoSize = true;
            this.lblFontColor.Location = new System.Drawing.Point(161, 40);
            this.lblFontColor.Margin = new System.Windows.Forms.Padding(3, 7, 10, 0);
            this.lblFontColor.Name = "lblFontColor";
            this.lblFontColor.Size = new System.Drawing.Size(55, 13);
            this.lblFontColor.TabIndex = 39;
            this.lblFontColor.Text = "Font Color";
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(3, 7);
            this.lblColor1.Margin = new System.Windows.Forms.Padding(3, 7, 10, 0);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(37, 13);
            this.lblColor1.TabIndex = 36;
            this.lblColor1.Text = "Color1";
            // 
            // nodeBorderColorPicker
            // 
            this.nodeBorderColorPicker.CloseAfterColorSelect = false;
            this.nodeBorderColorPicker.Color = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)this.nodeBorderColorPicker).Location = new System.Drawing.Point(229, 3);
            ((System.Windows.Forms.Control)this.nodeBorderColorPicker).Name = "nodeBorderColorPicker";
            ((System.Windows.Forms.Control)this.nodeBorderColorPicker).Size = new System.Drawing.Size(45, 21);
            ((System.Windows.Forms.Control)this.nodeBorderColorPicker).TabIndex = 35;
            ((System.Windows.Forms.Control)this.nodeBorderColorPicker).Text = "comboBoxColorPicker1";
            this.nodeBorderColorPicker.SelectedColorChanged += new System.EventHandler(this.nodeStyleChanged);
            // 
            // lblBorderColor
            // 
            this.lblBorderColor.AutoSize = true;
            this.lblBorderColor.Location = new System.Drawing.Point(161, 7);
            this.lblBorderColor.Margin = new System.Windows.Forms.Padding(3, 7, 10, 0);
            this.lblBorderColor.Name = "lblBorderColor";
            this.lblBorderColor.Size = new System.Drawing.Size(38, 13);
            this.lblBorderColor.TabIndex = 38;
            this.lblBorderColor.Text = "Border";
            // 
            // nodeColor1ColorPicker
            // 
            this.nodeColor1ColorPicker.CloseAfterColorSelect = false;
            this.nodeColor1ColorPicker.Color = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)this.nodeColor1ColorPicker).Location = new System.Drawing.Point(53, 3);
            ((System.Windows.Forms.Control)this.nodeColor1ColorPicker).Margin = new System.Windows.Forms.Padding(3, 3, 60, 3);
            ((System.Windows.Forms.Control)this.nodeColor1ColorPicker).Name = "nodeColor1ColorPicker";
            ((System.Windows.Forms.Control)this.nodeColor1ColorPicker).Size = new System.Drawing.Size(45, 21);
            ((System.Windows.Forms.Control)this.nodeColor1ColorPicker).TabIndex = 33;
            ((System.Windows.Forms.Control)this.nodeColor1ColorPicker).Text = "comboBoxColorPicker1";
            this.nodeColor1ColorPicker.SelectedColorChanged += new System.EventHandler(this.nodeStyleChanged);
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(3, 40);
            this.lblColor2.Margin = new System.Windows.Forms.Padding(3, 7, 10, 0);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(37, 13);
            this.lblColor2.TabIndex = 37;
            this.lblColor2.Text = "Color2";
            // 
            // nodeColor2ColorPicker
            // 
            this.nodeColor2ColorPicker.CloseAfterColorSelect = false;
            this.nodeColor2ColorPicker.Color = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)this.nodeColor2ColorPicker).Location = new System.Drawing.Point(53, 36);
            ((System.Windows.Forms.Control)this.nodeColor2ColorPicker).Margin = new System.Windows.Forms.Padding(3, 3, 60, 3);
            ((System.Windows.Forms.Control)this.nodeColor2ColorPicker).Name = "nodeColor2ColorPicker";
            ((System.Windows.Forms.Control)this.nodeColor2ColorPicker).Size = new System.Drawing.Size(45, 21);
            ((System.Windows.Forms.Control)this.nodeColor2ColorPicker).TabIndex = 34;
            ((System.Windows.Forms.Control)this.nodeColor2ColorPicker).Text = "comboBoxColorPicker1";
            this.nodeColor2ColorPicker.SelectedColorChanged += new System.EventHandler(this.nodeStyleChanged);
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.Location = new System.Drawing.Point(6, 4);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(76, 13);
            this.lblStyle.TabIndex = 36;
            this.lblStyle.Text = "Show style for:";
            // 
            // groupBoxVisualFont
            // 
            this.groupBoxVisualFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxVisualFont.Controls.Add(this.flowLayoutPanel2);
            this.groupBoxVisualFont.Location = new System.Drawing.Point(6, 64);
            this.groupBoxVisualFont.Name = "groupBoxVisualFont";
            this.groupBoxVisualFont.Size = new System.Drawing.Size(375, 62);
            this.groupBoxVisualFont.TabIndex = 26;
            this.groupBoxVisualFont.TabStop = false;
            this.groupBoxVisualFont.Text = "Font";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel2.Controls.Add(this.lblVisualFont);
            this.flowLayoutPanel2.Controls.Add(this.fcbVisualFont);
            this.flowLayoutPanel2.Controls.Add(this.lblVisualFontSize);
            this.flowLayoutPanel2.Controls.Add(this.cBoxVisualFontSize);
            this.flowLayoutPanel2.Controls.Add(this.chBoxVisualFontBold);
            this.flowLayoutPanel2.Controls.Add(this.chBoxVisualFontItalic);
            this.flowLayoutPanel2.Controls.Add(this.chBoxVisualFontUnderline);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(17, 19);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(353, 37);
            this.flowLayoutPanel2.TabIndex = 40;
            // 
            // lblVisualFont
            // 
            this.lblVisualFont.AutoSize = true;
            this.lblVisualFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblVisualFont.Location = new System.Drawing.Point(3, 7);
            this.lblVisualFont.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblVisualFont.Name = "lblVisualFont";
            this.lblVisualFont.Size = new System.Drawing.Size(28, 13);
            this.lblVisualFont.TabIndex = 13;
            this.lblVisualFont.Text = "Font";
            // 
            // fcbVisualFont
            // 
            this.fcbVisualFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.fcbVisualFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fcbVisualFont.FormattingEnabled = true;
            this.fcbVisualFont.IntegralHeight = false;
            this.fcbVisualFont.Location = new System.Drawing.Point(37, 3);
            this.fcbVisualFont.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.fcbVisualFont.MaxDropDownItems = 20;
            this.fcbVisualFont.Name = "fcbVisualFont";
            this.fcbVisualFont.Size = new System.Drawing.Size(121, 21);
            this.fcbVisualFont.TabIndex = 32;
            this.fcbVisualFont.SelectedIndexChanged += new System.EventHandler(this.VisualFontChanged);
            // 
            // lblVisualFontSize
            // 
            this.lblVisualFontSize.AutoSize = true;
            this.lblVisualFontSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblVisualFontSize.Location = new System.Drawing.Point(171, 7);
            this.lblVisualFontSize.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblVisualFontSize.Name = "lblVisualFontSize";
            this.lblVisualFontSize.Size = new System.Drawing.Size(27, 13);
            this.lblVisualFontSize.TabIndex = 14;
            this.lblVisualFontSize.Text = "Size";
            // 
            // cBoxVisualFontSize
            // 
            this.cBoxVisualFontSize.FormattingEnabled = true;
            this.cBoxVisualFontSize.Location = new System.Drawing.Point(204, 3);
            this.cBoxVisualFontSize.Name = "cBoxVisualFontSize";
            this.cBoxVisualFontSize.Size = new System.Drawing.Size(55, 21);
            this.cBoxVisualFontSize.TabIndex = 12;
            this.cBoxVisualFontSize.Leave += new System.EventHandler(this.cBoxVisualFontSize_Leave);
            // 
            // chBoxVisualFontBold
            // 
            this.chBoxVisualFontBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.chBoxVisualFontBold.AutoSize = true;
            this.chBoxVisualFontBold.Image = global::SelraRio.Properties.Resources.bold;
            this.chBoxVisualFontBold.Location = new System.Drawing.Point(264, 2);
            this.chBoxVisualFontBold.Margin = new System.Windows.Forms.Padding(2, 2, 0, 3);
            this.chBoxVisualFontBold.Name = "chBoxVisualFontBold";
            this.chBoxVisualFontBold.Size = new System.Drawing.Size(22, 22);
            this.chBoxVisualFontBold.TabIndex = 27;
            this.chBoxVisualFontBold.UseVisualStyleBackColor = true;
            this.chBoxVisualFontBold.CheckedChanged += new System.EventHandler(this.VisualFontChanged);
            // 
            // chBoxVisualFontItalic
            // 
            this.chBoxVisualFontItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.chBoxVisualFontItalic.AutoSize = true;
            this.chBoxVisualFontItalic.Image = global::SelraRio.Properties.Resources.italic1;
            this.chBoxVisualFontItalic.Location = new System.Drawing.Point(288, 2);
            this.chBoxVisualFontItalic.Margin = new System.Windows.Forms.Padding(2, 2, 0, 3);
            this.chBoxVisualFontItalic.Name = "chBoxVisualFontItalic";
            this.chBoxVisualFontItalic.Size = new System.Drawing.Size(22, 22);
            this.chBoxVisualFontItalic.TabIndex = 28;
            this.chBoxVisualFontItalic.UseVisualStyleBackColor = true;
            this.chBoxVisualFontItalic.CheckedChanged += new System.EventHandler(this.VisualFontChanged);
            // 
            // chBoxVisualFontUnderline
            // 
            this.chBoxVisualFontUnderline.Appearance = System.Windows.Forms.Appearance.Button;
            this.chBoxVisualFontUnderline.AutoSize = true;
            this.chBoxVisualFontUnderline.Image = global::SelraRio.Properties.Resources.underline2;
            this.chBoxVisualFontUnderline.Location = new System.Drawing.Point(312, 2);
            this.chBoxVisualFontUnderline.Margin = new System.Windows.Forms.Padding(2, 2, 0, 3);
            this.chBoxVisualFontUnderline.Name = "chBoxVisualFontUnderline";
            this.chBoxVisualFontUnderline.Size = new System.Drawing.Size(22, 22);
            this.chBoxVisualFontUnderline.TabIndex = 29;
            this.chBoxVisualFontUnderline.UseVisualStyleBackColor = true;
            this.chBoxVisualFontUnderline.CheckedChanged += new System.EventHandler(this.VisualFontChanged);
            // 
            // cBoxStyles
            // 
            this.cBoxStyles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxStyles.FormattingEnabled = true;
            this.cBoxStyles.Location = new System.Drawing.Point(23, 20);
            this.cBoxStyles.Name = "cBoxStyles";
            this.cBoxStyles.Size = new System.Drawing.Size(151, 21);
            this.cBoxStyles.TabIndex = 30;
            this.cBoxStyles.SelectedIndexChanged += new System.EventHandler(this.cBoxStyles_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.rButtActLikeVS, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.rButtCreateBlank, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 47);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(375, 104);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // rButtActLikeVS
            // 
            this.rButtActLikeVS.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rButtActLikeVS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rButtActLikeVS.Location = new System.Drawing.Point(3, 55);
            this.rButtActLikeVS.Name = "rButtActLikeVS";
            this.rButtActLikeVS.Size = new System.Drawing.Size(369, 46);
            this.rButtActLikeVS.TabIndex = 2;
            this.rButtActLikeVS.Text = "Act like Visual Studio (several other elements will be inserted depending on which ASP.NET version is selected)";
            this.rButtActLikeVS.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rButtActLikeVS.UseVisualStyleBackColor = true;
            // 
            // rButtCreateBlank
            // 
            this.rButtCreateBlank.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rButtCreateBlank.Checked = true;
            this.rButtCreateBlank.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rButtCreateBlank.Location = new System.Drawing.Point(3, 3);
            this.rButtCreateBlank.Name = "rButtCreateBlank";
            this.rButtCreateBlank.Size = new System.Drawing.Size(369, 46);
            this.rButtCreateBlank.TabIndex = 1;
            this.rButtCreateBlank.TabStop = true;
            this.rButtCreateBlank.Text = "Create a \"blank\" file (only a xml declaration and a root element will be added)";
            this.rButtCreateBlank.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rButtCreateBlank.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(163, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "When creating a new .config file:";
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(9, 9);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "generalNode";
            treeNode1.Text = "General";
            treeNode2.Name = "visualEditorGeneralNode";
            treeNode2.Text = "General";
            treeNode3.Name = "visualEditorStylesNode";
            treeNode3.Text = "Styles";
            treeNode4.Name = "visualEditorNode";
            treeNode4.Text = "Visual Editor";
            treeNode5.Name = "xmlEditorNode";
            treeNode5.Text = "XML Editor";
            treeNode6.Name = "creatingFilesNode";
            treeNode6.Text = "Creating Files";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode4,
            treeNode5,
            treeNode6});
            this.treeView1.Size = new System.Drawing.Size(106, 302);
            this.treeView1.TabIndex = 2;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // chBoxShowStartPage
            // 
            this.chBoxShowStartPage.AutoSize = true;
            this.chBoxShowStartPage.Checked = true;
            this.chBoxShowStartPage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBoxShowStartPage.Location = new System.Drawing.Point(6, 6);
            this.chBoxShowStartPage.Name = "chBoxShowStartPage";
            this.chBoxShowStartPage.Size = new System.Drawing.Size(241, 17);
            this.chBoxShowStartPage.TabIndex = 4;
            this.chBoxShowStartPage.Text = "Show Start Page everytime the program starts";
            this.chBoxShowStartPage.UseVisualStyleBackColor = true;
            // 
            // chBoxUseIntellisense
            // 
            this.chBoxUseIntellisense.AutoSize = true;
            this.chBoxUseIntellisense.Checked = true;
            this.chBoxUseIntellisense.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBoxUseIntellisense.Location = new System.Drawing.Point(6, 29);
            this.chBoxUseIntellisense.Name = "chBoxUseIntellisense";
            this.chBoxUseIntellisense.Size = new System.Drawing.Size(120, 17);
            this.chBoxUseIntellisense.TabIndex = 14;
            this.chBoxUseIntellisense.Text = "Use contextual help";
            this.chBoxUseIntellisense.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 238);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = "Sample:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label12);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(115, 308);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(397, 3);
            this.panel1.TabIndex = 5;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label12.Location = new System.Drawing.Point(7, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(380, 2);
            this.label12.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.treeView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(115, 311);
            this.panel2.TabIndex = 7;
            // 
            // tabControl
            // 
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabVisualEditor_General);
            this.tabControl.Controls.Add(this.tabVisualEditor_Styles);
            this.tabControl.Controls.Add(this.tabXmlEditor);
            this.tabControl.Controls.Add(this.tabCreatingFiles);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ItemSize = new System.Drawing.Size(0, 1);
            this.tabControl.Location = new System.Drawing.Point(115, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(397, 308);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 31;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.chBoxFullPathInTab);
            this.tabGeneral.Controls.Add(this.chBoxShowStartPage);
            this.tabGeneral.Controls.Add(this.grpBoxCreatingFiles);
            this.tabGeneral.Controls.Add(this.flowLayoutPanel4);
            this.tabGeneral.Location = new System.Drawing.Point(4, 5);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(389, 299);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // chBoxFullPathInTab
            // 
            this.chBoxFullPathInTab.AutoSize = true;
            this.chBoxFullPathInTab.Checked = true;
            this.chBoxFullPathInTab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBoxFullPathInTab.Location = new System.Drawing.Point(6, 29);
            this.chBoxFullPathInTab.Name = "chBoxFullPathInTab";
            this.chBoxFullPathInTab.Size = new System.Drawing.Size(190, 17);
            this.chBoxFullPathInTab.TabIndex = 5;
            this.chBoxFullPathInTab.Text = "Show full path in the document tab";
            this.chBoxFullPathInTab.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel4.AutoSize = true;
            this.flowLayoutPanel4.Controls.Add(this.chBoxAutoSave);
            this.flowLayoutPanel4.Controls.Add(this.nudAutoSaveMinutes);
            this.flowLayoutPanel4.Controls.Add(this.lblMinutes);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(6, 52);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(375, 38);
            this.flowLayoutPanel4.TabIndex = 4;
            // 
            // chBoxAutoSave
            // 
            this.chBoxAutoSave.AutoSize = true;
            this.chBoxAutoSave.Checked = true;
            this.chBoxAutoSave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBoxAutoSave.Location = new System.Drawing.Point(0, 4);
            this.chBoxAutoSave.Margin = new System.Windows.Forms.Padding(0, 4, 3, 3);
            this.chBoxAutoSave.Name = "chBoxAutoSave";
            this.chBoxAutoSave.Size = new System.Drawing.Size(136, 17);
            this.chBoxAutoSave.TabIndex = 0;
            this.chBoxAutoSave.Text = "Automatic saving every";
            this.chBoxAutoSave.UseVisualStyleBackColor = true;
            // 
            // nudAutoSaveMinutes
            // 
            this.nudAutoSaveMinutes.Location = new System.Drawing.Point(139, 3);
            this.nudAutoSaveMinutes.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.nudAutoSaveMinutes.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudAutoSaveMinutes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudAutoSaveMinutes.Name = "nudAutoSaveMinutes";
            this.nudAutoSaveMinutes.Size = new System.Drawing.Size(48, 20);
            this.nudAutoSaveMinutes.TabIndex = 1;
            this.nudAutoSaveMinutes.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(190, 5);
            this.lblMinutes.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(43, 13);
            this.lblMinutes.TabIndex = 2;
            this.lblMinutes.Text = "minutes";
            // 
            // tabVisualEditor_General
            // 
            this.tabVisualEditor_General.Controls.Add(this.nodeSampleVisualEditor);
            this.tabVisualEditor_General.Controls.Add(this.flowLayoutPanel5);
            this.tabVisualEditor_General.Controls.Add(this.chBoxShowRoot);
            this.tabVisualEditor_General.Controls.Add(this.label1);
            this.tabVisualEditor_General.Controls.Add(this.groupBox1);
            this.tabVisualEditor_General.Controls.Add(this.rButtText);
            this.tabVisualEditor_General.Controls.Add(this.rButtBubble);
            this.tabVisualEditor_General.Controls.Add(this.lblSample);
            this.tabVisualEditor_General.Location = new System.Drawing.Point(4, 5);
            this.tabVisualEditor_General.Name = "tabVisualEditor_General";
            this.tabVisualEditor_General.Padding = new System.Windows.Forms.Padding(3);
            this.tabVisualEditor_General.Size = new System.Drawing.Size(389, 299);
            this.tabVisualEditor_General.TabIndex = 1;
            this.tabVisualEditor_General.Text = "General";
            this.tabVisualEditor_General.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.lblVisualEditorBackground);
            this.flowLayoutPanel5.Controls.Add(this.visualEditorBackgroundColorPicker);
            this.flowLayoutPanel5.Location = new System.Drawing.Point(0, 30);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(375, 35);
            this.flowLayoutPanel5.TabIndex = 35;
            // 
            // lblVisualEditorBackground
            // 
            this.lblVisualEditorBackground.AutoSize = true;
            this.lblVisualEditorBackground.Location = new System.Drawing.Point(3, 7);
            this.lblVisualEditorBackground.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblVisualEditorBackground.Name = "lblVisualEditorBackground";
            this.lblVisualEditorBackground.Size = new System.Drawing.Size(91, 13);
            this.lblVisualEditorBackground.TabIndex = 35;
            this.lblVisualEditorBackground.Text = "Background color";
            // 
            // visualEditorBackgroundColorPicker
            // 
            this.visualEditorBackgroundColorPicker.CloseAfterColorSelect = false;
            this.visualEditorBackgroundColorPicker.Color = System.Drawing.Color.White;
            ((System.Windows.Forms.Control)this.visualEditorBackgroundColorPicker).Location = new System.Drawing.Point(100, 3);
            ((System.Windows.Forms.Control)this.visualEditorBackgroundColorPicker).Margin = new System.Windows.Forms.Padding(3, 3, 60, 3);
            ((System.Windows.Forms.Control)this.visualEditorBackgroundColorPicker).Name = "visualEditorBackgroundColorPicker";
            ((System.Windows.Forms.Control)this.visualEditorBackgroundColorPicker).Size = new System.Drawing.Size(45, 21);
            ((System.Windows.Forms.Control)this.visualEditorBackgroundColorPicker).TabIndex = 34;
            ((System.Windows.Forms.Control)this.visualEditorBackgroundColorPicker).Text = "comboBoxColorPicker1";
            // 
            // tabVisualEditor_Styles
            // 
            this.tabVisualEditor_Styles.Controls.Add(this.nodeSampleStyles);
            this.tabVisualEditor_Styles.Controls.Add(this.label9);
            this.tabVisualEditor_Styles.Controls.Add(this.cBoxStyles);
            this.tabVisualEditor_Styles.Controls.Add(this.lblStyle);
            this.tabVisualEditor_Styles.Controls.Add(this.groupBox3);
            this.tabVisualEditor_Styles.Controls.Add(this.groupBoxVisualFont);
            this.tabVisualEditor_Styles.Location = new System.Drawing.Point(4, 5);
            this.tabVisualEditor_Styles.Name = "tabVisualEditor_Styles";
            this.tabVisualEditor_Styles.Padding = new System.Windows.Forms.Padding(3);
            this.tabVisualEditor_Styles.Size = new System.Drawing.Size(389, 299);
            this.tabVisualEditor_Styles.TabIndex = 2;
            this.tabVisualEditor_Styles.Text = "Styles";
            this.tabVisualEditor_Styles.UseVisualStyleBackColor = true;
            // 
            // tabXmlEditor
            // 
            this.tabXmlEditor.Controls.Add(this.chBoxUseIntellisense);
            this.tabXmlEditor.Controls.Add(this.chBoxShowLineNumbers);
            this.tabXmlEditor.Controls.Add(this.groupBox2);
            this.tabXmlEditor.Controls.Add(this.groupBox5);
            this.tabXmlEditor.Location = new System.Drawing.Point(4, 5);
            this.tabXmlEditor.Name = "tabXmlEditor";
            this.tabXmlEditor.Padding = new System.Windows.Forms.Padding(3);
            this.tabXmlEditor.Size = new System.Drawing.Size(389, 299);
            this.tabXmlEditor.TabIndex = 3;
            this.tabXmlEditor.Text = "XML Editor";
            this.tabXmlEditor.UseVisualStyleBackColor = true;
            // 
            // tabCreatingFiles
            // 
            this.tabCreatingFiles.Controls.Add(this.label5);
            this.tabCreatingFiles.Controls.Add(this.tableLayoutPanel1);
            this.tabCreatingFiles.Location = new System.Drawing.Point(4, 5);
            this.tabCreatingFiles.Name = "tabCreatingFiles";
            this.tabCreatingFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tabCreatingFiles.Size = new System.Drawing.Size(389, 299);
            this.tabCreatingFiles.TabIndex = 4;
            this.tabCreatingFiles.Text = "Creating Files";
            this.tabCreatingFiles.UseVisualStyleBackColor = true;
            // 
            // nodeSampleStyles
            // 
            this.nodeSampleStyles.BackColor = System.Drawing.Color.Transparent;
            this.nodeSampleStyles.Location = new System.Drawing.Point(23, 254);
            this.nodeSampleStyles.Name = "nodeSampleStyles";
            this.nodeSampleStyles.Size = new System.Drawing.Size(75, 23);
            this.nodeSampleStyles.TabIndex = 40;
            // 
            // nodeSampleVisualEditor
            // 
            this.nodeSampleVisualEditor.BackColor = System.Drawing.Color.Transparent;
            this.nodeSampleVisualEditor.Location = new System.Drawing.Point(23, 245);
            this.nodeSampleVisualEditor.Name = "nodeSampleVisualEditor";
            this.nodeSampleVisualEditor.Size = new System.Drawing.Size(75, 23);
            this.nodeSampleVisualEditor.TabIndex = 36;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(512, 350);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.buttonsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.buttonsPanel.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.grpBoxCreatingFiles.ResumeLayout(false);
            this.grpBoxCreatingFiles.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpacesForReplace)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVisualSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVisualIndent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVisualWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVisualHeight)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBoxVisualFont.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoSaveMinutes)).EndInit();
            this.tabVisualEditor_General.ResumeLayout(false);
            this.tabVisualEditor_General.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.tabVisualEditor_Styles.ResumeLayout(false);
            this.tabVisualEditor_Styles.PerformLayout();
            this.tabXmlEditor.ResumeLayout(false);
            this.tabXmlEditor.PerformLayout();
            this.tabCreatingFiles.ResumeLayout(false);
            this.tabCreatingFiles.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel buttonsPanel;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cBoxEditorFontSize;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblSpaces;
        private System.Windows.Forms.NumericUpDown nudSpacesForReplace;
        private System.Windows.Forms.CheckBox chBoxReplaceTabs;
        private GraphicNode sampleGraphicNode;
        private System.Windows.Forms.Label lblIndent;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblSample;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lblVertSpacing;
        private System.Windows.Forms.NumericUpDown nudVisualIndent;
        private System.Windows.Forms.NumericUpDown nudVisualHeight;
        private System.Windows.Forms.NumericUpDown nudVisualWidth;
        private System.Windows.Forms.NumericUpDown nudVisualSpacing;
        private System.Windows.Forms.CheckBox chBoxShowLineNumbers;
        private System.Windows.Forms.GroupBox grpBoxCreatingFiles;
        private System.Windows.Forms.RadioButton rButtonInsertAll;
        private System.Windows.Forms.RadioButton rButtonDontInsert;
        private System.Windows.Forms.CheckBox chBoxEditorFontBold;
        private System.Windows.Forms.RadioButton rButtText;
        private System.Windows.Forms.RadioButton rButtBubble;
        private System.Windows.Forms.CheckBox chBoxEditorFontUnderline;
        private System.Windows.Forms.CheckBox chBoxEditorFontItalic;
        private FontComboBox fcbEditorFont;
        private System.Windows.Forms.CheckBox chBoxShowRoot;
        private System.Windows.Forms.GroupBox groupBoxVisualFont;
        private OfficePickers.ColorPicker.ComboBoxColorPicker nodeBorderColorPicker;
        private OfficePickers.ColorPicker.ComboBoxColorPicker nodeColor2ColorPicker;
        private OfficePickers.ColorPicker.ComboBoxColorPicker nodeColor1ColorPicker;
        private FontComboBox fcbVisualFont;
        private OfficePickers.ColorPicker.ComboBoxColorPicker nodeFontColorPicker;
        private System.Windows.Forms.ComboBox cBoxStyles;
        private System.Windows.Forms.CheckBox chBoxVisualFontBold;
        private System.Windows.Forms.CheckBox chBoxVisualFontItalic;
        private System.Windows.Forms.CheckBox chBoxVisualFontUnderline;
        private System.Windows.Forms.ComboBox cBoxVisualFontSize;
        private System.Windows.Forms.Label lblVisualFont;
        private System.Windows.Forms.Label lblVisualFontSize;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblFontColor;
        private System.Windows.Forms.Label lblBorderColor;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.Label label1;
        private OfficePickers.ColorPicker.ComboBoxColorPicker cdataColorPicker;
        private OfficePickers.ColorPicker.ComboBoxColorPicker attribValueColorPicker;
        private OfficePickers.ColorPicker.ComboBoxColorPicker textColorPicker;
        private OfficePickers.ColorPicker.ComboBoxColorPicker attribNameColorPicker;
        private OfficePickers.ColorPicker.ComboBoxColorPicker commentColorPicker;
        private OfficePickers.ColorPicker.ComboBoxColorPicker elementColorPicker;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rButtActLikeVS;
        private System.Windows.Forms.RadioButton rButtCreateBlank;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label label9;
        private GraphicNode sampleGraphicNode2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chBoxShowStartPage;
        private System.Windows.Forms.CheckBox chBoxUseIntellisense;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabVisualEditor_General;
        private System.Windows.Forms.TabPage tabVisualEditor_Styles;
        private System.Windows.Forms.TabPage tabXmlEditor;
        private System.Windows.Forms.TabPage tabCreatingFiles;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.CheckBox chBoxFullPathInTab;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.CheckBox chBoxAutoSave;
        private System.Windows.Forms.NumericUpDown nudAutoSaveMinutes;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Label lblVisualEditorBackground;
        private OfficePickers.ColorPicker.ComboBoxColorPicker visualEditorBackgroundColorPicker;
        private SelraRio.GraphicNodes.DragNodeControl nodeSampleVisualEditor;
        private SelraRio.GraphicNodes.DragNodeControl nodeSampleStyles;
    }
}
