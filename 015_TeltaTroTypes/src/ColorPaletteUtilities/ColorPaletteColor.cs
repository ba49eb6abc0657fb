/*
 * Holds one palette entry read from the ColorBrewer XML, with its letter, number and red, green
 * and blue values, and can copy itself.
 */
namespace TeltaTro.Types.ColorPaletteUtilities
{
    public class ColorPaletteColor
    {
        public string ColorLetter { get; set; }

        public short ColorNum { get; set; }

        public short R { get; set; }

        public short G { get; set; }

        public short B { get; set; }

        /// <summary>
        /// Copies each property into a new instance; all values are immutable, so changing the copy
        /// never affects the original.
        /// </summary>
        public ColorPaletteColor Clone()
        {
            ColorPaletteColor clonedColor = new ColorPaletteColor()
            {
                ColorLetter = this.ColorLetter,
                ColorNum = this.ColorNum,
                R = this.R,
                G = this.G,
                B = this.B
            };

            return clonedColor;
        }
    }
}
