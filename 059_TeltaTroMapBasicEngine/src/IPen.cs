namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// Pen Interface.
    /// </summary>
    public interface IPen
    {
        /// <summary>
        /// Defines the pattern for the pen.
        /// Defaults to 2.
        /// </summary>
        int Pattern { set; }

        /// <summary>
        /// Defines the width of the pen.
        /// Defaults to 1.
        /// </summary>
        int Width { set; }

        /// <summary>
        /// Defines the Color of the pen.
        /// Defaults to 0.
        /// </summary>
        int Color { set; }
    }
}
