/*
 * Turns pointer movement into a list of four directions and converts such lists to and from arrow
 * text and digit strings. Start resets the list and reference point. Each Moving call measures
 * from the last point where the threshold was reached, classifies moves of at least Interval
 * pixels, and appends a direction only when it differs from the previous one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace FormsApplication
{
    /// <summary>
    /// マウスジェスチャーのストローク方向（値はテンキーの数字）
    /// </summary>
    public enum Direction
    {
        Up = 8,
        Down = 2,
        Left = 4,
        Right = 6,
    }

    /// <summary>
    /// マウスジェスチャーの記録。ポインタが Interval ピクセル以上動くたびに方向を判定し、
    /// 直前と違う方向ならストロークとして追加する。
    /// </summary>
    public class MouseGesture
    {
        private static readonly Dictionary<Direction, char> arrows = new Dictionary<Direction, char>
        {
            { Direction.Up, '↑' }, { Direction.Down, '↓' }, { Direction.Left, '←' }, { Direction.Right, '→' },
        };

        private Point? last;

        public List<Direction> Value { get; set; } = new List<Direction>();

        /// <summary>
        /// 方向を判定するまでの移動距離（ピクセル）
        /// </summary>
        public int Interval { get; set; } = 20;

        /// <summary>
        /// 記録を始める（起点は次に Moving へ渡される位置）
        /// </summary>
        public void Start()
        {
            Value = new List<Direction>();
            last = null;
        }

        public void Moving(Point screenPoint)
        {
            // The first point only sets the origin and yields no stroke.
            if (last == null) last = screenPoint;
            int dx = screenPoint.X - last.Value.X, dy = screenPoint.Y - last.Value.Y;
            // Comparing squared distances avoids a square root; with Interval 20, a move of
            // (12,16) gives exactly 400 and counts.
            if (dx * dx + dy * dy < Interval * Interval) return;

            // Equal horizontal and vertical movement counts as vertical, so (10,-10) becomes Up.
            var dir = Math.Abs(dx) > Math.Abs(dy) ? (dx > 0 ? Direction.Right : Direction.Left)
                                                  : (dy > 0 ? Direction.Down : Direction.Up);
            if (Value.Count == 0 || Value[Value.Count - 1] != dir) Value.Add(dir);
            last = screenPoint;
        }

        public void Set(List<Direction> dirs) => Value = new List<Direction>(dirs);

        public override string ToString() => string.Concat(Value.Select(d => arrows[d]));

        public List<Direction> FromString(string str) =>
            (str ?? "").Where(c => arrows.ContainsValue(c)).Select(c => arrows.First(a => a.Value == c).Key).ToList();

        public static string ToTenKeys(List<Direction> dirs) => string.Concat(dirs.Select(d => (int)d));

        public static List<Direction> FromTenkeys(string keys) =>
            (keys ?? "").Where(c => Enum.IsDefined(typeof(Direction), c - '0')).Select(c => (Direction)(c - '0')).ToList();
    }
}
