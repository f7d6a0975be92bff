/*
 * Thumbnail cache of the thumbnail list: at most max images in Thumbs (the list view's
 * LargeImageList), keyed by the file's index in the list. When full, the slot of the oldest entry
 * is reused, so the ImageList indexes already handed out stay valid. Thumbs is also the lock taken
 * by the callers (two BackgroundWorkers and the UI thread) and by these members.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FormsApplication
{
    public class ThumData : IDisposable
    {
        private readonly int max;
        private readonly Dictionary<int, int> slots = new Dictionary<int, int>();   // file index -> ImageList index
        private readonly Queue<int> order = new Queue<int>();                       // file indexes, oldest first

        public ImageList Thumbs { get; } = new ImageList();

        // MainForm.maxThumNumber, ImageList's default size
        public ThumData() : this(2000, 16, 16) { }

        public ThumData(int max, int width, int height)
        {
            this.max = Math.Max(1, max);
            Thumbs.ColorDepth = ColorDepth.Depth32Bit;
            Thumbs.ImageSize = new Size(width, height);
        }

        // ImageList index of the file's thumbnail, -1 when it is not held
        public int ImageIndexOf(int fileIndex)
        {
            lock (Thumbs)
            {
                return slots.TryGetValue(fileIndex, out var index) ? index : -1;
            }
        }

        // Keeps a copy fitted (centred) into Thumbs.ImageSize: the caller may dispose the image.
        public void AddItem(int fileIndex, Image image)
        {
            lock (Thumbs)
            {
                var size = Thumbs.ImageSize;
                var copy = new Bitmap(size.Width, size.Height);
                using (var g = Graphics.FromImage(copy))
                {
                    var s = ImageProcess.GetScaledSize(image.Size, size);
                    g.DrawImage(image, (size.Width - s.Width) / 2, (size.Height - s.Height) / 2, s.Width, s.Height);
                }
                if (slots.TryGetValue(fileIndex, out var index))
                {
                    Thumbs.Images[index] = copy;
                    return;
                }
                if (order.Count < max)
                {
                    index = Thumbs.Images.Count;
                    Thumbs.Images.Add(copy);
                }
                else
                {
                    var oldest = order.Dequeue();
                    index = slots[oldest];
                    slots.Remove(oldest);
                    Thumbs.Images[index] = copy;
                }
                slots[fileIndex] = index;
                order.Enqueue(fileIndex);
            }
        }

        public void ClearItem()
        {
            lock (Thumbs)
            {
                Thumbs.Images.Clear();
                slots.Clear();
                order.Clear();
            }
        }

        public void Dispose()
        {
            ClearItem();
            Thumbs.Dispose();
        }
    }
}
