/*
 * Holds triangulation interpolation settings: unit type, a triangulation parameters object, and
 * the clip and smoothing objects. GetMarshalData copies the unit values and both triangulation
 * values into a RasterInterpolationTriangulationInternal, then nests the clip and smoothing
 * structs built by those objects.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationTriangulation
    {
        public RasterInterpolationParameterType ParameterType { get; set; }
        public RasterInterpolationTriangulationParameters Triangulation { get; set; }
        public RasterInterpolationClip Clip { get; set; }
        public RasterInterpolationSmoothing Smoothing { get; set; }
        private readonly object _lockable = new object();
        /// <summary>
        /// Defaults: cell units, patch multiplier 3, long-triangle value 100, and default clip and
        /// smoothing.
        /// </summary>
        public RasterInterpolationTriangulation()
        {
            ParameterType = new RasterInterpolationParameterType();
            Triangulation = new RasterInterpolationTriangulationParameters();
            Clip = new RasterInterpolationClip();
            Smoothing = new RasterInterpolationSmoothing();
        }

        public RasterInterpolationTriangulation(RasterInterpolationParameterType parameterType, RasterInterpolationTriangulationParameters triangulation,
                                                RasterInterpolationClip clip, RasterInterpolationSmoothing smoothing)
        {
            ParameterType = parameterType;
            Triangulation = triangulation;
            Clip = clip;
            Smoothing = smoothing;
        }
        internal RasterInterpolationTriangulationInternal GetMarshalData()
        {

            lock (_lockable)
            {

                // PatchMultiplier is narrowed from uint to byte; in the default unchecked context
                // only values up to 255 arrive unchanged, e.g. 300 arrives as 44. Triangulation
                // must be non-null, since its properties are read directly.
                var clip = new RasterInterpolationTriangulationInternal()
                {
                    nParameterUnitCode = ParameterType.UnitCode,
                    nParameterUnitsType = (uint)ParameterType.UnitsType,
                    nPatchMultiplier = (byte)Triangulation.PatchMultiplier,
                    dLongTriangle = Triangulation.LongTriangle,
                    cClip = Clip.GetMarshalData(),
                    cSmoothing = Smoothing.GetMarshalData()
                };
                return clip;

            }
        }
    }
}
