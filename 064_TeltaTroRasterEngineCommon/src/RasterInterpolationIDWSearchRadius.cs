/*
 * Describes the IDW search neighbourhood: shape, radii, orientation, a point increment and a
 * sectors object, which RasterInterpolationIDW reads property by property when marshalling. The
 * constructors differ in how the shape is set: given explicitly, forced spherical with one radius
 * for both axes, or forced elliptical.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationIDWSearchRadius
    {
        public RasterInterpolationSearchType Type { get; set; }
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
        public double Orientation { get; set; }
        public RasterInterpolationIDWSectors Sectors { get; set; }
        public uint Increment { get; set; }
        /// <summary>
        /// Defaults: spherical with radius 4 on both axes, no rotation, increment 1 and default
        /// sectors (not applied, 4 sectors).
        /// </summary>
        public RasterInterpolationIDWSearchRadius()
        {
            RadiusX = 4;
            RadiusY = 4;
            Type = RasterInterpolationSearchType.Spherical;
            Orientation = 0.0;
            Sectors = new RasterInterpolationIDWSectors();
            Increment = 1;
        }

        public RasterInterpolationIDWSearchRadius(double radiusX, double radiusY, RasterInterpolationSearchType searchType,
                                                  double orientation, uint increment,
                                                  RasterInterpolationIDWSectors sectors)
        {
            RadiusX = radiusX;
            RadiusY = radiusY;
            Type = searchType;
            Orientation = orientation;
            Sectors = sectors;
            Increment = increment;
        }

        /// <summary>
        /// One radius fills both axes, e.g. 7 gives 7 by 7, with a spherical shape and orientation
        /// 0.
        /// </summary>
        public RasterInterpolationIDWSearchRadius(double radius, uint increment, RasterInterpolationIDWSectors sectors)
        {
            RadiusX = radius;
            RadiusY = radius;
            Type = RasterInterpolationSearchType.Spherical;
            Orientation = 0.0;
            Sectors = sectors;
            Increment = increment;
        }

        /// <summary>
        /// The shape is fixed to Elliptical, so RasterInterpolationIDW sends its elliptical flag as
        /// true.
        /// </summary>
        public RasterInterpolationIDWSearchRadius(double radiusX, double radiusY, double orientation, uint increment,
                                                  RasterInterpolationIDWSectors sectors)
        {
            RadiusX = radiusX;
            RadiusY = radiusY;
            Type = RasterInterpolationSearchType.Elliptical;
            Orientation = orientation;
            Sectors = sectors;
            Increment = increment;
        }
    }
}
