/*
 * Tests MainForm's mouse input: button and wheel functions set in MouseFunctionWindow, gestures
 * set in MouseGestureSetup, region selection, slide scrolling and the on-screen (OSD) buttons. The
 * UI tests start on a folder of three square PNGs and call the private handlers by reflection with
 * synthetic MouseEventArgs. They then read the selected file index or control state such as the
 * status label. Stored settings are checked across a restart with Exit and then Start with fresh
 * set to false. The MouseGesture tests need no form: they feed points to Moving and compare the
 * recorded Direction list with its arrow and ten-key strings.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FormsApplication.ChildForms;
using Xunit;
using static FormsApplication.Tests.TestUtil;
using MBF = FormsApplication.SettingsMain.MouseButtonFunction;

namespace FormsApplication.Tests
{
    public class MouseTests
    {
        /// <summary>Starts on a folder of three pictures; PNGs go to the animation box unless that is off.</summary>
        private static MainForm StartWithFolder(int size = 300, bool fit = true)
        {
            // The form starts with fresh settings, and gif animation is switched off before the
            // folder opens. With fit set to false, LimitZoomMenuItem_Click is called once.
            // SlideScrollScrolls uses that setting with 3000-pixel images and expects the panel to
            // scroll.
            var f = Start();
            f.Setting.ENABLE_GIF_ANIME = false;
            if (!fit)
                Call(f, "LimitZoomMenuItem_Click", null, null);
            var dir = TempDir();
            MakeImage(dir, "a.png", size, size, Color.Red);
            MakeImage(dir, "b.png", size, size, Color.Green);
            MakeImage(dir, "c.png", size, size, Color.Blue);
            Open(f, dir);
            return f;
        }

        private static int Index(MainForm f) => Get<ImgList>(f, "fileList").SelectedIndex;

        /// <summary>
        /// The wheel delta is always 0 here. Wheel events build their own MouseEventArgs with a
        /// delta of ±120.
        /// </summary>
        private static MouseEventArgs Args(MouseButtons b, Point p, int clicks = 1) => new MouseEventArgs(b, clicks, p.X, p.Y, 0);

        /// <summary>Functions chosen in MouseFunctionWindow run from clicks, double clicks and the wheel, and survive a restart.</summary>
        [Fact]
        public void MouseFunctionsRunAndSurviveRestart()
        {
            Ui(() =>
            {
                var f = StartWithFolder();
                Answer<MouseFunctionWindow>(w =>
                {
                    // The combos are set by the int value of the MouseButtonFunction member.
                    Get<ComboBox>(w, "comboROnly").SelectedValue = (int)MBF.NEXT_FILE;
                    Get<ComboBox>(w, "comboLW").SelectedValue = (int)MBF.PREV_FILE;
                    // A sensitivity of 2 is stored as 240, two 120-unit notches, as the assertion
                    // after the restart shows.
                    Get<NumericUpDown>(w, "numWheelSensibility").Value = 2;
                    Get<Button>(w, "buttonOK").PerformClick();
                });
                Call(f, "MouseFunctionMenuItem_Click", null, null);
                var pb = Get<PictureBox>(f, "picBox1");
                // A right click from index 0 runs NEXT_FILE, giving index 1.
                Call(f, "PicBoxes_MouseClick", pb, Args(MouseButtons.Right, Point.Empty));
                Assert.Equal(1, Index(f));
                // A left double click (clicks = 2) runs PREV_FILE, giving index 0 again.
                Call(f, "PicBoxes_MouseDoubleClick", pb, Args(MouseButtons.Left, Point.Empty, 2));
                Assert.Equal(0, Index(f));
                // Wheel down is PREV_FILE; with sensitivity 2 one notch does nothing, two go back one file.
                Call(f, "Form_MouseWheel", f, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                // Idle is raised between the two notches, and the index must still be 0
                // afterwards.
                Application.RaiseIdle(System.EventArgs.Empty);
                Assert.Equal(0, Index(f));
                Call(f, "Form_MouseWheel", f, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                // Going back one file from index 0 lands on 2, so moving back wraps to the last
                // file.
                Assert.Equal(2, Index(f));
                Exit(f);

                f = Start(fresh: false);
                // Buttons is indexed by the int value of the MFunc.BTs slot.
                Assert.Equal(MBF.NEXT_FILE, f.MouseButtonFunctions.Buttons[(int)MFunc.BTs.R_ONLY]);
                Assert.Equal(MBF.PREV_FILE, f.MouseButtonFunctions.Buttons[(int)MFunc.BTs.L_DOUBLE]);
                Assert.Equal(240, f.Setting.WHEEL_SENSIBILITY);
                Exit(f);
            });
        }

        /// <summary>A gesture drawn in MouseGestureScreen for a row of MouseGestureSetup runs that row's command when drawn on the picture.</summary>
        [Fact]
        public void GestureSetInSetupRunsItsCommand()
        {
            Ui(() =>
            {
                var f = StartWithFolder();
                // An entry no command knows gets no row; rows after it must still save to their own command.
                f.MouseGes.GestureData = new[] { new KeyValuePair<string, string>("gone", "") }.Concat(f.MouseGes.GestureData).ToDictionary(d => d.Key, d => d.Value);
                // The setup grid lists commands by display name in column 0.
                var name = f.KeyConst.FuncP.First(p => p.KeyName == "file+").ComName;
                Answer<MouseGestureSetup>(s =>
                {
                    Get<CheckBox>(s, "checkUseMouseGes").Checked = true;
                    var grid = Get<DataGridView>(s, "dgMouseGestures");
                    var row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name);
                    // This answer is nested because MouseGestureScreen opens from the cell double
                    // click inside MouseGestureSetup.
                    Answer<MouseGestureScreen>(g =>
                    {
                        // The stroke goes 60 pixels down from (100, 100), then 60 pixels right,
                        // which gives the arrows ↓→.
                        Call(g, "OnMouseDown", Args(MouseButtons.Left, new Point(100, 100)));
                        Call(g, "OnMouseMove", Args(MouseButtons.Left, new Point(100, 160)));
                        Call(g, "OnMouseMove", Args(MouseButtons.Left, new Point(160, 160)));
                        Call(g, "OnMouseUp", Args(MouseButtons.Left, new Point(160, 160)));
                    });
                    // Column 1 of the row holds the gesture, and double-clicking it opens the
                    // drawing screen.
                    Call(s, "DgMouseGestures_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, row.Index));
                    Assert.Equal("↓→", row.Cells[1].Value);
                    s.Close();
                });
                Call(f, "MouseGestureMenuItem_Click", null, null);
                // The gesture is stored as ten-key digits: 2 for down, 6 for right.
                Assert.Equal("26", f.MouseGes.GestureData["file+"]);

                var pb = Get<PictureBox>(f, "picBox1");
                // The same shape is drawn on picBox1: (5, 5) to (5, 65) is down, then to (65, 65)
                // is right. It runs file+, so the index moves from 0 to 1.
                Call(f, "pictBox_MouseDown", pb, Args(MouseButtons.Left, new Point(5, 5)));
                foreach (var p in new[] { new Point(5, 5), new Point(5, 65), new Point(65, 65) })
                    Call(f, "picBox_MouseMove", pb, Args(MouseButtons.Left, p));
                Call(f, "picBox_MouseUp", pb, Args(MouseButtons.Left, new Point(65, 65)));
                Assert.Equal(1, Index(f));
                Exit(f);
                // On Exit the gesture file is written with "26" as an element's text.
                Assert.Contains(">26<", File.ReadAllText(Path.Combine(ConstC.AppDataPath, SettingMouseGesture.SettingFileName)));
            });
        }

        /// <summary>A drag with the REGION_SELECT button (middle by default) shows the range in the status bar.</summary>
        [Fact]
        public void RegionSelectShowsRange()
        {
            Ui(() =>
            {
                var f = StartWithFolder();
                var pb = Get<PictureBox>(f, "picBox1");
                Call(f, "pictBox_MouseDown", pb, Args(MouseButtons.Middle, new Point(5, 5)));
                Call(f, "picBox_MouseMove", pb, Args(MouseButtons.Middle, new Point(25, 20)));
                Call(f, "picBox_MouseUp", pb, Args(MouseButtons.Middle, new Point(25, 20)));
                // A drag from (5, 5) to (25, 20) shows as "(5, 5)-(20, 15)". The second pair is
                // the width and height (25 − 5 and 20 − 5), not the end point.
                Assert.Equal("(5, 5)-(20, 15)", Get<ToolStripStatusLabel>(f, "RangeLabel").Text);
                Exit(f);
            });
        }

        /// <summary>Dragging with the SLIDE_SCROLL button scrolls a picture larger than the window.</summary>
        [Fact]
        public void SlideScrollScrolls()
        {
            Ui(() =>
            {
                var f = StartWithFolder(3000, fit: false);
                // The slot is set directly in Buttons without the dialog, so no restart is
                // involved.
                f.MouseButtonFunctions.Buttons[(int)MFunc.BTs.L_ONLY] = MBF.SLIDE_SCROLL;
                var pb = Get<PictureBox>(f, "picBox1");
                // The events carry Point.Empty, and the cursor is placed near the panel's
                // bottom-right corner before the drag. A negative AutoScrollPosition on both axes
                // means WinForms reports the panel scrolled right and down.
                Cursor.Position = f.panel.PointToScreen(new Point(f.panel.Width - 5, f.panel.Height - 5));
                Call(f, "pictBox_MouseDown", pb, Args(MouseButtons.Left, Point.Empty));
                Call(f, "picBox_MouseMove", pb, Args(MouseButtons.Left, Point.Empty));
                Call(f, "picBox_MouseUp", pb, Args(MouseButtons.Left, Point.Empty));
                Assert.True(f.panel.AutoScrollPosition.X < 0 && f.panel.AutoScrollPosition.Y < 0);
                Exit(f);
            });
        }

        /// <summary>An OSD button runs its command; while Display > move OSD buttons is open it is dragged instead, and stays there after a restart.</summary>
        [Fact]
        public void OsdButtonsRunAndMovedOnesStay()
        {
            Ui(() =>
            {
                var f = StartWithFolder();
                var next = Get<PictureBox>(f, "picBoxNextFile");
                // Outside move mode the button acts normally: next file, index 1.
                Call(f, "PicBox_Next_Click", next, Args(MouseButtons.Left, Point.Empty));
                Assert.Equal(1, Index(f));

                // The move mode must set the flag that stops OSD clicks from running commands.
                Call(f, "OSDMoveMenuItem_Click", null, null);
                Assert.True(f.EventFlags.OsdButtonClick_Disabled);
                // The button is expected to end 30 pixels left of and 20 pixels above where it
                // was.
                var to = new Point(next.Left - 30, next.Top - 20);
                var mid = new Point(next.Width / 2, next.Height / 2);
                // The press is in the button's middle, and the move is 30 and 20 pixels back from
                // there, in the button's own coordinates.
                Call(f, "PicBoxOSD_MouseDown", next, Args(MouseButtons.Left, mid));
                Call(f, "PicBoxOSD_MouseMove", next, Args(MouseButtons.Left, new Point(mid.X - 30, mid.Y - 20)));
                Call(f, "PicBoxOSD_MouseUp", next, Args(MouseButtons.Left, mid));
                // While clicks are disabled, this click must not change the file, so the index
                // stays at 1.
                Call(f, "PicBox_Next_Click", next, Args(MouseButtons.Left, Point.Empty));
                Assert.Equal(to, next.Location);
                Assert.Equal(1, Index(f));
                // The button is anchored to the bottom right, so it keeps its distance from that corner.
                var gap = new Size(f.panel.Width - to.X, f.panel.Height - to.Y);
                // Closing the anchor control ends move mode, which clears the flag.
                Get<OSDButtonControl>(f, "osdButtonAnchor").Close();
                Assert.False(f.EventFlags.OsdButtonClick_Disabled);
                Exit(f);

                f = Start(fresh: false);
                next = Get<PictureBox>(f, "picBoxNextFile");
                // After the restart the panel's size may differ, so the saved gap to the
                // bottom-right corner is compared instead of the location.
                Assert.Equal(gap, new Size(f.panel.Width - next.Left, f.panel.Height - next.Top));
                Exit(f);
            });
        }

        /// <summary>A stroke is recorded once the pointer has moved Interval pixels, along the larger axis, and not twice in a row.</summary>
        [Fact]
        public void DirectionsFromPointerMoves()
        {
            var mg = new MouseGesture { Interval = 10 };
            mg.Start();
            // A worked trace with points relative to the previous one: (105, 102) moves only 5 and
            // 2, so nothing is recorded. (130, 105) gives Right. (160, 108) is Right again and is
            // not repeated. (162, 140) gives Down, (120, 145) gives Left, and (120, 105) gives Up.
            foreach (var (x, y) in new[] { (100, 100), (105, 102), (130, 105), (160, 108), (162, 140), (120, 145), (120, 105) })
                mg.Moving(new Point(x, y));
            Assert.Equal(new List<Direction> { Direction.Right, Direction.Down, Direction.Left, Direction.Up }, mg.Value);
            Assert.Equal("→↓←↑", mg.ToString());
        }

        /// <summary>Ten-key strings and the arrows shown in the setup grid convert both ways.</summary>
        [Fact]
        public void TenKeyAndArrowConversions()
        {
            var dirs = new List<Direction> { Direction.Right, Direction.Down, Direction.Left, Direction.Up };
            // The digits follow the numeric keypad: 6 is right, 2 is down, 4 is left and 8 is up.
            Assert.Equal("6248", MouseGesture.ToTenKeys(dirs));
            Assert.Equal(dirs, MouseGesture.FromTenkeys("6248"));
            Assert.Equal(dirs, new MouseGesture().FromString("→↓←↑"));
            // An empty ten-key string gives an empty list, not an error.
            Assert.Empty(MouseGesture.FromTenkeys(""));
        }

        /// <summary>The slot a button, a double click and the wheel select.</summary>
        [Fact]
        public void SlotsForButtonsAndWheel()
        {
            Ui(() =>
            {
                var f = Start();
                // GetTarget takes the button and whether the click was a double click. Middle with
                // true is the C_DOUBLE slot.
                Assert.Equal(MFunc.BTs.L_ONLY, Call(f, "GetTarget", MouseButtons.Left, false));
                Assert.Equal(MFunc.BTs.R_ONLY, Call(f, "GetTarget", MouseButtons.Right, false));
                Assert.Equal(MFunc.BTs.C_DOUBLE, Call(f, "GetTarget", MouseButtons.Middle, true));
                // A positive delta is wheel up and a negative one is wheel down. A 60 delta, under
                // one notch, maps to no slot and returns null.
                Assert.Equal(MFunc.BTs.WHEEL_UP, Call(f, "GetWheelDirection", 120));
                Assert.Equal(MFunc.BTs.WHEEL_DOWN, Call(f, "GetWheelDirection", -120));
                Assert.Null(Call(f, "GetWheelDirection", 60));
                Exit(f);
            });
        }
    }
}
