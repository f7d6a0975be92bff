/*
 * Covers the history menu and resuming at a saved page, the History list's size and order rules,
 * and the version dialog. It also covers the online update check, file-type registration and a
 * Susie plug-in's extension. The update test gets its pages from a small HTTP server on a loopback
 * port. The registration test writes under HKEY_CLASSES_ROOT, so it changes the machine's
 * registry.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FormsApplication.ChildForms;
using FormsApplication.DataClasses;
using Ionic.Zip;
using Microsoft.Win32;
using Xunit;

namespace FormsApplication.Tests
{
    public class HistoryTests
    {
        private static string Folder(params string[] names)
        {
            var dir = TestUtil.TempDir();
            foreach (var name in names)
                TestUtil.MakeImage(dir, name, 40, 30, Color.Red);
            return dir;
        }

        // The history menu lists a folder and an archive with their page; a click and "resume" reopen them there.
        [Fact]
        public void HistoryListsAndResumesFolderAndArchive()
        {
            var dir = Folder("a1.png", "a2.png", "a3.png");
            var zipPath = Path.Combine(TestUtil.TempDir(), "book.zip");
            using (var zip = new ZipFile())
            {
                foreach (var f in Directory.GetFiles(dir))
                    zip.AddFile(f, "");
                zip.Save(zipPath);
            }
            var other = Folder("b1.png");

            TestUtil.Ui(() =>
            {
                var form = TestUtil.Start();
                // The folder, stepped once, is left at a2.png and the archive, stepped twice, at
                // a3.png. Opening a third folder puts the archive into the history, so the menu
                // holds the two earlier places with their pages, oldest first, and not the open
                // one.
                TestUtil.Open(form, dir);
                form.nextFileMenu.PerformClick();
                TestUtil.Open(form, zipPath);
                form.nextFileMenu.PerformClick();
                form.nextFileMenu.PerformClick();
                TestUtil.Open(form, other);
                var items = TestUtil.Get<ToolStripMenuItem>(form, "HistoryMenuItem").DropDownItems;
                Assert.Equal(new[] { Path.GetFileName(dir) + "/a2.png", "book.zip/a3.png" }, items.Cast<ToolStripItem>().Select(d => d.Text));

                items[1].PerformClick();
                TestUtil.Pump();
                Assert.Equal("a3.png", form.FileList.SelectedName);

                // With RESUME_LOAD_HISTORY on, reopening the folder starts at the saved a2.png (a
                // full path here) instead of the first file.
                form.Setting.RESUME_LOAD_HISTORY = true;
                TestUtil.Open(form, dir);
                Assert.Equal(Path.Combine(dir, "a2.png"), form.FileList.SelectedName);
                TestUtil.Open(form, zipPath);
                Assert.Equal("a3.png", form.FileList.SelectedName);
                TestUtil.Exit(form);
            });
        }

        [Fact]
        public void HistoryKeepsTenNewestLastWithoutRepeats()
        {
            // Twelve folders are added in turn, so only the last ten, dirs[2] to dirs[11], are
            // kept. Adding dirs[5] again moves it to the end rather than adding a copy: the count
            // stays 10 and dirs[2] is still first.
            var dirs = Enumerable.Range(0, 12).Select(i => Folder("p.png")).ToList();
            TestUtil.Ui(() =>
            {
                var form = TestUtil.Start();
                var history = new History();
                foreach (var d in dirs)
                    history.Add(ImgList.LoadObjects.IMAGE, Path.Combine(d, "p.png"));
                history.Add(ImgList.LoadObjects.IMAGE, Path.Combine(dirs[5], "p.png"));
                Assert.Equal(10, history.Target.Count);
                Assert.Equal(Path.Combine(dirs[5], "p.png"), history.Target.Last().FilePath);
                Assert.Equal(Path.Combine(dirs[2], "p.png"), history.Target.First().FilePath);
                TestUtil.Exit(form);
            });
        }

        [Fact]
        public void VersionDialogShowsVersion()
        {
            TestUtil.Ui(() =>
            {
                var form = TestUtil.Start();
                string shown = null;
                TestUtil.Answer<VersionDialog>(d => { shown = string.Join(" ", d.Controls.Cast<Control>().Select(c => c.Text)); d.Close(); });
                TestUtil.Get<ToolStripMenuItem>(form, "VersionMenuItem").PerformClick();
                Assert.Contains(form.VERSION, shown);
                Assert.Equal("ver.1.00", form.VERSION);
                TestUtil.Exit(form);
            });
        }

        // A plain HTTP server on its own thread: "/" answers the page with the version, any other path 404.
        // (Mono's HttpListener leaves socket work on the thread pool that aborts the test host when the test
        // domain unloads.)
        private static TcpListener Serve(string version, out string url)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint to
            // build the URL, so two servers can run side by side.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            new Thread(() =>
            {
                try
                {
                    // The loop runs until AcceptTcpClient throws, as it does after Stop in the
                    // test's finally block; the empty catch then ends the background thread
                    // quietly.
                    while (true)
                        using (var client = listener.AcceptTcpClient())
                        using (var stream = client.GetStream())
                        {
                            var reader = new StreamReader(stream, Encoding.ASCII);
                            // A request line reads "GET /path HTTP/1.1", so its second field is
                            // the path.
                            var path = reader.ReadLine().Split(' ')[1];
                            while (reader.ReadLine() != "") { }
                            var body = "<html><span class=\"version\">" + version + "</span></html>";
                            var status = path == "/" ? "200 OK" : "404 Not Found";
                            // Content-Length uses body.Length, a count of characters, which
                            // matches the byte count only while version is ASCII.
                            var bytes = Encoding.UTF8.GetBytes("HTTP/1.0 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
                            stream.Write(bytes, 0, bytes.Length);
                        }
                }
                catch { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        // The page named by the setting is read; a newer version there is found, the same or none is not.
        [Fact]
        public void UpdateCheckComparesWithPageFromSetting()
        {
            var newer = Serve("1.0.1", out var newerUrl);
            var same = Serve("1.0.0", out var sameUrl);
            try
            {
                Assert.True(WebCheck.NewerVersion(new Version("1.0.0"), newerUrl));
                Assert.False(WebCheck.NewerVersion(new Version("1.0.0"), sameUrl));
                // This URL's path is not "/", so the server answers 404, and an error page must
                // not count as a newer version.
                Assert.False(WebCheck.NewerVersion(new Version("1.0.0"), sameUrl + "missing/../nothing:1"));

                TestUtil.Ui(() =>
                {
                    var form = TestUtil.Start();
                    form.Setting.UPDATE_URL = sameUrl;
                    form.Setting.VERCHECK_LASTDATE = 0;
                    // CheckUpdate must finish within the one-second sleep and store today as a
                    // count of days from the base date in the code. The form started after Exit
                    // must then read back the same value.
                    TestUtil.Call(form, "CheckUpdate");
                    Thread.Sleep(1000);
                    Assert.Equal((DateTime.Now.Date - DateTime.Parse("2000/1/1")).Days, form.Setting.VERCHECK_LASTDATE);
                    TestUtil.Exit(form);
                    Assert.Equal(form.Setting.VERCHECK_LASTDATE, TestUtil.Start(false).Setting.VERCHECK_LASTDATE);
                });
            }
            finally
            {
                newer.Stop();
                same.Stop();
            }
        }

        // Ticked extensions are registered, unticked ones removed, and the dialog shows their state again.
        [Fact]
        public void RelationDialogRegistersAndRemoves()
        {
            TestUtil.Ui(() =>
            {
                var form = TestUtil.Start();
                // Run expects the .PNG box to show the opposite of tick before changing it. It
                // closes the message box that OK raises, and the call to RegisterShell is what
                // opens the dialog.
                void Run(bool tick)
                {
                    TestUtil.Answer<RelationDialog>(d =>
                    {
                        var box = d.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<CheckBox>().First(c => c.Text.StartsWith(".PNG "));
                        Assert.Equal(!tick, box.Checked);
                        box.Checked = tick;
                        TestUtil.Answer<Form>(m => m.Close(), m => m.GetType().Name.Contains("MessageBox"));
                        d.Controls.OfType<Button>().First(b => b.Text == Properties.Resources.STR_BUTTON_OK).PerformClick();
                    });
                    TestUtil.Call(form, "RegisterShell");
                }
                // Clearing the default value of .png makes the dialog start with .PNG unticked,
                // whatever an earlier run left behind.
                using (var key = Registry.ClassesRoot.OpenSubKey(".png", true))
                    key?.DeleteValue(string.Empty, false);
                Run(true);
                using (var key = Registry.ClassesRoot.OpenSubKey(@"FormsApplication.PNG\shell\open\command"))
                    Assert.Contains(Application.ExecutablePath, (string)key.GetValue(string.Empty));
                Run(false);
                // Unticking must remove the whole FormsApplication.PNG key.
                Assert.Null(Registry.ClassesRoot.OpenSubKey("FormsApplication.PNG"));
                TestUtil.Exit(form);
            });
        }

        // The sample plug-in's extension reaches the open filter and the folder scan.
        [Fact]
        public void SusiePluginExtendsFilterAndFolderScan()
        {
            var dir = Folder("a.png");
            File.WriteAllBytes(Path.Combine(dir, "b.smp"), new byte[] { 1 });
            TestUtil.Ui(() =>
            {
                var form = TestUtil.Start();
                // The sample plug-in is expected to add *.SMP to the search list along with its
                // own filter pair, and that extension also joins the combined open filter.
                Assert.Equal(new[] { "*.SMP" }, form.FileExt.SUSIE_SEARCH);
                Assert.Equal("|Sample image (*.smp)|*.smp", form.FileExt.SUSIE_FILTER);
                Assert.Contains(";*.SMP", form.FileExt.OPEN_FILTER);
                TestUtil.Open(form, Path.Combine(dir, "a.png"));
                // A count of 2 means the one-byte b.smp was listed beside a.png.
                Assert.Equal(2, form.FileList.Count);
                TestUtil.Exit(form);
            });
        }
    }
}
