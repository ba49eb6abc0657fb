/*
 * Holds the clipping settings used by the interpolation option classes and turns them into a
 * native RasterInterpolationClipInternal when an enclosing options object is marshalled. Method
 * picks the clip mode, Near and Far carry distances, and KeepWithinPolygon with PolygonFile
 * describe a polygon clip.
 */
namespace TeltaTro.RasterEngine.Common
{
    public class RasterInterpolationClip
    {
        public RasterInterpolationClipMethod Method { get; set; }
        public double Near { get; set; }
        public double Far { get; set; }
        public bool KeepWithinPolygon { get; set; }
        public string PolygonFile { get; set; }
        private readonly object _lockable = new object();
        public RasterInterpolationClip()
        {
            Method = RasterInterpolationClipMethod.None;
            Near = 10;
            Far = 50;
            KeepWithinPolygon = true;
            PolygonFile = "";
        }
        /// <summary>
        /// Far defaults to 0.0 here rather than the 50 of the parameterless constructor, so a
        /// caller giving only a near distance sends a far distance of 0.
        /// </summary>
        public RasterInterpolationClip(RasterInterpolationClipMethod method, double near, double far = 0.0)
        {
            Method = method;
            Near = near;
            Far = far;
            KeepWithinPolygon = true;
            PolygonFile = "";
        }

        /// <summary>
        /// The polygon form zeroes Near and Far because it takes no distances from the caller.
        /// </summary>
        public RasterInterpolationClip(RasterInterpolationClipMethod method, bool keepWithinPolygon, string polygonFile)
        {
            Method = method;
            Near = 0;
            Far = 0;
            KeepWithinPolygon = keepWithinPolygon;
            PolygonFile = polygonFile;
        }
        internal RasterInterpolationClipInternal GetMarshalData()
        {

            // Serialises concurrent marshal calls on the same clip instance; enclosing classes
            // call this while holding their own lock.
            lock (_lockable)
            {

                var clip = new RasterInterpolationClipInternal()
                {
                    nMethod = (uint)Method,
                    dNear = Near,
                    dFar = Far,
                    bKeepWithinPolygon = KeepWithinPolygon,
                    sPolygonTabFile = PolygonFile
                };
                return clip;

            }
        }

    }
}
