/*
 * These tests check how the program's code drives the code editor, the documents' tab strip and
 * the Settings dialog. ColorAt reads the colour of one character by selecting it in the editor's
 * inner text box. Find looks up a named control anywhere below a parent, and ShowTwoDocuments
 * builds a shown DocumentsExplorer holding two loaded documents, handing back the first through
 * its out parameter. ClickClose presses the strip's close button through reflection. The Settings
 * tests reread the stored settings with Reload in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarsiLibrary.Win;
using Fireball.Windows.Forms;
using OfficePickers.ColorPicker;
using SelraRio.Properties;
using Xunit;

namespace SelraRio.Tests
{
    /// <summary>
    /// The stand-ins in stubs/ as the project's own code uses them: the code editor's colours, the
    /// documents' tab strip, and the Settings dialog with its colour pickers.
    /// </summary>
    public class StandInJoinTests
    {
        static Color ColorAt(CodeEditorControl editor, int index)
        {
            // Selecting a single character makes SelectionColor report that character's colour;
            // the selection stays changed afterwards.
            editor.m_TextBox.Select(index, 1);
            return editor.m_TextBox.SelectionColor;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // With true the search covers all descendants, and Single requires exactly one control
            // with the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static DocumentsExplorer ShowTwoDocuments(out ConfigDocumentFile first)
        {
            Engine engine = ModelTests.NewEngine("2.0");
            DocumentsExplorer explorer = new DocumentsExplorer();
            explorer.Engine = engine;
            // The explorer is shown before the documents are added, and the second shown document
            // ends up selected.
            explorer.Show();
            first = ModelTests.LoadConfig(engine, "<configuration><appSettings/></configuration>");
            explorer.ShowDocument(first);
            explorer.ShowDocument(ModelTests.LoadConfig(engine, "<configuration><system.web/></configuration>"));
            return explorer;
        }

        /// <summary>
        /// Clicks the strip's close button, as the user does.
        /// </summary>
        static void ClickClose(FATabStrip strip)
        {
            // CloseButtonBounds is non-public; a click two pixels inside its top-left corner lands
            // on the button, and OnMouseClick, being protected, is called through reflection.
            Rectangle close = (Rectangle)typeof(FATabStrip).GetProperty("CloseButtonBounds", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(strip, null);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, close.X + 2, close.Y + 2, 0) });
        }

        [Fact]
        public void EditorColoursTagNamesWithTheHtmlTagStyleApplied()
        {
            CodeEditorControl editor = new CodeEditorControl();
            // Index 1 is the p of the tag name pages, and index 7 is the first letter of the
            // attribute name enableViewState.
            editor.Document.Text = "<pages enableViewState=\"true\" />";
            // The syntax description is read from the program's embedded resource.
            EditorSettings settings = new EditorSettings(typeof(Engine).Assembly.GetManifestResourceStream("SelraRio.xmleditor.syn"));

            // After ApplyToEditor the tag name takes this style's DarkOrange, while the attribute
            // name keeps another colour.
            settings.SetStyle("HTML Tag", new EditorStyle(Color.Transparent, Color.DarkOrange, false, false, false));
            settings.ApplyToEditor(editor);
            Assert.Equal(Color.DarkOrange.ToArgb(), ColorAt(editor, 1).ToArgb());
            Assert.NotEqual(Color.DarkOrange.ToArgb(), ColorAt(editor, 7).ToArgb());

            // Applied again with a new colour, as after Tools > Options.
            settings.SetStyle("HTML Tag", new EditorStyle(Color.Transparent, Color.Teal, false, false, false));
            // Applying again replaces the earlier colour; the tag name now shows Teal.
            settings.ApplyToEditor(editor);
            Assert.Equal(Color.Teal.ToArgb(), ColorAt(editor, 1).ToArgb());
        }

        [Fact]
        public void ShownDocumentsGetTabsAndSelectingOneMakesItCurrent()
        {
            ConfigDocumentFile first;
            using (DocumentsExplorer explorer = ShowTwoDocuments(out first))
            {
                DocumentTabStripItem[] tabs = explorer.Documents;
                Assert.Equal(2, tabs.Length);
                // The document shown last is the selected tab.
                Assert.Same(tabs[1], explorer.SelectedTabStripItem);

                int changed = 0;
                // The handler is added after both documents are shown, so it counts only the
                // selection made below.
                explorer.TabStripItemSelectionChanged += delegate { changed++; };
                ((FATabStrip)tabs[0].Parent).SelectedItem = tabs[0];
                // Selecting through the strip raises the explorer's event exactly once.
                Assert.Equal(1, changed);
                Assert.Same(tabs[0], explorer.SelectedTabStripItem);
                // Only the selected tab is visible, and its editor holds the document's text.
                Assert.True(tabs[0].Visible);
                Assert.False(tabs[1].Visible);
                Assert.Equal(first.Text, tabs[0].CodeEditor.Document.Text);
            }
        }

        [Fact]
        public void CloseButtonRaisesClosingThenClosedOnceUnlessCancelled()
        {
            ConfigDocumentFile first;
            using (DocumentsExplorer explorer = ShowTwoDocuments(out first))
            {
                DocumentTabStripItem[] tabs = explorer.Documents;
                // Both tabs share one strip.
                FATabStrip strip = (FATabStrip)tabs[0].Parent;
                List<object> events = new List<object>();
                bool cancel = true;
                // The handler records the item being closed and cancels while cancel is true.
                explorer.TabStripItemClosing += delegate(TabStripItemClosingEventArgs e) { events.Add(e.Item); e.Cancel = cancel; };
                explorer.TabStripItemClosed += delegate { events.Add("closed"); };

                // The close button acts on the selected tab, which is tabs[1], the one shown last.
                ClickClose(strip);
                // Cancelling gives Closing without Closed, and both tabs remain.
                Assert.Equal(new object[] { tabs[1] }, events);
                Assert.Equal(tabs, explorer.Documents);

                cancel = false;
                events.Clear();
                ClickClose(strip);
                // Without cancel, Closing is followed by exactly one Closed; the remaining tab
                // becomes selected.
                Assert.Equal(new object[] { tabs[1], "closed" }, events);
                Assert.Equal(new[] { tabs[0] }, explorer.Documents);
                Assert.Same(tabs[0], explorer.SelectedTabStripItem);
            }
        }

        [Fact]
        public void SettingsOkWritesTheChangedControls()
        {
            try
            {
                // The opposite of the stored value, so the change shows after OK.
                bool lineNumbers = !Settings.Default.ShowLineNumbers;
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    Find<CheckBox>(form, "chBoxShowLineNumbers").Checked = lineNumbers;
                    Find<ComboBoxColorPicker>(form, "elementColorPicker").Color = Color.DarkOrange;
                    // OK writes the changed check box and colour picker into Settings.Default.
                    Find<Button>(form, "btnOK").PerformClick();
                }
                Assert.Equal(lineNumbers, Settings.Default.ShowLineNumbers);
                Assert.Equal(Color.DarkOrange, Settings.Default.ColorElementName);
            }
            finally
            {
                Settings.Default.Reload();
            }
        }

        [Fact]
        public void SettingsFontSizeOfZeroKeepsTheLastSize()
        {
            using (SettingsForm form = new SettingsForm())
            {
                form.Show();
                foreach (string name in new[] { "cBoxEditorFontSize", "cBoxVisualFontSize" })
                {
                    ComboBox size = Find<ComboBox>(form, name);
                    string before = size.Text;
                    // The Leave handler is non-public and is found by the combo box's name plus
                    // "_Leave"; it rejects the size 0 and puts back the previous text.
                    size.Text = "0";
                    typeof(SettingsForm).GetMethod(name + "_Leave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { size, EventArgs.Empty });
                    Assert.Equal(before, size.Text);
                }
            }
        }

        [Fact]
        public void SettingsRestoreResetsAllButTheRecentFiles()
        {
            try
            {
                RecentFilesCollection files = new RecentFilesCollection();
                files.Add(new RecentFileInfo("/tmp/site/web.config", ""));
                Settings.Default.RecentFiles = files;
                // Setting this to false makes the reset observable, and the recent files must
                // survive it.
                Settings.Default.ShowLineNumbers = false;
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    // After this button the line numbers are on again, while the recent files list
                    // keeps its entry.
                    Find<Button>(form, "button3").PerformClick();
                }
                Assert.True(Settings.Default.ShowLineNumbers);
                Assert.Equal("/tmp/site/web.config", Settings.Default.RecentFiles[0].Path);
            }
            finally
            {
                Settings.Default.Reload();
            }
        }

        [Fact]
        public void SettingsCancelLeavesTheStoredNodeStyle()
        {
            try
            {
                // The style's text form is compared, so any changed field shows.
                string before = Settings.Default.RootNodeStyle.ToString();
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    // The Styles page starts on the root style.
                    Find<ComboBoxColorPicker>(form, "nodeBorderColorPicker").Color = Color.DarkOrange;
                    // Cancel drops the picker change, leaving the stored root style as it was.
                    Find<Button>(form, "btnCancel").PerformClick();
                }
                Assert.Equal(before, Settings.Default.RootNodeStyle.ToString());
            }
            finally
            {
                Settings.Default.Reload();
            }
        }
    }
}
