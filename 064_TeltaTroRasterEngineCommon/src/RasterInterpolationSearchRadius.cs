/*
 * Describes the search shape used by the density and distance classes, which read RadiusX, RadiusY
 * and Orientation and test whether Type is Elliptical when marshalling. It matches the IDW search
 * radius without the sectors and increment.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationSearchRadius
    {
        public RasterInterpolationSearchType Type { get; set; }
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
        public double Orientation { get; set; }
        public RasterInterpolationSearchRadius()
        {
            RadiusX = 4;
            RadiusY = 4;
            Type = RasterInterpolationSearchType.Spherical;
            Orientation = 0.0;
        }

        public RasterInterpolationSearchRadius(double radiusX, double radiusY, RasterInterpolationSearchType searchType,
                                               double orientation)
        {
            RadiusX = radiusX;
            RadiusY = radiusY;
            Type = searchType;
            Orientation = orientation;
        }
        /// <summary>
        /// One radius fills both axes with a spherical shape, e.g. 5 gives 5 by 5 and orientation
        /// 0.
        /// </summary>
        public RasterInterpolationSearchRadius(double radius)
        {
            RadiusX = radius;
            RadiusY = radius;
            Type = RasterInterpolationSearchType.Spherical;
            Orientation = 0.0;
        }

        /// <summary>
        /// Fixes the shape as Elliptical, so the enclosing class sends its elliptical flag as true.
        /// </summary>
        public RasterInterpolationSearchRadius(double radiusX, double radiusY, double orientation)
        {
            RadiusX = radiusX;
            RadiusY = radiusY;
            Type = RasterInterpolationSearchType.Elliptical;
            Orientation = orientation;
        }
    }
}
