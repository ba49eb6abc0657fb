using System;
using TeltaTro.Engine;

namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// A collection of LegendRows objects.
	/// </summary>
	public class LegendFrameRows
	{
		#region Implementation

		private LegendFrame _frame;

		internal LegendFrameRows(LegendFrame frame)
		{
			_frame = frame;
		}
		#endregion

		/// <summary>
		/// Returns the number of rows in this legend frame.
		/// </summary>
		public int Count
		{
			get
			{
				// The legend keeps one more label than the frame shows for these themes, the All
				// Others bin, so the count leaves it out, as in six labels giving five rows.
				int count = _frame.InternalLegend.LabelCount();
				if (_frame is ThemeLegendFrame)
				{
					TeltaTro.Mapping.Thematics.ITheme theme = (_frame as ThemeLegendFrame).Theme;
					// RangedTheme and IndividualValueTheme have an extra row for the All Others bin
					if (theme is TeltaTro.Mapping.Thematics.RangedTheme ||
						theme is TeltaTro.Mapping.Thematics.IndividualValueTheme ||
						theme is TeltaTro.Mapping.Thematics.RangedLabelTheme ||
						theme is TeltaTro.Mapping.Thematics.IndividualValueLabelTheme)
					{
						count = _frame.InternalLegend.LabelCount() - 1;
					}
				}
				return count;
			}
		}

		/// <summary>
		/// Gets a row object that represents a row at the specified index.
		/// </summary>
		public ILegendRow this[int index]
		{
			get
			{
				if (index < 0 || index >= this.Count)
				{
					throw new ArgumentOutOfRangeException();
				}
				// Each call makes a new row object, so two reads of one index return separate
				// instances.
				if (_frame is ThemeLegendFrame)
				{
					ThemeLegendFrame themeFrame = _frame as ThemeLegendFrame;
					return new ThemeLegendFrameRow(themeFrame.Theme, themeFrame, index);
				}
				else if (_frame is CartographicLegendFrame)
				{
					return new CartographicLegendFrameRow(_frame as CartographicLegendFrame, index);
				}
				else if (_frame is CustomLegendFrame)
				{
					return new CustomLegendFrameRow(_frame as CustomLegendFrame, index);
				}

				// Reached only for frame types other than these three.
				return null;
			}
		}
	}
}
