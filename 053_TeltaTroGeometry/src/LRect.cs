using System;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// A rectangle in the engine's integer system or client coordinates (the native LRECT: four
    /// 32-bit ints x1, y1, x2, y2).
    /// </summary>
    [Serializable]
    public struct LRect
    {
        public int x1;
        public int y1;
        public int x2;
        public int y2;

        public LRect(int x1, int y1, int x2, int y2)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
        }

        /// <summary>
        /// From a client-area rectangle: x1, y1, x2, y2 are its Left, Top, Right and Bottom.
        /// </summary>
        public LRect(System.Drawing.Rectangle rectangle)
        {
            this.x1 = rectangle.Left;
            this.y1 = rectangle.Top;
            this.x2 = rectangle.Right;
            this.y2 = rectangle.Bottom;
        }

        public int Width()
        {
            return x2 - x1;
        }

        public int Height()
        {
            return y2 - y1;
        }

        public LPoint Center()
        {
            return new LPoint((int)(((long)x1 + x2) / 2), (int)(((long)y1 + y2) / 2));
        }

        /// <summary>
        /// Makes the rectangle empty for merging: the first merged rectangle or point becomes its value.
        /// </summary>
        public void InitRectForMerging()
        {
            x1 = y1 = int.MaxValue;
            x2 = y2 = int.MinValue;
        }

        public void MergeRects(LRect other)
        {
            x1 = Math.Min(x1, other.x1);
            y1 = Math.Min(y1, other.y1);
            x2 = Math.Max(x2, other.x2);
            y2 = Math.Max(y2, other.y2);
        }

        public void MergeRectWithPoint(LPoint point)
        {
            x1 = Math.Min(x1, point.x);
            y1 = Math.Min(y1, point.y);
            x2 = Math.Max(x2, point.x);
            y2 = Math.Max(y2, point.y);
        }

        public static bool operator ==(LRect a, LRect b)
        {
            return a.x1 == b.x1 && a.y1 == b.y1 && a.x2 == b.x2 && a.y2 == b.y2;
        }

        public static bool operator !=(LRect a, LRect b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is LRect && this == (LRect)obj;
        }

        public override int GetHashCode()
        {
            return x1 ^ (y1 * 7) ^ (x2 * 31) ^ (y2 * 127);
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", x1, y1, x2, y2);
        }
    }
}
