namespace TeltaTro.RasterEngine.UI.Models
{
    public enum FocalFilterTypeEnum
    {
        Minimum,
        Maximum,
        Majority,
        StandardDeviation
    }
}
