/*
 * Stand-in for the clipboard's image formats when the program runs on Mono (on .NET every call
 * goes to System.Windows.Forms.Clipboard). Mono's Windows Forms on X11 cannot hand images to the
 * clipboard or read them back (its X selection code carries text only), so in namespace
 * FormsApplication this class takes the program's Clipboard.SetDataObject/GetDataObject calls: an
 * image is kept here as PNG bytes for the running program (other programs do not see it) and read
 * back as a new Bitmap each time, as the Windows clipboard does; anything else goes to
 * System.Windows.Forms.Clipboard.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Forms = System.Windows.Forms;

namespace FormsApplication
{
    internal static class Clipboard
    {
        private static readonly bool mono = System.Type.GetType("Mono.Runtime") != null;
        private static byte[] png;

        public static void SetDataObject(object data, bool copy)
        {
            if (mono && data is Image image)
            {
                using (var ms = new MemoryStream())
                {
                    image.Save(ms, ImageFormat.Png);
                    png = ms.ToArray();
                }
                return;
            }
            png = null;
            Forms.Clipboard.SetDataObject(data, copy);
        }

        public static Forms.IDataObject GetDataObject()
        {
            if (png == null)
            {
                return Forms.Clipboard.GetDataObject() ?? new Forms.DataObject();
            }
            using (var ms = new MemoryStream(png))
            using (var image = Image.FromStream(ms))
            {
                return new Forms.DataObject(Forms.DataFormats.Bitmap, new Bitmap(image));
            }
        }
    }
}
