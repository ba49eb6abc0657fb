using System;
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Represents a row in a <see cref="ThemeLegendFrame"/>.
	/// </summary>
	public class ThemeLegendFrameRow : ILegendRow
	{
		/// <summary>
		/// Delegates to the theme's own legend row; the index is a position in the theme's bins,
		/// categories or rows.
		/// </summary>
		ITheme _theme;
		ThemeLegendFrame _frame;
		bool _bAllOthers;
		internal int _index = -1;

		/// <summary>
		/// Initializes a new instance of the ThemeLegendFrameRow class.
		/// </summary>
		/// <param name="theme">The theme that the row is associated with.</param>
		/// <param name="frame">The legend frame that the row is associated with.</param>
		/// <param name="index">The position of the legend row in the theme.</param>
		internal ThemeLegendFrameRow(ITheme theme, ThemeLegendFrame frame, int index)
		{
			_index = index;
			_theme = theme;
			_frame = frame;
			_bAllOthers = false;
		}

		/// <summary>
		/// Initializes a new instance of the ThemeLegendFrameRow class.
		/// </summary>
		/// <param name="theme">The theme that the row is associated with.</param>
		/// <param name="frame">The legend frame that the row is associated with.</param>
		internal ThemeLegendFrameRow(ITheme theme, ThemeLegendFrame frame)
		{
			_theme = theme;
			_frame = frame;
			// Leaves _index at -1; in this form the row stands for the AllOthers bin of a modifier
			// theme.
			_bAllOthers = true;
		}

		// Returns the ILegendRow of the associated theme variable
		internal ILegendRow ThemeRow
		{
			get 
			{
				if (_theme is IModifierTheme)
				{
					IModifierTheme modTheme = _theme as IModifierTheme;
					if (_bAllOthers)
						return modTheme.AllOthersBin.LegendRow;
					else
						return modTheme.Bins[_index].LegendRow;
				}
				else if (_theme is MultiVariableTheme)
					return (_theme as MultiVariableTheme).Categories[_index].LegendRow;
				else if (_theme is DotDensityTheme)
					return (_theme as DotDensityTheme).LegendRow;
				else if (_theme is GraduatedSymbolTheme)
					return (_theme as GraduatedSymbolTheme).LegendRows[_index];
				else
					return null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the text has been changed manually.
		/// </summary>
		public bool Manual
		{
			get
			{
				return ThemeRow.Manual;
			}
		}
			
		/// <summary>
		/// Gets or sets the text associated with the legend row.
		/// </summary>
		public string Text
		{
			get
			{
				return ThemeRow.Text;
			}
			set
			{
				// Only a ThemeLegendRow can be edited, so other row kinds make the setter throw.
				ThemeLegendRow bvLegend = ThemeRow as ThemeLegendRow;
				if (bvLegend == null)
					throw new InvalidCastException();
				bvLegend.Text = value;
				// Syncs using the theme row's own index, which can differ from this frame row's
				// index.
				_frame.SyncLabel(bvLegend._index, true);
				_frame.Invalidate();
				_frame.OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if the legend row is visible.
		/// </summary>
		public bool Visible
		{
			get
			{
				return ThemeRow.Visible;
			}
			set
			{
				ThemeLegendRow bvLegend = ThemeRow as ThemeLegendRow;
				if (bvLegend == null)
					throw new InvalidCastException();
				bvLegend.Visible = value;
				_frame.SyncLabel(bvLegend._index, true);
				_frame.Invalidate();
				_frame.OnChanged();
			}
		}
	}
}
