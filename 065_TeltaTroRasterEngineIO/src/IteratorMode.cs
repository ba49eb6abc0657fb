namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Whether an iterator reads cells or writes them.
    /// </summary>
    public enum IteratorMode
    {
        Read = 0,
        Write = 1,

        // Members the raster dialogs (067) name; numbered after the ones above.
        Cached = 2
    }
}
