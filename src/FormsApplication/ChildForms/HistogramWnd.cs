/*
 * Image information window (modeless): for each page on screen (one, or two in a spread) the file
 * name, file size, image size, creation and modification time, and a red/green/blue histogram.
 * SetImageInfos is handed the live images, which are disposed on the next load, so it reads what it
 * needs at once; MainForm.ShowImageInfo calls it again whenever the page changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FormsApplication.Properties;

namespace FormsApplication.ChildForms
{
    public class HistogramWnd : Form
    {
        private readonly ListView listInfo = new ListView { View = View.Details, Dock = DockStyle.Top, Height = 130, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
        private readonly PictureBox graph = new PictureBox { Dock = DockStyle.Fill, BackColor = Color.Black };
        /// <summary>
        /// Jagged array laid out as [page][channel: red, green, blue][level 0..255]. SetImageInfos
        /// replaces it as a whole and Graph_Paint reads it. It starts empty, so a paint before the
        /// first call draws nothing.
        /// </summary>
        private int[][][] histograms = new int[0][][];    // [page][R, G, B][level]

        public HistogramWnd()
        {
            Text = Resources.MENU_IMAGEINFO;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 330);
            var label = new Label { Text = Resources.STR_HISTOGRAM, Dock = DockStyle.Top, AutoSize = false, Height = 20, TextAlign = ContentAlignment.BottomLeft };
            // Docked controls are laid out from the last added to the first. listInfo, added last,
            // takes the top edge and the label goes under it. graph is added first, so it fills
            // whatever space is left.
            Controls.Add(graph);
            Controls.Add(label);
            Controls.Add(listInfo);
            graph.Paint += Graph_Paint;
        }

        public void SetImageInfos(string[] fileNames, Image[] images)
        {
            var names = new List<string>();
            var hists = new List<int[][]>();
            var rows = new List<string>[5];
            for (int r = 0; r < rows.Length; r++) rows[r] = new List<string>();
            // Runs to the longer of the two arrays, so a name without an image (or an image
            // without a name) still gets a column. The missing side becomes an empty string or
            // null.
            for (int i = 0; i < Math.Max(fileNames.Length, images.Length); i++)
            {
                var name = i < fileNames.Length ? fileNames[i] : string.Empty;
                var img = i < images.Length ? images[i] : null;
                // Slots with neither a name nor an image are skipped, so the column count equals
                // the number of pages actually kept.
                if (string.IsNullOrEmpty(name) && img == null) continue;
                // File.Exists is false for an empty name or a path not on disk. fi is then null,
                // and the size and both time cells stay blank.
                var fi = File.Exists(name) ? new FileInfo(name) : null;
                rows[0].Add(Path.GetFileName(name));
                rows[1].Add(fi != null ? string.Format("{0:N0} {1}", fi.Length, Resources.STR_BYTE) : string.Empty);
                rows[2].Add(img != null ? string.Format("{0} x {1}", img.Width, img.Height) : string.Empty);
                rows[3].Add(fi != null ? fi.CreationTime.ToString() : string.Empty);
                rows[4].Add(fi != null ? fi.LastWriteTime.ToString() : string.Empty);
                // The hists and names entries are added in step with the row cells, so page i has
                // the same index in histograms, in the columns and in Graph_Paint.
                hists.Add(GetHistogram(img));
                names.Add(name);
            }
            histograms = hists.ToArray();

            var titles = new[] { Resources.STR_FILE_NAME, Resources.STR_FILE_SIZE, Resources.STR_IMAGE_SIZE, Resources.STR_CREATION_TIME, Resources.STR_MODIFIED_TIME };
            listInfo.BeginUpdate();
            listInfo.Items.Clear();
            listInfo.Columns.Clear();
            // The first column (90 px) holds the row titles. Each page column shares the remaining
            // width minus 5 px; Math.Max stops a division by zero when no page is kept. Example: a
            // client width of 500 with 2 pages gives (500 - 95) / 2 = 202 px per page.
            listInfo.Columns.Add(string.Empty, 90);
            foreach (var n in names) listInfo.Columns.Add(string.Empty, (listInfo.ClientSize.Width - 95) / Math.Max(1, names.Count));
            for (int r = 0; r < rows.Length; r++)
            {
                rows[r].Insert(0, titles[r]);
                listInfo.Items.Add(new ListViewItem(rows[r].ToArray()));
            }
            listInfo.EndUpdate();
            // Repaints the graph from the new histograms array.
            graph.Invalidate();
        }

        // Counts of each level of red, green and blue; all zero without an image.
        private static int[][] GetHistogram(Image image)
        {
            var hist = new[] { new int[256], new int[256], new int[256] };
            if (image == null) return hist;
            Bitmap bmp;
            // The copy is taken under a lock on the image object, so other code that locks the
            // same image does not use it while it is being read.
            lock (image)
            {
                // The pixels are read from a copy, so LockBits never touches the caller's image.
                bmp = new Bitmap(image);
            }
            using (bmp)
            {
                // Asking for Format32bppArgb gives 4 bytes per pixel, read as one int. On a
                // little-endian machine that int is 0xAARRGGBB: bits 16–23 are red, 8–15 are green
                // and 0–7 are blue, which is what the shifts below pick out.
                var data = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                var row = new int[bmp.Width];
                for (int y = 0; y < bmp.Height; y++)
                {
                    // Each row starts at Scan0 + y × Stride, because Stride can exceed Width × 4.
                    // Only Width ints are copied, so padding bytes are never counted.
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    foreach (var px in row)
                    {
                        hist[0][(px >> 16) & 0xff]++;
                        hist[1][(px >> 8) & 0xff]++;
                        hist[2][px & 0xff]++;
                    }
                }
                // The bits are unlocked before the using block disposes the copy.
                bmp.UnlockBits(data);
            }
            return hist;
        }

        // One graph a page, side by side, each scaled to its own highest count.
        private void Graph_Paint(object sender, PaintEventArgs e)
        {
            if (histograms.Length == 0) return;
            // w is the width of each page's slot. h is the drawing height, leaving a 2 px margin
            // at the top and the bottom.
            var w = (float)graph.ClientSize.Width / histograms.Length;
            var h = graph.ClientSize.Height - 4f;
            var pens = new[] { Pens.Red, Pens.Lime, Pens.DodgerBlue };
            for (int p = 0; p < histograms.Length; p++)
            {
                // max starts at 1, so an all-zero histogram (no image) does not divide by zero. It
                // is the highest count over all three channels, so the channels of one page share
                // a scale.
                var max = 1;
                foreach (var ch in histograms[p]) foreach (var v in ch) max = Math.Max(max, v);
                for (int c = 0; c < 3; c++)
                {
                    var pts = new PointF[256];
                    for (int l = 0; l < 256; l++)
                        pts[l] = new PointF(p * w + 4 + l * (w - 8) / 255f, 2 + h - h * histograms[p][c][l] / max);
                    e.Graphics.DrawLines(pens[c], pts);
                }
            }
        }
    }
}
