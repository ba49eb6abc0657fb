/*
 * Holds a smoothing type and level, marshalled by the interpolation option classes into a
 * RasterInterpolationSmoothingInternal. The defaults are no smoothing at level 1.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationSmoothing
    {
        public RasterInterpolationSmoothingType Type { get; set; }
        public uint Level { get; set; }
        private readonly object _lockable = new object();
        public RasterInterpolationSmoothing()
        {
            Type = RasterInterpolationSmoothingType.None;
            Level = 1;
        }
        public RasterInterpolationSmoothing(RasterInterpolationSmoothingType type, uint level)
        {
            Type = type;
            Level = level;
        }
        internal RasterInterpolationSmoothingInternal GetMarshalData()
        {
            lock (_lockable)
            {
                // Level is cast to a byte for the filter size; in the default unchecked context
                // only 0 to 255 pass unchanged, and 256 arrives as 0.
                var clip = new RasterInterpolationSmoothingInternal()
                {
                    nType = (uint)Type,
                    nFilterSize = (byte)Level
                };
                return clip;

            }
        }
    }
}
