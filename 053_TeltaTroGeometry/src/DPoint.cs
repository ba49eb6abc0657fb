using System;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// A point in user (floating-point) coordinates. The layout matches the engine's native
    /// DPOINT: two doubles, x then y (16 bytes).
    /// </summary>
    [Serializable]
    public struct DPoint
    {
        public double x;
        public double y;

        public DPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public static bool operator ==(DPoint a, DPoint b)
        {
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(DPoint a, DPoint b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is DPoint && this == (DPoint)obj;
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ (y.GetHashCode() * 31);
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", x, y);
        }
    }
}
