using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Step one of the theme wizard: the kind of theme to create. Feature themes are offered when
	/// the map has feature layers, label themes when it has label layers with sources.
	/// </summary>
	public class SelectThemeDlg : WizardStepDlg
	{
		private static readonly ThemeType[] FeatureThemes =
			{ ThemeType.Ranged, ThemeType.IndividualValue, ThemeType.DotDensity, ThemeType.GraduatedSymbol, ThemeType.Bar, ThemeType.Pie };
		private static readonly ThemeType[] LabelThemes = { ThemeType.RangedLabel, ThemeType.IndividualValueLabel };

		private readonly System.Windows.Forms.ListBox _listThemes = new System.Windows.Forms.ListBox();

		public SelectThemeDlg(bool featureThemes, bool labelThemes)
			: base("SelectThemeDlg", new Size(360, 260))
		{
			Resources res = Resources.GetResources();
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = res.GetString("SelectThemeDlg.ThemeType");
			label.Bounds = new Rectangle(12, 12, 336, 18);
			_listThemes.Bounds = new Rectangle(12, 34, 336, 176);
			_listThemes.DisplayMember = "Text";
			if (featureThemes)
				foreach (ThemeType type in FeatureThemes)
					_listThemes.Items.Add(new Choice(type, res.GetString("SelectThemeDlg." + type)));
			if (labelThemes)
				foreach (ThemeType type in LabelThemes)
					_listThemes.Items.Add(new Choice(type, res.GetString("SelectThemeDlg." + type)));
			if (_listThemes.Items.Count > 0)
				_listThemes.SelectedIndex = 0;
			_listThemes.DoubleClick += delegate { NextButton.PerformClick(); };
			Controls.Add(label);
			Controls.Add(_listThemes);
		}

		/// <summary>
		/// The theme type chosen.
		/// </summary>
		public ThemeType ThemeType
		{
			get { return ((Choice)_listThemes.SelectedItem).Type; }
			set
			{
				foreach (Choice choice in _listThemes.Items)
					if (choice.Type == value)
						_listThemes.SelectedItem = choice;
			}
		}

		/// <summary>
		/// Whether the chosen theme is a feature theme (not a label theme).
		/// </summary>
		public bool FeatureLayerTheme
		{
			get { return ThemeType != ThemeType.RangedLabel && ThemeType != ThemeType.IndividualValueLabel; }
		}

		protected override bool CanLeave(WizardStepResult result)
		{
			return _listThemes.SelectedItem != null;
		}

		private sealed class Choice
		{
			public Choice(ThemeType type, string text) { Type = type; Text = text; }
			public ThemeType Type { get; private set; }
			public string Text { get; private set; }
		}
	}
}
