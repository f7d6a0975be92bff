/*
 * Loads images through GDI+ or a WPF helper, applies the Exif orientation tag, and redraws indexed
 * formats as 32bpp ARGB, then scales, joins, crops and pads them for display and thumbnails. For
 * display, GetConcatedZoomImage fits one or two pages to a window with GetActualZoomRatio, scales
 * each page with ZoomImage, and joins them side by side with ConcatImage. ZoomImage either draws
 * with GDI+ interpolation or runs the two-pass resampler ResizeSplineLanczos, which takes its
 * kernels from CalculateWeight. Thumbnails come from the Exif thumbnail tag, from a JPEG found in
 * the first megabyte of a file, or from a scaled copy that AddLetterBox pads to a fixed box.
 */
using FormsApplication;
using FormsApplication.ProcessingClasses;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using static FormsApplication.SettingsMain;

/// <summary>
/// 画像処理系に関するクラス
/// </summary>
public static class ImageProcess
{
    /// <summary>
    /// GDI+を用いてファイルを読み込む関数
    /// </summary>
    /// <param name="filePath_"></param>
    /// <returns></returns>
    public static Image? LoadWithGDI(string filePath_)
    {
        Image? img = null;
        // Every failure, from a missing file to bytes GDI+ cannot decode, ends as a null return
        // rather than an exception.
        try
        {
            // GDI+は画像が生きている間ストリームを読むので、メモリに読み込んで画像に持たせる（ファイルはすぐ閉じる）
            img = LoadWithGDI(new MemoryStream(File.ReadAllBytes(filePath_)));
        }
        catch (Exception) { }
        return img;
    }

    /// <summary>
    /// With toNonIndexed set (the default), the decoded image also goes through ToNonIndexedImage,
    /// so it comes back Exif-rotated and indexed formats come back as a new 32bpp bitmap. Any
    /// exception returns null.
    /// </summary>
    public static Image? LoadWithGDI(Stream s, bool toNonIndexed = true)
    {
        Image? img = null;
        try
        {
            img = Image.FromStream(s);
            if (toNonIndexed)
            {
                return ToNonIndexedImage(img);
            }
            return img;
        }
        catch (Exception) { }
        return null;
    }



    /// <summary>
    /// WPFのImage.GetBitmap()を用いたロード。使う。
    /// </summary>
    /// <param name="filePath_"></param>
    /// <returns></returns>
    public static Image? LoadWithWPF(string filePath_)
    {
        // Each WPF overload builds a new WPFIntegrate per call and returns whatever its
        // WpfGetBitmap gives back.
        return new WPFIntegrate().WpfGetBitmap(filePath_);
    }

    /// <summary>
    /// WPFのImage.GetBitmap()を用いたロード。ストリームを引数に取る
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static Image? LoadWithWPF(Stream s)
    {
        return new WPFIntegrate().WpfGetBitmap(s);
    }

