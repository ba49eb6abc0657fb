/*
 * Four transform methods, Linear through Custom, valued 0 to 3 in order.
 */
namespace TeltaTro.RasterEngine.Models
{
    public enum DataTransformMethodType
    {
        Linear,
        Log,
        Histogram,
        Custom

    }
}
