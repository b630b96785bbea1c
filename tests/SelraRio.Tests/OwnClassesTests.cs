/*
 * These tests drive single controls and dialogs of the program without the main window.
 * NewDocumentsExplorer puts one loaded document into a fresh DocumentsExplorer; around it the
 * tests check the project tree's icons, the reload dialog, the properties viewer and the search
 * box. The reload test answers the modal dialog from a WinForms timer, whose ticks run during the
 * dialog's message loop. Tests that change Settings.Default put the old values back in finally.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelraRio.IntelliSense;
using SelraRio.Properties;
using Xunit;

namespace SelraRio.Tests
{
    /// <summary>
    /// The program's own classes and resources: settings reaching a document tab, the forms that
    /// read a .resx, the reload dialog, the properties pane's details views, and the search box.
    /// </summary>
    public class OwnClassesTests
    {
        const string CONFIG = "<configuration><system.web/></configuration>";

        static DocumentsExplorer NewDocumentsExplorer(ConfigDocumentFile doc)
        {
            DocumentsExplorer explorer = new DocumentsExplorer();
            // The explorer takes the document's engine before the document is shown in a tab.
            explorer.Engine = doc.Engine;
            explorer.ShowDocument(doc);
            return explorer;
        }

        [Fact]
        public void SettingsReachADocumentTab()
        {
            Size size = Settings.Default.NodeSize;
            bool showRoot = Settings.Default.ShowRoot;
            try
            {
                using (DocumentsExplorer explorer = NewDocumentsExplorer(ModelTests.LoadConfig(ModelTests.NewEngine("2.0"), CONFIG)))
                {
                    // Changed settings reach an open tab only when ApplySettings is called.
                    Settings.Default.NodeSize = new Size(150, 44);
                    Settings.Default.ShowRoot = !showRoot;
                    explorer.ApplySettings();
                    NodesViewer viewer = explorer.Documents.Single().NodesViewer;
                    Assert.Equal(new Size(150, 44), viewer.NodeSize);
                    Assert.Equal(!showRoot, viewer.ShowRootElement);
                }
            }
            finally
            {
                Settings.Default.NodeSize = size;
                Settings.Default.ShowRoot = showRoot;
            }
        }

        [Fact]
        public void FormsWithResourcesOpen()
        {
            string config = ModelTests.WriteTemp("web.config", CONFIG);
            string dir = Path.GetDirectoryName(config);
            ProjectInfo project = new ProjectInfo(Path.Combine(dir, "site.aspproj"), "Site");
            project.AddFile(new ProjectFile(config, FileType.WebConfig));
            project.AddFile(new ProjectFile(Path.Combine(dir, "gone.xml"), FileType.XML));
            project.AddFile(new ProjectFile(Path.Combine(dir, "gone.htm"), (FileType)3));
            using (ProjectExplorer explorer = new ProjectExplorer())
            {
                explorer.Project = project;
                TreeView tree = explorer.Controls.OfType<TreeView>().Single();
                // The tree's image list holds eight 16 by 16 icons.
                Assert.Equal(8, tree.ImageList.Images.Count);
                Assert.Equal(new Size(16, 16), tree.ImageList.Images[7].Size);
                // The tree has a single root, named after the project and drawn with image 0.
                TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Site", root.Text);
                Assert.Equal(0, root.ImageIndex);
                // Sorted by path; a missing file gets the greyed icon after its type's one, and a
                // file of another type (type="3" in the project file) the text file's.
                Assert.Equal(new[] { 5, 3, 6 }, root.Nodes.Cast<TreeNode>().Select(n => n.ImageIndex).ToArray());
            }
            // Creating and disposing each control runs its constructor, which reads its resources;
            // any failure there throws and fails the test.
            new StartTabStripItem().Dispose();
            new DocumentTabStripItem().Dispose();
            new IntelliForm().Dispose();
            new NodesExplorer().Dispose();
            new PropertiesExplorer().Dispose();
        }

        [Fact]
        public void ChangedFileIsReadAgainWhenTheDialogAnswersYes()
        {
            ConfigDocumentFile doc = ModelTests.LoadConfig(ModelTests.NewEngine("2.0"), CONFIG);
            using (DocumentsExplorer explorer = NewDocumentsExplorer(doc))
            using (Timer timer = new Timer())
            {
                // The file is rewritten and the flag set by hand, so no file watcher has to report
                // the change.
                File.WriteAllText(doc.Path, "<configuration><appSettings/></configuration>");
                doc.FileSystemReportsChange = true;
                // ticks counts the timer ticks that find the dialog open; on the first one Yes is
                // clicked.
                int ticks = 0;
                // A tick every 50 ms answers the modal dialog that AskFilesReloadIfChanged shows,
                // since WinForms timer ticks run inside the modal message loop.
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.OfType<ReloadChangedDocsForm>().FirstOrDefault();
                    // A Yes button that leaves the dialog open fails the test instead of hanging it.
                    if (dialog != null && ticks++ > 0)
                        dialog.DialogResult = DialogResult.Cancel;
                    else if (dialog != null)
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "Yes").PerformClick();
                    else
                        foreach (Form box in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToArray())
                            box.Close();
                };
                timer.Start();
                // The call blocks until the timer's answer closes the dialog, and then the
                // document holds the file's new text.
                explorer.AskFilesReloadIfChanged();
                Assert.Contains("appSettings", doc.Text);
                Assert.DoesNotContain("system.web", doc.Text);
                // A file left as broken XML is reported, and the document keeps its text.
                File.WriteAllText(doc.Path, "<configuration>");
                doc.FileSystemReportsChange = true;
                // ticks is reset so that the new dialog's first tick clicks Yes again; the message
                // box reporting the broken XML is closed by the last branch of the handler.
                ticks = 0;
                explorer.AskFilesReloadIfChanged();
                Assert.Contains("appSettings", doc.Text);
            }
        }

        [Fact]
        public void ClearPropertiesRemovesEveryDetailsView()
        {
            using (PropViewer viewer = new PropViewer())
            {
                // Three details views are added, so ClearProperties must remove more than one.
                for (int i = 0; i < 3; i++)
                    viewer.Controls.Add(new DetailsView());
                viewer.ClearProperties();
                Assert.Empty(viewer.Controls.OfType<DetailsView>());
            }
        }

        [Fact]
        public void SearchBoxGivenTextRaisesTextChangedAndShowsItPlain()
        {
            using (SearchTextBox box = new SearchTextBox())
            {
                int changed = 0;
                box.TextChanged += delegate { changed++; };
                // An empty box shows DimGray; giving it text raises TextChanged once and switches
                // to the normal window text colour.
                Assert.Equal(Color.DimGray, box.ForeColor);
                box.Text = "pages";
                Assert.Equal(1, changed);
                Assert.Equal("pages", box.Text);
                Assert.Equal(SystemColors.WindowText, box.ForeColor);
            }
        }
    }
}
