/*
 * Read-only grid summary: value range, level count, cell size and type.
 */
namespace TeltaTro.RasterEngine.Models
{
    public interface IGridInfo
    {
        double MaxValue { get; }
        double MinValue { get; }
        int LevelCount { get; }
        double CellSize { get; }
        string CellDataType { get; }
    }
}
