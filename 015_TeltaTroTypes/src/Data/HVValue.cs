/*
 * Serializable pair of horizontal and vertical doubles, both 0 by default, which only code in the
 * same assembly can change after construction.
 */
using System;

namespace TeltaTro.Types.Data
{
    [Serializable]
    [MapBasicExclude]
    public class HVValue
    {
        public HVValue(double horizontal=0.0, double vertical=0.0)
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }
        public double Horizontal { get; internal set; }

        public double Vertical { get; internal set; }
    }
}
