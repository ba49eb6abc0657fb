namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// Defines the constants for the display of frame contents in a layout.
    /// </summary>
    public enum FrameContents
    {
        /// <summary>
        /// Contents are displayed only for the active frame.
        /// </summary>
        Active = 0,
        /// <summary>
        /// Contents are displayed for all frames.
        /// </summary>
        On = 1,
        /// <summary>
        /// Contents are not displayed.
        /// </summary>
        Off = 2
    }
}
