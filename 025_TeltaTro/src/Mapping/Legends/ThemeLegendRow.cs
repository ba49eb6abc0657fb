/*
 * Exposes one entry of an mInvisibleThemeLegend, chosen by index, as an ILegendRow by passing
 * reads and writes straight to that legend. Setting Text or Visible also marks the entry as
 * manually changed.
 */
using TeltaTro.LegendWrapper;
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.Mapping.Legends
{
	internal sealed class ThemeLegendRow : ILegendRow
	{
		internal mInvisibleThemeLegend _mLegend = null;
		internal int _index = -1;

		internal ThemeLegendRow(mInvisibleThemeLegend legend, int index)
		{
			_index = index;
			_mLegend = legend;
		}

		public bool Manual
		{
			get
			{
				return _mLegend.ManualLabel(_index);
			}
		}

		public string Text
		{
			get
			{
				string s = "";
				_mLegend.GetLabel(_index, ref s);
				return s;
			}
			set
			{
				_mLegend.SetLabel(_index, value);
				_mLegend.ManualLabel(_index, true);
			}
		}

		internal bool VisibleInternal
		{
			get
			{
				// This reads LabelVisible, not ShowLabel, which the public Visible property uses.
				return _mLegend.LabelVisible(_index);
			}
		}

		public bool Visible
		{
			get
			{
				return _mLegend.ShowLabel(_index);
			}
			set
			{
				_mLegend.ShowLabel(_index, value);
				_mLegend.ManualVisible(_index, true);
			}
		}
	}
}
