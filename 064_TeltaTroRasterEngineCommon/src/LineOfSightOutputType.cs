/*
 * Two-valued choice of line-of-sight output form; Lines is 0 and Points is 1.
 */
namespace TeltaTro.RasterEngine.Common
{
    public enum LineOfSightOutputType
    {
        Lines,
        Points
    }
}
