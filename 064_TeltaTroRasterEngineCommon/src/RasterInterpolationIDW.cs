/*
 * Holds inverse-distance-weighting settings: unit type, a search radius with sectors and
 * increment, a weighting model with taper, and the clip and smoothing objects. GetMarshalData
 * copies the search, weighting model and taper values flat into a RasterInterpolationIdwInternal,
 * while the sectors, clip and smoothing objects each build their own nested struct under their own
 * lock.
 */
using TeltaTro.RasterEngine.Interop.Data;

namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationIDW
    {
        public RasterInterpolationParameterType ParameterType { get; set; }
        public RasterInterpolationIDWSearchRadius Search { get; set; }
        public RasterInterpolationIDWWeightingModel WeightingModel { get; set; }
        public RasterInterpolationClip Clip { get; set; }
        public RasterInterpolationSmoothing Smoothing { get; set; }
        private readonly object _lockable = new object();
        public RasterInterpolationIDW()
        {
            ParameterType = new RasterInterpolationParameterType();
            Search = new RasterInterpolationIDWSearchRadius();
            WeightingModel = new RasterInterpolationIDWWeightingModel();
            Clip = new RasterInterpolationClip();
            Smoothing = new RasterInterpolationSmoothing();
        }

        /// <summary>
        /// Nested objects are kept by reference; neither they nor WeightingModel.Taper nor
        /// Search.Sectors may be null when GetMarshalData runs, or reading their properties throws
        /// NullReferenceException.
        /// </summary>
        public RasterInterpolationIDW(RasterInterpolationParameterType parameterType,
                                      RasterInterpolationIDWSearchRadius search,
                                      RasterInterpolationIDWWeightingModel model, RasterInterpolationClip clip,
                                      RasterInterpolationSmoothing smoothing)
        {
            ParameterType = parameterType;
            Search = search;
            WeightingModel = model;
            Clip = clip;
            Smoothing = smoothing;
        }
        internal RasterInterpolationIdwInternal GetMarshalData()
        {

            lock (_lockable)
            {
                // The taper has no marshal method, so Apply, From, To and Background arrive as
                // flat fields here. Search.Type is reduced to an elliptical flag, and Model is
                // sent as its numeric enum value.
                var clip = new RasterInterpolationIdwInternal()
                {
                    nParameterUnitCode = ParameterType.UnitCode,
                    nParameterUnitsType = (uint)ParameterType.UnitsType,
                    dRadiusX = Search.RadiusX,
                    dRadiusY = Search.RadiusY,
                    bElliptical = Search.Type == RasterInterpolationSearchType.Elliptical,
                    dOrientation = Search.Orientation,
                    nIncrement = Search.Increment,
                    nModel = (uint)WeightingModel.Model,
                    dPower = WeightingModel.Power,
                    dNugget = WeightingModel.Nugget,
                    dRange = WeightingModel.Range,
                    dScale = WeightingModel.Scale,
                    bTaper = WeightingModel.Taper.Apply,
                    dTaperFrom = WeightingModel.Taper.From,
                    dTaperTo = WeightingModel.Taper.To,
                    dTaperBackground = WeightingModel.Taper.Background,
                    cSectors = Search.Sectors.GetMarshalData(),
                    cClip = Clip.GetMarshalData(),
                    cSmoothing = Smoothing.GetMarshalData()
                };
                return clip;
            }
        }
    }
}
