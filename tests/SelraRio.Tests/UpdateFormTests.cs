/*
 * Drives UpdateForm end to end against a Python update server started for each test. StartServer
 * finds the script and starts the server. It then routes every web request through the server as
 * the proxy. Check starts the form's update check and pumps the message loop until the heading
 * leaves its checking text, then reads three labels. The theory covers the up-to-date and
 * server-error cases. The fact covers a newer version, then drives the Download handler through
 * its modal save dialog and compares the saved bytes with the offered file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SelraRio.Tests
{
    /// <summary>
    /// UpdateForm against the stand-in update server (stubs/update_server.py), started by each test on a
    /// free port and made the proxy, so the form keeps its URLs; the running version is 1.0.0.
    /// </summary>
    public class UpdateFormTests
    {
        static Process StartServer(string setupFile, string args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent folders from the test binaries until one holds stubs/update_server.py.
            while (!File.Exists(Path.Combine(dir, "stubs", "update_server.py")))
                dir = Path.GetDirectoryName(dir);
            ProcessStartInfo info = new ProcessStartInfo("python3", String.Format(
                "\"{0}\" --date 2026-12-01 --file \"{1}\" --port 0 {2}",
                Path.Combine(dir, "stubs", "update_server.py"), setupFile, args));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process server = Process.Start(info);
            // With --port 0 the server picks its own port and prints it as its first output line,
            // so ReadLine waits for that number before the proxy is set.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.StandardOutput.ReadLine());
            return server;
        }

        static void WaitWhile(Func<bool> busy)
        {
            // Gives up after 20 seconds without failing, leaving the assertions to report the
            // stuck state.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (busy() && DateTime.Now < end)
            {
                // The test holds the UI thread, so DoEvents is what lets the form's callbacks and
                // timers run.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Runs the check; returns the form's heading, status and release info.</summary>
        static string[] Check(UpdateForm form)
        {
            form.CheckForUpdates();
            // Any heading other than the checking text means the check has ended, whether it found
            // something or failed.
            WaitWhile(() => form.Controls["lblBig"].Text == "Checking for updates");
            return new[] { "lblBig", "lblStatus", "newReleaseInfo" }.Select(n => form.Controls[n].Text).ToArray();
        }

        [Theory]
        [InlineData("--version 1.0.0", "No new version was found", "You are using the latest version of SelraRio.")]
        [InlineData("--version 1.0.1 --error", "Error", "(500)")]
        public void SameVersionShowsNoUpdateAndServerErrorShowsTheError(string args, string big, string status)
        {
            string setup = ModelTests.WriteTemp("setup.zip", "setup");
            using (Process server = StartServer(setup, args))
            using (UpdateForm form = new UpdateForm())
            {
                try
                {
                    string[] shown = Check(form);
                    Assert.Equal(big, shown[0]);
                    Assert.Contains(status, shown[1]);
                    // Neither the up-to-date case nor the error case shows release info.
                    Assert.Equal("", shown[2]);
                }
                finally
                {
                    // Killing in finally stops the server from outliving a failed assertion.
                    server.Kill();
                }
            }
        }

        [Fact]
        public void NewerVersionShowsItsSizeAndDateAndDownloadSavesTheOfferedFile()
        {
            byte[] offered = new byte[5000];
            // The fixed seed makes the bytes repeatable. 5000 bytes appear as 4 KB, so the size is
            // shown in whole kilobytes rounded down (5000 / 1024 = 4.88).
            new Random(10).NextBytes(offered);
            // WriteTemp only supplies the path here; the real content is written next.
            string setup = ModelTests.WriteTemp("setup.zip", "");
            File.WriteAllBytes(setup, offered);
            string saved = Path.Combine(Path.GetDirectoryName(setup), "saved.zip");
            using (Process server = StartServer(setup, "--version 1.0.1"))
            using (UpdateForm form = new UpdateForm())
            {
                try
                {
                    string[] shown = Check(form);
                    Assert.Equal("New version found", shown[0]);
                    Assert.Equal("Your version: 1.0.0 \nNew version: 1.0.1\n\nRelease date: " +
                        new DateTime(2026, 12, 1).ToShortDateString() + "\nDownload size: 4 KB", shown[2]);

                    // The Download button's handler asks for the path in a modal save dialog: it is
                    // given the path beforehand and accepted from a timer that runs inside the dialog.
                    BindingFlags hidden = BindingFlags.Instance | BindingFlags.NonPublic;
                    // The dialog field is private, so reflection presets the file name the handler
                    // will receive.
                    SaveFileDialog dialog = (SaveFileDialog)typeof(UpdateForm).GetField("saveFileDialog1", hidden).GetValue(form);
                    dialog.FileName = saved;
                    System.Windows.Forms.Timer accept = new System.Windows.Forms.Timer();
                    accept.Interval = 200;
                    accept.Tick += delegate
                    {
                        // Polls every 200 ms until a modal form is open, then clicks its accept
                        // button once and stops.
                        Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                        if (open != null)
                        {
                            accept.Stop();
                            open.AcceptButton.PerformClick();
                        }
                    };
                    accept.Start();
                    // Invoke returns only after the modal loop ends, which the timer's click
                    // brings about.
                    typeof(UpdateForm).GetMethod("btnDownload_Click", hidden).Invoke(form, new object[] { null, EventArgs.Empty });
                    accept.Dispose();
                    // The heading leaves New version found once the download ends.
                    WaitWhile(() => form.Controls["lblBig"].Text == "New version found");

                    Assert.Equal("Finished", form.Controls["lblBig"].Text);
                    Assert.Equal(offered, File.ReadAllBytes(saved));
                }
                finally
                {
                    server.Kill();
                }
            }
        }
    }
}
