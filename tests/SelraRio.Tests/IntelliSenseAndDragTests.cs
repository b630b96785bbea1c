using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Fireball.Syntax;
using Fireball.Windows.Forms;
using Xunit;

namespace SelraRio.Tests
{
    /// <summary>
    /// Completion (Ctrl+Space in a document tab's editor) and node dragging in a tab's diagram,
    /// driven through the handlers the program's controls call.
    /// </summary>
    public class IntelliSenseAndDragTests : IDisposable
    {
        /// <summary>Closes the lists left open, which would stay on screen for later tests.</summary>
        public void Dispose()
        {
            foreach (Form list in Application.OpenForms.OfType<IntelliSense.IntelliForm>().ToArray())
                list.Close();
        }

        static void Call(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }

        /// <summary>Sets the editor's text, with the caret where the text has '|'.</summary>
        static void Type(CodeEditorControl editor, string text)
        {
            int caret = text.IndexOf('|');
            string before = text.Substring(0, caret);
            editor.Document.Text = text.Remove(caret, 1);
            editor.Caret.SetPos(new TextPoint(caret - before.LastIndexOf('\n') - 1, before.Split('\n').Length - 1));
        }

        static void CtrlSpace(DocumentTabStripItem tab)
        {
            Call(tab.CodeEditor, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Space));
        }

        /// <summary>A document tab in a shown form, with its own IntelliSense.</summary>
        static DocumentTabStripItem Tab(Form form)
        {
            Engine engine = ModelTests.NewEngine("2.0");
            DocumentTabStripItem tab = new DocumentTabStripItem(new ConfigDocumentFile(engine));
            tab.IntelliSense = new IntelliSense.IntelliSense(engine);
            form.Controls.Add(tab);
            form.Show();
            return tab;
        }

        /// <summary>
        /// Presses Ctrl+Space at the '|' of text in a tab and returns the name the list selects
        /// for the word at the caret, or null when no list shows.
        /// </summary>
        static string Complete(string text)
        {
            string selected = null;
            using (Form form = new Form())
            {
                DocumentTabStripItem tab = Tab(form);
                tab.IntelliSense.IntelliSenseShown += delegate { selected = tab.IntelliSense.SelectedItem?.Name ?? ""; };
                Type(tab.CodeEditor, text);
                CtrlSpace(tab);
            }
            return selected;
        }

        [Theory]
        [InlineData("<pages the|\r\n")]
        [InlineData("<pages the|")] // the caret at the very end of the text
        [InlineData("<pages\r\n\tthe|\r\n")] // a line break and a tab after the name
        public void CompletionInATagRunningToTheEndOfTheTextOffersItsAttributes(string tag)
        {
            Assert.Equal("theme", Complete("<configuration>\r\n<system.web>\r\n" + tag));
        }

        [Fact]
        public void CompletionAfterACommentOffersTheParentsChildren()
        {
            Assert.Equal("pages", Complete("<configuration>\r\n<!-- site -->\r\n<system.web>\r\npag|\r\n</system.web>\r\n</configuration>"));
        }

        [Fact]
        public void CompletionBeforeAClosingTagOffersItsChildren()
        {
            Assert.Equal("pages", Complete("<configuration>\r\n<system.web>\r\n  pag|</system.web>\r\n</configuration>"));
        }

        [Fact]
        public void CompletionInsideConfigurationOffersTheSections()
        {
            Assert.Equal("system.web", Complete("<?xml version=\"1.0\"?>\r\n<configuration>\r\n  sys|</configuration>"));
        }

        [Fact]
        public void TheListFollowsTheCaretWithinTheEditor()
        {
            using (Form form = new Form())
            {
                DocumentTabStripItem tab = Tab(form);
                string comments = string.Concat(Enumerable.Repeat("<!-- -->\r\n", 60));
                Point[] at = new[] { "|", new string(' ', 30) + "|", comments + "|" }.Select(line =>
                {
                    Type(tab.CodeEditor, "<configuration>\r\n" + line + "\r\n</configuration>");
                    CtrlSpace(tab);
                    return form.OwnedForms.Last().Location;
                }).ToArray();
                // The list moves with the caret's column, and opens within the editor at a far
                // column and in an editor scrolled down.
                Assert.True(at[1].X > at[0].X);
                Rectangle editor = tab.CodeEditor.RectangleToScreen(tab.CodeEditor.ClientRectangle);
                Assert.All(at, p => Assert.True(p.X <= editor.Right && p.Y <= editor.Bottom));
            }
        }

