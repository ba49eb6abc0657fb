/*
 * Holds a fixed number of bins, each with a FromValue and a ToValue entry at the same index of two
 * parallel float arrays.
 */
namespace TeltaTro.RasterEngine.Operations
{
    /// <summary>
    /// Represents estimated breaks information.
    /// </summary>
    public class RasterValueBreaks
    {
        public float []FromValue { get; private set; }
        public float []ToValue { get; private set; }
        public uint Count { get; private set; }

        internal RasterValueBreaks(uint binsCount)
        {
            Count = binsCount;
            // With a count of zero, both arrays stay null rather than empty.
            if (Count > 0)
            {
                FromValue = new float[Count];
                ToValue = new float[Count];
            }
        }
    }
}
