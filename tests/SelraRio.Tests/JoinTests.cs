/*
 * Drives MainForm end to end on one small web.config. It checks that the diagram, properties pane,
 * reference tree, undo history, tab switching and options dialog stay in step with the editor
 * text. WithSite opens a fresh form on a temp copy of SITE and hands each case its tab. Call and
 * Field reach handlers and private controls through reflection, and All walks the control tree to
 * find editor widgets. Assertions compare the editor text or the saved file with exact XML
 * snippets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelraRio.Properties;
using Xunit;

namespace SelraRio.Tests
{
    /// <summary>
    /// The parts MainForm joins: diagram, properties, reference tree, undo, views and options.
    /// </summary>
    public class JoinTests
    {
        /// <summary>
        /// The snippets asserted below depend on this exact text: pages with theme Blue, an empty
        /// trace, and a two-minute poll time.
        /// </summary>
        const string SITE = "<?xml version=\"1.0\"?>\r\n<configuration>\r\n  <system.web>\r\n    <pages theme=\"Blue\" />\r\n    <trace />\r\n    <caching><cache privateBytesPollTime=\"00:02:00\" /></caching>\r\n  </system.web>\r\n  <appSettings />\r\n</configuration>";

        static object Call(object target, string method, params object[] args)
        {
            // GetMethod on a derived type does not return private methods declared by a base type,
            // so each type up the chain is tried. If none has the name, MissingMethodException is
            // thrown.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (m != null)
                    return m.Invoke(target, args);
            }
            throw new MissingMethodException(method);
        }

        static T Field<T>(object target, string name)
        {
            // Unlike Call, this searches only the object's own type, so the field must be declared
            // there; a wrong name gives a null FieldInfo and then a NullReferenceException.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Depth first: each control comes before its children, through every nesting level.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        static void WithSite(Action<MainForm, DocumentTabStripItem> test)
        {
            // The form is disposed when the case returns or throws, so each case starts from a new
            // form and a new file.
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.OpenFile(ModelTests.WriteTemp("web.config", SITE), null, "");
                // Lets queued window messages run, so work posted while opening is done before the
                // case reads the tab.
                Application.DoEvents();
                test(form, form.CurrentTab);
            }
        }

        static GraphicNode Node(DocumentTabStripItem tab, string name)
        {
            // First throws if no node has that name, which fails the case at once.
            return tab.NodesViewer.GraphicNodes.First(n => n.ElementName == name);
        }

        [Fact]
        public void PropertiesPaneShowsAndEditsTheSelectedNode()
        {
            WithSite((form, tab) =>
            {
                tab.NodesViewer.SelectNode(Node(tab, "pages"));
                PropViewer pane = form.PropertiesExplorer.PropViewer;
                Assert.Contains(All(pane).OfType<Label>(), l => l.Text == "enableViewState");

                TextBox theme = All(pane).OfType<AttributeChanger>().First(c => c.Attribute.Name == "theme").Controls.OfType<TextBox>().Single();
                // Raising focus events around the text change mimics typing into the field; by the
                // time focus is lost, the value has reached the editor as one undo step.
                Call(theme, "OnGotFocus", EventArgs.Empty);
                theme.Text = "Red";
                Call(theme, "OnLostFocus", EventArgs.Empty);
                Assert.Contains("<pages theme=\"Red\" />", tab.CodeEditor.Document.Text);

                tab.Undo();
                Assert.Contains("<pages theme=\"Blue\" />", tab.CodeEditor.Document.Text);

                tab.NodesViewer.DeselectNode();
                Assert.DoesNotContain(All(pane).OfType<Label>(), l => l.Text == "enableViewState");
            });
        }

        [Fact]
        public void AttributeChangeMarksTheDocumentUnsaved()
        {
            WithSite((form, tab) =>
            {
                tab.NodesViewer.SelectNode(Node(tab, "pages"));
                Assert.True(tab.Document.IsSaved);
                // No focus events are raised here; setting Text alone must be enough to mark the
                // document unsaved.
                All(form.PropertiesExplorer.PropViewer).OfType<AttributeChanger>().First(c => c.Attribute.Name == "theme").Controls.OfType<TextBox>().Single().Text = "Red";
                Assert.False(tab.Document.IsSaved);
            });
        }

        [Fact]
        public void DetailsViewValueReachesTheEditorAsOneUndoStep()
        {
            WithSite((form, tab) =>
            {
                tab.NodesViewer.SelectNode(Node(tab, "cache"));
                PropViewer pane = form.PropertiesExplorer.PropViewer;
                AttributeChanger poll = All(pane).OfType<AttributeChanger>().First(c => c.Attribute.Name == "privateBytesPollTime");
                // Clicking the arrow opens a DetailsView in the pane; setting its minutes spinner
                // to 5 turns 00:02:00 into 00:05:00 in the editor.
                Call(poll, "arrowDownPictBox_Click", poll, EventArgs.Empty);
                Field<NumericUpDown>(pane.Controls.OfType<DetailsView>().Single(), "nudMinutes").Value = 5;
                Assert.Contains("<cache privateBytesPollTime=\"00:05:00\" />", tab.CodeEditor.Document.Text);

                tab.Undo();
                Assert.Contains("<cache privateBytesPollTime=\"00:02:00\" />", tab.CodeEditor.Document.Text);
            });
        }

        [Fact]
        public void SaveKeepsTheValueOfTheFieldBeingEdited()
        {
            WithSite((form, tab) =>
            {
                tab.NodesViewer.SelectNode(Node(tab, "pages"));
                TextBox theme = All(form.PropertiesExplorer.PropViewer).OfType<AttributeChanger>().First(c => c.Attribute.Name == "theme").Controls.OfType<TextBox>().Single();
                // Focus is given but never taken away, so save_Click itself must carry the pending
                // value into the file on disk.
                theme.Focus();
                theme.Text = "Red";
                Call(form, "save_Click", form, EventArgs.Empty);
                Assert.Contains("<pages theme=\"Red\" />", System.IO.File.ReadAllText(tab.Document.Path));
            });
        }

        [Fact]
        public void DoubleClickInTheReferenceTreeAddsTheElement()
        {
            WithSite((form, tab) =>
            {
                TreeView tree = Field<TreeView>(form.NodesExplorer, "nodesTreeView");
                TreeNode trust = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "system.web").Nodes.Cast<TreeNode>().First(n => n.Text == "trust");
                tree.SelectedNode = trust;
                // The handler is called directly with a two-click event on the selected node, and
                // the new element must reach both the editor text and the diagram.
                Call(form.NodesExplorer, "nodesTreeView_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(trust, MouseButtons.Left, 2, 0, 0));
                Assert.Contains("<trust level=\"Full\" />", tab.CodeEditor.Document.Text);
                Assert.Contains(tab.NodesViewer.GraphicNodes, n => n.ElementName == "trust" && n.Visible);
            });
        }

        [Fact]
        public void MenuMoveIsUndone()
        {
            WithSite((form, tab) =>
            {
                // An undo or redo with nothing to do leaves the later moves recorded.
                tab.Undo();
                // Trace starts at Position 3; moving it up gives 2, which puts its text before
                // pages.
                GraphicNode trace = Node(tab, "trace");
                tab.NodesViewer.SelectNode(trace);
                tab.NodesViewer.NodeMoveUp();
                Assert.Equal(2, trace.Position);
                Assert.True(tab.CodeEditor.Document.Text.IndexOf("<trace") < tab.CodeEditor.Document.Text.IndexOf("<pages"));

                tab.Undo();
                Assert.Equal(3, trace.Position);
                Assert.True(tab.CodeEditor.Document.Text.IndexOf("<trace") > tab.CodeEditor.Document.Text.IndexOf("<pages"));

                // The first Redo repeats the move up, giving Position 2, and the second has
                // nothing to redo. Moving down then gives 3, and one Undo returns to 2.
                tab.Redo();
                tab.Redo();
                tab.NodesViewer.NodeMoveDown();
                tab.Undo();
                Assert.Equal(2, trace.Position);
            });
        }

        [Fact]
        public void ReparseReplacesCollapsersAndHiddenNodesShowNone()
        {
            WithSite((form, tab) =>
            {
                // Hiding the root and reparsing must leave no collapser for the hidden root and
                // none whose node is gone from GraphicNodes.
                tab.NodesViewer.ShowRootElement = false;
                tab.SynchronizeViews();
                Assert.False(Node(tab, "configuration").Collapser.Visible);
                Assert.All(tab.NodesViewer.Controls.OfType<NodeCollapser>(), c => Assert.True(tab.NodesViewer.GraphicNodes.Contains(c.NodeToCollapse)));

                GraphicNode web = Node(tab, "system.web");
                int pagesTop = Node(tab, "pages").Location.Y;
                // A double-click 5 pixels inside system.web's corner collapses it; its children
                // hide, and appSettings moves up to the top that pages had.
                Call(tab.NodesViewer, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, web.Location.X + 5, web.Location.Y + 5, 0));
                Assert.True(web.Collapsed);
                Assert.False(Node(tab, "pages").Visible);
                Assert.Equal(pagesTop, Node(tab, "appSettings").Location.Y);
            });
        }

        [Fact]
        public void TypedTextSurvivesATabSwitch()
        {
            WithSite((form, tab) =>
            {
                // Opens a second tab with plain text. Switching away and back must not reset
                // either tab's typed text, and the site tab must reparse its edited text.
                form.NewDocument(FileType.Text);
                DocumentTabStripItem text = form.CurrentTab;
                text.CodeEditor.Document.Text = "typed";
                tab.CodeEditor.Document.Text = SITE.Replace("trace", "trust");
                form.DocumentsExplorer.ShowTabStripItem(tab);
                form.DocumentsExplorer.ShowTabStripItem(text);
                Assert.Equal("typed", text.CodeEditor.Document.Text);
                form.DocumentsExplorer.ShowTabStripItem(tab);
                Assert.Contains("<trust />", tab.CodeEditor.Document.Text);
            });
        }

        [Fact]
        public void EditMenuReformatKeepsTypedText()
        {
            WithSite((form, tab) =>
            {
                // Reformat must start from the typed text, so trust still follows trace, with only
                // whitespace between them.
                tab.CodeEditor.Document.Text = SITE.Replace("<trace />", "<trace /><trust />");
                Call(form, "reformat_Click", form, EventArgs.Empty);
                Assert.Matches("<trace />\\s+<trust />", tab.CodeEditor.Document.Text);
            });
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OptionsReachTheDiagramOnlyAfterOk(bool ok)
        {
            Size before = Settings.Default.NodeSize;
            try
            {
                WithSite((form, tab) =>
                {
                    // options_Click returns only when the dialog closes, so this Windows Forms
                    // timer ticks inside the dialog's message loop. It waits until the
                    // SettingsForm is open, then sets the width to 150 and presses OK or Cancel.
                    Timer timer = new Timer();
                    timer.Tick += delegate
                    {
                        SettingsForm options = Application.OpenForms.OfType<SettingsForm>().FirstOrDefault();
                        if (options == null)
                            return;
                        timer.Stop();
                        Field<NumericUpDown>(options, "nudVisualWidth").Value = 150;
                        Field<Button>(options, ok ? "btnOK" : "btnCancel").PerformClick();
                    };
                    timer.Start();
                    Call(form, "options_Click", form, EventArgs.Empty);
                    // With Cancel, the diagram must keep the width read from the shared setting
                    // before the dialog opened.
                    Assert.Equal(ok ? 150 : before.Width, tab.NodesViewer.NodeSize.Width);
                });
            }
            finally
            {
                // OK saves 150 into the shared settings, so the old size is put back and saved
                // even when an assertion fails.
                Settings.Default.NodeSize = before;
                Settings.Default.Save();
            }
        }
    }
}
