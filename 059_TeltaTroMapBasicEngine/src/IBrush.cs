using TeltaTro.Geometry;
using TeltaTro.Windows;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// Brush interface
    /// </summary>
    public interface IBrush
    {
		/// <summary>
		/// Sets the pattern for the brush. Numeric constant of brush that must be set.
		/// </summary>
		int Pattern { set; }

		/// <summary>
		/// Sets the foreground color of the brush. Numeric value must be set.
		/// </summary>
		int ForegroundColor { set; }

		/// <summary>
		/// Sets the background color of the brush. Numeric value must be set.
		/// </summary>
		int BackgroundColor { set; }

		/// <summary>
		/// Sets the transparent mode for brush. If set to true, the background color is transparent.
		/// </summary>
		bool Transparent { set; }

    }
}
