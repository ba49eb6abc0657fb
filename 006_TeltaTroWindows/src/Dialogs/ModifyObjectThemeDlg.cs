using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// What the graduated symbol, bar and pie theme dialogs share, after the other modify theme
	/// dialogs: a settings tab with the theme's control, a legend tab when the theme has a legend
	/// frame, a preview legend, and OK, Cancel, Apply and Back. The dialog edits a copy of the
	/// theme (unless told not to) and copies the settings into the theme on OK or Apply.
	/// </summary>
	public abstract class ModifyObjectThemeDlg : StandardDialog, IWizardEnabled
	{
		private readonly Map _map;
		private readonly ObjectTheme _originalTheme;
		private readonly ThemeLegendFrame _originalFrame;
		private readonly Legend _legend;
		private readonly ThemeLegendFrame _frame;
		private readonly bool _showLegendTab;
		private readonly System.Windows.Forms.TabControl _tabs = new System.Windows.Forms.TabControl();
		private readonly ModifyThemeLegendControl _legendControl = new ModifyThemeLegendControl();
		private readonly LegendControl _legendPreview = new LegendControl();
		private readonly System.Windows.Forms.Button _buttonBack = new System.Windows.Forms.Button();
		private bool _applied;
		private WizardStepResult _wizardActionTaken;

		protected ModifyObjectThemeDlg(Map map, ObjectTheme theme, bool cloneTheme, Control themeControl)
		{
			Resources res = Resources.GetResources();
			_map = map;
			_originalTheme = theme;
			ObjectTheme editedTheme = cloneTheme ? (ObjectTheme)theme.Clone() : theme;
			LayoutControls(res, themeControl);

			_originalFrame = FindFirstThemeLegendFrame(theme);
			_legend = _map.Legends.CreateLegend(_legendPreview.Size);
			if (_originalFrame != null)
				_frame = (ThemeLegendFrame)_originalFrame.Clone(_legend, editedTheme);
			else
			{
				_frame = LegendFrameFactory.CreateThemeLegendFrame(editedTheme);
				_legend.Frames.Append(_frame);
			}
			// As in the other modify dialogs, the legend tab is offered only for a theme that
			// already has a legend frame.
			_showLegendTab = _originalFrame != null;
			_frame.Changed += delegate { _legendPreview.Invalidate(); };
			editedTheme.ThemeChanged += delegate { _legendPreview.Invalidate(); };
			_legendPreview.Legend = _legend;

			EditedTheme = editedTheme;
			ThemeControl = themeControl;
			if (_showLegendTab)
				_legendControl.Setup(_frame);
			else
				_tabs.TabPages.RemoveAt(1);
		}

		private void LayoutControls(Resources res, Control themeControl)
		{
			Sizable = true;
			ClientSize = new Size(themeControl.Width + 220, Math.Max(themeControl.Height + 40, 300) + 44);
			_tabs.Bounds = new Rectangle(8, 8, themeControl.Width + 10, ClientSize.Height - 52);
			_tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			TabPage settings = new TabPage(res.GetString("ModifyThemeDlg.Settings"));
			themeControl.Dock = DockStyle.Fill;
			settings.Controls.Add(themeControl);
			TabPage legend = new TabPage(res.GetString("ModifyThemeDlg.Legend"));
			_legendControl.Dock = DockStyle.Fill;
			legend.Controls.Add(_legendControl);
			_tabs.TabPages.Add(settings);
			_tabs.TabPages.Add(legend);
			_legendPreview.Bounds = new Rectangle(_tabs.Right + 8, 28, 192, ClientSize.Height - 72);
			_legendPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			System.Windows.Forms.Button buttonAccept = AddButton(res.GetString("Dialog.OK"), 4);
			System.Windows.Forms.Button buttonCancel = AddButton(res.GetString("Dialog.Cancel"), 3);
			System.Windows.Forms.Button buttonApply = AddButton(res.GetString("Dialog.Apply"), 2);
			_buttonBack.Text = res.GetString("Dialog.Back");
			PlaceButton(_buttonBack, 1);
			_buttonBack.Visible = false;
			buttonAccept.Click += delegate { Apply(); _wizardActionTaken = WizardStepResult.Done; DialogResult = DialogResult.OK; };
			buttonApply.Click += delegate { Apply(); _applied = true; };
			buttonCancel.Click += delegate
			{
				_wizardActionTaken = _applied ? WizardStepResult.ApplyCancel : WizardStepResult.Cancel;
				DialogResult = DialogResult.Cancel;
			};
			_buttonBack.Click += delegate { Apply(); _wizardActionTaken = WizardStepResult.Back; DialogResult = DialogResult.OK; };
			Controls.AddRange(new Control[] { _tabs, _legendPreview, _buttonBack });
			AcceptButton = buttonAccept;
			CancelButton = buttonCancel;
		}

		private System.Windows.Forms.Button AddButton(string text, int position)
		{
			System.Windows.Forms.Button button = new System.Windows.Forms.Button();
			button.Text = text;
			PlaceButton(button, position);
			Controls.Add(button);
			return button;
		}

		private void PlaceButton(System.Windows.Forms.Button button, int position)
		{
			button.Bounds = new Rectangle(ClientSize.Width - 88 * (5 - position), ClientSize.Height - 34, 80, 24);
			button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		}

		private ThemeLegendFrame FindFirstThemeLegendFrame(ITheme theme)
		{
			LegendFactory legends = _map.Legends;
			for (int count = 0; count < legends.Count; count++)
			{
				ThemeLegendFrame frame = legends[count].Frames[theme] as ThemeLegendFrame;
				if (frame != null)
					return frame;
			}
			return null;
		}

		/// <summary>The copy of the theme the controls edit (the theme itself when not cloned).</summary>
		protected ObjectTheme EditedTheme { get; private set; }

		/// <summary>The control on the settings tab.</summary>
		protected Control ThemeControl { get; private set; }

		/// <summary>Copies the settings of the theme's control into <paramref name="theme"/>.</summary>
		protected abstract void ApplyControls(ObjectTheme theme);

		private void Apply()
		{
			ApplyControls(_originalTheme);
			if (_showLegendTab)
				_legendControl.ApplyControls(_originalFrame);
		}

		/// <summary>The theme the dialog modifies.</summary>
		public ObjectTheme Theme
		{
			get { return _originalTheme; }
		}

		public bool ShowBackButton
		{
			get { return _buttonBack.Visible; }
			set { _buttonBack.Visible = value; }
		}

		public WizardStepResult WizardStepResult
		{
			get { return _wizardActionTaken; }
		}

		protected override void OnClosed(EventArgs e)
		{
			// The preview legend is only for the dialog.
			if (_map.Legends.Contains(_legend))
				_map.Legends.Remove(_legend);
			if (DialogResult == DialogResult.Cancel)
				_wizardActionTaken = WizardStepResult.Cancel;
			base.OnClosed(e);
		}
	}

	/// <summary>Modifies a graduated symbol theme.</summary>
	public class ModifyGradSymbolThemeDlg : ModifyObjectThemeDlg
	{
		public ModifyGradSymbolThemeDlg(Map map, GraduatedSymbolTheme theme) : this(map, theme, true)
		{
		}

		internal ModifyGradSymbolThemeDlg(Map map, GraduatedSymbolTheme theme, bool cloneTheme)
			: base(map, theme, cloneTheme, new ModifyGradSymbolThemeControl())
		{
			Name = "ModifyGradSymbolThemeDlg";
			Control().Setup((GraduatedSymbolTheme)EditedTheme);
		}

		private ModifyGradSymbolThemeControl Control()
		{
			return (ModifyGradSymbolThemeControl)ThemeControl;
		}

		protected override void ApplyControls(ObjectTheme theme)
		{
			Control().ApplyControls((GraduatedSymbolTheme)theme);
		}
	}

	/// <summary>Modifies a bar chart theme.</summary>
	public class ModifyBarThemeDlg : ModifyObjectThemeDlg
	{
		public ModifyBarThemeDlg(Map map, BarTheme theme) : this(map, theme, true)
		{
		}

		internal ModifyBarThemeDlg(Map map, BarTheme theme, bool cloneTheme)
			: base(map, theme, cloneTheme, new ModifyBarThemeControl())
		{
			Name = "ModifyBarThemeDlg";
			Control().Setup((BarTheme)EditedTheme);
		}

		private ModifyBarThemeControl Control()
		{
			return (ModifyBarThemeControl)ThemeControl;
		}

		protected override void ApplyControls(ObjectTheme theme)
		{
			Control().ApplyControls((BarTheme)theme);
		}
	}

	/// <summary>Modifies a pie chart theme.</summary>
	public class ModifyPieThemeDlg : ModifyObjectThemeDlg
	{
		public ModifyPieThemeDlg(Map map, PieTheme theme) : this(map, theme, true)
		{
		}

		internal ModifyPieThemeDlg(Map map, PieTheme theme, bool cloneTheme)
			: base(map, theme, cloneTheme, new ModifyPieThemeControl())
		{
			Name = "ModifyPieThemeDlg";
			Control().Setup((PieTheme)EditedTheme);
		}

		private ModifyPieThemeControl Control()
		{
			return (ModifyPieThemeControl)ThemeControl;
		}

		protected override void ApplyControls(ObjectTheme theme)
		{
			Control().ApplyControls((PieTheme)theme);
		}
	}
}
