/*
 * Carries distance interpolation settings (unit type, search radius, clip and smoothing) and
 * flattens them into a RasterInterpolationDistanceInternal for the native engine. The
 * parameterless constructor takes each nested default from that class's own parameterless
 * constructor.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationDistance
    {
        public RasterInterpolationParameterType ParameterType { get; set; }
        public RasterInterpolationSearchRadius Search { get; set; }
        public RasterInterpolationClip Clip { get; set; }
        public RasterInterpolationSmoothing Smoothing { get; set; }
        private readonly object _lockable = new object();
        public RasterInterpolationDistance()
        {
            ParameterType = new RasterInterpolationParameterType();
            Search = new RasterInterpolationSearchRadius();
            Clip = new RasterInterpolationClip();
            Smoothing = new RasterInterpolationSmoothing();
        }

        /// <summary>
        /// The nested objects are kept by reference, not copied, so edits made to them later appear
        /// in the next GetMarshalData result; none may be null at that point.
        /// </summary>
        public RasterInterpolationDistance(RasterInterpolationParameterType parameterType,
                                           RasterInterpolationSearchRadius search, RasterInterpolationClip clip,
                                           RasterInterpolationSmoothing smoothing)
        {
            ParameterType = parameterType;
            Search = search;
            Clip = clip;
            Smoothing = smoothing;
        }
        internal RasterInterpolationDistanceInternal GetMarshalData()
        {

            lock (_lockable)
            {

                // Search.Type becomes only an elliptical flag; Clip and Smoothing each marshal
                // under their own locks while this object's lock is held.
                var clip = new RasterInterpolationDistanceInternal()
                {
                    nParameterUnitCode = ParameterType.UnitCode,
                    nParameterUnitsType = (uint)ParameterType.UnitsType,
                    dRadiusX = Search.RadiusX,
                    dRadiusY = Search.RadiusY,
                    bElliptical = Search.Type == RasterInterpolationSearchType.Elliptical,
                    dOrientation = Search.Orientation,
                    cClip = Clip.GetMarshalData(),
                    cSmoothing = Smoothing.GetMarshalData()
                };
                return clip;
            }
        }
    }
}
