using System;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// A closed range of doubles, such as the Z or M values of a geometry.
    /// </summary>
    [Serializable]
    public struct DRange
    {
        public double min;
        public double max;

        public DRange(double min, double max)
        {
            this.min = min;
            this.max = max;
        }
    }
}
