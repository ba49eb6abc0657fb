namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Models
{
    /// <summary>
    /// Type of scalebar
    /// </summary>
    public enum ScaleBarType
    {
        /// <summary>
        /// Solid type.
        /// </summary>
        Solid,

        /// <summary>
        /// Checked type.
        /// </summary>
        Checked,

        /// <summary>
        /// Line type.
        /// </summary>
        Line,

        /// <summary>
        /// Tick type.
        /// </summary>
        Tick,
    }
}
