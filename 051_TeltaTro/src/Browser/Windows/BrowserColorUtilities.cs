using System.Drawing;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// Color utilities for the browser controls
	/// </summary>
	public class BrowserColorUtilities
	{
		/// <summary>
		/// Alpha Blend two colors
		/// </summary>
		/// <param name="foreground">Foreground Color</param>
		/// <param name="background">Background Color</param>
		/// <param name="alpha">Alpha Value</param>
		/// <returns>Result Color</returns>
		public static Color AlphaBlend(Color foreground, Color background, byte alpha)
		{
			// Result is always opaque; alpha 255 gives the foreground, 0 the background, and 128
			// blends white over black to 128 per channel.
			return Color.FromArgb(255,
				(foreground.R * alpha + background.R * (255 - alpha)) / 255,
				(foreground.G * alpha + background.G * (255 - alpha)) / 255,
				(foreground.B * alpha + background.B * (255 - alpha)) / 255);
		}
	}
}
