/*
 * Keeps a selection rectangle as two opposite corners, (U1,V1) and (U2,V2), in either order, and
 * derives its normalised location and size from them. Callers can find the corner nearest a point,
 * test whether a point lies strictly inside, shift the rectangle or reset it. The dragging flags
 * are only stored for them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace FormsApplication
{
    class RectRange
    {
        private bool isDragging;
        private bool rectDragMode;

        public int U1 { get; set; }

        public int U2 { get; set; }

        public int V1 { get; set; }

        public int V2 { get; set; }

        /// <summary>
        /// Min and Abs let either corner be the larger one; for example, U1=10 and U2=4 give X=4
        /// and Width=6.
        /// </summary>
        public int X { get { return Math.Min(U1, U2); } }

        public int Y { get { return Math.Min(V1, V2); } }

        public Point U1V1 { get { return new Point(U1, V1); } set { U1 = value.X; V1 = value.Y; } }

        public Point U2V1 { get { return new Point(U2, V1); } set { U2 = value.X; V1 = value.Y; } }

        public Point U1V2 { get { return new Point(U1, V2); } set { U1 = value.X; V2 = value.Y; } }

        public Point U2V2 { get { return new Point(U2, V2); } set { U2 = value.X; V2 = value.Y; } }

        public Point Location { get { return new Point(X, Y); } }

        public int Width { get { return Math.Abs(U1 - U2); } }

        public int Height { get { return Math.Abs(V1 - V2); } }

        public Size Size { get { return new Size(Width, Height); } }

        public bool IsZero { get { return ((Width == 0) || (Height == 0)); } }

        public bool IsDragging { get { return this.isDragging; } set { this.isDragging = value; } }

        public bool RectDragMode { get { return this.rectDragMode; } set { this.rectDragMode = value; } }

        public enum RECTPOINT
        {
            U1V1 = 0,
            U2V1 = 1,
            U1V2 = 2,
            U2V2 = 3,
        }

        public RectRange.RECTPOINT GetNearestPoint(Point pt_)
        {
            // These are squared distances in RECTPOINT order, and a tie goes to the earliest
            // corner because IndexOf returns the first minimum.
            var distances = new List<int> { GetEucridDistance(pt_, U1V1), GetEucridDistance(pt_, U2V1), GetEucridDistance(pt_, U1V2), GetEucridDistance(pt_, U2V2) };

            switch (distances.IndexOf(distances.Min()))
            {
                case 0: return RectRange.RECTPOINT.U1V1;
                case 1: return RectRange.RECTPOINT.U2V1;
                case 2: return RectRange.RECTPOINT.U1V2;
                case 3: return RectRange.RECTPOINT.U2V2;
                default: return RectRange.RECTPOINT.U1V1;
            }
        }

        public bool IsInRange(Point pt)
        {
            int maxU = Math.Max(U1, U2);
            int minU = Math.Min(U1, U2);
            int maxV = Math.Max(V1, V2);
            int minV = Math.Min(V1, V2);

            // The strict comparisons leave the edges outside, so with U running from 0 to 10, both
            // X=0 and X=10 return false.
            if ((minU < pt.X && pt.X < maxU) && (minV < pt.Y && pt.Y < maxV))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void ClearRange()
        {
            // Setting both opposite corners zeroes all four coordinates, so IsZero becomes true,
            // while RectDragMode keeps its value.
            U1V1 = new Point(0, 0);
            U2V2 = new Point(0, 0);
            IsDragging = false;
        }

        public RectRange MoveRect(int x, int y)
        {
            // Both corners shift by the same offset, so Width and Height stay unchanged.
            U1V1 = new Point(U1 + x, V1 + y);
            U2V2 = new Point(U2 + x, V2 + y);

            return this;
        }

        private int GetEucridDistance(Point pt1, Point pt2)
        {
            // No square root is taken because callers only compare the results; for example, (3,4)
            // against (0,0) gives 25.
            return (int)Math.Pow((pt1.X - pt2.X), 2) + (int)Math.Pow((pt1.Y - pt2.Y), 2);
        }
    }
}