    /// <summary>
    /// 読み込んだ画像が8bpp画像だった場合、32bppの画像に変換する
    /// </summary>
    /// <param name="in_"></param>
    /// <param name="forced">強制32bit変換</param>
    /// <returns></returns>
    public static Image? ToNonIndexedImage(Image? in_, bool forced = false)
    {
        // Rotation is applied to in_ itself before the format check, so images returned unchanged
        // also come back upright. A 32bpp copy is made only for indexed formats, or for any format
        // when forced is set; in that case in_ is disposed and the caller must not use it
        // afterwards.
        if (in_ == null)
        {
            return null;
        }
        //Exif読み取り
        foreach (var item in in_.PropertyItems)
        {
            // Only the first Orientation item is read, because the loop breaks after it; a value
            // with no entry in ConstC.ExifRotates leaves the image unrotated.
            int exifKeyTag = 274; // 0x0112 //Orientation
            if (item.Id == exifKeyTag)
            {
                //回転
                var value = BitConverter.ToInt16(item.Value, 0);
                if (ConstC.ExifRotates.TryGetValue(value, out var rotFlip))
                {
                    in_.RotateFlip(rotFlip);
                }
                break;
            }
        }

        switch (in_.PixelFormat)
        {
            case PixelFormat.Indexed:
            case PixelFormat.Format1bppIndexed:
            case PixelFormat.Format4bppIndexed:
            case PixelFormat.Format8bppIndexed:
                break;
            default:
                {
                    if (!forced)
                    {
                        return in_;
                    }
                    break;
                }
        }
        //めんどくさいのでとりあえず32bit PixelFormatに変換
        var img32bpp = new Bitmap(in_.Width, in_.Height, PixelFormat.Format32bppArgb);
        // The new bitmap's size is read after RotateFlip, so any rotation that swaps width and
        // height shows in the copy. Drawing onto an ARGB surface expands palette entries into
        // direct colours.
        using (Graphics graph = Graphics.FromImage(img32bpp))
        {
            graph.DrawImage(in_, 0, 0, in_.Width, in_.Height);
            in_.Dispose();
            return img32bpp;
        }
    }
    /// <summary>
    /// 連結画像 指定倍率(画面サイズ超過の場合は倍率を調整)
    /// </summary>
    /// <param name="imgs_"></param>
    /// <param name="zoomRatio_">目標倍率</param>
    /// <param name="zoomActual_">実結果</param>
    /// <param name="limitZoom_">制限する倍率</param>
    /// <param name="maxSize_"></param>
    /// <returns></returns>
    public static Image? GetConcatedZoomImage(Image[] imgs_, double zoomRatio_, out double zoomActual_, bool limitZoom_, Size maxSize_)
    {
        // Null entries are dropped first. zoomActual_ always receives a value, and it equals the
        // requested ratio when the usable count is zero or above two. The input images are not
        // disposed here.
        IEnumerable<Image> imgsNotNull = imgs_.Where(d => d != null);
        int bitmapCount = imgsNotNull.Count();
        switch (bitmapCount)
        {
            case 0: break;
            case > 2:
                zoomActual_ = zoomRatio_;
                return null;
            case 2:
                {
                    Image[] ImgsNotNullRead = imgsNotNull.ToArray();
                    // Two pages are fitted as one joined image, so both get the same scale and the
                    // pair fits maxSize_. Example: two 800x1200 pages give 1600x1200; with a
                    // 1600x900 limit and zoom 1.0, ratioW 1.0 and ratioH 0.75 give 0.75 for both.
                    Size outSize = GetConcatImageSize(ImgsNotNullRead);
                    zoomActual_ = GetActualZoomRatio(outSize, zoomRatio_, maxSize_, limitZoom_);
                    Image[] concatImages = new Bitmap[bitmapCount];
                    for (int i = 0; i < bitmapCount; i++)
                    {
                        concatImages[i] = ZoomImage(ImgsNotNullRead[i], zoomActual_);
                    }
                    ConcatImage(concatImages, out Image outImage);
                    // The scaled intermediates belong to this method and are disposed once
                    // ConcatImage has drawn them; the null check covers a page ZoomImage failed to
                    // scale.
                    foreach (var item in concatImages)
                    {
                        item?.Dispose();
                    }
                    return outImage;
                }
            default:
            // Only a count of exactly one reaches this branch; a single page is fitted by its own
            // size.
            case 1:
                Image inImage = imgsNotNull.First();
                zoomActual_ = GetActualZoomRatio(inImage.Size, zoomRatio_, maxSize_, limitZoom_);
                return ZoomImage(inImage, zoomActual_);
        }
        zoomActual_ = zoomRatio_;
        return null;
    }

