/*
 * Tests for the thumbnail list, the image info window and the helpers behind them. The UI tests
 * build a folder of three one-colour PNGs and open it in a MainForm. They show the list and poll
 * until ThumData holds an image for each page, then check each thumbnail's centre colour against
 * Colors. Others drive the size dialog, label edit, delete and double-click through the form's
 * private handlers, answering modal windows with timers started before the call that shows them.
 * The last three tests use ThumData, Finds.IndexOf and HistogramWnd directly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FormsApplication.ChildForms;
using Ionic.Zip;
using Xunit;
using static FormsApplication.Tests.TestUtil;

namespace FormsApplication.Tests
{
    public class ThumbnailTests
    {
        /// <summary>
        /// Page i of Folder is drawn in Colors[i]; AssertThumbs relies on this to tell pages apart.
        /// </summary>
        private static readonly Color[] Colors = { Color.Red, Color.Lime, Color.Blue };

        private static string Folder()
        {
            var dir = TempDir();
            // Widths 40, 41 and 42 make the pages differ in size; the info test reads 40 x 30 and
            // 41 x 30 from the first two.
            for (int i = 0; i < Colors.Length; i++)
                MakeImage(dir, "p" + i + ".png", 40 + i, 30, Colors[i]);
            return dir;
        }

        /// <summary>
        /// These reach private fields of MainForm by name through Get, which walks up the type
        /// hierarchy.
        /// </summary>
        private static ThumData Thum(MainForm f) => Get<ThumData>(f, "thum");
        private static ListView List(MainForm f) => Get<ListView>(f, "listViewThum");
        private static ImgList Files(MainForm f) => Get<ImgList>(f, "fileList");

        /// <summary>Shows the list (menu) and waits until every page has its thumbnail.</summary>
        private static void ShowThumbs(MainForm f)
        {
            if (!List(f).Visible)
                Call(f, "ThumbnailMenuItem_Click", null, null);
            // Polls at most 100 rounds of about 50 ms each and stops early once every file index
            // has a slot in the cache; ImageIndexOf gives a negative index for a file without one.
            for (int n = 0; n < 100 && Enumerable.Range(0, Files(f).Count).Any(i => Thum(f).ImageIndexOf(i) < 0); n++)
            {
                for (int i = 0; i < Files(f).Count; i++)
                    _ = List(f).Items[i];   // as painting the list asks for its items
                Pump(50);
            }
        }

        private static Color Centre(ThumData t, int fileIndex)
        {
            var size = t.Thumbs.ImageSize;
            // The cache's image is copied into a new Bitmap before GetPixel; the centre point
            // comes from the list's image size, for example (32, 24) for 64 x 48.
            using (var b = new Bitmap(t.Thumbs.Images[t.ImageIndexOf(fileIndex)]))
                return b.GetPixel(size.Width / 2, size.Height / 2);
        }

        private static void AssertThumbs(MainForm f)
        {
            for (int i = 0; i < Colors.Length; i++)
                Assert.Equal(Colors[i].ToArgb(), Centre(Thum(f), i).ToArgb());
        }

        /// <summary>Answers the next message box (Mono's MessageBoxForm) with the given result.</summary>
        private static void AnswerBox(DialogResult result)
        {
            // The box is matched by its type name; setting DialogResult on the modal box closes it
            // with that result.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(d => d.Visible && d.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Dispose();
                box.DialogResult = result;
            };
            timer.Start();
        }

        /// <summary>Thumbnails of a folder and of a zip in the chosen size (also after a restart); double-click jumps.</summary>
        [Fact]
        public void ThumbnailListShowsPagesInChosenSizeAndJumps()
        {
            Ui(() =>
            {
                var f = Start();
                var dir = Folder();
                // Two files named like images but holding text sort after p0 to p2, so they become
                // pages 3 and 4, and both must fail to load.
                File.WriteAllText(Path.Combine(dir, "z0.png"), "not an image");
                File.Copy(Path.Combine(dir, "z0.png"), Path.Combine(dir, "z1.png"));
                Open(f, dir);
                ShowThumbs(f);
                AssertThumbs(f);
                // Alpha 0 means the failed page's thumbnail is transparent in the middle.
                Assert.Equal(0, Centre(Thum(f), 4).A);     // pages that fail get the shared blank, which stays usable
                Assert.True(Get<Image>(f, "nullImg").Width > 0);

                // Answer has to be queued before the click, because ThumbSizeMenuItem_Click shows
                // the dialog modally and only returns after it closes.
                Answer<ThumbSizeWindow>(w =>
                {
                    Get<NumericUpDown>(w, "numericWidth").Value = 64;
                    Get<NumericUpDown>(w, "numericHeight").Value = 48;
                    w.DialogResult = DialogResult.OK;
                });
                Call(f, "ThumbSizeMenuItem_Click", null, null);
                ShowThumbs(f);
                Assert.Equal(new Size(64, 48), Thum(f).Thumbs.ImageSize);
                AssertThumbs(f);

                // Item 2 is focused before the double-click, and the handler must move the viewer
                // to that page, as SelectedIndex 2 shows.
                List(f).Items[2].Focused = true;
                Call(f, "ListViewThum_MouseDoubleClick", List(f), new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Assert.Equal(2, Files(f).SelectedIndex);
                Exit(f);

                // This restart does not clear the settings, so the 64 x 48 size must have been
                // saved, and it must apply to a zip's thumbnails too.
                f = Start(false);
                var zip = Path.Combine(TempDir(), "a.zip");
                using (var z = new ZipFile())
                {
                    // AddDirectory puts all five files in the zip, including the two broken ones.
                    z.AddDirectory(dir);
                    z.Save(zip);
                }
                Open(f, zip);
                ShowThumbs(f);
                Assert.Equal(new Size(64, 48), Thum(f).Thumbs.ImageSize);
                AssertThumbs(f);
                Exit(f);
            });
        }

        /// <summary>Rename by label edit and delete from the list's menu change the files.</summary>
        [Fact]
        public void ThumbnailListRenamesAndDeletesFiles()
        {
            Ui(() =>
            {
                var f = Start();
                var dir = Folder();
                Open(f, dir);
                ShowThumbs(f);
                Assert.Same(Get<ContextMenuStrip>(f, "contextMenuStrip1"), List(f).ContextMenuStrip);

                // Mono's label editor hands the name with the Enter that ends the edit
                Call(f, "ListViewThum_AfterLabelEdit", List(f), new LabelEditEventArgs(1, "q.png\n"));
                // The file behind item 1, p1.png, must now be q.png, so the trailing newline was
                // not kept in the name.
                Assert.True(File.Exists(Path.Combine(dir, "q.png")));
                Assert.False(File.Exists(Path.Combine(dir, "p1.png")));

                List(f).Items[0].Focused = List(f).Items[0].Selected = true;
                // Queued before the click, since the delete asks for confirmation in a modal
                // message box.
                AnswerBox(DialogResult.Yes);
                Call(f, "DeleteContext_Click", null, null);
                Assert.False(File.Exists(Path.Combine(dir, "p0.png")));
                // Three pages less the deleted one leaves two.
                Assert.Equal(2, Files(f).Count);
                Exit(f);
            });
        }

        /// <summary>The info window shows the facts of the page on screen, of both pages of a spread, and follows the page.</summary>
        [Fact]
        public void ImageInfoShowsPagesAndFollows()
        {
            Ui(() =>
            {
                var f = Start();
                var dir = Folder();
                Open(f, dir);
                Call(f, "ImageInfoMenuItem_Click", null, null);
                var w = Get<HistogramWnd>(f, "HistogramWnd");
                var rows = Rows(w);
                // Commas are removed so the byte count compares equal whatever thousands separator
                // is used; the first three rows hold the name, the size with the STR_BYTE unit,
                // and the dimensions.
                Assert.Equal(new[] { "p0.png", new FileInfo(Path.Combine(dir, "p0.png")).Length + " " + Properties.Resources.STR_BYTE, "40 x 30" },
                    rows.Take(3).Select(r => r[1].Replace(",", "")));

                Call(f, "NextFileMenuItem_Click", null, null);
                Assert.Equal("p1.png", Rows(w)[0][1]);

                // After switching to a two-page mode, rows[0].Length of 3 means a label column and
                // one column per page; the sizes are sorted because the test does not fix which
                // page sits in which column.
                Call(f, "LtoRMenuItem_Click", null, null);
                rows = Rows(w);
                Assert.Equal(3, rows[0].Length);
                Assert.Equal(new[] { "40 x 30", "41 x 30" }, rows[2].Skip(1).OrderBy(s => s));
                Exit(f);
            });
        }

        /// <summary>
        /// Each row becomes its sub-item texts: column 0 holds the label, then there is one column
        /// per page.
        /// </summary>
        private static string[][] Rows(HistogramWnd w) =>
            Get<ListView>(w, "listInfo").Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();

        /// <summary>The cache holds at most max thumbnails, reuses the oldest one's slot, replaces in place and keeps its own copy.</summary>
        [Fact]
        public void ThumDataIsBoundedAndKeepsCopies()
        {
            Ui(() =>
            {
                // The cache has room for two 8 x 8 thumbnails. Keys 0, 10 and 20 go in, and each 4
                // x 4 bitmap is disposed right after AddItem, so the cache must hold its own
                // copies.
                var t = new ThumData(2, 8, 8);
                for (int i = 0; i < 3; i++)
                    using (var b = new Bitmap(4, 4))
                    {
                        using (var g = Graphics.FromImage(b))
                            g.Clear(Colors[i]);
                        t.AddItem(i * 10, b);
                    }
                // The third add evicts key 0, the oldest, and takes its slot 0; key 10 stays at
                // slot 1, and key 5 was never added.
                Assert.Equal(2, t.Thumbs.Images.Count);
                Assert.Equal(-1, t.ImageIndexOf(0));
                Assert.Equal(0, t.ImageIndexOf(20));
                Assert.Equal(1, t.ImageIndexOf(10));
                Assert.Equal(Color.Blue.ToArgb(), Centre(t, 20).ToArgb());
                Assert.Equal(-1, t.ImageIndexOf(5));

                using (var b = new Bitmap(8, 8))
                    t.AddItem(10, b);
                Assert.Equal(1, t.ImageIndexOf(10));
                Assert.Equal(0, t.ImageIndexOf(20));
                t.ClearItem();
                Assert.Equal(-1, t.ImageIndexOf(20));
                Assert.Empty(t.Thumbs.Images);
            });
        }

        /// <summary>The pattern search behind the embedded-JPEG thumbnail looks at the last element of a counted range.</summary>
        [Fact]
        public void PatternSearchWithCountReachesRangeEnd()
        {
            Ui(() =>
            {
                // With start 0 and count 3, the match at 1 ends at index 2, the range's last
                // element. With count 2 the range is 1, 2 and the pattern 2, 3 does not fit,
                // giving -1. The list overload must give the same answer as the array one.
                Assert.Equal(1, Finds.IndexOf(new[] { 1, 2, 3 }, new[] { 2, 3 }, 0, 3));
                Assert.Equal(1, Finds.IndexOf(new[] { 1, 2, 3 }.ToList(), new[] { 2, 3 }.ToList(), 0, 3));
                Assert.Equal(-1, Finds.IndexOf(new[] { 1, 2, 3 }, new[] { 2, 3 }, 0, 2));
            });
        }

        /// <summary>The info window skips empty pages, leaves file facts empty for a page that is no file and counts colours at once.</summary>
        [Fact]
        public void HistogramReportsWhatItIsHanded()
        {
            Ui(() =>
            {
                // HistogramWnd is used without a main form and is handed two pages: a 3 x 2 image
                // under a path that is not a file, and an empty name with a null image.
                var w = new HistogramWnd();
                var img = new Bitmap(3, 2);
                using (var g = Graphics.FromImage(img))
                    g.Clear(Color.FromArgb(255, 10, 20));
                w.SetImageInfos(new[] { "in/arc.png", string.Empty }, new Image[] { img, null });
                // The image is disposed right after the call, so the name, size and histogram must
                // already have been taken.
                img.Dispose();
                var rows = Rows(w);
                // These are five rows of the first page's column: the name without its folder, an
                // empty size because the path is not a file, the dimensions, then two empty rows.
                // rows[0].Length of 2 shows that the null page got no column.
                Assert.Equal(new[] { "arc.png", string.Empty, "3 x 2", string.Empty, string.Empty }, rows.Select(r => r[1]));
                Assert.Equal(2, rows[0].Length);
                // There is one histogram for the one real page, with one array per channel indexed
                // by value. All 6 pixels have values 255, 10 and 20, so each channel's count falls
                // into a single bin, and the total over three channels divided by 3 is 6.
                var hist = Get<int[][][]>(w, "histograms").Single();
                Assert.Equal(6, hist[0][255]);
                Assert.Equal(6, hist[1][10]);
                Assert.Equal(6, hist[2][20]);
                Assert.Equal(6, hist.Sum(c => c.Sum()) / 3);
                w.Dispose();
            });
        }
    }
}
