/*
 * Holds minimum-curvature interpolation settings: unit type, iteration intensity, percent change,
 * spline tension, a stamping method, a radius and range, and the clip and smoothing objects.
 * GetMarshalData flattens them into a RasterInterpolationMinimumCurvatureInternal, sending enum
 * settings as numbers and Radius and Range as the native IDW radius and range values.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationMinimumCurvature
    {
        /// <summary>
        /// A public field, not a property; the eight-argument constructor does not take it and sets
        /// it to 0.0.
        /// </summary>
        public double SplineTension;

        public RasterInterpolationParameterType ParameterType { get; set; }
        public RasterInterpolationIterationIntensity Iterations { get; set; }
        public double PercentChange { get; set; }
        public RasterInterpolationMinimumCurvatureStampingMethod StampMethod { get; set; }
        public double Radius { get; set; }
        public double Range { get; set; }
        public RasterInterpolationClip Clip { get; set; }
        public RasterInterpolationSmoothing Smoothing { get; set; }

        private readonly object _lockable = new object();
        /// <summary>
        /// Defaults: minimum iteration intensity, percent change 0, tension 0, the
        /// AverageLastInWeighted stamping method, radius 1, range 0, and default clip and
        /// smoothing.
        /// </summary>
        public RasterInterpolationMinimumCurvature()
        {
            ParameterType = new RasterInterpolationParameterType();
            Iterations = RasterInterpolationIterationIntensity.Minimum;
            PercentChange = 0.0;
            SplineTension = 0.0;
            StampMethod = RasterInterpolationMinimumCurvatureStampingMethod.AverageLastInWeighted;
            Radius = 1.0;
            Range = 0.0;
            Clip = new RasterInterpolationClip();
            Smoothing = new RasterInterpolationSmoothing();
        }

        /// <summary>
        /// Same as the nine-argument constructor with tension fixed at 0.0; nested objects are
        /// stored by reference.
        /// </summary>
        public RasterInterpolationMinimumCurvature(RasterInterpolationParameterType parameterType,
                                                   RasterInterpolationIterationIntensity iterations, double percentChange,
                                                   RasterInterpolationMinimumCurvatureStampingMethod stampMethod, double radius,
                                                   double range, RasterInterpolationClip clip, RasterInterpolationSmoothing smoothing)
        {
            ParameterType = parameterType;
            Iterations = iterations;
            PercentChange = percentChange;
            SplineTension = 0.0;
            StampMethod = stampMethod;
            Radius = radius;
            Range = range;
            Clip = clip;
            Smoothing = smoothing;
        }

        /// <summary>
        /// Takes the tension explicitly, between percentChange and stampMethod; both are doubles,
        /// so swapping those two arguments still compiles and sends each value to the other field.
        /// </summary>
        public RasterInterpolationMinimumCurvature(RasterInterpolationParameterType parameterType,
                                                   RasterInterpolationIterationIntensity iterations, double percentChange,
                                                   double splineTension, RasterInterpolationMinimumCurvatureStampingMethod stampMethod,
                                                   double radius,
                                                   double range, RasterInterpolationClip clip, RasterInterpolationSmoothing smoothing)
        {
            ParameterType = parameterType;
            Iterations = iterations;
            PercentChange = percentChange;
            SplineTension = splineTension;
            StampMethod = stampMethod;
            Radius = radius;
            Range = range;
            Clip = clip;
            Smoothing = smoothing;
        }

        internal RasterInterpolationMinimumCurvatureInternal GetMarshalData()
        {
            lock (_lockable)
            {
                // Iterations and StampMethod are cast to uint, SplineTension goes to dTension, and
                // Radius and Range go to dIDWRadius and dIDWRange. ParameterType, Clip and
                // Smoothing must be non-null, and the last two take their own locks while this one
                // is held.
                var clip = new RasterInterpolationMinimumCurvatureInternal()
                {
                    nParameterUnitCode = ParameterType.UnitCode,
                    nParameterUnitsType = (uint)ParameterType.UnitsType,
                    nIterations = (uint)Iterations,
                    dPercentChange = PercentChange,
                    dTension = SplineTension,
                    nStampMethod = (uint)StampMethod,
                    dIDWRadius = Radius,
                    dIDWRange = Range,
                    cClip = Clip.GetMarshalData(),
                    cSmoothing = Smoothing.GetMarshalData()
                };
                return clip;
            }
        }
    }
}