    /// <summary>
    /// 次のページの画像を連結する
    /// </summary>
    /// <param name="img_">1枚もしくは2枚入り</param>
    /// <param name="outBmp_"></param>
    public static void ConcatImage(Image[] img_, out Image outBmp_)
    {
        // Pages are laid left to right: the width is the sum of widths, the height is the tallest
        // page, and each page is centred vertically. Nulls are skipped. Example: 300x400 and
        // 200x300 give 500x400, with the second page drawn at x=300, y=(400-300)/2=50.
        int width = 0;
        int height = 0;
        //連結後の画像のサイズを取得
        foreach (Image item in img_)
        {
            if (item != null)
            {
                width += item.Width;
                height = Math.Max(height, item.Height);
            }
        }
        //出力Imageを作成する
        outBmp_ = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        //出力Imageを取得する
        using Graphics g = Graphics.FromImage(outBmp_);
        //地色
        using SolidBrush sb = new (Color.FromArgb(0, 0, 0, 0));              //黒背景
        // The fill colour has alpha 0, so the bands beside a shorter page stay transparent.
        g.FillRectangle(sb, 0, 0, outBmp_.Width, outBmp_.Height);
        //画像を描く
        int x = 0;
        foreach (Image item in img_)
        {
            if (item != null)
            {
                g.DrawImage(item, x, (height - item.Height) / 2, item.Width, item.Height);
                x += item.Width;
            }
        }
        sb.Dispose();
    }
    /// <summary>
    /// Uses the same sizing rule as ConcatImage, which lets a zoom ratio be fitted to the joined
    /// layout before any pixels are scaled.
    /// </summary>
    public static Size GetConcatImageSize(Image[] picture)
    {
        int width = 0;
        int height = 0;
        //連結後の画像のサイズを取得
        foreach (Image? item in picture)
        {
            if (item != null)
            {
                width += item.Width;
                height = Math.Max(height, item.Height);
            }
        }
        return new Size(width, height);
    }
    /// <summary>
    /// 画像の指定した矩形を切り抜く
    /// </summary>
    /// <param name="inBmp_"></param>
    /// <param name="outBmp_"></param>
    /// <param name="x_"></param>
    /// <param name="y_"></param>
    /// <param name="w_"></param>
    /// <param name="h_"></param>
    public static void TrimImage(Image inBmp_, out Image outBmp_, int x_, int y_, int w_, int h_)
    {
        //x, y座標の補正
        x_ = x_ > 0 ? x_ : 0;
        // Negative origins move to 0, and a width or height that would run past the right or
        // bottom edge is cut back to end there. Example: a 100-wide image with x_=80 and w_=50
        // gives 130 > 100, so w_ becomes 20.
        y_ = y_ > 0 ? y_ : 0;
        //切り抜きサイズの補正
        w_ = w_ + x_ <= inBmp_.Width ? w_ : inBmp_.Width - x_;
        h_ = h_ + y_ <= inBmp_.Height ? h_ : inBmp_.Height - y_;

        Rectangle rect = new(x_, y_, w_, h_) ;
        // The cast requires a Bitmap, and the clone keeps the source pixel format; the caller owns
        // the result.
        outBmp_ = ((Bitmap)inBmp_).Clone(rect, inBmp_.PixelFormat);
    }
    /// <summary>
    /// 画面サイズに収まるように、あるいは、縮小を拡大にしないために、画像倍率を調整
    /// </summary>
    /// <param name="inBmp_"></param>
    /// <param name="zoom_"></param>
    /// <param name="windowSize"></param>
    /// <param name="limitZoom"></param>
    /// <returns> 新しい倍率</returns>
    public static double GetActualZoomRatio(Size inBmp_, double zoom_, Size windowSize, bool limitZoom = false)
    {
        // With a limit, the result is the smallest of the width fit, the height fit and zoom_, so
        // the image is shrunk to fit but never scaled beyond zoom_. Example: 2000x1000 in a
        // 1000x800 window at 1.5 gives ratioW 0.5 and ratioH 0.8, so 0.5.
        if (!limitZoom)
        {
            return zoom_;
        }
        //幅と高さで調整
        var ratioW = (double)windowSize.Width / inBmp_.Width;
        var ratioH = (double)windowSize.Height / inBmp_.Height;

        return Math.Min(Math.Min(ratioW, ratioH),zoom_);
    }

