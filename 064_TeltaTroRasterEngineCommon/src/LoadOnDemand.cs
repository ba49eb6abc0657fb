namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Explicit values must stay as they are because they are the numbers passed to native code.
    /// </summary>
    public enum LoadOnDemand
    {
        Never       = 0,    // Load the whole grid upfront, without exception.
        /// <summary>
        /// Only the window area is loaded at open; any cell outside it is read the first time it is
        /// requested.
        /// </summary>
        OnDemand    = 1,    // Only load the window upfront and the remainder
                            // on demand.
        Always      = 2     // Always load on demand.  In particular, do not
                            // even load the initial window.
    }
}
