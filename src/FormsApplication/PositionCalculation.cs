/*
 * Pure helpers that turn a rotation state by a quarter turn and place an image of a given size on
 * a screen at one of nine anchor points.
 */
using System.Drawing;

namespace FormsApplication
{
    /// <summary>
    /// 回転状態と画面上の配置の計算
    /// </summary>
    public static class PositionCalculation
    {
        /// <summary>
        /// 回転方向
        /// </summary>
        public enum RotateDirection
        {
            Left,
            Right,
        }

        /// <summary>
        /// 画面上の画像の位置
        /// </summary>
        public enum Positions
        {
            Center,
            TopLeft,
            Top,
            TopRight,
            Left,
            Right,
            BottomLeft,
            Bottom,
            BottomRight,
        }

        /// <summary>
        /// Quarter turns in clockwise order, so one step forward is a right turn.
        /// </summary>
        private static readonly RotateFlipType[] rotates =
        {
            RotateFlipType.RotateNoneFlipNone, RotateFlipType.Rotate90FlipNone,
            RotateFlipType.Rotate180FlipNone, RotateFlipType.Rotate270FlipNone,
        };

        /// <summary>
        /// 現在の回転状態から指定方向に90度回した回転状態を得る
        /// </summary>
        public static void ChangeRotateState(RotateDirection direction, RotateFlipType current, out RotateFlipType next)
        {
            int index = System.Array.IndexOf(rotates, current);
            // A state not in the table, such as a flipped one, is treated as unrotated.
            if (index < 0) index = 0;
            // Adding 3 is one step back modulo 4: Rotate90FlipNone turned Left gives index 4,
            // which wraps to RotateNoneFlipNone.
            index += (direction == RotateDirection.Right) ? 1 : 3;
            next = rotates[index % 4];
        }

        /// <summary>
        /// 画面上の画像の左端のX座標
        /// </summary>
        public static int H_Align(Positions pos, Size screen, Size image)
        {
            switch (pos)
            {
                case Positions.TopLeft:
                case Positions.Left:
                case Positions.BottomLeft:
                    return 0;
                case Positions.TopRight:
                case Positions.Right:
                case Positions.BottomRight:
                    return screen.Width - image.Width;
                default:
                    // Integer division truncates: a screen 1920 wide and an image 1281 wide give
                    // 319; an image wider than the screen gives a negative offset, e.g. 2000 wide
                    // gives -40.
                    return (screen.Width - image.Width) / 2;
            }
        }

        /// <summary>
        /// 画面上の画像の上端のY座標
        /// </summary>
        public static int V_Align(Positions pos, Size screen, Size image)
        {
            switch (pos)
            {
                case Positions.TopLeft:
                case Positions.Top:
                case Positions.TopRight:
                    return 0;
                case Positions.BottomLeft:
                case Positions.Bottom:
                case Positions.BottomRight:
                    return screen.Height - image.Height;
                default:
                    // Center, Left and Right all land here and are centered vertically.
                    return (screen.Height - image.Height) / 2;
            }
        }
    }
}
