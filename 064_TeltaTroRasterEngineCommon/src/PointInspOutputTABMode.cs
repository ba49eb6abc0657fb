namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// PointInspOutputTABMode
    /// </summary>
    public enum PointInspOutputTABMode
    {
        /// <summary>
        /// CreateOutputTAB
        /// </summary>
        CreateOutputTAB = 0,
        /// <summary>
        /// EditInputTAB
        /// </summary>
        EditInputTAB = 1,
        /// <summary>
        /// InMemoryBuffer: no output TAB file is written
        /// </summary>
        InMemoryBuffer = 2
    }
}
