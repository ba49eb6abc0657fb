namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// RasterAccessMode
    /// </summary>
    public enum RasterAccessMode
    {
        /// <summary>
        /// Read
        /// </summary>
        Read = 0,
        /// <summary>
        /// EditCell
        /// </summary>
        EditCell = 1
    }
}
