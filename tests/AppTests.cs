/*
 * Starts the real main window through TestUtil and drives it by its menu items. The tests cover
 * the start-up layout and exit, and a minimised start run as a separate mono process. They also
 * check display settings that a second form, started after the first one exits, must restore. The
 * UI tests run their bodies inside TestUtil.Ui.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FormsApplication.Tests
{
    public class AppTests
    {
        // The window comes up with its menus, panel and status bar; File > Exit saves the settings.
        [Fact]
        public void StartsToMainWindowAndExitSavesSettings()
        {
            TestUtil.Ui(() =>
            {
                var form = TestUtil.Start();
                // Take(5) checks only the first five top-level menus, in order, so any items after
                // Help are not checked.
                var menus = form.menuStrip.Items.OfType<ToolStripMenuItem>().Select(d => d.Text).Take(5).ToArray();
                Assert.Equal(new[] { "File", "Edit", "Display", "Settings", "Help" }, menus);
                Assert.True(form.panel.Visible);
                Assert.True(form.statusDisplay.Visible);
                Assert.Contains(form.statusDisplay.Items.OfType<ToolStripControlHost>(), d => d.Control is FakeTrackBar);
                Assert.Contains(form.statusDisplay.Items.OfType<ToolStripControlHost>(), d => d.Control == form.comboZoom);

                form.ExitAppMenuItem.PerformClick();
                TestUtil.Pump();
                // The check accepts a form that the exit command either disposed or only hid.
                Assert.True(form.IsDisposed || !form.Visible);
                // Any file in ConstC.AppDataPath passes this check; the saved contents are not
                // read here.
                Assert.NotEmpty(Directory.GetFiles(ConstC.AppDataPath));
            });
        }

        // "-nl -min" creates the form minimised without a taskbar entry, and the process ends.
        [Fact]
        public void MinimisedStartEnds()
        {
            var exe = typeof(MainForm).Assembly.Location;
            // The assembly path is quoted so that a path with spaces stays one argument, and the
            // 30-second wait stops the test from hanging if the process never ends.
            using (var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" -nl -min") { UseShellExecute = false }))
            {
                Assert.True(p.WaitForExit(30000));
                Assert.Equal(0, p.ExitCode);
            }
        }
    
        // Menu bar and status bar hide (and stay hidden after a restart), GIF animation
        // shows a GIF in the animation box only while on, a fixed window keeps its size for a larger image.
        [Fact]
        public void MenuStatusBarGifAnimationAndFixedWindow()
        {
            var dir = TestUtil.TempDir();
            using (var bmp = new Bitmap(120, 90))
                bmp.Save(Path.Combine(dir, "a.gif"), ImageFormat.Gif);
            TestUtil.MakeImage(dir, "b.png", 500, 400, Color.Blue);
            TestUtil.Ui(() =>
            {
                var form = TestUtil.Start();
                TestUtil.Open(form, Path.Combine(dir, "a.gif"));
                var gifBox = TestUtil.Get<PictureBox>(form, "picBoxGifAni");
                Assert.True(gifBox.Visible);
                form.EnableGirAnimeMenuItem.PerformClick();
                Assert.False(gifBox.Visible);

                // The size is taken after fixing the window. b.png (500×400) is larger than the
                // 120×90 GIF, so an unchanged size shows the window did not grow for it.
                form.FixWindowMenuItem.PerformClick();
                var size = form.Size;
                form.nextFileMenu.PerformClick();
                TestUtil.Pump();
                Assert.Equal("b.png", Path.GetFileName(form.FileList.SelectedName));
                Assert.Equal(size, form.Size);

                form.ShowMenuBarMenuItem.PerformClick();
                form.ShowStatusBarMenuItem.PerformClick();
                Assert.False(form.menuStrip.Visible || form.statusDisplay.Visible);
                TestUtil.Exit(form);

                // The second form must read back the hidden bars and both toggled settings that
                // the first form saved on exit.
                form = TestUtil.Start(false);
                Assert.False(form.menuStrip.Visible || form.statusDisplay.Visible);
                Assert.False(form.Setting.ENABLE_GIF_ANIME);
                Assert.True(form.Setting.WINDOW_FIXED);
                TestUtil.Exit(form);
            });
        }
    }
}
