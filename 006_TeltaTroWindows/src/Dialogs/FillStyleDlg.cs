using System;
using TeltaTro.Styles;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Displays a fill (interior) style and allows it to be configured.
	/// </summary>
	public class FillStyleDlg : StyleDlgBase
	{
		private readonly FillStyleControl fillStyleControl;

		public FillStyleDlg() : base("FillStyleDlg.Title", () => new FillStyleControl())
		{
			fillStyleControl = (FillStyleControl)StyleControl;
			fillStyleControl.FillStyleChanged += delegate { UpdateSample(); };
			Load += delegate { fillStyleControl.Setup(); };
		}

		/// <summary>The fill being edited.</summary>
		public BaseInterior FillStyle
		{
			get { return fillStyleControl.FillStyle; }
			set { fillStyleControl.FillStyle = value; }
		}

		protected override void ApplySample()
		{
			styleSample.ApplyFillStyle(FillStyle);
		}
	}
}
