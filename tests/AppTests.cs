using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FormsApplication.Tests
{
    public class AppTests
    {
        // J1, J15: the window comes up with its menus, panel and status bar; File > Exit saves the settings.
        [Fact]
        public void StartsToMainWindowAndExitSavesSettings()
        {
            TestUtil.Ui(() =>
            {
                var form = TestUtil.Start();
                var menus = form.menuStrip.Items.OfType<ToolStripMenuItem>().Select(d => d.Text).Take(5).ToArray();
                Assert.Equal(new[] { "File", "Edit", "Display", "Settings", "Help" }, menus);
                Assert.True(form.panel.Visible);
                Assert.True(form.statusDisplay.Visible);
                Assert.Contains(form.statusDisplay.Items.OfType<ToolStripControlHost>(), d => d.Control is FakeTrackBar);
                Assert.Contains(form.statusDisplay.Items.OfType<ToolStripControlHost>(), d => d.Control == form.comboZoom);

                form.ExitAppMenuItem.PerformClick();
                TestUtil.Pump();
                Assert.True(form.IsDisposed || !form.Visible);
                Assert.NotEmpty(Directory.GetFiles(ConstC.AppDataPath));
            });
        }

        // J3: "-nl -min" creates the form minimised without a taskbar entry, and the process ends.
        [Fact]
        public void MinimisedStartEnds()
        {
            var exe = typeof(MainForm).Assembly.Location;
            using (var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" -nl -min") { UseShellExecute = false }))
            {
                Assert.True(p.WaitForExit(30000));
                Assert.Equal(0, p.ExitCode);
            }
        }
    }
}
