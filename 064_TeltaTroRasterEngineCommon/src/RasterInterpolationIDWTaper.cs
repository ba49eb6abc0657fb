/*
 * Plain taper settings for the IDW weighting model, off by default with From, To and Background
 * all 0. RasterInterpolationIDW copies the four values straight into its native struct.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationIDWTaper
    {
        public bool Apply { get; set; }
        public double From { get; set; }
        public double To { get; set; }
        public double Background { get; set; }
        public RasterInterpolationIDWTaper()
        {
            Apply = false;
            From = 0.0;
            To = 0.0;
            Background = 0.0;
        }
        public RasterInterpolationIDWTaper(bool apply, double from, double to, double background)
        {
            Apply = apply;
            From = from;
            To = to;
            Background = background;
        }
    }
}
