namespace TeltaTro.RasterEngine.UI.Models
{
    public enum CustomFilterTypeEnum
    {
        Average,
        Gaussian,
        GeneralUserDefined
    }
}