    /// <summary>
    /// 画像を指定した倍率で拡大あるいは縮小する
    /// 自前でリサンプリングしているので、Orgの画像の透過性情報を保持
    /// </summary>
    /// <param name="inBmp_"></param>
    /// <param name="zoom_"></param>
    /// <returns></returns>
    public static Image? ZoomImage(Image inBmp_, double zoom_)
    {
        void setDrawSetting(Graphics gr, InterpolationMode inter, PixelOffsetMode pxOffset, SmoothingMode sm)
        {
            gr.InterpolationMode = inter;
            gr.PixelOffsetMode = pxOffset;
            gr.SmoothingMode = sm;
        }
        // Output sides truncate toward zero, so a 101-pixel side at zoom 0.5 becomes 50.
        static Rectangle getDstReacrangle(Image srcImg, double zoom)
        {
            return new Rectangle(
                          0, 0,
                           (int)(srcImg.Width * zoom),
                          (int)(srcImg.Height * zoom)
                          );
        }
        // A ratio of exactly 1 skips resampling and returns a redrawn copy in a new bitmap,
        // whatever mode is set.
        if (zoom_ == 1)
        {
            Bitmap nr = new(inBmp_.Width, inBmp_.Height);
            using (Graphics g = Graphics.FromImage(nr))  //losses alpha
            {
                g.DrawImage(inBmp_, new Rectangle(0, 0, nr.Width, nr.Height));
            }
            return nr;
        }
        Image? outBmp;
        // While the main form reports a resize in progress, nearest neighbour is used regardless
        // of the configured setting.
        InterpolateModes interpolate_mode = MainForm.Instance.ResizeInProgress
            ? InterpolateModes.NEAREST_NEIGHBOR
            : MainForm.Instance.Setting.INTERPOLATE_MODE;
        try
        {
            switch (interpolate_mode)
            {
                // Spline36 and Lanczos3 use the resampler below; the other modes draw through GDI+
                // onto a 32bpp ARGB surface, and a mode not listed in the inner switch keeps the
                // Graphics defaults.
                case InterpolateModes.SPLINE36:
                case InterpolateModes.LANCZOS3:
                    outBmp = ResizeSplineLanczos(inBmp_, zoom_, interpolate_mode);
                    return outBmp;
                default:
                    {
                        //ここでは、出力するImageのWidth,Heightを扱う
                        Rectangle outSize = getDstReacrangle(inBmp_, zoom_);
                        outBmp = new Bitmap(outSize.Width, outSize.Height, PixelFormat.Format32bppArgb);
                        using Graphics g = Graphics.FromImage(outBmp);
                        switch (interpolate_mode)
                        {
                            case InterpolateModes.NEAREST_NEIGHBOR:
                                {
                                    setDrawSetting(g, InterpolationMode.NearestNeighbor, PixelOffsetMode.Half,
                               SmoothingMode.HighSpeed);
                                    break;
                                }
                            case InterpolateModes.BI_LINEAR:
                                {
                                    setDrawSetting(g, InterpolationMode.HighQualityBilinear, PixelOffsetMode.HighQuality,
                               SmoothingMode.HighQuality);
                                    break;
                                }
                            case InterpolateModes.BI_CUBIC:
                                {
                                    setDrawSetting(g, InterpolationMode.HighQualityBicubic, PixelOffsetMode.HighQuality,
                               SmoothingMode.HighQuality);
                                    break;
                                }
                        }
                        g.DrawImage(
                                inBmp_,
                                outSize
                                );
                    }
                    break;
            }
        }
        catch (Exception)
        {
            // Any exception in either path, such as a non-Bitmap source in ResizeSplineLanczos,
            // yields null.
            outBmp = null;
        }
        return outBmp;
    }

#nullable disable
    /// <summary>
    /// Resamples in two separable passes: each source row is filtered horizontally into destW float
    /// pixels in temp, then temp is filtered vertically into the destination rows. The input must
    /// be a Bitmap, and the caller owns the returned bitmap.
    /// </summary>
    public static Bitmap ResizeSplineLanczos(
            Image inImg,
            double zoomRatio,
            InterpolateModes interporate)
    {
        //入力もパラレルに書き込みたかったが、傾向を見ると入力はシングルスレッドに書き込んだほうが
        //早そうだった。。。速度欲しいけど32bpp入力しか対応してない
        int sampleRange =
                        interporate == InterpolateModes.SPLINE36
                            ? 4
                            : 3;

        // For a sample at position p, taps run from floor(p-sampleRange+1) to
        // floor(p+sampleRange). That gives 8 taps for Spline36 and 6 for Lanczos3. Spline36's
        // kernel is zero from distance 3 on, so its outer taps are dropped by the weight
        // threshold.
        Bitmap srcbmp = (Bitmap)inImg;
        //キャッシュ使うべきか微妙だが、ベンチマークせずに使う
        BitmapData bmpData = srcbmp.LockBits(
                new Rectangle(Point.Empty, srcbmp.Size), ImageLockMode.ReadOnly,
                PixelFormat.Format32bppArgb);
        // Locking as 32bpp ARGB fixes the copy at 4 bytes a pixel in B, G, R, A order, and the
        // parallel loops read only this copy.
        byte[] srcPixcelData = new byte[bmpData.Stride * bmpData.Height];
        Marshal.Copy(bmpData.Scan0, srcPixcelData, 0, srcPixcelData.Length);
        srcbmp.UnlockBits(bmpData);

        //コピー元
        int srcW = inImg.Width;
        int srcH = inImg.Height;

        //新しいサイズのBitmap
        int destW = (int)(srcW * zoomRatio);
        int destH = (int)(srcH * zoomRatio);
        Bitmap dstbmp = new(destW, destH, PixelFormat.Format32bppArgb);
        BitmapData dstData = dstbmp.LockBits(
               new Rectangle(Point.Empty, dstbmp.Size), ImageLockMode.WriteOnly,
               PixelFormat.Format32bppArgb);

        //どれくらい拡大したかを表す値
        float wf = ((float)srcW / destW);
        // Source pixels per destination pixel: with 200 source columns and destW 100, wf is 2.
        float hf = ((float)srcH / destH);

        //縮小のリサンプリング時にフィルタのサイズを調整する用
        float f = (float)zoomRatio;
        // When shrinking, distances are divided by 1/zoom, which stretches the kernel over the
        // wider source footprint; at zoom 0.5, distances are halved. Enlarging keeps the kernel at
        // its normal width.
        float kernelScale = (f < 1) ? 1 / f : 1;

        // まず、入力データを水平方向にリサンプリングして
        // 一時配列に格納し、その後垂直方向にリサンプリングして
        // 出力データにセットする。
        // この方法だと、引き伸ばし・縮小時に入力データに
        // ループなしでアクセスできる。

        // 水平方向にリサンプリングして一時配列に格納
        float[] temp = new float[srcH * destW * 4];

        // Each iteration writes only its own row's destW*4 range of temp, so the rows run in
        // parallel without locking. The += accumulation relies on temp starting zeroed.
        Parallel.For(0, srcH, (y) =>
        {
            int srcOffset = y * bmpData.Stride;

            // 出力先の各ｘ座標に対してソースの座標を計算する
            for (int x = 0; x < destW; x++)
            {
                // Pixel centres are aligned: wf=2 and x=0 give 0.5, so the Spline36 taps run from
                // floor(-2.5)=-3 to floor(4.5)=4.
                float src_xf = (x + 0.5f) * wf - 0.5f;
                int ix = (int)Math.Floor(src_xf);
                float sum = 0;
                int startSx = (int)(Math.Floor(src_xf - sampleRange + 1));
                int endSx = (int)(Math.Floor(src_xf + sampleRange));
                int tmpidx = (y * destW + x) << 2;
                for (int sx = startSx; sx <= endSx; sx++)
                {
                    // The arguments (srcW-1, 0, sx) compute max(0, min(sx, srcW-1)), which still
                    // clamps sx into the row; with srcW=100, sx=-3 reads column 0 and sx=101 reads
                    // column 99.
                    int ssx = (int)(Clamp(srcW - 1, 0, sx));

                    float weight = CalculateWeight(
                            (src_xf - sx) / kernelScale, sampleRange, interporate);
                    // Near-zero weights are skipped; dividing by their sum afterwards renormalizes
                    // the kept weights to 1.
                    if (Math.Abs(weight) < 0.00000001f)
                        continue;

                    int srcidx = srcOffset + (ssx << 2);
                    temp[tmpidx] += srcPixcelData[srcidx] * weight; // Blue
                    temp[tmpidx + 1] += srcPixcelData[srcidx + 1] * weight; // Green
                    temp[tmpidx + 2] += srcPixcelData[srcidx + 2] * weight; // Red
                    temp[tmpidx + 3] += srcPixcelData[srcidx + 3] * weight; // Alpha
                    sum += weight;
                }
                if (sum != 0)
                {
                    temp[tmpidx] /= sum;
                    temp[tmpidx + 1] /= sum;
                    temp[tmpidx + 2] /= sum;
                    temp[tmpidx + 3] /= sum;
                }

            }//end of x

        });

        // 出力先の画像のバッファ
        // ピクセルフォーマットはInt32ARGB固定
        byte[] dstPix = new byte[dstData.Stride * destH];
        // 垂直方向にリサンプリング
        Parallel.For(0, destH, y =>
        {
            // 出力先の各ｙ座標に対してソースの座標を計算する
            float src_yf = (y + 0.5f) * hf - 0.5f;
            // Rows map the same way as columns did, with taps clamped to 0..srcH-1; each
            // destination row writes only its own stride range of dstPix.
            int iy = (int)Math.Floor(src_yf);
            int startSy = (int)Math.Floor(src_yf - sampleRange + 1);
            int endSy = (int)Math.Floor(src_yf + sampleRange);
            int dstOffset = y * dstData.Stride;
            for (int x = 0; x < destW; x++)
            {
                float sum = 0;
                float r = 0, g = 0, b = 0, a = 0;
                for (int sy = startSy; sy <= endSy; sy++)
                {
                    int ssy = Math.Max(0, Math.Min(srcH - 1, sy));

                    float weight = CalculateWeight(
                            (src_yf - sy) / kernelScale, sampleRange, interporate);
                    if (Math.Abs(weight) < 0.00000001f)
                    {
                        continue;
                    }

                    int tmpidx = (ssy * destW + x) << 2;
                    b += temp[tmpidx] * weight; // Blue
                    g += temp[tmpidx + 1] * weight; // Green
                    r += temp[tmpidx + 2] * weight; // Red
                    a += temp[tmpidx + 3] * weight; // Alpha
                    sum += weight;
                }
                var dstidx = dstOffset + (x << 2);
                if (sum != 0)
                {
                    // Adding 0.5 before the byte cast rounds to the nearest value, and the clamp
                    // absorbs overshoot from negative kernel lobes. A pixel whose weights sum to 0
                    // stays zero, which is transparent black.
                    dstPix[dstidx] = (byte)Clamp(b / sum + 0.5f, 0, 255);
                    dstPix[dstidx + 1] = (byte)Clamp(g / sum + 0.5f, 0, 255);
                    dstPix[dstidx + 2] = (byte)Clamp(r / sum + 0.5f, 0, 255);

                    dstPix[dstidx + 3] = (byte)Clamp(a / sum + 0.5f, 0, 255);
                }

            }


        });

        Marshal.Copy(dstPix, 0, dstData.Scan0, dstPix.Length);
        dstbmp.UnlockBits(dstData);

        return dstbmp;

    }

