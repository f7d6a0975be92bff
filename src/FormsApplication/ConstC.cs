/*
 * Holds constants and tables shared across the viewer. AppDataPath is recomputed on every read
 * from the user's application data folder. OsdWindowBaseSize is the window size that OSD button
 * positions are stored against. The two enums give the file and zoom directions. ExifRotates maps
 * each Exif Orientation value from 1 to 8 to the RotateFlipType that turns the image upright, and
 * it has no entry for any other value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace FormsApplication
{
    /// <summary>
    /// 定数
    /// </summary>
    public static class ConstC
    {
        /// <summary>
        /// 設定ファイルの保存先（呼ばれるたびにユーザーのフォルダから求める）
        /// </summary>
        public static string AppDataPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IMGViewerSS");

        /// <summary>
        /// OSDボタンの位置の基準となるウィンドウサイズ
        /// </summary>
        public static readonly Size OsdWindowBaseSize = new Size(640, 360);

        public enum FileDirection
        {
            PREV,
            NEXT,
        }

        public enum ZoomDirection
        {
            zoomIn,
            zoomOut,
        }

        /// <summary>
        /// Exifの Orientation (1-8) から正立させる回転
        /// </summary>
        public static readonly Dictionary<int, RotateFlipType> ExifRotates = new Dictionary<int, RotateFlipType>
        {
            { 1, RotateFlipType.RotateNoneFlipNone },
            { 2, RotateFlipType.RotateNoneFlipX },
            { 3, RotateFlipType.Rotate180FlipNone },
            { 4, RotateFlipType.RotateNoneFlipY },
            { 5, RotateFlipType.Rotate90FlipX },
            { 6, RotateFlipType.Rotate90FlipNone },
            { 7, RotateFlipType.Rotate270FlipX },
            { 8, RotateFlipType.Rotate270FlipNone },
        };
    }
}
