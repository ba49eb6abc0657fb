/*
 * Gathers kernel-density interpolation settings: unit type, search radius, kernel, bias and
 * normalise flags, plus nested clip, smoothing and optional sharpening objects. GetMarshalData
 * flattens the unit and search fields into a RasterInterpolationDensityInternal and asks the clip
 * and smoothing objects to marshal themselves.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationDensity
    {
        public RasterInterpolationParameterType ParameterType { get; set; }
        public RasterInterpolationSearchRadius Search { get; set; }
        public RasterInterpolationDensityKernel Kernel { get; set; }
        public bool BiasByInput { get; set; }
        public bool Normalise { get; set; }
        public RasterInterpolationClip Clip { get; set; }
        public RasterInterpolationSmoothing Smoothing { get; set; }
        /// <summary>
        /// Left null by the parameterless constructor; only the parameterized constructor creates
        /// it, and only for the SharpenedGaussian kernel, unless a caller assigns it.
        /// </summary>
        public GaussianSharpeningLevel SharpeningLevel { get; set; }
        private readonly object _lockable = new object();
        public RasterInterpolationDensity()
        {
            ParameterType = new RasterInterpolationParameterType();
            Search = new RasterInterpolationSearchRadius();
            Kernel = RasterInterpolationDensityKernel.Epanechnikov;
            BiasByInput = false;
            Normalise = false;
            Clip = new RasterInterpolationClip();
            Smoothing = new RasterInterpolationSmoothing();
        }
        /// <summary>
        /// Arguments are stored by reference, so later changes to the nested objects are seen by
        /// the next marshal; ParameterType, Search, Clip and Smoothing must be non-null by then.
        /// </summary>
        public RasterInterpolationDensity(RasterInterpolationParameterType parameterType,
                                          RasterInterpolationSearchRadius search, RasterInterpolationDensityKernel kernel,
                                          bool normalise, bool biasByInput, RasterInterpolationClip clip,
                                          RasterInterpolationSmoothing smoothing)
        {
            ParameterType = parameterType;
            Search = search;
            Kernel = kernel;
            // Only the sharpened Gaussian kernel gets a sharpening object, starting at 1.0, its
            // no-effect value.
            if (kernel == RasterInterpolationDensityKernel.SharpenedGaussian)
            {
                SharpeningLevel = new GaussianSharpeningLevel();
            }

            Normalise = normalise;
            BiasByInput = biasByInput;
            Clip = clip;
            Smoothing = smoothing;
        }
        internal RasterInterpolationDensityInternal GetMarshalData()
        {
            lock (_lockable)
            {

                // Search.Type collapses to a flag that is true only for Elliptical. A null
                // SharpeningLevel is sent as 1.0, and its Value getter already swaps an
                // out-of-range value for 1.0, e.g. 25 with the default limits of 1 to 20 goes out
                // as 1.0.
                var clip = new RasterInterpolationDensityInternal()
                {
                    nParameterUnitCode = ParameterType.UnitCode,
                    nParameterUnitsType = (uint)ParameterType.UnitsType,
                    dRadiusX = Search.RadiusX,
                    dRadiusY = Search.RadiusY,
                    bElliptical = Search.Type == RasterInterpolationSearchType.Elliptical,
                    dOrientation = Search.Orientation,
                    nKernel = (int)Kernel,

                    bBiasByInput = BiasByInput,
                    bNormalise = Normalise,
                    cClip = Clip.GetMarshalData(),
                    GaussianSharpeningLevel = SharpeningLevel?.Value ?? 1.0,
                    cSmoothing = Smoothing.GetMarshalData()
                };
                return clip;

            }
        }
    }
}