    /// <summary>
    /// 画像を指定したサイズにする。足りない部分は透明領域
    /// </summary>
    /// <param name="inBmp_"></param>
    /// <param name="size_"></param>
    /// <returns></returns>
    public static Image AddLetterBox(Image inBmp_, Size size_)
    {
        // Centres inBmp_ on a fully transparent canvas of size_; an image larger than size_ gets
        // negative offsets and is cropped evenly. Example: 100x50 into 160x120 is drawn at (30,
        // 35).
        Image outBmp = new Bitmap(size_.Width, size_.Height);
        Graphics g = Graphics.FromImage(outBmp);
        g.FillRectangle(Brushes.Transparent, new Rectangle(0, 0, outBmp.Width, outBmp.Height));
        g.DrawImage(
                inBmp_,
                (outBmp.Width - inBmp_.Width) / 2,
                (outBmp.Height - inBmp_.Height) / 2
                );
        g.Dispose();

        return outBmp;
    }

    /// <summary>
    /// 元のサイズに倍率を掛けたサイズを取得
    /// </summary>
    /// <param name="orgSize_"></param>
    /// <param name="zoomRatio_"></param>
    /// <returns></returns>
    public static Size GetScaledSize(Size orgSize_, double zoomRatio_) =>
        new Size((int)(orgSize_.Width * zoomRatio_), (int)(orgSize_.Height * zoomRatio_));
    /// <summary>
    /// 縦横比固定で、指定したサイズを最大として算出
    /// </summary>
    /// <param name="orgImgSize"></param>
    /// <param name="targetThumSize"></param>
    /// <returns></returns>
    public static Size GetScaledSize(Size orgImgSize, Size targetThumSize)
    {
        // The smaller fit ratio keeps the aspect ratio and may enlarge small images. Example:
        // 300x400 into 160x120 gives rw 0.533 and rh 0.3, so 90x120.
        var rw = (double)targetThumSize.Width / orgImgSize.Width;
        var rh = (double)targetThumSize.Height / orgImgSize.Height;
        double ratio = Math.Min(rw, rh);
        return new Size((int)(orgImgSize.Width * ratio), (int)(orgImgSize.Height * ratio));
    }

