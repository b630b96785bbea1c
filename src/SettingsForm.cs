/*
 * Loads the application settings into the options dialog, lets the user edit them, and writes them
 * back to Settings.Default when OK is clicked. ApplySettings copies stored values into the
 * controls and into six private node-style copies. The event handlers keep those copies, the two
 * font editors and the shared sample node in step as controls change. The changing and
 * m_SettingStyle flags stop handlers that fire while the code itself sets controls from writing
 * half-loaded values back. A tree on the left picks which hidden-tab page is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SelraRio.Properties;

namespace SelraRio
{
    internal partial class SettingsForm : Form
    {
        private readonly string[] nodeTypeArr = new[] { "Normal", "Normal (Selected)", "Not found", "Not found (Selected)", "Root" };
        private readonly string[] nodeColorsArr = new[] { "Border color", "Fill color 1", "Fill color 2", "Text color" };
        /// <summary>
        /// Size choices shared by the XML editor and visual editor size boxes; a size missing from
        /// this list is still shown, as typed text.
        /// </summary>
        private readonly string[] fontSizeArr = new[] { "6", "8", "9", "10", "11", "12", "14", "16", "18", "20", "21", "22", "24", "26", "28", "36", "48" };
        /// <summary>
        /// The order must match the cases in cBoxStyles_SelectedIndexChanged: index 0 is the root
        /// style, 1 root selected, 2 normal, and so on.
        /// </summary>
        private readonly string[] styles = new[] { "Root element", "Root selected element", "Normal element", "Normal selected element", "Not found element", "Not found selected element" };
        /// <summary>
        /// Font being edited for the XML editor; it reaches Settings.Default.EditorFont only in
        /// btnOK_Click.
        /// </summary>
        private Font m_EditorFont;
        /// <summary>
        /// True while cBoxStyles_SelectedIndexChanged loads a style into the pickers, so
        /// nodeStyleChanged ignores the change events that causes.
        /// </summary>
        private bool m_SettingStyle = false;
        /// <summary>
        /// Points at one of the six style copies below, so edits made through it change that copy
        /// directly.
        /// </summary>
        private NodeStyle m_CurrentNodeStyle = null;
        private NodeStyle m_NormalNodeStyle = NodeStyle.DefaultStyle;
        private NodeStyle m_NormalSelectedNodeStyle = NodeStyle.DefaultSelectedStyle;
        private NodeStyle m_NotFoundNodeStyle = NodeStyle.DefaultNotFoundStyle;
        private NodeStyle m_NotFoundSelectedNodeStyle = NodeStyle.DefaultNotFoundSelectedStyle;
        private NodeStyle m_RootNodeStyle = NodeStyle.DefaultRootStyle;
        private NodeStyle m_RootSelectedNodeStyle = NodeStyle.DefaultRootStyle;
        private GraphicNodeKind m_NodeKind;

        /// <summary>
        /// Shared by SetEditorFont and SetVisualFont to mute EditorFontChanged and
        /// VisualFontChanged while the font controls are filled in.
        /// </summary>
        private bool changing = false;
        /// <summary>
        /// Last whole-number sizes accepted by the size boxes, restored when the user leaves a box
        /// holding invalid text.
        /// </summary>
        private uint visualLastSuccess;
        private uint editorLastSuccess;

        public SettingsForm()
        {
            InitializeComponent();
            // Expands the top-level nodes so the Visual Editor children are visible. Selecting the
            // first node raises AfterSelect, which shows tab 0.
            foreach (TreeNode node in treeView1.Nodes)
            {
                node.Expand();
            }
            treeView1.SelectedNode = treeView1.Nodes[0];
            cBoxEditorFontSize.Items.AddRange(fontSizeArr);
            cBoxVisualFontSize.Items.AddRange(fontSizeArr);
            cBoxStyles.Items.AddRange(styles);
            // One GraphicNode is given to both sample controls, so a style set through either
            // sample shows in both.
            GraphicNode node1 = new GraphicNode();
            node1.ElementName = "Sample";
            nodeSampleStyles.GraphicNode = nodeSampleVisualEditor.GraphicNode = node1;
            ApplySettings();
        }

        /// <summary>
        /// Stored values are taken back from defaults in memory here, before OK or Cancel. Recent
        /// lists and the first-run and welcome flags are kept across the reset.
        /// </summary>
        private void restore_Click(object sender, EventArgs e)
        {
            RecentFilesCollection col = Settings.Default.RecentFiles;
            RecentFilesCollection col2 = Settings.Default.RecentProjects;
            bool show = Settings.Default.ShowWelcome;
            bool first = Settings.Default.FirstRun;
            Settings.Default.Reset();
            Settings.Default.FirstRun = first;
            Settings.Default.ShowWelcome = show;
            Settings.Default.RecentProjects = col2;
            Settings.Default.RecentFiles = col;
            // Reloads the controls so they show the defaults just restored.
            ApplySettings();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Assigns the dialog's own style copies by reference rather than copying them again.
            Settings.Default.NormalNodeStyle = m_NormalNodeStyle;
            Settings.Default.NormalSelectedNodeStyle = m_NormalSelectedNodeStyle;
            Settings.Default.RootNodeStyle = m_RootNodeStyle;
            Settings.Default.RootSelectedNodeStyle = m_RootSelectedNodeStyle;
            Settings.Default.NotFoundNodeStyle = m_NotFoundNodeStyle;
            Settings.Default.NotFoundSelectedNodeStyle = m_NotFoundSelectedNodeStyle;
            Settings.Default.ReplaceTabs = chBoxReplaceTabs.Checked;
            // The byte casts fit the ranges the controls allow, for example 1 to 60 minutes for
            // auto-save.
            Settings.Default.NumberOfSpaces = (byte)nudSpacesForReplace.Value;
            Settings.Default.DontInsertDefault = rButtonDontInsert.Checked;
            Settings.Default.ShowStartPage = chBoxShowStartPage.Checked;
            Settings.Default.ShowFullPathInTab = chBoxFullPathInTab.Checked;
            Settings.Default.AutoSaving = chBoxAutoSave.Checked;
            Settings.Default.AutoSavingInterval = (byte)nudAutoSaveMinutes.Value;
            Settings.Default.NodeSize = new Size((int)nudVisualWidth.Value, (int)nudVisualHeight.Value);
            Settings.Default.ShowRoot = chBoxShowRoot.Checked;
            Settings.Default.NodeIndent = (byte)nudVisualIndent.Value;
            Settings.Default.NodeSpacing = (byte)nudVisualSpacing.Value;
            Settings.Default.NodeKind = m_NodeKind;
            Settings.Default.ViusalEditorBackColor = visualEditorBackgroundColorPicker.Color;
            Settings.Default.ColorAttributeName = attribNameColorPicker.Color;
            Settings.Default.ColorAttributeValue = attribValueColorPicker.Color;
            Settings.Default.ColorCDATA = cdataColorPicker.Color;
            Settings.Default.ColorComment = commentColorPicker.Color;
            Settings.Default.ColorElementName = elementColorPicker.Color;
            Settings.Default.ColorText = textColorPicker.Color;
            Settings.Default.EditorFont = m_EditorFont;
            Settings.Default.ShowLineNumbers = chBoxShowLineNumbers.Checked;
            Settings.Default.UseIntelliSense = chBoxUseIntellisense.Checked;
            // The designer sets DialogResult.OK on this button, so the dialog closes once these
            // values are written.
            Settings.Default.CreateBlankFile = rButtCreateBlank.Checked;
        }

        private void ApplySettings()
        {
            // A null stored style falls back to the built-in default, so the style fields are
            // never null after this. They are copies, so Cancel leaves the stored styles alone.
            m_NormalNodeStyle = new NodeStyle(Settings.Default.NormalNodeStyle != null ? Settings.Default.NormalNodeStyle : NodeStyle.DefaultStyle);
            m_NormalSelectedNodeStyle = new NodeStyle(Settings.Default.NormalSelectedNodeStyle != null ? Settings.Default.NormalSelectedNodeStyle : NodeStyle.DefaultSelectedStyle);
            m_NotFoundNodeStyle = new NodeStyle(Settings.Default.NotFoundNodeStyle != null ? Settings.Default.NotFoundNodeStyle : NodeStyle.DefaultNotFoundStyle);
            m_NotFoundSelectedNodeStyle = new NodeStyle(Settings.Default.NotFoundSelectedNodeStyle != null ? Settings.Default.NotFoundSelectedNodeStyle : NodeStyle.DefaultNotFoundSelectedStyle);
            m_RootNodeStyle = new NodeStyle(Settings.Default.RootNodeStyle != null ? Settings.Default.RootNodeStyle : NodeStyle.DefaultRootStyle);
            m_RootSelectedNodeStyle = new NodeStyle(Settings.Default.RootSelectedNodeStyle != null ? Settings.Default.RootSelectedNodeStyle : NodeStyle.DefaultRootStyle);
            // A stored value outside a NumericUpDown's Minimum to Maximum range makes the Value
            // setter throw ArgumentOutOfRangeException.
            nudSpacesForReplace.Value = Settings.Default.NumberOfSpaces;
            chBoxReplaceTabs.Checked = Settings.Default.ReplaceTabs;
            // Both radio buttons are set because they share a group box: checking one clears the
            // other, but only an actual change raises events.
            rButtonDontInsert.Checked = Settings.Default.DontInsertDefault;
            rButtonInsertAll.Checked = !Settings.Default.DontInsertDefault;
            chBoxShowStartPage.Checked = Settings.Default.ShowStartPage;
            chBoxFullPathInTab.Checked = Settings.Default.ShowFullPathInTab;
            chBoxAutoSave.Checked = Settings.Default.AutoSaving;
            nudAutoSaveMinutes.Value = Settings.Default.AutoSavingInterval;
            m_NodeKind = Settings.Default.NodeKind;
            rButtBubble.Checked = Settings.Default.NodeKind == GraphicNodeKind.Bubble;
            rButtText.Checked = !rButtBubble.Checked;
            // Called directly because rButtBubble raises CheckedChanged only when its state
            // actually changes. For example, it does not fire when the stored kind already matches
            // the button's state.
            SetNodeKind();
            // Assigning 0 raises SelectedIndexChanged only when the index was different. The
            // direct call that follows makes the root style load even when it was already
            // selected, as after Restore defaults.
            cBoxStyles.SelectedIndex = 0;
            cBoxStyles_SelectedIndexChanged(this, EventArgs.Empty);
            nodeStyleChanged(this, EventArgs.Empty);
            chBoxShowRoot.Checked = Settings.Default.ShowRoot;
            // Each ValueChanged here runs nodeStyleChanged, which resizes both samples to the new
            // width and height.
            nudVisualHeight.Value = Settings.Default.NodeSize.Height;
            nudVisualWidth.Value = Settings.Default.NodeSize.Width;
            nudVisualIndent.Value = Settings.Default.NodeIndent;
            nudVisualSpacing.Value = Settings.Default.NodeSpacing;
            visualEditorBackgroundColorPicker.Color = Settings.Default.ViusalEditorBackColor;
            attribNameColorPicker.Color = Settings.Default.ColorAttributeName;
            attribValueColorPicker.Color = Settings.Default.ColorAttributeValue;
            cdataColorPicker.Color = Settings.Default.ColorCDATA;
            commentColorPicker.Color = Settings.Default.ColorComment;
            elementColorPicker.Color = Settings.Default.ColorElementName;
            textColorPicker.Color = Settings.Default.ColorText;
            chBoxShowLineNumbers.Checked = Settings.Default.ShowLineNumbers;
            chBoxUseIntellisense.Checked = Settings.Default.UseIntelliSense;
            // SetEditorFont fills the font controls without triggering EditorFontChanged.
            SetEditorFont(Settings.Default.EditorFont);
            rButtActLikeVS.Checked = !Settings.Default.CreateBlankFile;
            rButtCreateBlank.Checked = Settings.Default.CreateBlankFile;
        }

        /////////////////////////////
        /// XML Editor
        private void EditorFontChanged(object sender, EventArgs e)
        {
            // Skipped while SetEditorFont fills the controls; otherwise each checkbox it sets
            // would rebuild the font from partly updated controls.
            if (!changing)
            {
                FontStyle newStyle = FontStyle.Regular;
                if (chBoxEditorFontBold.Checked)
                {
                    newStyle |= FontStyle.Bold;
                }
                if (chBoxEditorFontItalic.Checked)
                {
                    newStyle |= FontStyle.Italic;
                }
                if (chBoxEditorFontUnderline.Checked)
                {
                    newStyle |= FontStyle.Underline;
                }
                // The font is rebuilt only when the size text contains a number. For example, "12"
                // gives a 12-point font with the style bits from the three toggle buttons.
                Regex parse = new Regex(@"\d+(.\d+)?");
                Match match = parse.Match(cBoxEditorFontSize.Text);
                if (match.Success)
                {
                    this.SetEditorFont(new Font(fcbEditorFont.Text, Convert.ToSingle(cBoxEditorFontSize.Text), newStyle));
                }
            }
        }

        private void SetEditorFont(Font font)
        {
            changing = true;
            m_EditorFont = font;
            chBoxEditorFontBold.Checked = m_EditorFont.Bold;
            chBoxEditorFontItalic.Checked = m_EditorFont.Italic;
            chBoxEditorFontUnderline.Checked = m_EditorFont.Underline;
            // Sizes are rounded to whole points for display. Math.Round rounds halves to even, so
            // 10.5 shows as 10 and 11.5 as 12.
            editorLastSuccess = (uint)Math.Round(m_EditorFont.Size);
            // Only the list item with exactly these digits is selected; a size the list lacks is
            // shown as text.
            int ind = cBoxEditorFontSize.FindStringExact(editorLastSuccess.ToString());
            if (ind != -1)
            {
                cBoxEditorFontSize.SelectedIndex = ind;
            }
            else
            {
                cBoxEditorFontSize.Text = editorLastSuccess.ToString();
            }
            // FindString finds the first item that starts with the name. A font missing from the
            // list is shown as text instead.
            int ind2 = fcbEditorFont.FindString(font.Name);
            if (ind2 != -1)
            {
                fcbEditorFont.SelectedIndex = ind2;
            }
            else
            {
                fcbEditorFont.Text = font.Name;
            }
            changing = false;
        }

        /// <summary>
        /// Accepts only whole numbers above zero; text such as 0, 10.5 or letters reverts to the
        /// last good size before the font is rebuilt.
        /// </summary>
        private void cBoxEditorFontSize_Leave(object sender, EventArgs e)
        {
            try
            {
                // uint.Parse rejects negatives, decimals and letters. For example, "-3" and "10.5"
                // both land in the catch block.
                uint se = uint.Parse(cBoxEditorFontSize.Text);
                if (se == 0)
                    throw new FormatException();
                editorLastSuccess = se;
            }
            catch
            {
                cBoxEditorFontSize.Text = editorLastSuccess.ToString();
            }
            // Rebuilds the font from the size now in the box, whether it was accepted or reverted.
            EditorFontChanged(sender, e);
        }

        /////////////////////////////
        /// Visual Editor

        private void VisualFontChanged(object sender, EventArgs e)
        {
            if (!changing)
            {
                FontStyle newStyle = FontStyle.Regular;
                if (chBoxVisualFontBold.Checked)
                {
                    newStyle |= FontStyle.Bold;
                }
                if (chBoxVisualFontItalic.Checked)
                {
                    newStyle |= FontStyle.Italic;
                }
                if (chBoxVisualFontUnderline.Checked)
                {
                    newStyle |= FontStyle.Underline;
                }
                // When the size text cannot be converted, the FormatException is swallowed, so the
                // current style keeps its previous font.
                try
                {
                    if (m_CurrentNodeStyle != null)
                    {
                        // Writes straight into the selected style copy, because m_CurrentNodeStyle
                        // points at one of the six fields.
                        m_CurrentNodeStyle.Font = new Font(fcbVisualFont.Text, Convert.ToSingle(cBoxVisualFontSize.Text), newStyle);
                        SetStyleToGraphicNodes();
                    }
                }
                catch (FormatException)
                { }
            }
        }

        /// <summary>
        /// Only fills the controls, because the caller's style already holds this font. The guard
        /// keeps VisualFontChanged from writing back mid-fill.
        /// </summary>
        private void SetVisualFont(Font font)
        {
            changing = true;
            chBoxVisualFontBold.Checked = font.Bold;
            chBoxVisualFontItalic.Checked = font.Italic;
            chBoxVisualFontUnderline.Checked = font.Underline;
            visualLastSuccess = (uint)Math.Round(font.Size);
            int ind = cBoxVisualFontSize.FindStringExact(visualLastSuccess.ToString());
            if (ind != -1)
            {
                cBoxVisualFontSize.SelectedIndex = ind;
            }
            else
            {
                cBoxVisualFontSize.Text = visualLastSuccess.ToString();
            }
            int ind2 = fcbVisualFont.FindString(font.Name);
            if (ind2 != -1)
            {
                fcbVisualFont.SelectedIndex = ind2;
            }
            else
            {
                fcbVisualFont.Text = font.Name;
            }
            changing = false;
        }

        /// <summary>
        /// Accepts only whole numbers above zero; anything else reverts to the last good visual
        /// size.
        /// </summary>
        private void cBoxVisualFontSize_Leave(object sender, EventArgs e)
        {
            try
            {
                uint se = uint.Parse(cBoxVisualFontSize.Text);
                if (se == 0)
                    throw new FormatException();
                visualLastSuccess = se;
            }
            catch
            {
                cBoxVisualFontSize.Text = visualLastSuccess.ToString();
            }
            VisualFontChanged(sender, e);
        }

        private void nodeStyleChanged(object sender, EventArgs e)
        {
            // Without the m_SettingStyle guard, switching from the root to the normal style would
            // set the font-color picker first. Its event would then store the normal font color
            // alongside the root fill colors still showing in the other pickers.
            if (m_CurrentNodeStyle != null && !m_SettingStyle)
            {
                m_CurrentNodeStyle.FillColor1 = nodeColor1ColorPicker.Color;
                m_CurrentNodeStyle.FillColor2 = nodeColor2ColorPicker.Color;
                m_CurrentNodeStyle.FontColor = nodeFontColorPicker.Color;
                m_CurrentNodeStyle.BorderColor = nodeBorderColorPicker.Color;
                // Also reached from the width and height boxes, so those edits resize the samples.
                SetStyleToGraphicNodes();
            }
        }

        private void cBoxStyles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 matches no case and leaves the previously selected style in place.
            switch (cBoxStyles.SelectedIndex)
            {
                case 0:
                    m_CurrentNodeStyle = m_RootNodeStyle;
                    break;
                case 1:
                    m_CurrentNodeStyle = m_RootSelectedNodeStyle;
                    break;
                case 2:
                    m_CurrentNodeStyle = m_NormalNodeStyle;
                    break;
                case 3:
                    m_CurrentNodeStyle = m_NormalSelectedNodeStyle;
                    break;
                case 4:
                    m_CurrentNodeStyle = m_NotFoundNodeStyle;
                    break;
                case 5:
                    m_CurrentNodeStyle = m_NotFoundSelectedNodeStyle;
                    break;
            }
            if (m_CurrentNodeStyle != null)
            {
                // Each Color assignment may raise SelectedColorChanged, so the flag stays set
                // until all four pickers hold this style's colors.
                m_SettingStyle = true;
                SetVisualFont(m_CurrentNodeStyle.Font);
                nodeFontColorPicker.Color = m_CurrentNodeStyle.FontColor;
                nodeColor1ColorPicker.Color = m_CurrentNodeStyle.FillColor1;
                nodeColor2ColorPicker.Color = m_CurrentNodeStyle.FillColor2;
                nodeBorderColorPicker.Color = m_CurrentNodeStyle.BorderColor;
                m_SettingStyle = false;
            }
            SetStyleToGraphicNodes();
        }

        private void SetNodeKind()
        {
            // The kind is set on all six style copies, so every state of a node draws in the same
            // kind.
            m_NodeKind = rButtBubble.Checked ? GraphicNodeKind.Bubble : GraphicNodeKind.Text;
            m_NormalNodeStyle.NodeKind = m_NodeKind;
            m_NormalSelectedNodeStyle.NodeKind = m_NodeKind;
            m_NotFoundNodeStyle.NodeKind = m_NodeKind;
            m_NotFoundSelectedNodeStyle.NodeKind = m_NodeKind;
            m_RootNodeStyle.NodeKind = m_NodeKind;
            m_RootSelectedNodeStyle.NodeKind = m_NodeKind;
            // Text nodes ignore size, fill and border settings here, so those controls are
            // disabled. The font color picker stays enabled.
            bool val = m_NodeKind == GraphicNodeKind.Bubble;
            lblHeight.Enabled = val;
            lblWidth.Enabled = val;
            nudVisualHeight.Enabled = val;
            nudVisualWidth.Enabled = val;
            ((Control)nodeColor1ColorPicker).Enabled = val;
            ((Control)nodeColor2ColorPicker).Enabled = val;
            ((Control)nodeBorderColorPicker).Enabled = val;
            lblColor1.Enabled = val;
            lblColor2.Enabled = val;
            lblBorderColor.Enabled = val;
        }

        private void SetStyleToGraphicNodes()
        {
            // Setting Style through nodeSampleStyles also restyles nodeSampleVisualEditor, because
            // both controls share one GraphicNode.
            nodeSampleStyles.GraphicNode.Style = m_CurrentNodeStyle;
            nodeSampleStyles.Size = nodeSampleVisualEditor.Size = new Size((int)nudVisualWidth.Value, (int)nudVisualHeight.Value);
            nodeSampleStyles.Invalidate();
            nodeSampleVisualEditor.Invalidate();
        }
        /// <summary>
        /// Only rButtBubble is wired up. Checking Text clears Bubble, which raises this handler
        /// anyway.
        /// </summary>
        private void rButtBubble_CheckedChanged(object sender, EventArgs e)
        {
            SetNodeKind();
            nodeStyleChanged(sender, e);
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            // FullPath joins node texts with the tree's path separator, a backslash by default. A
            // parent node and its first child both open page 1.
            switch (e.Node.FullPath)
            {
                case "General":
                    // The tab indices follow the order the pages were added to tabControl in
                    // InitializeComponent.
                    tabControl.SelectedIndex = 0;
                    break;
                case "Visual Editor":
                case "Visual Editor\\General":
                    tabControl.SelectedIndex = 1;
                    break;
                case "Visual Editor\\Styles":
                    tabControl.SelectedIndex = 2;
                    break;
                case "XML Editor":
                    tabControl.SelectedIndex = 3;
                    break;
                case "Creating Files":
                    tabControl.SelectedIndex = 4;
                    break;
                default:
                    break;
            }
        }
    }
}
