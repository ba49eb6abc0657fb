using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Styles;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Picks a fill (simple interior): pattern, foreground and background colours and whether
	/// the background is transparent. Used by the fill and area style dialogs.
	/// </summary>
	internal class FillStyleControl : UserControl
	{
		private readonly FillPatternListBox _patterns = new FillPatternListBox();
		private readonly ColorPanel _foreColor = new ColorPanel();
		private readonly ColorPanel _backColor = new ColorPanel();
		private readonly System.Windows.Forms.CheckBox _transparent = new System.Windows.Forms.CheckBox();
		private SimpleInterior _fill = StockStyles.BlackFillStyle();
		private bool _settingUp;

		public event EventHandler FillStyleChanged;

		public FillStyleControl()
		{
			Resources res = Resources.GetResources();
			Size = new Size(260, 260);
			_patterns.Bounds = new Rectangle(0, 0, 260, 150);
			_foreColor.Bounds = new Rectangle(0, 156, 260, 40);
			_foreColor.LabelText = res.GetString("FillStyleControl.Foreground");
			_backColor.Bounds = new Rectangle(0, 198, 260, 40);
			_backColor.LabelText = res.GetString("FillStyleControl.Background");
			_transparent.Bounds = new Rectangle(0, 240, 260, 20);
			_transparent.Text = res.GetString("FillStyleControl.Transparent");
			_patterns.SelectionChanged += delegate { Changed(); };
			_foreColor.SelectionChanged += delegate { Changed(); };
			_backColor.SelectionChanged += delegate { Changed(); };
			_transparent.CheckedChanged += delegate { Changed(); };
			Controls.AddRange(new Control[] { _patterns, _foreColor, _backColor, _transparent });
		}

		/// <summary>Fills the pattern list; the engine draws the pattern samples.</summary>
		public void Setup()
		{
			_patterns.DisplayImages();
			FillStyle = _fill;
		}

		public BaseInterior FillStyle
		{
			get { return (BaseInterior)_fill.Clone(); }
			set
			{
				_fill = (SimpleInterior)value.Clone();
				_settingUp = true;
				_patterns.SelectedPattern = _fill.Pattern;
				_foreColor.SelectedColor = _fill.ForeColor;
				_backColor.SelectedColor = _fill.BackColor;
				_transparent.Checked = _fill.Transparent;
				_settingUp = false;
			}
		}

		private void Changed()
		{
			if (_settingUp)
				return;
			if (_patterns.SelectedPattern > 0)
				_fill.Pattern = _patterns.SelectedPattern;
			if (_foreColor.SelectedColor != Color.Empty)
				_fill.ForeColor = _foreColor.SelectedColor;
			if (_backColor.SelectedColor != Color.Empty)
				_fill.BackColor = _backColor.SelectedColor;
			_fill.Transparent = _transparent.Checked;
			if (FillStyleChanged != null)
				FillStyleChanged(this, EventArgs.Empty);
		}
	}
}