    /// <summary>
    /// Exif内部に格納されている画像から、Jpegサムネ画像を取得する
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static Image? GetInjectedJPG(string filePath)
    {
        //先頭1MB以内から検索して抽出できれば抽出して返す。抽出できなければnullを返す。
        try
        {
            using FileStream fsJpg = File.OpenRead(filePath);
            //StreamにしてGDIの形式検索に回す
            return GetInjectedJPG(fsJpg);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Scans for an SOI marker, then the next SOS, then the next EOI, and decodes the bytes from
    /// SOI through EOI. The search stops at 1 MB or the end of the stream, and the stream must be
    /// seekable.
    /// </summary>
    public static Image? GetInjectedJPG(Stream s)
    {
        //最初の1MB以内から読み取ろうとする
        long SEARCH_MAX = (long)(1 * Math.Pow(1024, 2));
        long searchLength = Math.Min(s.Length, SEARCH_MAX);

        // Keeps a window of the last pat.Length bytes; a hit from Finds.IndexOf gives the window's
        // stream offset plus that index, and -1 means the limit or the end came first.
        long findPattern(long startAddr, byte[] pat)
        {
            long address = -1;
            s.Seek(startAddr, SeekOrigin.Begin);
            var buf = new List<byte>();
            while (s.Position < searchLength && s.Position < s.Length)
            {
                var rb = s.ReadByte();
                if (rb == -1)
                {
                    address = -1;
                    break;
                }
                buf.Add((byte)rb);
                if (buf.Count > pat.Length)
                {
                    buf.RemoveAt(0);
                }
                if (buf.Count == pat.Length)
                {
                    var ind = Finds.IndexOf(buf, pat.ToList(), 0, -1);
                    if (ind >= 0)
                    {
                        address = s.Position - pat.Length + ind;
                        break;
                    }
                }
            }
            return address;
        }
        //Exif 暫定固定サイズ
        long exifSkipSize = 32;

        byte[] SOIPat = { 0xFF, 0xD8 }; //JpgSignature start
        byte[] SOS = { 0xFF, 0xDA };
        byte[] EOIPat = { 0xFF, 0xD9 }; //JpgSignature end

        long readSoiTop;
        // Starting 32 bytes in passes over a marker at the very start of the stream.
        if ((readSoiTop = findPattern(exifSkipSize, SOIPat)) == -1)
        {
            return null;
        }
        long readSosTop;
        if ((readSosTop = findPattern(readSoiTop, SOS)) == -1)
        {
            return null;
        }
        long readEoiTop;
        if ((readEoiTop = findPattern(readSosTop, EOIPat)) == -1)
        {
            return null;
        }
        // The length includes both EOI bytes: SOI at 100 and EOI at 5000 give 4902 bytes.
        byte[] buf = new byte[(readEoiTop - readSoiTop) + 2];
        s.Seek(readSoiTop, SeekOrigin.Begin);
        s.Read(buf, 0, buf.Length);
        MemoryStream jpgStream = new MemoryStream(buf);
        try
        {
            return Image.FromStream(jpgStream);
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// 画像データからExifのサムネイルを取得する
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static Image? GetExifThumbnail(string filePath)
    {
        try
        {
            using var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            return GetExifThumbnail(fs);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// The full image is decoded only to read its tags. The thumbnail bytes are decoded separately
    /// and rotated by the last Orientation value found, or 1 if none is present. Any failure,
    /// including an orientation missing from ConstC.ExifRotates, returns null.
    /// </summary>
    public static Image? GetExifThumbnail(Stream s)
    {
        try
        {
            using Image image = Image.FromStream(s);
            //Exifデータの存在確認 (0x501B: サムネイルのデータ)
            if (image.PropertyIdList.Where(d => d == 0x501B).Count() != 0)
            {
                int orientation = 1;
                //回転
                foreach (var item in image.PropertyItems.Where(d => d.Id == 0x0112))
                {
                    orientation = BitConverter.ToInt16(item.Value, 0);
                }


                var byteThumnail = image.GetPropertyItem(0x501B).Value;
                // サムネイルが使う間、ストリームは開いたままにする
                MemoryStream thmstream = new MemoryStream(byteThumnail);
                Image thmImage = Image.FromStream(thmstream);

                thmImage.RotateFlip(ConstC.ExifRotates[orientation]);

                // Orientations 5 and above are scaled to fit 160x120 and padded to exactly that
                // size.
                if (orientation >= 5)
                {
                    //これより大きい場合は横長画像なので余白調整する
                    //縦横比を保ったまま 160x120に収める
                    Size resizeSizeHorizontal = GetScaledSize(thmImage.Size, new Size(160, 120));
                    Image resizedImage = new Bitmap(thmImage, resizeSizeHorizontal);
                    return AddLetterBox(resizedImage, new Size(160, 120));
                }
                return thmImage;
            }
            return null;
        }
        catch (Exception)
        {
            return null;
        }
    }
    /// <summary>
    /// 指定したサイズのサムネイルを返す。
    /// </summary>
    /// <param name="org_"></param>
    /// <param name="thumbSize_"></param>
    /// <param name="thumErrorOccure">Exifサムネイルを抽出できなかった際の参照値</param>
    /// <returns></returns>
    public static Image GetThumbnail(Image org_, Size thumbSize_, ref bool thumErrorOccure)
    {
        // Once GetThumbnailImage throws, the ref flag stays true for the caller, and later calls
        // passing it skip straight to new Bitmap. The thumbnail is padded to exactly thumbSize_
        // and then disposed.
        Size thumSize = GetScaledSize(org_.Size, thumbSize_);
        Image? thumb;
        if (thumErrorOccure)
        {
            thumb = new Bitmap(org_, thumSize);
        }
        else
        {
            try
            {
                thumb = org_.GetThumbnailImage(thumSize.Width, thumSize.Height, null, IntPtr.Zero);
            }
            catch (Exception)
            {
                thumb = new Bitmap(org_, thumSize);
                thumErrorOccure = true;
            }
        }

        Image outThumb = AddLetterBox(thumb, new Size(thumbSize_.Width, thumbSize_.Height));
        //元画像は解放しない
        thumb.Dispose();
        return outThumb;
    }

    /// <summary>
    /// gifデータがフリーズする現象の改善を試みる
    /// </summary>
    /// <param name="in_"></param>
    /// <returns></returns>
    public static Image GetGifImage(Image in_)
    {
        // 返す画像が使う間、ストリームは開いたままにする
        var ms = new MemoryStream();
        // Re-encodes in_ as GIF into memory and decodes that copy; in_ is not disposed.
        in_.Save(ms, ImageFormat.Gif);
        return Image.FromStream(ms);
    }


    private static byte[] TrimBytes(double[] inBytes)
    {
        // Clamps to 0..255 and rounds half up: 254.6 gives 255 and -3 gives 0.
        byte[] outArray = new byte[inBytes.Length];
        for (int i = 0; i < inBytes.Length; i++)
        {
            double value = inBytes[i];
            if (value < 0)
            {
                value = 0;
            }
            else if (value > 255)
            {
                value = 255;
            }
            outArray[i] = (byte)(value + 0.5);
        }
        return outArray;
    }

    private static float CalculateWeight(
                        float d_, int n_, InterpolateModes interporate)
    {
        // d_ is a distance in source pixels. Spline36 is a piecewise cubic that gives 1 at 0, 0 at
        // 1 (the middle piece gives (-114+612-1038+540)/209 = 0), and 0 from 3 on. Every other
        // mode uses Lanczos, sinc(d)*sinc(d/n_), which is zero once |d| reaches n_.
        if (interporate == InterpolateModes.SPLINE36)
        {
            d_ = Math.Abs(d_);

            if (d_ < 1)
            {
                return (float)((((247.0 * d_ - 453) * d_ - 3) * d_ + 209) / 209);
            }
            else if (d_ < 2)
            {
                return (float)((((-114.0 * d_ + 612) * d_ - 1038) * d_ + 540) / 209);
            }
            else if (d_ < 3)
            {
                return (float)((((19.0 * d_ - 159) * d_ + 434) * d_ - 384) / 209);
            }

            return 0.0f;
        }
        else
        {
            if (Math.Abs(d_) < 1e-8)
            {
                return 1;
            }
            return (float)((Math.Abs(d_) < n_)
                            ? (SincFunction(d_) * SincFunction(d_ / n_))
                            : 0);
        }

    }
    private static float SincFunction(float x)
    {
        // Normalized sinc, sin(pi x)/(pi x), which returns 1 near 0 to avoid dividing by zero.
        if (Math.Abs(x) < 1e-8)
        {
            return 1;
        }
        float tmp = (float)(Math.PI * x);
        return (float)(Math.Sin(tmp) / tmp);
    }

    private static float Clamp(float value, float min, float max)
    {
        return Math.Max(min, Math.Min(max, value));
    }
}
