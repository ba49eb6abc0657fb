/*
 * Holds stamping interpolation settings: a stamping method plus the clip and smoothing objects.
 * Unlike the density, distance and IDW classes it has no unit type; GetMarshalData sends the
 * method as its numeric value and nests the clip and smoothing structs.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationStamp
    {
        public RasterInterpolationStampStampingMethod StampMethod { get; set; }
        public RasterInterpolationClip Clip { get; set; }
        public RasterInterpolationSmoothing Smoothing { get; set; }
        private readonly object _lockable = new object();
        /// <summary>
        /// Defaults: the FirstOnly stamping method with default clip and smoothing.
        /// </summary>
        public RasterInterpolationStamp()
        {
            StampMethod = RasterInterpolationStampStampingMethod.FirstOnly;
            Clip = new RasterInterpolationClip();
            Smoothing = new RasterInterpolationSmoothing();
        }

        /// <summary>
        /// The clip and smoothing objects are kept by reference, so later changes to them are
        /// picked up by the next marshal.
        /// </summary>
        public RasterInterpolationStamp(RasterInterpolationStampStampingMethod stampMethod,
                                        RasterInterpolationClip clip, RasterInterpolationSmoothing smoothing)
        {
            StampMethod = stampMethod;
            Clip = clip;
            Smoothing = smoothing;
        }

        internal RasterInterpolationStampInternal GetMarshalData()
        {
            lock (_lockable)
            {
                // Clip and Smoothing must be non-null; each takes its own lock while this object's
                // lock is held.
                var clip = new RasterInterpolationStampInternal()
                {
                    nStampMethod = (uint)StampMethod,
                    cClip = Clip.GetMarshalData(),
                    cSmoothing = Smoothing.GetMarshalData()
                };
                return clip;
            }
        }
    }
}
