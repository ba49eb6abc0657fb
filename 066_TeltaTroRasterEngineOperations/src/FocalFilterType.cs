namespace TeltaTro.RasterEngine.Operations
{
    /// <summary>
    /// Edge-detection kernel of RasterProcessing.FilterFocal.
    /// </summary>
    public enum FocalFilterType
    {
        Vertical = 0,
        Horizontal = 1,
        Previwt = 2,
        Sobel = 3
    }
}
