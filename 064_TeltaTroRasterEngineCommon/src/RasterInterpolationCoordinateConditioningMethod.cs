using System.ComponentModel;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// RasterInterpolationCoordinateConditioningMethod
    /// </summary>
    public enum RasterInterpolationCoordinateConditioningMethod
    {
        /// <summary>
        /// None
        /// </summary>
        [Description("Clipping_None")]
        None = 0, // None
        /// <summary>
        /// Rectangle
        /// </summary>
        [Description("Rectangle")]
        Rectangle = 1, 
        /// <summary>
        /// Polygon
        /// </summary>
        [Description("Polygon")]
        Polygon = 2
    }
}
