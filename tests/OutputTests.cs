/*
 * Tests MainForm's output features: copying to and opening from the clipboard, saving images,
 * creating and setting wallpaper, printing, and creating archives. Most tests use a 1600 × 800
 * gradient whose colour encodes the pixel position, so a copied region can be checked by its first
 * pixel. A region is set straight into the private RectRange in displayed pixels, just as the
 * middle-button drag would leave it. Dialogs are answered before the menu handler that shows them
 * is called; message boxes and save dialogs are picked out by their form type name. Sizes are
 * compared with the original W × H and with the zoomed image that ImgDatas holds.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FormsApplication.ChildForms;
using Ionic.Zip;
using Xunit;
using static FormsApplication.Tests.TestUtil;

namespace FormsApplication.Tests
{
    /// <summary>Print, clipboard, save image, wallpaper, create archive.</summary>
    public class OutputTests
    {
        private const int W = 1600, H = 800;

        /// <summary>A W x H image of many colours, pixel (x, y) = (x*255/W, y*255/H, 128): the window shows it zoomed out.</summary>
        private static string Gradient()
        {
            // All pixels are written in one block through LockBits. i % W is x and i / W is y, so
            // pixel (800, 400) gets red 800*255/1600 = 127, green 400*255/800 = 127 and blue 128.
            var px = new int[W * H];
            for (int i = 0; i < px.Length; i++)
                px[i] = Color.FromArgb(i % W * 255 / W, i / W * 255 / H, 128).ToArgb();
            var path = Path.Combine(TempDir(), "g.png");
            using (var b = new Bitmap(W, H, PixelFormat.Format32bppArgb))
            {
                var d = b.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                Marshal.Copy(px, 0, d.Scan0, px.Length);
                b.UnlockBits(d);
                b.Save(path, ImageFormat.Png);
            }
            return path;
        }

        private static Image Zoomed(MainForm f) => f.ImgDatas.ZoomedImage;

        /// <summary>Selects a region (in displayed pixels) as the middle-button drag does; returns it.</summary>
        private static Rectangle Select(MainForm f)
        {
            var z = Zoomed(f).Size;
            // The region starts at half the width and a quarter of the height, and spans a fifth
            // of the width and a third of the height. A zoomed 800 × 400 image gives (400, 100,
            // 160, 133).
            var r = new Rectangle(z.Width / 2, z.Height / 4, z.Width / 5, z.Height / 3);
            var range = Get<RectRange>(f, "range");
            range.U1V1 = r.Location;
            // U2V2 is the opposite corner, Right and Bottom, not a size.
            range.U2V2 = new Point(r.Right, r.Bottom);
            return r;
        }

        /// <summary>The region in original pixels, as the program scales it.</summary>
        private static Size OrgSize(MainForm f, Rectangle r)
        {
            // One factor, original width over zoomed width, scales both sides, and each side is
            // truncated after scaling. A zoom of 800 gives a = 2, so 160 × 133 becomes 320 × 266.
            double a = (double)W / Zoomed(f).Width;
            return new Size((int)(r.Width * a), (int)(r.Height * a));
        }

        /// <summary>
        /// Closes the next message box with OK.
        /// </summary>
        private static void AnswerBox() => Answer<Form>(b => b.DialogResult = DialogResult.OK, b => b.GetType().Name == "MessageBoxForm");

        /// <summary>Types the path into the next save dialog (Mono's) and clicks Save.</summary>
        private static void AnswerSave(string path) => Answer<Form>(d =>
        {
            // The dialog form's "owner" field is the CommonDialog that holds the file name combo
            // and the Save button.
            var dlg = Get<CommonDialog>(d, "owner");
            Get<ComboBox>(dlg, "fileNameComboBox").Text = path;
            Get<Button>(dlg, "openSaveButton").PerformClick();
        }, d => d.GetType().Name == "DialogForm");

        /// <summary>
        /// The remember option ticks checkBoxRemind. The clipboard test later finds the choice kept
        /// in clipDeColor and clipOrgSize.
        /// </summary>
        private static void AnswerConfirm(bool orgSize, bool decolor = false, bool remember = false) => Answer<ClipConfirm>(c =>
        {
            Get<RadioButton>(c, orgSize ? "radioSaveOrgSize" : "radioSaveDispSize").Checked = true;
            Get<RadioButton>(c, decolor ? "radioReduceColor" : "radioNoReduceColor").Checked = true;
            Get<CheckBox>(c, "checkBoxRemind").Checked = remember;
            Get<Button>(c, "buttonOK").PerformClick();
        });

        /// <summary>
        /// Counts distinct ARGB values pixel by pixel. The copy into a new Bitmap lets any Image be
        /// read with GetPixel.
        /// </summary>
        private static int Colours(Image img)
        {
            using (var b = new Bitmap(img))
                return Enumerable.Range(0, b.Width * b.Height).Select(i => b.GetPixel(i % b.Width, i / b.Width).ToArgb()).Distinct().Count();
        }

        /// <summary>The image or region goes to the clipboard at original or displayed size, in 256 colours when asked,
        /// File > Open clipboard reads it back, and Remember keeps the choice.</summary>
        [Fact]
        public void CopyToClipboardAndOpenIt()
        {
            Ui(() =>
            {
                var f = Start();
                var path = Gradient();
                Open(f, path);
                // The picture must be shown reduced. Otherwise original and displayed sizes would
                // match and the tests below could not tell them apart.
                Assert.True(Zoomed(f).Width < W);

                // an empty clipboard: the program says it holds no image and keeps the page
                typeof(MainForm).Assembly.GetType("FormsApplication.Clipboard").GetField("png", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                // The box's text is captured so it can be compared with the resource string.
                string said = null;
                Answer<Form>(b => { said = Get<string>(b, "msgbox_text"); b.DialogResult = DialogResult.OK; }, b => b.GetType().Name == "MessageBoxForm");
                Call(f, "OpenClipMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(Properties.Resources.MSG_CLIPBOARD_DATA_INVALID, said);
                // The list still holds the image, so the failed open keeps the page.
                Assert.Equal(ImgList.LoadObjects.IMAGE, f.FileList.LoadObject);

                AnswerConfirm(true);
                // Copying the whole image at original size must read back as W × H.
                Call(f, "SaveClipMenuItem_Click", null, EventArgs.Empty);
                Call(f, "OpenClipMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(new Size(W, H), f.ClipImage.Size);

                Open(f, path);
                var r = Select(f);
                var org = OrgSize(f, r);
                double a = (double)W / Zoomed(f).Width;
                // The region's origin in original pixels, truncated as OrgSize does. Gradient's
                // formula then gives the colour expected at the clip's pixel (0, 0).
                int x = (int)(r.X * a), y = (int)(r.Y * a);
                AnswerConfirm(true);
                Call(f, "SaveClipMenuItem_Click", null, EventArgs.Empty);
                Call(f, "OpenClipMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(org, f.ClipImage.Size);
                using (var b = new Bitmap(f.ClipImage))
                    Assert.Equal(Color.FromArgb(x * 255 / W, y * 255 / H, 128).ToArgb(), b.GetPixel(0, 0).ToArgb());
                // More than 256 colours shows that no colour reduction was applied.
                Assert.True(Colours(f.ClipImage) > 256);

                Open(f, path);
                r = Select(f);
                // Displayed size, colour reduction and remember are chosen together in one dialog
                // answer.
                AnswerConfirm(false, true, true);
                Call(f, "SaveClipMenuItem_Click", null, EventArgs.Empty);
                Call(f, "OpenClipMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(r.Size, f.ClipImage.Size);
                Assert.InRange(Colours(f.ClipImage), 2, 256);
                // The nullable fields hold the remembered choices once Remember is ticked.
                Assert.Equal(true, Get<bool?>(f, "clipDeColor"));
                Assert.Equal(false, Get<bool?>(f, "clipOrgSize"));
                Exit(f);
            });
        }

        /// <summary>Png/bmp/tif are written at original or displayed size, whole or the region; jpg/wdp need WPF,
        /// which Mono lacks: the program says it could not save and goes on.</summary>
        [Fact]
        public void SaveImageAsPngBmpTif()
        {
            Ui(() =>
            {
                var f = Start();
                Open(f, Gradient());
                var dir = TempDir();
                // Registers the save dialog answer and then the size choice before the menu
                // handler runs, in the order the dialogs appear.
                void save(string name, bool orgSize)
                {
                    AnswerSave(Path.Combine(dir, name));
                    AnswerConfirm(orgSize);
                    Call(f, "SaveImageMenuItem_Click", null, EventArgs.Empty);
                }
                Size size(string name)
                {
                    using (var b = new Bitmap(Path.Combine(dir, name)))
                        return b.Size;
                }

                // Without a region, original size gives W × H and displayed size gives the zoomed
                // image's size.
                save("org.png", true);
                save("disp.bmp", false);
                Assert.Equal(new Size(W, H), size("org.png"));
                Assert.Equal(Zoomed(f).Size, size("disp.bmp"));

                var r = Select(f);
                save("org.tif", true);
                save("disp.png", false);
                // With a region, original size gives the region scaled by OrgSize, and displayed
                // size gives the region itself.
                Assert.Equal(OrgSize(f, r), size("org.tif"));
                Assert.Equal(r.Size, size("disp.png"));

                // The next message box is expected to report the failure. The jpg file must not
                // exist afterwards.
                AnswerBox();
                save("a.jpg", true);
                Assert.False(File.Exists(Path.Combine(dir, "a.jpg")));
                Exit(f);
            });
        }

        /// <summary>
        /// The file under HOME holds the last path recorded for SystemParametersInfo.
        /// </summary>
        private static string Recorded() => File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".user32_wallpaper"));

        /// <summary>The dialog creates the numbered wallpaper file and hands it to SystemParametersInfo (the user32
        /// stand-in records it); Set hands it again; Delete removes it and clears the wallpaper.</summary>
        [Fact]
        public void SetWallpaperCreatesSetsAndDeletes()
        {
            Ui(() =>
            {
                var f = Start();
                Open(f, MakeImage(TempDir(), "w.png", 300, 150, Color.Red));
                string path = null, created = null, set = null;
                Exception error = null;
                Answer<SetWallDialog>(d =>
                {
                    // A failure inside the callback is kept and checked after the handler returns.
                    // The finally block closes the dialog so the handler returns even when an
                    // error occurs.
                    try
                    {
                        Get<NumericUpDown>(d, "numericWall").Value = 3;
                        path = d.WallPath;
                        AnswerBox();
                        Get<Button>(d, "buttonCreate").PerformClick();
                        created = Recorded();
                        // The record is emptied so that what buttonLoad writes can be told apart
                        // from what buttonCreate wrote.
                        File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".user32_wallpaper"), "");
                        Get<Button>(d, "buttonLoad").PerformClick();
                        set = Recorded();
                    }
                    catch (Exception e) { error = e; }
                    finally { d.Close(); }
                });
                Call(f, "SetWallMenuItem_Click", null, EventArgs.Empty);
                Assert.Null(error);
                // Wallpaper number 3 gets the path Wallpaper3.bmp in the app data folder.
                Assert.Equal(Path.Combine(ConstC.AppDataPath, "Wallpaper3.bmp"), path);
                Assert.Equal(path, created);
                Assert.Equal(path, set);
                // The created wallpaper is screen-sized, whatever the picture's size.
                using (var b = new Bitmap(path))
                    Assert.Equal(Screen.PrimaryScreen.Bounds.Size, b.Size);

                Answer<SetWallDialog>(d =>
                {
                    Get<NumericUpDown>(d, "numericWall").Value = 3;
                    Get<Button>(d, "buttonDelete").PerformClick();
                    d.Close();
                });
                Call(f, "SetWallMenuItem_Click", null, EventArgs.Empty);
                Assert.False(File.Exists(path));
                // Deleting leaves an empty path recorded, which clears the wallpaper.
                Assert.Equal("", Recorded());
                Exit(f);
            });
        }

        /// <summary>Wallpaper rules: the image (or the region) is placed at the chosen position, kept at its size unless larger than
        /// the screen, or enlarged to fit with "enlarge all".</summary>
        [Fact]
        public void WallpaperPlacementAndEnlargement()
        {
            Ui(() =>
            {
                var f = Start();
                Open(f, MakeImage(TempDir(), "w.png", 300, 150, Color.Red));
                var screen = Screen.PrimaryScreen.Bounds.Size;
                Color at(SetWallDialog d, int x, int y)
                {
                    using (var b = new Bitmap(d.WallPath))
                        return b.GetPixel(x, y);
                }
                SetWallDialog make(PositionCalculation.Positions pos, bool fitAll)
                {
                    // The dialog is built and handed to CreateWallPaper directly, without being
                    // shown.
                    var d = new SetWallDialog(true);
                    Get<ComboBox>(d, "comboPosition").SelectedItem = pos;
                    Get<RadioButton>(d, fitAll ? "radioEnlargeAll" : "radioEnlargeLarge").Checked = true;
                    Directory.CreateDirectory(ConstC.AppDataPath);
                    AnswerBox();
                    f.CreateWallPaper(d);
                    return d;
                }

                // The 300 × 150 red picture is smaller than the screen and is not enlarged. It
                // covers the pixels 3 and 298/148 in from the bottom-right corner, but not the
                // pixel at 302/152.
                var d1 = make(PositionCalculation.Positions.BottomRight, false);
                int red = Color.Red.ToArgb();
                Assert.Equal(red, at(d1, screen.Width - 3, screen.Height - 3).ToArgb());
                Assert.Equal(red, at(d1, screen.Width - 298, screen.Height - 148).ToArgb());
                Assert.NotEqual(red, at(d1, screen.Width - 302, screen.Height - 152).ToArgb());

                // region 100 x 10 (displayed) enlarged to the screen width, centred vertically
                var range = Get<RectRange>(f, "range");
                range.U1V1 = new Point(0, 0);
                range.U2V2 = new Point(100, 10);
                var d2 = make(PositionCalculation.Positions.Center, true);
                // a converts displayed to original pixels. The original region is (int)(100a) ×
                // (int)(10a), and its height is scaled by screen width over region width. Unscaled
                // (a = 1) on a 1920 × 1080 screen, that gives h = 192 and top = 444.
                double a = 300.0 / Zoomed(f).Width;
                int h = (int)((int)(10 * a) * ((double)screen.Width / (int)(100 * a)));
                int top = (screen.Height - h) / 2;
                Assert.Equal(red, at(d2, 12, top + 12).ToArgb());
                Assert.Equal(red, at(d2, screen.Width - 12, top + h - 12).ToArgb());
                // Two pixels above and below the red band must not be red.
                Assert.NotEqual(red, at(d2, screen.Width / 2, top - 2).ToArgb());
                Assert.NotEqual(red, at(d2, screen.Width / 2, top + h + 2).ToArgb());
                Exit(f);
            });
        }

        /// <summary>A page shows the image, or the region in original pixels, fitted into the margins and centred.</summary>
        [Fact]
        public void PrintPageFitsImageOrRegion()
        {
            Ui(() =>
            {
                var f = Start();
                Open(f, MakeImage(TempDir(), "p.png", 300, 150, Color.Red));
                using (var page = new Bitmap(400, 400))
                {
                    using (var g = Graphics.FromImage(page))
                        Call(f, "Pd_PrintPage", null, new PrintPageEventArgs(g, new Rectangle(0, 0, 400, 400), new Rectangle(0, 0, 400, 400), null));
                    Assert.Equal(Color.Red.ToArgb(), page.GetPixel(200, 102).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), page.GetPixel(398, 297).ToArgb());
                    Assert.Equal(0, page.GetPixel(200, 97).A);
                    Assert.Equal(0, page.GetPixel(200, 302).A);
                }
                Open(f, Gradient());
                var r = Select(f);
                // GetPrintImage returns the region in original pixels, and the image is disposed
                // after the check.
                using (var img = (Image)Call(f, "GetPrintImage"))
                    Assert.Equal(OrgSize(f, r), img.Size);
                Exit(f);
            });
        }

        /// <summary>The zip holds the checked pages, in the order shown, of a folder and of a zip that was opened.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CreateArchiveHoldsCheckedPagesInShownOrder(bool fromZip)
        {
            Ui(() =>
            {
                var f = Start();
                var src = TempDir();
                foreach (var n in new[] { "a", "b", "c" })
                    MakeImage(src, n + ".png", 40, 30, Color.Red);
                // For the zip case, the three images are packed with DotNetZip and the zip is
                // opened in place of the folder.
                if (fromZip)
                {
                    var zipIn = Path.Combine(TempDir(), "in.zip");
                    using (var z = new ZipFile())
                    {
                        z.AddDirectory(src);
                        z.Save(zipIn);
                    }
                    src = zipIn;
                }
                Open(f, src);
                var zip = Path.Combine(TempDir(), "out.zip");
                var thumbs = 0;
                Answer<MergeWindow>(w =>
                {
                    // Waits until the thumbnail thread ends, pumping messages every 20 ms so it
                    // can update the grid.
                    for (var t = Get<Thread>(w, "thumThread"); t.IsAlive;)
                        Pump(20);
                    // each row has its own thumbnail in place of the shared blank
                    thumbs = Get<DataGridView>(w, "dGridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value).Distinct().Count();
                    // A click in column 0 of row 1 toggles b's check box.
                    Call(w, "DGV_CellClick", null, new DataGridViewCellEventArgs(0, 1));   // uncheck b
                    Call(w, "MoveCell", 0, 2);                                             // c first, a last
                    // Both answers are registered before Execute: first the save dialog, then the
                    // closing message box.
                    AnswerSave(zip);
                    AnswerBox();
                    Get<Button>(w, "buttonExecute").PerformClick();
                });
                Call(f, "CreateArchiveMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(3, thumbs);
                using (var z = ZipFile.Read(zip))
                {
                    // The zip holds a folder entry named after the zip, then the checked files in
                    // shown order with 00000_ and 00001_ prefixes. The unchecked b is left out.
                    Assert.Equal(new[] { "out/", "out/00000_c.png", "out/00001_a.png" }, z.Entries.Select(e => e.FileName));
                    // Skip(1) passes over the folder entry. Each image must extract as the
                    // original 40 × 30 picture.
                    foreach (var e in z.Entries.Skip(1))
                        using (var ms = new MemoryStream())
                        {
                            e.Extract(ms);
                            using (var b = new Bitmap(ms))
                                Assert.Equal(new Size(40, 30), b.Size);
                        }
                }
                Exit(f);
            });
        }
    }
}
