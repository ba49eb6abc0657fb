using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Styles;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Displays an area style (fill and border) and allows it to be configured.
	/// </summary>
	public class AreaStyleDlg : StyleDlgBase
	{
		private readonly FillStyleControl fillStyleControl;
		private readonly LineStyleControl lineStyleControl;
		private StyleAttributes.InteriorAttributes _mixedFillAttributes;
		private AreaStyle _areaStyle;

		public AreaStyleDlg() : base("AreaStyleDlg.Title", () => LayoutControls(new System.Windows.Forms.Panel()))
		{
			System.Windows.Forms.Panel panel = (System.Windows.Forms.Panel)StyleControl;
			fillStyleControl = (FillStyleControl)panel.Controls[0];
			lineStyleControl = (LineStyleControl)panel.Controls[1];
			fillStyleControl.FillStyleChanged += delegate { UpdateSample(); };
			lineStyleControl.LineStyleChanged += delegate { UpdateSample(); };
			// The lists are filled (by the engine) when the dialog opens; the style set before is
			// shown again in them.
			Load += delegate
			{
				fillStyleControl.Setup();
				lineStyleControl.Setup();
				if (_areaStyle != null)
					AreaStyle = _areaStyle;
			};
		}

		private static System.Windows.Forms.Panel LayoutControls(System.Windows.Forms.Panel panel)
		{
			FillStyleControl fill = new FillStyleControl();
			LineStyleControl line = new LineStyleControl();
			line.Location = new Point(fill.Right + 8, 0);
			panel.Controls.Add(fill);
			panel.Controls.Add(line);
			panel.Size = new Size(line.Right, System.Math.Max(fill.Height, line.Height));
			return panel;
		}

		/// <summary>The area style being edited.</summary>
		public AreaStyle AreaStyle
		{
			get { return new AreaStyle(lineStyleControl.LineStyle, fillStyleControl.FillStyle); }
			set
			{
				_areaStyle = value;
				fillStyleControl.FillStyle = value.Interior;
				lineStyleControl.LineStyle = value.Border;
			}
		}

		/// <summary>The border attributes that mix when editing several area styles.</summary>
		public StyleAttributes.LineAttributes MixedBorderAttributes
		{
			get { return lineStyleControl.MixedAttributes; }
			set { lineStyleControl.MixedAttributes = value; }
		}

		/// <summary>The fill attributes that mix when editing several area styles.</summary>
		public StyleAttributes.InteriorAttributes MixedFillAttributes
		{
			get { return _mixedFillAttributes; }
			set { _mixedFillAttributes = value; }
		}

		protected override void ApplySample()
		{
			styleSample.ApplyAreaStyle(AreaStyle);
		}
	}
}
