using TeltaTro.Mapping.Thematics;

namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// A legend frame row that represents the "All Others" row in a modifier theme.
	/// </summary>
	public sealed class AllOthersLegendFrameRow : ThemeLegendFrameRow
	{
		/// <summary>
		/// Creates a new instance of the <see cref="TeltaTro.Mapping.Legends.AllOthersLegendFrameRow"/> class.
		/// </summary>
		/// <param name="theme">The <see cref="TeltaTro.Mapping.Thematics.ITheme"/> that this object will represent.</param>
		/// <param name="frame">The <see cref="TeltaTro.Mapping.Legends.ThemeLegendFrame"/> that this object will represent.</param>
		internal AllOthersLegendFrameRow(ITheme theme, ThemeLegendFrame frame) : base(theme, frame)
		{
		}
	}
}
