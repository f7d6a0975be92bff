/*
 * Moves images between WPF imaging and GDI+. Files or streams are decoded by WPF and copied into
 * 32-bit ARGB GDI+ Bitmaps. GDI+ images are turned back into WPF frames and written with a WPF
 * encoder chosen by format. The path overload of WpfGetBitmap opens the file and passes the stream
 * to the stream overload. SaveImage uses ToBitmapSource together with the imageFormats list, whose
 * order picks the encoder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FormsApplication.Win32;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Drawing.Imaging;
using Microsoft.VisualBasic;
namespace FormsApplication.ProcessingClasses
{
    public class WPFIntegrate
    {
        /// <summary>
        /// The position of a format in this list is the case number SaveImage switches on, so
        /// reordering the list changes which encoder a format gets; a format that is not listed
        /// gives index -1 and matches no case.
        /// </summary>
        List<ImageFormat> imageFormats = new List<ImageFormat>() { ImageFormat.Bmp, ImageFormat.Png, ImageFormat.Gif, ImageFormat.Tiff, ImageFormat.Jpeg, ImageFormat.MemoryBmp };

        /// <summary>
        /// 将目标文件转换为WPF位图
        /// </summary>
        public Bitmap WpfGetBitmap(string filePath_)
        {
            // A missing file, or any read or decode error, gives null rather than an exception.
            if (!File.Exists(filePath_)) return null;
            try
            {
                using (FileStream fs = new FileStream(filePath_, FileMode.Open, FileAccess.Read))
                {
                    return WpfGetBitmap(fs);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 将文件流转换为WPF位图
        /// </summary>
        public Bitmap WpfGetBitmap(Stream streamSource)
        {
            try
            {
                #region WPF位图获取（差不多是图片支持范围最广的方式了）
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                // OnLoad makes EndInit read the whole stream at once, so the caller may close the
                // stream as soon as this method returns; Freeze then makes the image read-only.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.CreateOptions = BitmapCreateOptions.None;
                bitmapImage.StreamSource = streamSource;
                bitmapImage.EndInit();
                bitmapImage.Freeze();
                BitmapSource bitmapSource = bitmapImage;
                #endregion

                #region 获取像素数据
                int pixelWidth = bitmapSource.PixelWidth;
                int pixelHeight = bitmapSource.PixelHeight;
                // The stride is four bytes per pixel because the pixels are copied as Bgra32; a
                // 3x2 image has a stride of 12 and a 24-byte buffer.
                int stride = pixelWidth * 4;
                // Other source formats are converted to Bgra32 first, so the buffer layout is the
                // same whatever the file held.
                if (bitmapImage.Format != PixelFormats.Bgra32)
                {
                    bitmapSource = new FormatConvertedBitmap(bitmapImage, PixelFormats.Bgra32, null, 0);
                    bitmapSource.Freeze();
                }

                byte[] pixels = new byte[stride * pixelHeight];
                bitmapSource.CopyPixels(pixels, stride, 0);
                #endregion

                #region GDI位图获取+进行像素数据复制
                // Bgra32 bytes lie in memory in the same blue, green, red, alpha order as GDI+
                // Format32bppArgb, and 32-bit rows carry no padding, so the buffer is copied in a
                // single block.
                Bitmap bitmap = new Bitmap(pixelWidth, pixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                System.Drawing.Imaging.BitmapData bData = null;
                try
                {
                    bData = bitmap.LockBits(new Rectangle(0, 0, pixelWidth, pixelHeight), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    System.Runtime.InteropServices.Marshal.Copy(pixels, 0, bData.Scan0, pixels.Length);
                }
                catch (Exception ex)
                {
                    // If locking or copying fails, the partly built bitmap is disposed and null is
                    // returned.
                    bitmap.Dispose();
                    bitmap = null;
                }
                finally
                {
                    // The bits are unlocked only when the bitmap survived; a disposed bitmap is
                    // skipped.
                    if (bitmap != null && bData != null)
                    {
                        bitmap.UnlockBits(bData);
                    }
                }
                #endregion
                return bitmap;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 将GDI位图转换为WPF位图
        /// </summary>
        BitmapSource ToBitmapSource(Bitmap bitmap)
        {
            // GetHbitmap creates a GDI handle that is not freed automatically, so the finally
            // block deletes it whether or not the conversion throws.
            nint hBitmap = bitmap.GetHbitmap();
            try
            {
                return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                Gdi32.DeleteObject(hBitmap);
                hBitmap = IntPtr.Zero;
            }
        }

        /// <summary>
        /// 保存图像
        /// </summary>
        public void SaveImage(string filePath, Image img, ImageFormat fmt, float quality)
        {
            // The target file is created or truncated before the image is converted, and
            // exceptions from the Bitmap cast or the encoders propagate to the caller.
            using var wrStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);

            int fmtIndex = imageFormats.IndexOf(fmt);
            var frame = BitmapFrame.Create(ToBitmapSource((Bitmap)img));

            switch (fmtIndex)
            {
                case 0:
                    var bmpEncoder = new BmpBitmapEncoder();
                    bmpEncoder.Frames.Add(frame);
                    bmpEncoder.Save(wrStream);
                    break;

                case 1:
                    var pngEncoder = new PngBitmapEncoder();
                    pngEncoder.Frames.Add(frame);
                    pngEncoder.Save(wrStream);
                    break;

                case 2:
                    var gifEncoder = new GifBitmapEncoder();
                    gifEncoder.Frames.Add(frame);
                    gifEncoder.Save(wrStream);
                    break;

                case 3:
                    var tiffEncoder = new TiffBitmapEncoder();
                    tiffEncoder.Frames.Add(frame);
                    tiffEncoder.Save(wrStream);
                    break;

                case 4:
                    var jpgEncoder = new JpegBitmapEncoder();
                    // The JPEG quality is truncated to an integer, so 85.9 becomes 85; this
                    // encoder accepts values from 1 to 100.
                    jpgEncoder.QualityLevel = (int)quality;
                    jpgEncoder.Frames.Add(frame);
                    jpgEncoder.Save(wrStream);
                    break;

                case 5:
                    var wpmEncoder = new WmpBitmapEncoder();
                    // Index 5, which is MemoryBmp in the list, uses the WMP encoder; it takes the
                    // quality unchanged as a float in the range 0.0 to 1.0.
                    wpmEncoder.ImageQualityLevel = quality;
                    wpmEncoder.Frames.Add(frame);
                    wpmEncoder.Save(wrStream);
                    break;
            }
            return;
        }



    }
}
