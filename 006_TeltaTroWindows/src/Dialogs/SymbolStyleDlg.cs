using TeltaTro.Styles;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Displays a symbol (point) style and allows it to be configured.
	/// </summary>
	public class SymbolStyleDlg : StyleDlgBase
	{
		private readonly SymbolStyleControl symbolStyleControl;

		public SymbolStyleDlg() : base("SymbolStyleDlg.Title", () => new SymbolStyleControl())
		{
			symbolStyleControl = (SymbolStyleControl)StyleControl;
			symbolStyleControl.Leave += delegate { UpdateSample(); };
		}

		/// <summary>The symbol being edited.</summary>
		public BasePointStyle SymbolStyle
		{
			get { return symbolStyleControl.SymbolStyle; }
			set { symbolStyleControl.SymbolStyle = value; UpdateSample(); }
		}

		/// <summary>The attributes that mix when editing several symbols.</summary>
		public StyleAttributes.PointAttributes MixedAttributes
		{
			get { return symbolStyleControl.MixedAttributes; }
			set { symbolStyleControl.MixedAttributes = value; }
		}

		/// <summary>Whether the font of a font symbol may be changed.</summary>
		public bool FontNameControlEnabled
		{
			get { return symbolStyleControl.FontNameControlEnabled; }
			set { symbolStyleControl.FontNameControlEnabled = value; }
		}

		protected override void ApplySample()
		{
			styleSample.ApplySymbol(SymbolStyle);
		}
	}
}
