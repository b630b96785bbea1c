/*
 * These xUnit facts drive the real main window through its public methods. Each test runs inside
 * Run, which shows a CancellingMainForm, pumps the pending window messages once, passes the form
 * to the test body and then disposes the form. Files come from ModelTests.WriteTemp, so every test
 * works in a fresh temporary folder; the test then checks tabs, explorers, saved text and project
 * contents. Tests on outside changes write to disk and then poll the document's
 * FileSystemReportsChange flag with short sleeps, because the flag is set some time after the
 * write and not during it. A test that changes a stored setting puts the old value back in a
 * finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FarsiLibrary.Win;
using SelraRio.Properties;
using Xunit;

namespace SelraRio.Tests
{
    /// <summary>
    /// The main window as the program starts it: documents and projects open, save and close.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// A minimal web.config with configuration, system.web and pages nested in that order, so
        /// it parses to three nodes; the edit test replaces pages with trace to make the editor
        /// text differ from the file.
        /// </summary>
        const string SITE = "<?xml version=\"1.0\"?>\r\n<configuration>\r\n  <system.web>\r\n    <pages />\r\n  </system.web>\r\n</configuration>";

        /// <summary>
        /// Answers the save question with Cancel instead of a message box.
        /// </summary>
        class CancellingMainForm : MainForm
        {
            /// <summary>
            /// Returning Cancel means any close that would ask about unsaved changes is refused
            /// without a modal box that would block the test; CloseTab then returns false and the
            /// tab stays open.
            /// </summary>
            protected override DialogResult AskSaveChanges(DocumentTabStripItem tab)
            {
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The class constraint lets callers use Run&lt;object&gt; and return null; T only carries
        /// the body's result out. The result is returned before the using block disposes the form.
        /// </summary>
        static T Run<T>(Func<MainForm, T> test) where T : class
        {
            using (MainForm form = new CancellingMainForm())
            {
                // Show creates the window handles, and DoEvents handles the queued messages, so
                // the explorers report Visible before the test body reads it.
                form.Show();
                Application.DoEvents();
                // The body runs inside the using block, so the form is disposed even when an
                // assertion throws.
                return test(form);
            }
        }

        [Fact]
        public void WindowStartsWithTheExplorersAndTheStartPage()
        {
            Run<object>(form =>
            {
                // All four explorer panes are visible as soon as the window has started.
                Assert.True(form.DocumentsExplorer.Visible && form.ProjectExplorer.Visible);
                Assert.True(form.NodesExplorer.Visible && form.PropertiesExplorer.Visible);
                // The start page is already one of the items in the documents tab strip when the
                // window opens.
                Assert.Contains(form.StartPage, form.DocumentsExplorer.TabStripItems.Cast<FATabStripItem>());
                return null;
            });
        }

        [Fact]
        public void OpenedWebConfigShowsItsElementsAndSavesAs()
        {
            Run<object>(form =>
            {
                // OpenFile returns the document it opened and makes its tab current; the null and
                // empty arguments are passed exactly as given.
                DocumentFile doc = form.OpenFile(ModelTests.WriteTemp("web.config", SITE), null, "");
                DocumentTabStripItem tab = form.CurrentTab;
                Assert.Same(doc, tab.Document);
                // The nodes viewer lists the elements depth-first in document order, one node per
                // element.
                Assert.Equal(new[] { "configuration", "system.web", "pages" },
                    tab.NodesViewer.GraphicNodes.Select(n => n.ElementName).ToArray());
                // Opening a path that is already open returns null and adds no second tab.
                Assert.Null(form.OpenFile(doc.Path, null, ""));
                Assert.Single(form.DocumentsExplorer.Documents);

                // The editor now holds text that differs from the file, so a matching saved file
                // proves the save took the editor's text.
                tab.CodeEditor.Document.Text = SITE.Replace("<pages />", "<trace />");
                string copy = Path.Combine(Path.GetDirectoryName(doc.Path), "copy.config");
                // SaveDocument with a path acts as a save-as and returns true on success;
                // afterwards the tab's Tag holds the new path.
                Assert.True(form.SaveDocument(tab, copy));
                Assert.Equal(tab.CodeEditor.Document.Text, File.ReadAllText(copy));
                Assert.Equal(copy, tab.Tag);
                return null;
            });
        }

        [Fact]
        public void ProjectKeepsItsFilesWhenOpenedAgain()
        {
            Run<object>(form =>
            {
                // WriteTemp gives an empty project file in a fresh folder, and NewProject then
                // uses that path, so the web.config and notes.txt added below sit next to it.
                string path = ModelTests.WriteTemp("site.aspproj", "");
                string dir = Path.GetDirectoryName(path);
                form.NewProject(path);
                // AddNewFileToProject creates web.config on disk with a configuration element and
                // opens it in a tab whose document belongs to the current project.
                form.AddNewFileToProject(Path.Combine(dir, "web.config"));
                form.AddFileToProject(new ProjectFile(Path.Combine(dir, "notes.txt"), FileType.Text));
                Assert.Contains("<configuration", File.ReadAllText(Path.Combine(dir, "web.config")));
                Assert.Same(form.ProjectExplorer.Project, form.CurrentTab.Document.Project);

                // Clearing the explorer's project first means the name and files checked below
                // come from the project file read back by OpenProject, not from the object kept in
                // memory.
                form.ProjectExplorer.Project = null;
                form.OpenProject(path);
                Assert.Equal("site", form.ProjectExplorer.Project.ProjectName);
                // The files come back in the order they were added, and the project takes its name
                // from the file name without its extension.
                Assert.Equal(new[] { "web.config", "notes.txt" },
                    form.ProjectExplorer.Project.Documents.Select(d => Path.GetFileName(d.Path)).ToArray());
                return null;
            });
        }

        [Fact]
        public void FilesDroppedOnTheProjectExplorerAreSaved()
        {
            Run<object>(form =>
            {
                string path = ModelTests.WriteTemp("site.aspproj", "");
                string[] files = { Path.Combine(Path.GetDirectoryName(path), "web.config"), Path.Combine(Path.GetDirectoryName(path), "notes.txt") };
                form.NewProject(path);
                // Single throws unless the explorer holds exactly one TreeView.
                TreeView tree = form.ProjectExplorer.Controls.OfType<TreeView>().Single();
                // Control.OnDragDrop is protected, so reflection calls it on the tree, which
                // raises the DragDrop handlers as a real drop would. The DataObject carries both
                // paths in FileDrop format.
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] {
                    new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy) });
                // ProjectInfo.Open reads the project file again, so the match shows the drop
                // handler saved the project with the dropped files in their dropped order.
                Assert.Equal(files, ProjectInfo.Open(path).Documents.Select(d => d.Path).ToArray());
                return null;
            });
        }

        [Fact]
        public void FirstOutsideChangeAfterASaveAsIsReported()
        {
            Run<object>(form =>
            {
                // The new document has no file yet; the save-as below gives it one and starts the
                // watch on it.
                DocumentFile doc = form.NewDocument(FileType.WebConfig);
                string path = ModelTests.WriteTemp("web.config", "");
                Assert.True(form.SaveDocument(form.CurrentTab, path));
                File.WriteAllText(path, SITE);
                // Polls up to 50 times at 100 ms, about five seconds at most, and stops early once
                // the flag is set.
                for (int i = 0; i < 50 && !doc.FileSystemReportsChange; i++)
                    Thread.Sleep(100);
                Assert.True(doc.FileSystemReportsChange);
                return null;
            });
        }

        [Fact]
        public void AfterASaveAsOfAnOpenedFileTheNewFileIsWatched()
        {
            Run<object>(form =>
            {
                DocumentFile doc = form.OpenFile(ModelTests.WriteTemp("web.config", SITE), null, "");
                // The old path is kept because after the save-as doc.Path points to copy.config.
                string old = doc.Path;
                Assert.True(form.SaveDocument(form.CurrentTab, Path.Combine(Path.GetDirectoryName(old), "copy.config")));
                // A write to the file the document has left must not be reported; the one-second
                // sleep gives any such report time to arrive before the check.
                File.WriteAllText(old, SITE);
                Thread.Sleep(1000);
                Assert.False(doc.FileSystemReportsChange);
                // doc.Path is now the copy, so this write must set the flag.
                File.WriteAllText(doc.Path, SITE);
                for (int i = 0; i < 50 && !doc.FileSystemReportsChange; i++)
                    Thread.Sleep(100);
                Assert.True(doc.FileSystemReportsChange);
                return null;
            });
        }

        [Fact]
        public void OutsideChangeAfterTwoQuickSavesIsReported()
        {
            Run<object>(form =>
            {
                // SaveDocument with a null path saves to the document's current path.
                DocumentFile doc = form.OpenFile(ModelTests.WriteTemp("notes.txt", "notes"), null, "");
                Assert.True(form.SaveDocument(form.CurrentTab, null));
                // The two saves come 500 ms apart, and the 1500 ms wait follows, so the outside
                // write comes well after the program's own writes and must still be reported.
                Thread.Sleep(500);
                Assert.True(form.SaveDocument(form.CurrentTab, null));
                Thread.Sleep(1500);
                File.WriteAllText(doc.Path, "changed");
                for (int i = 0; i < 50 && !doc.FileSystemReportsChange; i++)
                    Thread.Sleep(100);
                Assert.True(doc.FileSystemReportsChange);
                return null;
            });
        }

        [Fact]
        public void CancelKeepsAnUnsavedTab()
        {
            Run<object>(form =>
            {
                form.NewDocument(FileType.Text);
                DocumentTabStripItem tab = form.CurrentTab;
                tab.CodeEditor.Document.Text = "changed";
                // Editing the editor text marks the document unsaved, so closing it has to ask,
                // and the override answers Cancel.
                Assert.False(tab.Document.IsSaved);
                // CloseTab returns false when the close is cancelled, and the tab stays among the
                // explorer's documents.
                Assert.False(form.CloseTab(tab));
                Assert.Contains(tab, form.DocumentsExplorer.Documents);

                // A new web.config holding the sections of a new site is unsaved too.
                bool blank = Settings.Default.CreateBlankFile;
                // With CreateBlankFile false, NewDocument fills the web.config with sections. The
                // setting is restored in finally so later tests see the stored value.
                Settings.Default.CreateBlankFile = false;
                try
                {
                    form.NewDocument(FileType.WebConfig);
                }
                finally
                {
                    Settings.Default.CreateBlankFile = blank;
                }
                // The filled web.config counts as unsaved, so the Cancel answer keeps it open as
                // well.
                Assert.False(form.CloseTab(form.CurrentTab));
                return null;
            });
        }
    }
}
