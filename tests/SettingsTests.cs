/*
 * Checks that SettingsMain round-trips through its settings file. The first test drives a MainForm
 * on the UI thread. It checks the defaults of a fresh start, then changes colour, zoom, display
 * mode, interpolation, limit zoom, status bar, thumbnail size and a wheel binding through fields
 * and private handlers. It exits so the file is written, restarts with fresh: false and expects
 * every change back. The second test calls SettingsMain.LoadFile directly, first on a truncated
 * file and then on a file with one entry.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static FormsApplication.Tests.TestUtil;
using MBF = FormsApplication.SettingsMain.MouseButtonFunction;

namespace FormsApplication.Tests
{
    public class SettingsTests
    {
        /// <summary>What the user set is back after exit and restart, and the settings file holds it.</summary>
        [Fact]
        public void SettingsSurviveRestart()
        {
            Ui(() =>
            {
                var f = Start();
                // These are the defaults of a fresh start, taken after Start has emptied the
                // settings folder; the later assertions only mean something as changes from these.
                Assert.Equal("100%", f.comboZoom.SelectedItem);
                Assert.True(f.Setting.LIMIT_ZOOM);
                Assert.True(f.statusDisplay.Visible);
                Assert.Equal(SettingsMain.DisplayModes.Single, f.Setting.DISP_MODE);
                Assert.Equal(SettingsMain.InterpolateModes.BI_CUBIC, f.Setting.INTERPOLATE_MODE);
                Assert.Equal(MBF.NEXT_FILE, f.MouseButtonFunctions.Buttons[(int)MFunc.BTs.WHEEL_UP]);

                f.panel.BackColor = Color.FromArgb(255, 10, 20, 30);
                f.comboZoom.SelectedIndex = 25;
                // The display and interpolation setters and the two menu handlers are private, so
                // Call reaches them by name; the two click handlers toggle, turning limit zoom and
                // the status bar off.
                Call(f, "SetDisplayMode", SettingsMain.DisplayModes.RL);
                Call(f, "SetInterporate", SettingsMain.InterpolateModes.LANCZOS3);
                Call(f, "LimitZoomMenuItem_Click", null, null);
                Call(f, "ShowStatusBarMenuItem_Click", null, null);
                f.Setting.THUMB_SIZE = new Size(200, 150);
                f.MouseButtonFunctions.Buttons[(int)MFunc.BTs.WHEEL_UP] = MBF.ZOOM_IN;
                // Exit closes the form, and the file at ConstC.AppDataPath must be written by
                // then, because the reads below come after it.
                Exit(f);

                var xml = File.ReadAllText(Path.Combine(ConstC.AppDataPath, SettingsMain.SettingFileName));
                Assert.Contains("<DISP_MODE>RL</DISP_MODE>", xml);
                Assert.Contains("ZOOM_IN", xml);

                // fresh: false keeps the folder, so this start has to read the file just written.
                f = Start(fresh: false);
                Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), f.panel.BackColor.ToArgb());
                Assert.Equal(25, f.comboZoom.SelectedIndex);
                Assert.Equal(SettingsMain.DisplayModes.RL, f.Setting.DISP_MODE);
                Assert.Equal(SettingsMain.InterpolateModes.LANCZOS3, f.Setting.INTERPOLATE_MODE);
                Assert.False(f.Setting.LIMIT_ZOOM);
                Assert.False(f.statusDisplay.Visible);
                // Hiding the status bar must leave the menu strip shown.
                Assert.True(f.menuStrip.Visible);
                Assert.Equal(new Size(200, 150), f.Setting.THUMB_SIZE);
                Assert.Equal(MBF.ZOOM_IN, f.MouseButtonFunctions.Buttons[(int)MFunc.BTs.WHEEL_UP]);
                Exit(f);
            });
        }

        /// <summary>A missing or unreadable settings file gives the defaults; a file lacking entries keeps their defaults.</summary>
        [Fact]
        public void BrokenOrPartialFileGivesDefaults()
        {
            var path = Path.Combine(ConstC.AppDataPath, SettingsMain.SettingFileName);
            Directory.CreateDirectory(ConstC.AppDataPath);
            // An unclosed root tag, so the file cannot be parsed; LoadFile must fall back to the
            // defaults rather than throw.
            File.WriteAllText(path, "<SettingsMain");
            var s = SettingsMain.LoadFile();
            Assert.Equal(18, s.ZOOM);
            Assert.Equal(120, s.WHEEL_SENSIBILITY);

            // This file is well-formed and in the data-contract namespace but holds only ZOOM; the
            // entries it lacks, including the mouse-function array and the GIF flag, must keep
            // their defaults.
            File.WriteAllText(path, "<SettingsMain xmlns=\"http://schemas.datacontract.org/2004/07/FormsApplication\"><ZOOM>3</ZOOM></SettingsMain>");
            s = SettingsMain.LoadFile();
            Assert.Equal(3, s.ZOOM);
            Assert.Equal(new Size(160, 120), s.THUMB_SIZE);
            Assert.Equal(MBF.CONTEXT_MENU, s.MOUSE_FUNCTIONS[(int)MFunc.BTs.R_ONLY]);
            Assert.True(s.ENABLE_GIF_ANIME);
            // Removed so it is not left behind in the shared settings folder.
            File.Delete(path);
        }
    }
}
