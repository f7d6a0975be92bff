/*
 * Turns a seekable stream into an Image. It rewinds and tries GDI+ first; if that gives null, it
 * rewinds again and tries WPF, returning null if WPF throws. A name with a JPEG XR extension skips
 * GDI+ entirely.
 */
using System;
using System.Drawing;
using System.IO;

namespace FormsApplication
{
    /// <summary>
    /// ストリームから画像を作る (GDI+で読めない形式はWPFで読む)
    /// </summary>
    public class ImageLoader
    {
        private readonly FileExtentions fileExt = new FileExtentions();

        /// <summary>
        /// ストリームを先頭に戻して画像を読み込む。読めないときはnull
        /// </summary>
        /// <param name="stream">画像のストリーム (末尾にあってもよい、null可)</param>
        /// <param name="fileName">画像の名前 (JPEG XRなら最初からWPFで読む)</param>
        public Image Load(Stream stream, string fileName = null)
        {
            // A stream that cannot seek is refused, because both attempts need to rewind it.
            if (stream == null || !stream.CanSeek) return null;
            bool wicOnly = fileName != null && fileExt.HDP_EXT.IndexOf(Path.GetExtension(fileName).ToUpper()) >= 0;
            stream.Position = 0;
            Image img = wicOnly ? null : ImageProcess.LoadWithGDI(stream);
            if (img != null) return img;
            try
            {
                // Rewinds again because the failed GDI+ attempt may have moved the position.
                stream.Position = 0;
                return ImageProcess.LoadWithWPF(stream);
            }
            catch (Exception)
            {
                // WPFが無い環境 (Mono) ではJPEG XRは読めない
                return null;
            }
        }
    }
}
