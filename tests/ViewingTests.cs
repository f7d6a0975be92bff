/*
 * End-to-end tests of opening and viewing pages in MainForm. Each UI test builds throwaway images
 * with TestUtil, starts the form and opens a path through the same entry the command line uses. It
 * drives menus with PerformClick, keys with ProcessKeyCommand and private handlers through Call.
 * It then checks the file list, the page indices and colours held by LoadDatas, and the status bar
 * labels, before exiting. Pages are drawn in distinct colours, so a pixel of the zoomed image
 * tells which page is on screen.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FormsApplication.ChildForms;
using Xunit;
using static FormsApplication.Tests.TestUtil;

namespace FormsApplication.Tests
{
    /// <summary>Issue 4: loading files, folders and archives, showing them and moving through them.</summary>
    public class ViewingTests
    {
        /// <summary>
        /// Page i is drawn in Colors[i], so a colour identifies a page: red is 0, lime 1, blue 2,
        /// yellow 3 and cyan 4.
        /// </summary>
        private static readonly Color[] Colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan };

        /// <summary>A folder of n portrait pages p1, p2, p10, p11, p12 (30x40, in Colors); with wide, page 2 is landscape.</summary>
        private static string Pages(int n = 3, bool wide = false)
        {
            var dir = TempDir();
            for (int i = 0; i < n; i++)
                MakeImage(dir, "p" + new[] { 1, 2, 10, 11, 12 }[i] + ".png", wide && i == 1 ? 90 : 30, 40, Colors[i]);
            return dir;
        }

        private static ImgList List(MainForm f) => Get<ImgList>(f, "fileList");
        private static string Label(MainForm f, string name) => Get<ToolStripStatusLabel>(f, name).Text;
        /// <summary>
        /// Each action is followed by a short Pump so that the messages it posted are handled
        /// before the next assertion.
        /// </summary>
        private static void Click(MainForm f, string menu) { Get<ToolStripMenuItem>(f, menu).PerformClick(); Pump(50); }
        private static void Key(MainForm f, Keys k) { f.ProcessKeyCommand(k); Pump(50); }
        /// <summary>
        /// Indices of the pages on screen, left then right, with -1 for an empty side in two-page
        /// modes.
        /// </summary>
        private static int[] Shown(MainForm f) => f.LoadDatas.LoadNumber.ToArray();

        /// <summary>Colour at the middle of the left or right half of what is drawn.</summary>
        private static int Drawn(MainForm f, double x = 0.5)
        {
            var img = (Bitmap)f.LoadDatas.ZoomedImage;
            // x is a fraction of the width: 0.25 and 0.75 hit the middle of the left and right
            // page of a spread.
            return img.GetPixel((int)(img.Width * x), img.Height / 2).ToArgb();
        }

        private static void SevenZip(string archive, string dir, bool solid)
        {
            // Runs the 7z command line from the pages folder, so it must be on the path; entries
            // are given out of order and include a text file. Output is read to its end before
            // waiting, so a full output pipe cannot stall the process.
            var p = Process.Start(new ProcessStartInfo("7z", $"a -bd -ms={(solid ? "on" : "off")} \"{archive}\" p10.png p2.png p1.png note.txt")
            { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
        }

        /// <summary>A Windows shortcut (.lnk) whose LinkInfo holds the target's local path.</summary>
        private static string Shortcut(string target)
        {
            var path = Path.Combine(TempDir(), "link.lnk");
            // The target path in Encoding.Default, followed by one zero byte.
            var t = Encoding.Default.GetBytes(target + "\0");
            // The block length is 0x1C bytes, 17 more, the path bytes and one spare byte; for a
            // path of 20 bytes plus its zero, that is 0x1C + 17 + 21 + 1 = 67.
            var info = new byte[0x1C + 17 + t.Length + 1];
            // Each pair writes the four-byte integer v at offset at, counted from the start of
            // this block.
            foreach (var (at, v) in new[] { (0, info.Length), (4, 0x1C), (8, 1), (12, 0x1C), (16, 0x1C + 17), (24, 0x1C + 17 + t.Length), (0x1C, 17) })
                BitConverter.GetBytes(v).CopyTo(info, at);
            t.CopyTo(info, 0x1C + 17);
            // The header is 0x4C bytes long, with 0x4C in its first byte and the flag byte at 0x14
            // set; the block and four zero bytes follow it.
            var head = new byte[0x4C];
            head[0] = 0x4C;
            head[0x14] = 2; // HasLinkInfo
            File.WriteAllBytes(path, head.Concat(info).Concat(new byte[4]).ToArray());
            return path;
        }

        /// <summary>An opened file shows at once and lists its folder's images in natural order; the status bar tells name, page and zoom.</summary>
        [Fact]
        public void OpenFileListsFolderInNaturalOrder()
        {
            Ui(() =>
            {
                var dir = Pages();
                // The first page is renamed to upper case, so the extension check and the name
                // order must both ignore case; note.txt must be left out of the list.
                File.Move(Path.Combine(dir, "p1.png"), Path.Combine(dir, "P1.PNG"));
                File.WriteAllText(Path.Combine(dir, "note.txt"), "x");
                var f = Start();
                // Opening p2 directly shows it in lime and lists its folder with p2 second, hence
                // the status 2/3.
                Open(f, Path.Combine(dir, "p2.png"));
                Assert.Equal(new[] { "P1.PNG", "p2.png", "p10.png" }, List(f).Files.Select(Path.GetFileName));
                Assert.Equal(ImgList.LoadObjects.IMAGE, List(f).LoadObject);
                Assert.Equal(Color.Lime.ToArgb(), Drawn(f));
                Assert.Equal(new[] { "p2.png", "2/3", "100%" }, new[] { "FileNameLabel", "NumberLabel", "ZoomLabel" }.Select(n => Label(f, n)));
                Exit(f);
            });
        }

        /// <summary>The folder window opens at the current folder; Enter on a folder or an archive loads it.</summary>
        [Fact]
        public void FolderWindowLoadsFolderAndArchive()
        {
            Ui(() =>
            {
                var dir = Pages();
                var zip = Path.Combine(dir, "x.zip");
                using (var z = new Ionic.Zip.ZipFile()) { z.AddFile(Path.Combine(dir, "p2.png"), ""); z.Save(zip); }
                var f = Start();
                Open(f, Path.Combine(dir, "p1.png"));
                Click(f, "OpenDirectoryMenuItem");
                // Single asserts that the menu opened exactly one folder window.
                var wnd = Application.OpenForms.OfType<FolderSelectWnd>().Single();
                var tree = Get<TreeView>(wnd, "treeV");
                var folder = tree.SelectedNode;
                // The tree must start on the folder of the open page p1.
                Assert.Equal(Path.GetFileName(dir), folder.Text);
                folder.Expand();
                tree.SelectedNode = folder.Nodes.Cast<TreeNode>().Single(n => n.Text == "x.zip");
                // The key handler is private, so it is called with Enter; with the zip node
                // selected, it must replace the file list with the archive's contents.
                Call(wnd, "treeV_KeyDown", tree, new KeyEventArgs(Keys.Return));
                Assert.Equal(ImgList.LoadObjects.ZIP_ARCHIVE, List(f).LoadObject);
                Assert.Equal(zip, List(f).ArcFilePath);
                tree.SelectedNode = folder;
                Call(wnd, "treeV_KeyDown", tree, new KeyEventArgs(Keys.Return));
                Assert.Equal(ImgList.LoadObjects.DIRECTORY, List(f).LoadObject);
                // Back on the folder there are three pages; the zip itself does not count as one.
                Assert.Equal(3, List(f).Count);
                wnd.Close();
                Exit(f);
            });
        }

        /// <summary>Zip, 7z and solid 7z open as their image pages in natural order (other entries left out) and page through.</summary>
        [Fact]
        public void ArchivesOpenAsPages()
        {
            Ui(() =>
            {
                var dir = Pages();
                File.WriteAllText(Path.Combine(dir, "note.txt"), "x");
                var zip = Path.Combine(dir, "a.zip");
                using (var z = new Ionic.Zip.ZipFile())
                {
                    // Entries are added in the order p10, p2, p1 plus a text file, so the listing
                    // has to sort and filter.
                    foreach (var n in new[] { "p10.png", "p2.png", "p1.png", "note.txt" }) z.AddFile(Path.Combine(dir, n), "");
                    z.Save(zip);
                }
                SevenZip(Path.Combine(dir, "b.7z"), dir, false);
                SevenZip(Path.Combine(dir, "s.7z"), dir, true);
                var f = Start();
                // Each kind must give the same three pages, start on red and move to lime with the
                // next-page menu, showing 2/3.
                foreach (var (name, kind) in new[] { ("a.zip", ImgList.LoadObjects.ZIP_ARCHIVE), ("b.7z", ImgList.LoadObjects.NORMAL_ARCHIVE), ("s.7z", ImgList.LoadObjects.SOLID_ARCHIVE) })
                {
                    Open(f, Path.Combine(dir, name));
                    Assert.Equal(kind, List(f).LoadObject);
                    Assert.Equal(new[] { "p1.png", "p2.png", "p10.png" }, List(f).Files);
                    Assert.Equal(Color.Red.ToArgb(), Drawn(f));
                    Click(f, "nextFileMenu");
                    Assert.Equal(Color.Lime.ToArgb(), Drawn(f));
                    Assert.Equal("2/3", Label(f, "NumberLabel"));
                }
                // another program reading the archive does not keep it from opening
                using (File.Open(Path.Combine(dir, "b.7z"), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The test holds the file open for reading with FileShare.Read, so this open
                    // succeeds only if the viewer's access allows that other reader.
                    Open(f, Path.Combine(dir, "b.7z"));
                    Assert.Equal(new[] { "p1.png", "p2.png", "p10.png" }, List(f).Files);
                }
                Exit(f);
            });
        }

        /// <summary>A new window opens; the clipboard's image opens in clipboard mode.</summary>
        [Fact]
        public void NewWindowAndClipboard()
        {
            Ui(() =>
            {
                var f = Start();
                using (var bmp = new Bitmap(30, 20))
                {
                    using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Lime);
                    Clipboard.SetDataObject(bmp, true);
                }
                // The clipboard page must be the 30 x 20 bitmap put there, drawn in lime.
                Click(f, "OpenClipboardMenuItem");
                Assert.Equal(ImgList.LoadObjects.CLIPBOARD, List(f).LoadObject);
                Assert.Equal(new Size(30, 20), f.LoadDatas.NativeImage[0].Size);
                Assert.Equal(Color.Lime.ToArgb(), Drawn(f));

                // The new window is found as the one MainForm not open before the click; Single
                // fails if there are none or several.
                var before = Application.OpenForms.OfType<MainForm>().ToList();
                Click(f, "OpenNewWindowMenuItem");
                var other = Application.OpenForms.OfType<MainForm>().Except(before).Single();
                Assert.True(other.Visible);
                Exit(other);
                Exit(f);
            });
        }

        /// <summary>Each display mode pairs the right pages (from even or odd pages; automatic ones show a wide page alone).</summary>
        [Fact]
        public void DisplayModesPairPages()
        {
            Ui(() =>
            {
                var f = Start();
                Open(f, Pages(5, wide: true));
                // Picks a mode by menu, moves the slider to page and commits with the mouse-up
                // handler, then expects the left and right indices on screen, with -1 for an empty
                // side.
                void at(string menu, int page, int left, int right)
                {
                    Click(f, menu);
                    Get<FakeTrackBar>(f, "trackBarPage").Value = page;
                    Call(f, "TrackBarPage_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Assert.Equal(new[] { left, right }, Shown(f));
                }
                // Pages are 0 to 4, with page 1 wide. LR at 2 pairs 2 and 3; the label counts from
                // one, hence 3-4/5, and blue (page 2) is drawn left with yellow (page 3) right.
                at("LRMenuItem", 2, 2, 3);
                Assert.Equal("3-4/5", Label(f, "NumberLabel"));
                Assert.Equal(Color.Blue.ToArgb(), Drawn(f, 0.25));
                Assert.Equal(Color.Yellow.ToArgb(), Drawn(f, 0.75));
                // RL shows the same pair mirrored, so yellow is now on the left.
                at("RLMenuItem", 2, 3, 2);
                Assert.Equal(Color.Yellow.ToArgb(), Drawn(f, 0.25));
                // The odd modes pair from page 1 on and leave page 0 alone, on the right in LR; at
                // 3 the pair is 3 and 4.
                at("LR_OddMenuItem", 0, -1, 0);
                at("LR_OddMenuItem", 3, 3, 4);
                at("RL_OddMenuItem", 3, 4, 3);
                // The automatic modes do not pair a page with the wide page 1: page 0 shows alone,
                // and in AutoRL page 1 shows alone on the right. Away from it, AutoLR pairs 2 and
                // 3.
                at("AutoLRMenuItem", 0, 0, -1);
                at("AutoLRMenuItem", 2, 2, 3);
                at("AutoRLMenuItem", 1, -1, 1);
                // The automatic odd modes show page 0 alone and pair 3 with 4, mirrored in RL.
                at("AutoLR_OddMenuItem", 0, 0, -1);
                at("AutoRL_OddMenuItem", 3, 4, 3);
                // Single shows page 3 with the right side empty.
                at("SingleMenuItem", 3, 3, -1);
                Exit(f);
            });
        }

        /// <summary>The page slider draws its bar at the thickness it is declared with when none is set.</summary>
        [Fact]
        public void PageSliderDrawsBarAtDefaultThickness()
        {
            Ui(() =>
            {
                // The bar's thickness is not set, so the drawn bar comes from its declared
                // default, and the pixel at the centre of the 100 x 30 control must be dim gray.
                using (var bar = new FakeTrackBar { Width = 100, Height = 30, BackColor = Color.White })
                using (var b = new Bitmap(100, 30))
                {
                    bar.DrawToBitmap(b, new Rectangle(0, 0, 100, 30));
                    Assert.Equal(Color.DimGray.ToArgb(), b.GetPixel(50, 15).ToArgb());
                }
            });
        }

        /// <summary>Next/previous file by key, menu icon and OSD button wraps around unless looping is limited; folders go round too.</summary>
        [Fact]
        public void NextPreviousWrapsUnlessLimited()
        {
            Ui(() =>
            {
                var parent = TempDir();
                var dirs = new[] { "a", "b" }.Select(n => Path.Combine(parent, n)).ToArray();
                // Two sibling folders, a and b, with one image each, for moving between folders.
                foreach (var d in dirs) { Directory.CreateDirectory(d); MakeImage(d, "x.png", 10, 10, Color.Red); }
                var f = Start();
                Open(f, Pages());
                // Right and the picture-box next button each advance one page, taking 0 to 2; the
                // next menu then wraps to 0, and Left wraps back to 2.
                Key(f, Keys.Right);
                Call(f, "PicBox_Next_Click", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(2, List(f).SelectedIndex);
                Click(f, "nextFileMenu");
                Assert.Equal(0, List(f).SelectedIndex);
                Key(f, Keys.Left);
                Assert.Equal(2, List(f).SelectedIndex);

                // With looping limited, Right on the last page stays there; the second click turns
                // the limit off again.
                Click(f, "LimitLoopMenuItem");
                Key(f, Keys.Right);
                Assert.Equal(2, List(f).SelectedIndex);
                Click(f, "LimitLoopMenuItem");

                Open(f, dirs[1]);
                // With only two sibling folders, each folder step lands on the other one, so at
                // least one of Down from b and the previous-folder menu from a has to wrap.
                Key(f, Keys.Down);
                Assert.Equal(dirs[0], List(f).CurrentDir);
                Click(f, "prevDirMenu");
                Assert.Equal(dirs[1], List(f).CurrentDir);
                Exit(f);
            });
        }

        /// <summary>The slide show starts with the interval chosen, advances, stops on demand and at the last page.</summary>
        [Fact]
        public void SlideShowAdvancesAndStops()
        {
            Ui(() =>
            {
                var f = Start();
                Open(f, Pages());
                // Answers the slide show dialog: its first child holds the NumericUpDown, which is
                // set to 2, and the first Button among that child's controls is clicked.
                void start() => Answer<SlideShowDialog>(d =>
                {
                    d.Controls[0].Controls.OfType<NumericUpDown>().Single().Value = 2;
                    d.Controls[0].Controls.OfType<Button>().First().PerformClick();
                });
                start();
                Click(f, "slideShowMenu");
                var timer = Get<System.Windows.Forms.Timer>(f, "slideShowTimer");
                Assert.True(timer.Enabled);
                // The 2 chosen in the dialog becomes an interval of 2000 ms.
                Assert.Equal(2000, timer.Interval);
                // The tick handler is called directly rather than waiting two seconds; one tick
                // moves page 0 to page 1.
                Call(f, "SlideShow_Tick", null, EventArgs.Empty);
                Assert.Equal(1, List(f).SelectedIndex);
                Click(f, "slideShowMenu");
                Assert.False(timer.Enabled);

                start();
                // The show restarts on page 1 of 3: the first tick reaches the last page, and the
                // next must stop the timer and leave slide show mode.
                Click(f, "slideShowMenu");
                Call(f, "SlideShow_Tick", null, EventArgs.Empty);
                Call(f, "SlideShow_Tick", null, EventArgs.Empty);
                Assert.False(timer.Enabled);
                Assert.False(Get<bool>(f, "slideShowMode"));
                Exit(f);
            });
        }

        /// <summary>Rotation turns what is drawn; zoom in/out and the zoom box scale it; interpolations draw differently; limit zoom fits the screen.</summary>
        [Fact]
        public void RotateZoomAndInterpolation()
        {
            Ui(() =>
            {
                var dir = TempDir();
                using (var bmp = new Bitmap(40, 30))
                {
                    // Blocks of 3 by 2 pixels alternate black with red on the left half and white
                    // on the right, so each interpolation mixes the colours its own way.
                    for (int x = 0; x < 40; x++)
                        for (int y = 0; y < 30; y++)
                            bmp.SetPixel(x, y, (x / 3 + y / 2) % 2 == 0 ? Color.Black : (x < 20 ? Color.Red : Color.White));
                    bmp.Save(Path.Combine(dir, "c.png"));
                }
                var f = Start();
                Open(f, Path.Combine(dir, "c.png"));
                // Turning right makes 40 x 30 into 30 x 40. From 90 degrees two left turns give
                // 270, and one right turn then brings back 0 and the original size.
                Click(f, "R_RotateMenu");
                Assert.Equal(new Size(30, 40), f.LoadDatas.NativeImage[0].Size);
                Assert.Equal(RotateFlipType.Rotate90FlipNone, f.RotateInfo);
                Click(f, "L_RotateMenu");
                Click(f, "L_RotateMenu");
                Assert.Equal(RotateFlipType.Rotate270FlipNone, f.RotateInfo);
                Click(f, "R_RotateMenu");
                Assert.Equal(new Size(40, 30), f.LoadDatas.NativeImage[0].Size);

                // At 110% the 40-pixel width becomes 44; two zoom-outs give 38, which is 95% of
                // 40, and 250% gives 100.
                Click(f, "zoomInMenu");
                Assert.Equal(44, f.LoadDatas.ZoomedImage.Width);
                Assert.Equal("110%", Label(f, "ZoomLabel"));
                Click(f, "zoomOutMenu");
                Click(f, "zoomOutMenu");
                Assert.Equal(38, f.LoadDatas.ZoomedImage.Width);
                f.comboZoom.SelectedItem = "250%";
                Pump(50);
                Assert.Equal(100, f.LoadDatas.ZoomedImage.Width);
                // Left at 110% so that the JPEG opened below is zoomed away from 100%, at 44
                // pixels wide.
                f.comboZoom.SelectedItem = "110%";

                // libgdiplus draws high-quality bicubic as bilinear, so bicubic is only checked as chosen
                Click(f, "biCubicWithFilterMenuItem");
                Assert.Equal(SettingsMain.InterpolateModes.BI_CUBIC, f.Setting.INTERPOLATE_MODE);
                // Each mode's zoomed image is saved as BMP and turned into text so that Distinct
                // can compare the pixels. Select is lazy, so the clicks happen while Distinct
                // enumerates, and four different results show that each mode draws on its own.
                var drawn = new[] { "nearestMenuItem", "bilinearWithFilterMenuItem", "spline36MenuItem", "lanczos3MenuItem" }.Select(m =>
                {
                    Click(f, m);
                    using (var ms = new MemoryStream())
                    {
                        f.LoadDatas.ZoomedImage.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        return Convert.ToBase64String(ms.ToArray());
                    }
                });
                Assert.Equal(4, drawn.Distinct().Count());

                // a JPEG (24-bit) zoomed away from 100% is shown on screen in its own colour
                using (var bmp = new Bitmap(40, 30))
                {
                    using (var g = Graphics.FromImage(bmp))
                        g.Clear(Color.Orange);
                    bmp.Save(Path.Combine(dir, "o.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                Click(f, "bilinearWithFilterMenuItem");
                Open(f, Path.Combine(dir, "o.jpg"));
                Assert.Equal(44, f.LoadDatas.ZoomedImage.Width);
                // A longer pump, so the picture box has painted before the screen is read.
                Pump(300);
                var box = Get<PictureBox>(f, "picBox1");
                Color o;
                using (var shot = new Bitmap(1, 1))
                {
                    using (var g = Graphics.FromImage(shot))
                        g.CopyFromScreen(box.PointToScreen(new Point(box.Width / 2, box.Height / 2)), Point.Empty, shot.Size);
                    o = shot.GetPixel(0, 0);
                }
                // The ranges allow for JPEG compression and resampling around orange (255, 165,
                // 0).
                Assert.True(o.R > 230 && o.G > 140 && o.G < 190 && o.B < 40, o.ToString());

                MakeImage(dir, "big.png", 3000, 200, Color.Red);
                // Limit zoom is off at 100%, so the 3000-pixel image keeps its full width; the
                // menu then turns the limit on, and the width must fit the primary screen.
                f.Setting.LIMIT_ZOOM = false;
                f.comboZoom.SelectedItem = "100%";
                Open(f, Path.Combine(dir, "big.png"));
                Assert.Equal(3000, f.LoadDatas.ZoomedImage.Width);
                Click(f, "LimitZoomMenuItem");
                Assert.True(f.LoadDatas.ZoomedImage.Width <= Screen.PrimaryScreen.Bounds.Width);
                Exit(f);
            });
        }

        /// <summary>Sorting by size and kind reorders a folder and a zip; full screen covers the screen and comes back.</summary>
        [Fact]
        public void SortAndFullScreen()
        {
            Ui(() =>
            {
                var dir = TempDir();
                var rnd = new Random(1);
                // Noise from a seeded Random does not compress, so a.png is the biggest file,
                // ahead of the 10 x 10 BMP and the one-colour 5 x 5 c.png; sorted by size, the
                // order is c, b, a.
                using (var a = new Bitmap(60, 60))
                {
                    for (int i = 0; i < 3600; i++) a.SetPixel(i % 60, i / 60, Color.FromArgb(rnd.Next()));
                    a.Save(Path.Combine(dir, "a.png"));
                }
                using (var b = new Bitmap(10, 10)) b.Save(Path.Combine(dir, "b.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
                MakeImage(dir, "c.png", 5, 5, Color.Red);
                var f = Start();
                Open(f, Path.Combine(dir, "a.png"));
                Click(f, "SortBySizeMenuItem");
                Assert.Equal(new[] { "c.png", "b.bmp", "a.png" }, List(f).Files.Select(Path.GetFileName));
                // Sorting keeps the page that was open.
                Assert.Equal("a.png", Path.GetFileName(List(f).SelectedName));
                Click(f, "SortByKindMenuItem");
                // The expected kind order puts b.bmp before the two PNGs, which stay in name
                // order.
                Assert.Equal(new[] { "b.bmp", "a.png", "c.png" }, List(f).Files.Select(Path.GetFileName));

                var zip = Path.Combine(TempDir(), "z.zip");
                using (var z = new Ionic.Zip.ZipFile()) { z.AddFiles(Directory.GetFiles(dir), ""); z.Save(zip); }
                // Name order is restored before opening the zip, so the kind sort must be what
                // reorders its entries.
                Click(f, "SortByNameMenuItem");
                Open(f, zip);
                Click(f, "SortByKindMenuItem");
                Assert.Equal(new[] { "b.bmp", "a.png", "c.png" }, List(f).Files);

                var normal = f.Bounds;
                Click(f, "FullScreenMenuItem");
                Assert.True(f.WindowFull);
                // Full screen must cover the bounds of the screen the form is on, and the second
                // click leaves it.
                Assert.Equal(Screen.GetBounds(f), f.Bounds);
                Click(f, "FullScreenMenuItem");
                Assert.False(f.WindowFull);
                Exit(f);
            });
        }

        /// <summary>Dropped files (the first in natural order), a shortcut's target, and an image URL open.</summary>
        [Fact]
        public void DragAndDrop()
        {
            Ui(() =>
            {
                var dir = Pages();
                var f = Start();
                // Calls the private drop handler with a built drag event, then pumps.
                void drop(DataObject data) { Call(f, "PicBox_DragDrop", f, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy)); Pump(50); }
                // The files are dropped as p10 then p2, and p2, the first in natural order, is the
                // one opened.
                drop(new DataObject(DataFormats.FileDrop, new[] { "p10.png", "p2.png" }.Select(n => Path.Combine(dir, n)).ToArray()));
                Assert.Equal("p2.png", Path.GetFileName(List(f).SelectedName));
                // A shortcut to the pages folder must open the folder it points to.
                drop(new DataObject(DataFormats.FileDrop, new[] { Shortcut(dir) }));
                Assert.Equal(ImgList.LoadObjects.DIRECTORY, List(f).LoadObject);

                // Port 0 lets the system choose a free port; the listener is stopped so that
                // HttpListener can take that port for the URL.
                var tcp = new TcpListener(IPAddress.Loopback, 0);
                tcp.Start();
                var url = $"http://127.0.0.1:{((IPEndPoint)tcp.LocalEndpoint).Port}/img.png";
                tcp.Stop();
                using (var http = new HttpListener())
                {
                    http.Prefixes.Add(url.Replace("img.png", ""));
                    http.Start();
                    // Serves a single request with the bytes of p10.png, which is page 2 and drawn
                    // blue.
                    new Thread(() =>
                    {
                        var c = http.GetContext();
                        var png = File.ReadAllBytes(Path.Combine(dir, "p10.png"));
                        c.Response.OutputStream.Write(png, 0, png.Length);
                        c.Response.Close();
                    }) { IsBackground = true }.Start();
                    // The drop carries the URL both as UniformResourceLocator and as text.
                    var data = new DataObject();
                    data.SetData("UniformResourceLocator", url);
                    data.SetData(DataFormats.Text, url);
                    drop(data);
                }
                // The URL opens as a single image, blue like p10.
                Assert.Equal(ImgList.LoadObjects.IMAGE, List(f).LoadObject);
                Assert.Equal(Color.Blue.ToArgb(), Drawn(f));
                Exit(f);
            });
        }

        /// <summary>Rules: natural order (digits by value, letters without case), extension rules and what a path opens as, stream loading.</summary>
        [Fact]
        public void NamesExtensionsAndStreams()
        {
            var names = new[] { "x10.png", "X2.png", "x1.png", "a.png", "x02b.png" };
            // Natural order compares digit runs by value and letters without case: x02b follows X2
            // because 02 equals 2, and x10 comes last.
            Array.Sort(names, ImgList.SortByNaturalName);
            Assert.Equal(new[] { "a.png", "x1.png", "X2.png", "x02b.png", "x10.png" }, names);

            var ext = new FileExtentions();
            // Extension checks ignore case, and the empty extension is not an image.
            Assert.True(ext.IsArchive(".Zip") && ext.IsArchive(".7z") && ext.IsArchive(".RAR"));
            Assert.False(ext.IsArchive(".png"));
            Assert.True(ext.IsImage(".JPG") && ext.IsImage(".jpeg") && ext.IsImage(".tiff"));
            Assert.False(ext.IsImage(".txt") || ext.IsImage(".zip") || ext.IsImage(""));

            Ui(() =>
            {
                var dir = Pages(1);
                // Empty files named as archives still predict their archive kinds, and none.png,
                // which does not exist, predicts NONE.
                File.WriteAllText(Path.Combine(dir, "b.7z"), "");
                File.WriteAllText(Path.Combine(dir, "c.ZIP"), "");
                var f = Start();
                Assert.Equal(new[] { ImgList.LoadObjects.DIRECTORY, ImgList.LoadObjects.IMAGE, ImgList.LoadObjects.ZIP_ARCHIVE, ImgList.LoadObjects.NORMAL_ARCHIVE, ImgList.LoadObjects.NONE },
                    new[] { dir, Path.Combine(dir, "p1.png"), Path.Combine(dir, "c.ZIP"), Path.Combine(dir, "b.7z"), Path.Combine(dir, "none.png") }.Select(f.PredictLoadObject).ToArray());
                Exit(f);

                // The stream is left at its end, so Load must read from the start; null and three
                // stray bytes both give null rather than an exception.
                var loader = new ImageLoader();
                var ms = new MemoryStream(File.ReadAllBytes(Path.Combine(dir, "p1.png")));
                ms.Seek(0, SeekOrigin.End);
                Assert.Equal(new Size(30, 40), loader.Load(ms).Size);
                Assert.Null(loader.Load(null));
                Assert.Null(loader.Load(new MemoryStream(new byte[] { 1, 2, 3 })));
            });
        }
    }
}
