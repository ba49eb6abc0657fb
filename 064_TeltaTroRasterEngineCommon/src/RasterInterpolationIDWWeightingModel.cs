/*
 * Groups the IDW weighting parameters: model, power, nugget, range, scale and a taper object.
 * RasterInterpolationIDW reads each property directly when marshalling, so this class has no lock
 * or marshal method.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationIDWWeightingModel
    {
        public RasterInterpolationIDWModel Model { get; set; }
        public double Power { get; set; }
        public double Nugget { get; set; }
        public double Range { get; set; }
        public double Scale { get; set; }
        public RasterInterpolationIDWTaper Taper { get; set; }
        /// <summary>
        /// Defaults: Gaussian model, power 2, nugget 1, range 50, scale 1 and a taper that is off.
        /// </summary>
        public RasterInterpolationIDWWeightingModel()
        {
            Model = RasterInterpolationIDWModel.Gaussian;
            Power = 2.0;
            Nugget = 1.0;
            Range = 50.0;
            Scale = 1.0;
            Taper = new RasterInterpolationIDWTaper();
        }

        public RasterInterpolationIDWWeightingModel(RasterInterpolationIDWModel model, double power, double nugget,
                                                    double range,
                                                    double scale, RasterInterpolationIDWTaper taper)
        {
            Model = model;
            Power = power;
            Nugget = nugget;
            Range = range;
            Scale = scale;
            Taper = taper;
        }
    }
}
