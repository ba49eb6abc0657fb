namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Whether an iterator reads cells or writes them.
    /// </summary>
    public enum IteratorMode
    {
        Read = 0,
        Write = 1
    }
}
