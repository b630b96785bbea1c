/*
 * These tests cover the engine, built from the embedded reference resource for a chosen ASP.NET
 * version, and the documents it drives, all without a main window. LoadConfig writes the markup to
 * a fresh temporary file and loads it. The tests then read the flat GraphicNodes list, where Node
 * picks the first node with a given element name and AssertConsistent checks that every node's
 * Position equals its index. Edits go through the document, and undo and redo through
 * UndoRedoStack frames whose Execute performs the step. The converter and settings tests
 * round-trip styles, recent files and projects through their stored text forms. The assembly
 * attribute makes every test class in the assembly run one test at a time, which also keeps the
 * tests that change Settings.Default apart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelraRio.Properties;
using Xunit;

// Mono's WinForms serves one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelraRio.Tests
{
    /// <summary>
    /// The engine and the document model: parsing, creating, removing and moving nodes, search,
    /// attribute edits, and the stored forms of styles, recent files and projects.
    /// </summary>
    public class ModelTests
    {
        /// <summary>
        /// The version string decides which reference elements count as valid; elements outside it
        /// are marked WrongVersion.
        /// </summary>
        internal static Engine NewEngine(string version)
        {
            // The reference is read from the program's assembly, so the tests check against the
            // same element data the program uses.
            Engine engine = new Engine(typeof(Engine).Assembly.GetManifestResourceStream("SelraRio.Reference.xml"));
            engine.AspVersion = version;
            return engine;
        }

        internal static string WriteTemp(string name, string text)
        {
            // The GUID in "N" form is 32 hex digits with no dashes, so every call gets its own
            // empty folder; files with the same name never collide, and siblings such as
            // copy.config land next to the written file.
            string dir = Path.Combine(Path.GetTempPath(), "selrario-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        internal static ConfigDocumentFile LoadConfig(Engine engine, string xml)
        {
            ConfigDocumentFile doc = new ConfigDocumentFile(engine);
            // Loading from a real file gives the document a Path, which the save and reload tests
            // rely on.
            doc.Load(WriteTemp("web.config", xml));
            return doc;
        }

        static GraphicNode Node(XmlDocumentFile doc, string name)
        {
            // First throws when no node has the name; with repeated names, such as two error
            // elements, it returns the earliest in list order.
            return doc.GraphicNodes.First(n => n.ElementName == name);
        }

        static void AssertConsistent(XmlDocumentFile doc)
        {
            // GraphicNodes is the flat depth-first list, and every edit must leave each node's
            // Position equal to its index in it.
            for (int i = 0; i < doc.GraphicNodes.Count; i++)
                Assert.Equal(i, doc.GraphicNodes[i].Position);
        }

        /// <summary>
        /// Parsed, the nodes sit at these positions: configuration 0, system.web 1, pages 2,
        /// customErrors 3, error 4, trace 5. The elements are on one line with no whitespace
        /// between them.
        /// </summary>
        const string SECTIONS = "<?xml version=\"1.0\"?>\r\n<configuration><system.web><pages/><customErrors><error statusCode=\"404\" redirect=\"a.htm\"/></customErrors><trace/></system.web></configuration>";

        [Fact]
        public void ParsedFileGivesLevelsPositionsParentsAndMarks()
        {
            Engine engine = NewEngine("1.1");
            // For version 1.1 the sample holds connectionStrings, which the reference does not
            // give that version, and unknown, which it does not hold at all.
            ConfigDocumentFile doc = LoadConfig(engine, "<?xml version=\"1.0\"?>\r\n<configuration>\r\n<appSettings><add key=\"a\" value=\"1\"/></appSettings>\r\n<connectionStrings/>\r\n<system.web><pages/><unknown/></system.web>\r\n</configuration>");

            Assert.Equal(new[] { "configuration", "appSettings", "add", "connectionStrings", "system.web", "pages", "unknown" },
                doc.GraphicNodes.Select(n => n.ElementName).ToArray());
            // Level counts depth from the root at 0, so add under appSettings is 2 and the
            // children of system.web are 2 as well.
            Assert.Equal(new[] { 0, 1, 2, 1, 1, 2, 2 }, doc.GraphicNodes.Select(n => n.Level).ToArray());
            AssertConsistent(doc);
            Assert.Same(Node(doc, "appSettings"), Node(doc, "add").ParentGraphicNode);
            Assert.True(Node(doc, "configuration").IsRoot);
            Assert.False(Node(doc, "configuration").IsNotInRefence || Node(doc, "configuration").WrongVersion);
            Assert.True(Node(doc, "unknown").IsNotInRefence);
            Assert.True(Node(doc, "connectionStrings").WrongVersion);
            Assert.False(Node(doc, "pages").WrongVersion);

            // Loading another file into the same document replaces the nodes.
            doc.Load(WriteTemp("web.config", "<configuration><system.web/></configuration>"));
            Assert.Equal(new[] { "configuration", "system.web" }, doc.GraphicNodes.Select(n => n.ElementName).ToArray());
        }

        [Fact]
        public void CreateElementAppliesRequiredOptionsDefaultsAndMultiple()
        {
            Engine engine = NewEngine("2.0");
            ConfigDocumentFile doc = new ConfigDocumentFile(engine);
            // A new document starts with only its root node.
            Assert.Single(doc.GraphicNodes);

            // A backslash path creates any missing ancestors as well and returns every node it
            // added, outermost first.
            GraphicNode[] added = doc.CreateElement("system.web\\trust");
            Assert.Equal(new[] { "system.web", "trust" }, added.Select(n => n.ElementName).ToArray());
            // The new trust element gets level set to Full, but originUrl is left out.
            Assert.Equal("Full", added[1].OutputElement.GetAttribute("level"));
            Assert.False(added[1].OutputElement.HasAttribute("originUrl"));

            // With DontInsertDefault off, the pages element is written with its default
            // enableViewState; system.web already exists, so only pages comes back.
            engine.DontInsertDefault = false;
            GraphicNode pages = doc.CreateElement("system.web\\pages").Single();
            Assert.Equal("true", pages.OutputElement.GetAttribute("enableViewState"));

            // A second pages is refused with an empty array, while error may repeat and its
            // customErrors parent is created only once. A name the reference lacks also yields an
            // empty array.
            Assert.Empty(doc.CreateElement("system.web\\pages"));
            doc.CreateElement("system.web\\customErrors\\error");
            doc.CreateElement("system.web\\customErrors\\error");
            Assert.Equal(2, doc.GraphicNodes.Count(n => n.ElementName == "error"));
            Assert.Single(doc.GraphicNodes, n => n.ElementName == "customErrors");
            Assert.Empty(doc.CreateElement("system.web\\nothing"));
            AssertConsistent(doc);
        }

        [Fact]
        public void RemoveNodeTakesTheSubtreeAndUndoPutsItBackInPlace()
        {
            // A second error is added, so the removed subtree holds three nodes.
            ConfigDocumentFile doc = LoadConfig(NewEngine("2.0"), SECTIONS.Replace("</customErrors>", "<error statusCode=\"500\" redirect=\"b.htm\"/></customErrors>"));
            // With a formatter set, the restored markup is laid out again; the regex below allows
            // any whitespace between tags.
            doc.Formatter = new XmlFormatter();
            GraphicNode customErrors = Node(doc, "customErrors");
            UndoRedoStack stack = new UndoRedoStack();

            // RemoveNode runs first and the frame is pushed afterwards, holding the removed node
            // and the document so that Undo can put the subtree back.
            doc.RemoveNode(customErrors);
            stack.NewUndoAction(new NodeDeletedStackFrame(new[] { customErrors }, doc));
            Assert.Equal(new[] { "configuration", "system.web", "pages", "trace" }, doc.GraphicNodes.Select(n => n.ElementName).ToArray());
            AssertConsistent(doc);
            Assert.DoesNotContain("customErrors", doc.Text);

            // Undo returns the frame, and Execute performs the reinsertion.
            stack.Undo().Execute();
            string restored = doc.Text;
            Assert.Equal(new[] { "configuration", "system.web", "pages", "customErrors", "error", "error", "trace" }, doc.GraphicNodes.Select(n => n.ElementName).ToArray());
            AssertConsistent(doc);
            Assert.Matches("<pages />\\s*<customErrors>\\s*<error statusCode=\"404\" redirect=\"a.htm\" />\\s*<error statusCode=\"500\" redirect=\"b.htm\" />\\s*</customErrors>\\s*<trace />", restored);
            // The reinserted nodes are the same objects as before, so the old customErrors is
            // again the parent of error.
            Assert.Same(customErrors, Node(doc, "error").ParentGraphicNode);

            // Redo removes the subtree again, and a second Undo restores text identical to the
            // first restore.
            stack.Redo().Execute();
            Assert.DoesNotContain("customErrors", doc.Text);
            stack.Undo().Execute();
            Assert.Equal(restored, doc.Text);
            AssertConsistent(doc);
        }

        /// <summary>
        /// The six nodes of SECTIONS sit at positions 0 to 5 and customErrors starts at 3; target 6
        /// is one past the last position.
        /// </summary>
        [Theory]
        [InlineData(2)] // up, before pages
        [InlineData(6)] // down, after trace
        public void MovedNodeReturnsOnUndoAndMovesAgainOnRedo(int target)
        {
            ConfigDocumentFile doc = LoadConfig(NewEngine("2.0"), SECTIONS);
            GraphicNode customErrors = Node(doc, "customErrors");
            string before = doc.Text;
            UndoRedoStack stack = new UndoRedoStack();

            // The frame records the current position before MoveNode runs, because the move
            // changes customErrors.Position.
            stack.NewUndoAction(new NodeMovedStackFrame(customErrors, doc, customErrors.Position, target));
            doc.MoveNode(customErrors, target);
            string moved = doc.Text;
            Assert.NotEqual(before, moved);
            AssertConsistent(doc);

            stack.Undo().Execute();
            Assert.Equal(before, doc.Text);
            // Undo puts customErrors back at position 3, its place in SECTIONS.
            Assert.Equal(3, customErrors.Position);
            AssertConsistent(doc);

            stack.Redo().Execute();
            Assert.Equal(moved, doc.Text);
            AssertConsistent(doc);
        }

        [Fact]
        public void HierarchyFilterFollowsSearchOptions()
        {
            Engine engine = NewEngine("2.0");
            // Called without arguments, GetHierarchy returns the whole reference tree.
            Assert.Contains(engine.GetHierarchy(), n => n.Text == "system.web");

            // An attribute-name search returns only the path of elements down to a match:
            // system.web, holding sessionState.
            TreeNode[] found = engine.GetHierarchy("stateNetworkTimeout", SearchOptions.AttributeName);
            Assert.Equal("system.web", found.Single().Text);
            Assert.Equal("sessionState", found.Single().Nodes.Cast<TreeNode>().Single().Text);

            // The search is case-sensitive unless IgnoreCase is given, and an ElementName search
            // does not match attribute names.
            Assert.Empty(engine.GetHierarchy("STATENETWORKTIMEOUT", SearchOptions.AttributeName));
            Assert.Single(engine.GetHierarchy("STATENETWORKTIMEOUT", SearchOptions.AttributeName | SearchOptions.IgnoreCase));
            Assert.Empty(engine.GetHierarchy("stateNetworkTimeout", SearchOptions.ElementName));
        }

        [Fact]
        public void AttributeEditReachesTheOutput()
        {
            ConfigDocumentFile doc = LoadConfig(NewEngine("2.0"), SECTIONS);
            Attribute attr = null;
            // Attributes lists the reference's attributes for the element, including ones absent
            // from the markup; attr stays null when the name is missing.
            foreach (Attribute a in Node(doc, "pages").Attributes)
                if (a.Name == "enableViewState") attr = a;

            // With InsertIntoOutput set, assigning Value writes the attribute into the element's
            // markup.
            attr.InsertIntoOutput = true;
            attr.Value = "false";
            Assert.Contains("<pages enableViewState=\"false\" />", doc.Text);
        }

        [Fact]
        public void SaveWritesTheMarkupASavingHandlerAdjusts()
        {
            ConfigDocumentFile doc = LoadConfig(NewEngine("2.0"), SECTIONS);
            // A DocumentFileSaving handler may change TextToSave; Save writes the changed text to
            // the path, while doc.Text keeps the unchanged markup, as the comparison below shows.
            doc.DocumentFileSaving += (s, e) => e.TextToSave += "\r\n<!-- saved -->";
            string path = WriteTemp("copy.config", "");
            doc.Save(path);
            Assert.Equal(doc.Text + "\r\n<!-- saved -->", File.ReadAllText(path));
        }

        [Fact]
        public void XDocumentFindsTheNodesAndMovesThemInItsText()
        {
            XDocs.XDocument doc = new XDocs.XDocument();
            // The sample mixes an empty element, a comment, plain text, a two-line element with an
            // attribute, CDATA, an element with a separate end tag, and a comment after the root.
            doc.Load("<?xml version=\"1.0\"?><r><a/><!--c-->x<b\r\n k=\"1\">t</b><![CDATA[d]]><c></c></r><!--e-->");
            // The declaration holds no nodes, and the comment after the root is not taken for it.
            Assert.Empty(XDocs.XNodeFinder.FindNodes(doc.Text)[0].ChildNodes);
            // The root's children are these six parts, indexed 0 to 5 in the same order as parts.
            XDocs.XNode[] k = doc.DocumentNode.ChildNodes.ToArray();
            string[] parts = k.Select(n => n.XmlContent).ToArray();
            Assert.Equal(new[] { "<a/>", "<!--c-->", "x", "<b\r\n k=\"1\">t</b>", "<![CDATA[d]]>", "<c></c>" }, parts);
            // Moves k[node] before or after k[dest]; order lists the parts as the text then holds them.
            void Move(Action<XDocs.XNode, XDocs.XNode> move, int node, int dest, string order)
            {
                // After each move the whole text is checked, and every node's StartIndex and
                // inclusive EndIndex must still span exactly its content.
                move(k[node], k[dest]);
                Assert.Equal("<?xml version=\"1.0\"?><r>" + string.Concat(order.Select(c => parts[c - '0'])) + "</r><!--e-->", doc.Text);
                Assert.All(k, n => Assert.Equal(n.XmlContent, doc.Text.Substring(n.StartIndex, n.EndIndex - n.StartIndex + 1)));
            }
            // Moving <a/> before <c></c> gives 1,2,3,4,0,5. Moving c after the CDATA gives
            // 1,2,3,5,4,0. Moving b after a gives 1,2,5,4,0,3. Moving b before c gives
            // 1,2,3,5,4,0.
            Move(doc.MoveBefore, 0, 5, "123405");
            Move(doc.MoveAfter, 5, 3, "123540");
            Move(doc.MoveAfter, 3, 0, "125403");
            Move(doc.MoveBefore, 3, 5, "123540");
        }

        [Fact]
        public void StylesAndRecentFilesSurviveTheirTextForm()
        {
            NodeStyle style = new NodeStyle();
            // An alpha of 120 checks that transparency survives the text form.
            style.FillColor2 = Color.FromArgb(120, 1, 2, 3);
            style.Font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold);
            style.NodeKind = GraphicNodeKind.Text;
            TypeConverter sc = TypeDescriptor.GetConverter(typeof(NodeStyle));
            // The style goes to a string and back through its TypeConverter; matching ToString
            // output and fields show nothing was lost.
            NodeStyle back = (NodeStyle)sc.ConvertFromString(sc.ConvertToString(style));
            Assert.Equal(style.ToString(), back.ToString());
            Assert.Equal(style.FillColor2, back.FillColor2);
            Assert.Equal(GraphicNodeKind.Text, back.NodeKind);

            RecentFilesCollection files = new RecentFilesCollection();
            // A comma and a space in the path check that the converter's separators do not split a
            // path.
            files.Add(new RecentFileInfo("/tmp/a, b/web.config", ""));
            files.Add(new RecentFileInfo("/tmp/site.aspproj", "Site"));
            TypeConverter fc = TypeDescriptor.GetConverter(typeof(RecentFilesCollection));
            RecentFilesCollection filesBack = (RecentFilesCollection)fc.ConvertFromString(fc.ConvertToString(files));
            Assert.Equal(files.ToString(), filesBack.ToString());
            // AliasOrProjectName comes back as the project name that was stored.
            Assert.Equal("Site", filesBack[0].AliasOrProjectName);
        }

        [Fact]
        public void RecentFileWithoutAliasSurvivesTheStoredSettings()
        {
            // The user's recent files are kept and saved back in finally, since this test saves
            // settings.
            RecentFilesCollection before = Settings.Default.RecentFiles;
            try
            {
                RecentFilesCollection files = new RecentFilesCollection();
                files.Add(new RecentFileInfo("/tmp/site/web.config", ""));
                Settings.Default.RecentFiles = files;
                // Save and then Reload read the list back from the stored settings, so an entry
                // with an empty alias must come through.
                Settings.Default.Save();
                Settings.Default.Reload();
                Assert.Equal("/tmp/site/web.config", Settings.Default.RecentFiles[0].Path);
            }
            finally
            {
                Settings.Default.RecentFiles = before;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void SavedProjectOpensWithItsFiles()
        {
            string path = WriteTemp("site.aspproj", "");
            ProjectInfo project = new ProjectInfo(path, "Site");
            ProjectFile config = new ProjectFile("/tmp/site/web.config", FileType.WebConfig);
            config.Alias = "main";
            project.AddFile(config);
            project.AddFile(new ProjectFile("/tmp/site/notes.txt", FileType.Text));
            // The same web.config path is added a second time; after reopening, the project lists
            // only two documents, and the alias and file types persist.
            project.AddFile(new ProjectFile("/tmp/site/web.config", FileType.WebConfig));
            project.Save();

            ProjectInfo back = ProjectInfo.Open(path);
            Assert.Equal("Site", back.ProjectName);
            Assert.Equal(new[] { "/tmp/site/web.config", "/tmp/site/notes.txt" }, back.Documents.Select(d => d.Path).ToArray());
            Assert.Equal(new[] { "main", "" }, back.Documents.Select(d => d.Alias).ToArray());
            Assert.Equal(new[] { FileType.WebConfig, FileType.Text }, back.Documents.Select(d => d.FileType).ToArray());
        }
    }
}
