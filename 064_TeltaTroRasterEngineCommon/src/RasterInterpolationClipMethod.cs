using System.ComponentModel;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Clipping method
    /// </summary>
    public enum RasterInterpolationClipMethod
    {
        /// <summary>
        /// Disable clipping
        /// </summary>
        [Description("None")]
        None=0,
        /// <summary>
        /// Clip near distance.
        /// </summary>
        [Description("Near")]
        Near=1,
        /// <summary>
        /// Clip near and far distances.
        /// </summary>
        [Description("NearFar")]
        NearFar=2,
        /// <summary>
        /// Clip to polygon. Local parameters control whether output cell are otuside or outside polygon.
        /// </summary>
        [Description("Polygon")]
        Polygon=3,

        // Members the raster dialogs (067) name; numbered after the ones above.
        BACK_PLANE = 4,
        Both = 5,
        CONVEX_HULL = 6,
        Low = 7
    }
}
