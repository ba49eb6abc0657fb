using System;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// A point in the engine's integer system coordinates (the native LPOINT: two 32-bit ints).
    /// </summary>
    [Serializable]
    public struct LPoint
    {
        public int x;
        public int y;

        public LPoint(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// From floating-point coordinates (screen points, zero): each is converted to int as a C cast
        /// does, dropping the fraction.
        /// </summary>
        public LPoint(double x, double y)
        {
            this.x = (int)x;
            this.y = (int)y;
        }

        public static bool operator ==(LPoint a, LPoint b)
        {
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(LPoint a, LPoint b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is LPoint && this == (LPoint)obj;
        }

        public override int GetHashCode()
        {
            return x ^ (y * 31);
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", x, y);
        }
    }
}
