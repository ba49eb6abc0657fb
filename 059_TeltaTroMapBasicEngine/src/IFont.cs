namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IFont interface
    /// </summary>
    public interface IFont
    {
        /// <summary>
        /// Sets the name of a font.
        /// Defaults to &quot;Arial&quot;.
        /// </summary>
        string FontName { set; }

        /// <summary>
        /// Sets the fore ground color for the font.
        /// Defaults to Black(0)
        /// </summary>
        int ForegroundColor { set; }

        /// <summary>
        /// Sets the back ground color for the font.
        /// Defaults to White(16777215)
        /// </summary>
        int BackgroundColor { set; }

        /// <summary>
        /// Sets the size for the font.
        /// Defaults to 9.
        /// </summary>
        int Size { set; }

        /// <summary>
        /// Sets the style for the font.
        /// Defaults to TeltaTro.Styles.SymFontStyle.Normal
        /// </summary>
        int Style { set; }
    }
}
