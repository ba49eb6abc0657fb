using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// The theme page of an object theme layer (graduated symbol, bar or pie theme): the kind of
	/// theme, and a button that opens its modify dialog.
	/// </summary>
	public class ObjectThemeLayerThemeControl : PropertiesUserControl
	{
		private readonly System.Windows.Forms.Label _textThemeType = new System.Windows.Forms.Label();
		private readonly System.Windows.Forms.Button _buttonThematicOptions = new System.Windows.Forms.Button();
		private ObjectThemeLayer _layer;

		public ObjectThemeLayerThemeControl()
		{
			Category = PropertiesCategory.Theme;
			System.Windows.Forms.Label labelThemeType = new System.Windows.Forms.Label();
			labelThemeType.Text = GetResources().GetString("LayerControl.Theme.Type");
			labelThemeType.Bounds = new Rectangle(8, 12, 90, 18);
			_textThemeType.Bounds = new Rectangle(100, 12, 180, 18);
			_buttonThematicOptions.Text = GetResources().GetString("LayerControl.Theme.Modify");
			_buttonThematicOptions.Bounds = new Rectangle(8, 40, 120, 24);
			_buttonThematicOptions.Click += delegate { ModifyTheme(); };
			Controls.AddRange(new Control[] { labelThemeType, _textThemeType, _buttonThematicOptions });
		}

		public override void Setup(object obj)
		{
			_layer = obj as ObjectThemeLayer;
			if (_layer == null)
				return;
			string type = _layer.Theme is GraduatedSymbolTheme ? "Graduated" : _layer.Theme is BarTheme ? "Bar" : _layer.Theme is PieTheme ? "Pie" : "Other";
			_textThemeType.Text = GetResources().GetString("LayerControl.Theme." + type);
			_buttonThematicOptions.Enabled = type != "Other";
		}

		private void ModifyTheme()
		{
			Form dlg = null;
			if (_layer.Theme is GraduatedSymbolTheme)
				dlg = new ModifyGradSymbolThemeDlg(Map, (GraduatedSymbolTheme)_layer.Theme);
			else if (_layer.Theme is BarTheme)
				dlg = new ModifyBarThemeDlg(Map, (BarTheme)_layer.Theme);
			else if (_layer.Theme is PieTheme)
				dlg = new ModifyPieThemeDlg(Map, (PieTheme)_layer.Theme);
			if (dlg == null)
				return;
			using (dlg)
				dlg.ShowDialog(this);
			// As after the map's Modify Thematic command, the layer's objects are rebuilt from the
			// theme and redrawn.
			_layer.RebuildTheme();
			_layer.Invalidate();
		}
	}
}
