using System;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// A rectangle in user (floating-point) coordinates, held as two corners (x1, y1) and (x2, y2).
    /// The layout matches the engine's native DRECT (four doubles).
    /// </summary>
    [Serializable]
    public struct DRect
    {
        public double x1;
        public double y1;
        public double x2;
        public double y2;

        public DRect(double x1, double y1, double x2, double y2)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
        }

        public DRect(DPoint p1, DPoint p2) : this(p1.x, p1.y, p2.x, p2.y)
        {
        }

        public double Width()
        {
            return x2 - x1;
        }

        public double Height()
        {
            return y2 - y1;
        }

        public DPoint Center()
        {
            return new DPoint((x1 + x2) / 2, (y1 + y2) / 2);
        }

        /// <summary>
        /// Orders the corners so that x1 &lt;= x2 and y1 &lt;= y2.
        /// </summary>
        public void Sort()
        {
            if (x1 > x2) { double t = x1; x1 = x2; x2 = t; }
            if (y1 > y2) { double t = y1; y1 = y2; y2 = t; }
        }

        /// <summary>
        /// Makes the rectangle empty for merging: the first merged rectangle becomes its value.
        /// </summary>
        public void InitForMerging()
        {
            x1 = y1 = double.MaxValue;
            x2 = y2 = -double.MaxValue;
        }

        /// <summary>
        /// Grows this rectangle to hold the other one (both sorted).
        /// </summary>
        public void MergeRects(DRect other)
        {
            x1 = Math.Min(x1, other.x1);
            y1 = Math.Min(y1, other.y1);
            x2 = Math.Max(x2, other.x2);
            y2 = Math.Max(y2, other.y2);
        }

        /// <summary>
        /// The four corners: (x1,y1), (x1,y2), (x2,y2), (x2,y1). Corners 0-3 share y (a width),
        /// corners 0-1 share x (a height).
        /// </summary>
        public DPoint[] Corners()
        {
            DPoint[] pts = new DPoint[4];
            GetCornersOfRect(pts);
            return pts;
        }

        /// <summary>
        /// Writes the four corners, in the order of <see cref="Corners"/>, into the first four
        /// elements of points.
        /// </summary>
        public void GetCornersOfRect(DPoint[] points)
        {
            points[0] = new DPoint(x1, y1);
            points[1] = new DPoint(x1, y2);
            points[2] = new DPoint(x2, y2);
            points[3] = new DPoint(x2, y1);
        }

        /// <summary>
        /// The two points that define the rectangle: (x1, y1) and (x2, y2).
        /// </summary>
        public DPoint[] DefiningPoints()
        {
            return new DPoint[] { new DPoint(x1, y1), new DPoint(x2, y2) };
        }

        public static bool operator ==(DRect a, DRect b)
        {
            return a.x1 == b.x1 && a.y1 == b.y1 && a.x2 == b.x2 && a.y2 == b.y2;
        }

        public static bool operator !=(DRect a, DRect b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is DRect && this == (DRect)obj;
        }

        public override int GetHashCode()
        {
            return x1.GetHashCode() ^ (y1.GetHashCode() * 7) ^ (x2.GetHashCode() * 31) ^ (y2.GetHashCode() * 127);
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", x1, y1, x2, y2);
        }
    }
}
