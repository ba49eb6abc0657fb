namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// The folder of the filter list a filter is shown under; the name is the folder name.
    /// </summary>
    public enum FilterFolderEnum
    {
        Enhancement,
        UserDefinedFilter
    }
}
