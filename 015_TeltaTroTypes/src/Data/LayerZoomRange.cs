/*
 * Serializable zoom range with a distance unit. Invalid bounds are ignored rather than rejected,
 * which leaves the property defaults of 0 for MinZoom and 100 for MaxZoom.
 */
using System;

namespace TeltaTro.Types.Data
{
    [Serializable]
    [MapBasicExclude]
    public class LayerZoomRange
    {
        public LayerZoomRange(double minZoom = 0d, double maxZoom = 100000d, DistanceUnit unit = DistanceUnit.none)
        {
            Unit = unit;
            // NaN or negative minZoom leaves MinZoom at 0.
            if (!Double.IsNaN(minZoom) && minZoom >= 0)
            {
                MinZoom = minZoom;
            }

            // MaxZoom must be positive and above the accepted MinZoom; e.g. (5, 3) keeps MinZoom 5
            // and leaves MaxZoom at 100.
            if (!Double.IsNaN(maxZoom) && maxZoom > 0 && maxZoom > MinZoom)
            {
                MaxZoom = maxZoom;
            }
        }

        public DistanceUnit Unit { get; }

        public double MinZoom { get; } = 0d;

        public double MaxZoom { get; } = 100d;

        public override string ToString()
        {
            return string.Format("{0} - {1} {2}", MinZoom, MaxZoom, Unit.GetDescription());
        }
    }
}
