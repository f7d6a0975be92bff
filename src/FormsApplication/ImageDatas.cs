using System.Drawing;

namespace FormsApplication
{
    /// <summary>
    /// 表示している画像 (左右の2枚とその表示用の拡大画像)
    /// </summary>
    public class ImageDatas
    {
        /// <summary>
        /// 読み込んだ元画像 [0]:左 [1]:右
        /// </summary>
        public Image[] NativeImage { get; set; } = new Image[2];
        /// <summary>
        /// 読み込んだ画像のリスト内の番号 [0]:左 [1]:右 (無いときは-1)
        /// </summary>
        public int[] LoadNumber { get; set; } = new int[] { -1, -1 };
        /// <summary>
        /// 表示用に連結・拡大縮小した画像
        /// </summary>
        public Image ZoomedImage { get; set; }
    }

    /// <summary>
    /// 2枚表示の時の表示位置
    /// </summary>
    public enum Dests
    {
        LEFT = 0,
        RIGHT = 1,
    }

    /// <summary>
    /// リストを再読み込みするデリゲート
    /// </summary>
    public delegate void D_updateList(string path, string target);

    public static class Util
    {
        /// <summary>
        /// 横長の画像が含まれていればtrue
        /// </summary>
        public static bool IncludeLandScape(Image[] images)
        {
            foreach (var image in images)
            {
                if (image != null && image.Width > image.Height) return true;
            }
            return false;
        }
    }
}