        /// <summary>A shown DocumentsExplorer with a tab for each config, all sharing one IntelliSense.</summary>
        static DocumentsExplorer Explorer(params string[] configs)
        {
            Engine engine = ModelTests.NewEngine("2.0");
            DocumentsExplorer explorer = new DocumentsExplorer();
            explorer.Engine = engine;
            explorer.IntelliSense = new IntelliSense.IntelliSense(engine);
            explorer.Show();
            foreach (string config in configs)
                explorer.ShowDocument(ModelTests.LoadConfig(engine, config));
            return explorer;
        }

        [Fact]
        public void AcceptingInOneTabDoesNotActInAnother()
        {
            string config = "<configuration><system.web></system.web></configuration>";
            using (DocumentsExplorer explorer = Explorer(config, config))
            {
                foreach (int i in new[] { 0, 1 })
                    Type(((DocumentTabStripItem)explorer.TabStripItems[i]).CodeEditor, "<configuration>\r\n<system.web>\r\npag|\r\n</system.web>\r\n</configuration>");
                int shown = 0;
                explorer.IntelliSense.IntelliSenseShown += delegate { shown++; };
                CtrlSpace((DocumentTabStripItem)explorer.TabStripItems[1]);
                Call(explorer.OwnedForms.Last(), "OnIntelliAccept", EventArgs.Empty);
                // The list, then the list again for the new element's attributes, in that tab only.
                Assert.Equal(2, shown);
                Assert.Contains("\r\n<pages", ((DocumentTabStripItem)explorer.TabStripItems[1]).CodeEditor.Document.Text);
                Assert.DoesNotContain("<pages", ((DocumentTabStripItem)explorer.TabStripItems[0]).CodeEditor.Document.Text);
            }
        }

        [Fact]
        public void UndoTakesBackEachKeyTypedIntoTheListAndAnAcceptedItemWhole()
        {
            using (DocumentsExplorer explorer = Explorer("<configuration></configuration>", "<configuration><system.web></system.web></configuration>"))
            {
                DocumentTabStripItem tab = (DocumentTabStripItem)explorer.TabStripItems[1];
                Type(tab.CodeEditor, "<configuration>\r\n<system.web>\r\np|\r\n</system.web>\r\n</configuration>");
                string opened = tab.CodeEditor.Document.Text;
                CtrlSpace(tab);
                Form list = explorer.OwnedForms.Last();
                Call(list, "OnKeyPress", new KeyPressEventArgs('a'));
                Call(list, "OnKeyPress", new KeyPressEventArgs('g'));
                Call(list, "OnIntelliAccept", EventArgs.Empty);
                Assert.Contains("\r\n<pages />", tab.CodeEditor.Document.Text);
                // The item goes and the word typed before it comes back in one step, then each key.
                tab.Undo();
                Assert.Contains("\r\npag\r\n", tab.CodeEditor.Document.Text);
                tab.Undo();
                tab.Undo();
                Assert.Equal(opened, tab.CodeEditor.Document.Text);
                Assert.False(tab.CanUndo);
                Assert.False(((DocumentTabStripItem)explorer.TabStripItems[0]).CanUndo);
            }
        }

        [Fact]
        public void AcceptingAfterTheShownTabWasClosedActsInTheTabLeft()
        {
            using (DocumentsExplorer explorer = Explorer("<configuration><system.web></system.web></configuration>", "<configuration></configuration>"))
            {
                // The tab closed is the shown one, which leaves the strip still visible.
                explorer.CloseSelectedTab();
                DocumentTabStripItem tab = (DocumentTabStripItem)explorer.TabStripItems[0];
                Type(tab.CodeEditor, "<configuration>\r\n<system.web>\r\ntra|\r\n</system.web>\r\n</configuration>");
                int shown = 0;
                explorer.IntelliSense.IntelliSenseShown += delegate { shown++; };
                CtrlSpace(tab);
                Call(explorer.OwnedForms.Last(), "OnIntelliAccept", EventArgs.Empty);
                Assert.Equal(2, shown);
                Assert.Contains("\r\n<trace", tab.CodeEditor.Document.Text);
            }
        }

