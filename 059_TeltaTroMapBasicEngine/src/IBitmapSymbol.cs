namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// Bitmap Symbol Interface
    /// </summary>
    public interface IBitmapSymbol : IPointSymbol
    {
        /// <summary>
        /// Set the filename for the bitmap
        /// </summary>
        string Filename { set; }

        /// <summary>
        /// Sets the color of the symbol
        /// </summary>
        int Color { set; }

        /// <summary>
        /// Sets the size of the symbol
        /// </summary>
        int Size { set; }

        /// <summary>
        /// Sets the custom style of the symbol.
        /// </summary>
        int CustomStyle { set; }
    }
}
