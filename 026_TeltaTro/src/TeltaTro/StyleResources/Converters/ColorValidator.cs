using System.Drawing;
using System.Text.RegularExpressions;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Validates strings that describe a color.
    /// </summary>
    public class ColorValidator
    {
        public static bool IsValidColor(string input)
        {
            // A null input throws in Regex.IsMatch instead of returning false.
            bool valid = false;
            // Returns TRUE if the string is hex-RGB, hex-RGBA or hex-ARGB, or a known color name
            if (Regex.IsMatch(input, @"^(#[0-9A-Fa-f]{3})$|^(#[0-9A-Fa-f]{6})$|^(#[0-9A-Fa-f]{8})$"))
            {
                valid = true;
            }
            else if (Color.FromName(input).IsKnownColor)
            {
                // Names are matched by System.Drawing KnownColor, e.g. "Red" or "Window", not by
                // WPF colour names.
                return true;
            }

            return valid;
        }
    }
}
