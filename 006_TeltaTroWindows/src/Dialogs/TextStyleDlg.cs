using System;
using TeltaTro.Styles;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Displays a text (font) style and allows it to be configured.
	/// </summary>
	public class TextStyleDlg : StyleDlgBase
	{
		private readonly FontStyleControl fontStyleControl;

		public TextStyleDlg() : base("TextStyleDlg.Title", () => new FontStyleControl())
		{
			fontStyleControl = (FontStyleControl)StyleControl;
			fontStyleControl.FontStyleChanged += delegate { UpdateSample(); };
		}

		/// <summary>The font being edited; a stock font when none is set.</summary>
		public TeltaTro.Styles.Font FontStyle
		{
			get { return fontStyleControl.FontStyle; }
			set { fontStyleControl.FontStyle = value ?? StockStyles.DefaultFont(); }
		}

		/// <summary>The attributes that mix when editing several text styles.</summary>
		public StyleAttributes.FontAttributes MixedAttributes
		{
			get { return fontStyleControl.MixedAttributes; }
			set { fontStyleControl.MixedAttributes = value; }
		}

		protected override void ApplySample()
		{
			styleSample.ApplySymbol(new TextStyle(FontStyle), Resources.GetResources().GetString("TextStyleDlg.SampleText"));
		}
	}
}