        /// <summary>
        /// A tab from DocumentsExplorer.ShowDocument whose diagram, appSettings with adds
        /// k0..k11, is taller than the tab.
        /// </summary>
        static DocumentTabStripItem DiagramTab(DocumentsExplorer explorer)
        {
            Engine engine = ModelTests.NewEngine("2.0");
            StringBuilder xml = new StringBuilder("<configuration><appSettings>");
            for (int i = 0; i < 12; i++)
                xml.Append("<add key=\"k" + i + "\" value=\"v\"/>");
            explorer.Engine = engine;
            explorer.ClientSize = new Size(640, 250);
            explorer.Show();
            explorer.ShowDocument(ModelTests.LoadConfig(engine, xml.Append("</appSettings></configuration>").ToString()));
            return (DocumentTabStripItem)explorer.TabStripItems[0];
        }

        static GraphicNode Add(DocumentTabStripItem tab, int key)
        {
            return tab.NodesViewer.GraphicNodes.First(n => n.OutputElement.GetAttribute("key") == "k" + key);
        }

        /// <summary>The keys in the order the text holds them.</summary>
        static string KeyOrder(string text)
        {
            return string.Join(" ", Regex.Matches(text, "k[0-9]+").Cast<Match>().Select(m => m.Value));
        }

        static void Mouse(NodesViewer viewer, string method, Point at)
        {
            Call(viewer, method, new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
        }

        /// <summary>Presses on the node and lifts it with a first move, as the mouse does.</summary>
        static void Lift(NodesViewer viewer, GraphicNode node)
        {
            Point at = new Point(node.Location.X + 5, node.Location.Y + 5 + viewer.AutoScrollPosition.Y);
            Mouse(viewer, "OnMouseDown", at);
            Mouse(viewer, "OnMouseMove", at + new Size(0, 1));
        }

        /// <summary>
        /// Lifts the node, moves it with the pointer 2 pixels below the top of the diagram's row
        /// toY, and releases it there.
        /// </summary>
        static void Drag(NodesViewer viewer, GraphicNode node, int toY)
        {
            Lift(viewer, node);
            Point to = new Point(node.Location.X + 5, toY + 2 + viewer.AutoScrollPosition.Y);
            Cursor.Position = viewer.PointToScreen(to);
            Mouse(viewer, "OnMouseMove", to);
            Mouse(viewer, "OnMouseUp", to);
        }

        [Fact]
        public void ADragInAScrolledDiagramDropsOnTheSlotUnderThePointer()
        {
            using (DocumentsExplorer explorer = new DocumentsExplorer())
            {
                DocumentTabStripItem tab = DiagramTab(explorer);
                tab.NodesViewer.AutoScrollPosition = new Point(0, Add(tab, 4).Location.Y);
                Drag(tab.NodesViewer, Add(tab, 9), Add(tab, 6).Location.Y);
                Assert.Contains("k5 k9 k6 k7 k8 k10", KeyOrder(tab.CodeEditor.Document.Text));
            }
        }

        [Fact]
        public void ANewDragStartsWithoutTheLastDragsSlot()
        {
            using (DocumentsExplorer explorer = new DocumentsExplorer())
            {
                DocumentTabStripItem tab = DiagramTab(explorer);
                Drag(tab.NodesViewer, Add(tab, 5), Add(tab, 2).Location.Y);
                string text = tab.Document.Text;
                // A press, a move and a release drop nothing.
                Lift(tab.NodesViewer, Add(tab, 8));
                Mouse(tab.NodesViewer, "OnMouseUp", Point.Empty);
                Assert.Equal(text, tab.Document.Text);
                // A drag to where the last one ended drops on the slot there.
                Drag(tab.NodesViewer, Add(tab, 8), Add(tab, 5).Location.Y);
                Assert.Contains("k1 k8 k5 k2", KeyOrder(tab.Document.Text));
            }
        }

        [Fact]
        public void APressedRootStaysSelectedAndHit()
        {
            using (Form form = new Form())
            {
                NodesViewer viewer = new NodesViewer();
                form.Controls.Add(viewer);
                form.Show();
                viewer.GraphicNodes = ModelTests.LoadConfig(ModelTests.NewEngine("2.0"), "<configuration><system.web/></configuration>").GraphicNodes;
                GraphicNode root = viewer.GraphicNodes[0];
                Point at = root.Location + new Size(5, 5);
                Mouse(viewer, "OnMouseDown", at);
                Mouse(viewer, "OnMouseUp", at);
                Mouse(viewer, "OnMouseMove", at);
                Assert.Same(root, viewer.SelectedNode);
                Assert.Same(root, viewer.GetNodeAtPosition(at));
            }
        }
    }
}
