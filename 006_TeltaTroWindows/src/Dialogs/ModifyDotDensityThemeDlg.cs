/*
 * Dialog that edits a dot density theme and, when a legend frame already shows that theme, the
 * frame as well. The constructors keep the original theme and frame, make a working theme (a clone
 * unless told not to) and put a copy of the frame, or a new frame, into a temporary legend that
 * the preview control shows. The settings controls start from the working theme, but Apply writes
 * their values onto the original theme and frame. When the dialog closes it removes the temporary
 * legend from the map and records a wizard step result for the caller to read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Mapping.Legends;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Windows.Controls;


namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Summary description for ModifyDotDensityThemeDlg.
	/// </summary>
	public class ModifyDotDensityThemeDlg : StandardDialog, IWizardEnabled
	{
		private TeltaTro.Windows.Controls.Button buttonAccept;
		private TeltaTro.Windows.Controls.Button buttonCancel;
		private TeltaTro.Windows.Controls.TabControl tabControlModifyTheme;
		private System.Windows.Forms.TabPage tabPageSettings;
		private System.Windows.Forms.TabPage tabPageLegend;
		private TeltaTro.Windows.Controls.ModifyDotDensityThemeControl modifyDotDensityThemeControl;
		private TeltaTro.Windows.Controls.Button buttonApply;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private TeltaTro.Windows.Controls.ModifyThemeLegendControl modifyThemeLegendControl;
		private TeltaTro.Mapping.Map _map = null;
		private TeltaTro.Windows.Controls.Button buttonBack;
		/// <summary>
		/// Working theme shown in the settings tab; it is the same object as _originalTheme when
		/// the internal constructors get cloneTheme false.
		/// </summary>
		private DotDensityTheme _theme = null;
		private DotDensityTheme _originalTheme = null;
		private ThemeLegendFrame _frame = null;
		private Legend _legend = null;
		private LegendControl legendControlPreview;
		private ThemeLegendFrame _originalFrame = null;
		
		/// <summary>
		/// Set by the Apply button so that Cancel can report AppliedCancel, since the originals
		/// were already changed.
		/// </summary>
		private bool	_applied = false;
		/// <summary>
		/// True only when an existing frame was found or passed in; when false, Setup removes the
		/// legend tab and Apply leaves the frame alone.
		/// </summary>
		bool			_showLegendTab=true;

		private WizardStepResult _wizardActionTaken;

		/// <summary>
		/// Constructor to Modify an existing DotDensityTheme without a legend.
		/// The normal constructor to be used when the theme is not currently a member of a ThemeLegendFrame.
		/// </summary>
		/// <param name="map">The Map</param>
		/// <param name="theme">The DotDensityTheme to be changed</param>
		public ModifyDotDensityThemeDlg( TeltaTro.Mapping.Map map, DotDensityTheme theme )
			: this( map, theme, true ) 
		{		
		}

		/// <summary>
		/// Internal constructor where we can specify not to clone the object being modified.
		/// </summary>
		internal ModifyDotDensityThemeDlg(TeltaTro.Mapping.Map map, DotDensityTheme theme, bool cloneTheme)
		{
			
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_map	= map;
			_originalTheme = theme;
			_theme = CloneTheme( cloneTheme, theme );
			// Runs after _map is assigned because the search reads _map.Legends.
			ThemeLegendFrame orFrame = FindFirstThemeLegendFrame(theme);
			_originalFrame = orFrame;
			// This legend exists only for the preview; the Closed handler and Dispose both take it
			// off the map.
			_legend = _map.Legends.CreateLegend( legendControlPreview.Size );	// create a temporary legend
			if (orFrame != null)					// if we have one
				_frame			= (ThemeLegendFrame)orFrame.Clone(_legend, _theme);		// create a copy and add the clone to the new legend
			else
			{
				// No legend on the map shows this theme, so a fresh frame is built and must be
				// appended to the temporary legend by hand.
				_frame			= LegendFrameFactory.CreateThemeLegendFrame( _theme );
				_legend.Frames.Append( _frame );									// add the Theme Legend Frame to the Legend.Frames collection
			}
			_showLegendTab = orFrame != null;

			// Frame edits repaint the preview; the theme handler is empty.
			_frame.Changed += new LegendFrameChangedEventHandler(LegendPreview_LegendFrameChanged);
			_theme.ThemeChanged += new ThemeChangedEventHandler(LegendPreview_ThemeChanged);
			legendControlPreview.Legend		= _legend;
			Setup();
		}

		/// <summary>
		/// Constructor for modify an existing DotDensityTheme with legend.
		/// </summary>
		/// <param name="map">The Map</param>
		/// <param name="frame">The ThemeLegendFrame to be changed</param>
		public ModifyDotDensityThemeDlg( TeltaTro.Mapping.Map map, ThemeLegendFrame frame )
			: this( map, frame, true )
		{		
		}
		/// <summary>
		/// Same steps as the theme constructor, except the frame is given, so the map's legends are
		/// not searched.
		/// </summary>
		internal ModifyDotDensityThemeDlg(TeltaTro.Mapping.Map map, ThemeLegendFrame frame, bool cloneTheme)
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_map	= map;
			DotDensityTheme theme = frame.Theme as DotDensityTheme;
			_originalTheme = theme;
			_theme = CloneTheme( cloneTheme, theme );
			_originalFrame  = frame;

			_legend = _map.Legends.CreateLegend( legendControlPreview.Size );			// create a temporary legend

			if (frame!=null)							// if we have one
				_frame = (ThemeLegendFrame)frame.Clone(_legend, _theme);		// create a copy and add the clone to the new legend
			else
			{
				_frame			= LegendFrameFactory.CreateThemeLegendFrame( _theme );
				_legend.Frames.Append( _frame );											// add the Theme Legend Frame to the Legend.Frames collection
			}
			_showLegendTab		= frame!=null;
			
			_frame.Changed		+= new LegendFrameChangedEventHandler(LegendPreview_LegendFrameChanged);
			_theme.ThemeChanged	+= new ThemeChangedEventHandler(LegendPreview_ThemeChanged);
			legendControlPreview.Legend	= _legend;
			Setup();
		}
		/// <summary>
		/// Returns the theme itself when cloneTheme is false, otherwise a copy from Clone.
		/// </summary>
		private DotDensityTheme CloneTheme(bool cloneTheme, DotDensityTheme theme)
		{
			DotDensityTheme dotDensTheme = theme;
			if ( cloneTheme )
				dotDensTheme = (DotDensityTheme)theme.Clone();
			return dotDensTheme;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// Covers the case where the Closed handler has not already removed the temporary
				// legend.
				if (_map.Legends.Contains(_legend))
				{
					_map.Legends.Remove(_legend);
				}

			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyDotDensityThemeDlg));
			this.buttonAccept = new TeltaTro.Windows.Controls.Button();
			this.buttonCancel = new TeltaTro.Windows.Controls.Button();
			this.tabControlModifyTheme = new TeltaTro.Windows.Controls.TabControl();
			this.tabPageSettings = new System.Windows.Forms.TabPage();
			this.modifyDotDensityThemeControl = new TeltaTro.Windows.Controls.ModifyDotDensityThemeControl();
			this.tabPageLegend = new System.Windows.Forms.TabPage();
			this.modifyThemeLegendControl = new TeltaTro.Windows.Controls.ModifyThemeLegendControl();
			this.buttonApply = new TeltaTro.Windows.Controls.Button();
			this.buttonBack = new TeltaTro.Windows.Controls.Button();
			this.legendControlPreview = new TeltaTro.Windows.Controls.LegendControl();
			this.tabControlModifyTheme.SuspendLayout();
			this.tabPageSettings.SuspendLayout();
			this.tabPageLegend.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAccept
			// 
			resources.ApplyResources(this.buttonAccept, "buttonAccept");
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// tabControlModifyTheme
			// 
			resources.ApplyResources(this.tabControlModifyTheme, "tabControlModifyTheme");
			this.tabControlModifyTheme.Controls.Add(this.tabPageSettings);
			this.tabControlModifyTheme.Controls.Add(this.tabPageLegend);
			this.tabControlModifyTheme.Name = "tabControlModifyTheme";
			this.tabControlModifyTheme.SelectedIndex = 0;
			this.tabControlModifyTheme.SelectedIndexChanged += new System.EventHandler(this.tabControlModifyTheme_SelectedIndexChanged);
			// 
			// tabPageSettings
			// 
			resources.ApplyResources(this.tabPageSettings, "tabPageSettings");
			this.tabPageSettings.Controls.Add(this.modifyDotDensityThemeControl);
			this.tabPageSettings.Name = "tabPageSettings";
			this.tabPageSettings.Click += new System.EventHandler(this.tabPageSettings_Click);
			// 
			// modifyDotDensityThemeControl
			// 
			resources.ApplyResources(this.modifyDotDensityThemeControl, "modifyDotDensityThemeControl");
			this.modifyDotDensityThemeControl.Name = "modifyDotDensityThemeControl";
			// 
			// tabPageLegend
			// 
			resources.ApplyResources(this.tabPageLegend, "tabPageLegend");
			this.tabPageLegend.Controls.Add(this.modifyThemeLegendControl);
			this.tabPageLegend.Name = "tabPageLegend";
			// 
			// modifyThemeLegendControl
			// 
			resources.ApplyResources(this.modifyThemeLegendControl, "modifyThemeLegendControl");
			this.modifyThemeLegendControl.Name = "modifyThemeLegendControl";
			// 
			// buttonApply
			// 
			resources.ApplyResources(this.buttonApply, "buttonApply");
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonBack
			// 
			resources.ApplyResources(this.buttonBack, "buttonBack");
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// legendControlPreview
			// 
			this.legendControlPreview.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.legendControlPreview.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.legendControlPreview.TabStop = false;
			resources.ApplyResources(this.legendControlPreview, "legendControlPreview");
			this.legendControlPreview.Name = "legendControlPreview";
			// 
			// ModifyDotDensityThemeDlg
			// 
			this.AcceptButton = this.buttonAccept;
			resources.ApplyResources(this, "$this");
			this.AutoScroll = true;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.legendControlPreview);
			this.Controls.Add(this.buttonBack);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.tabControlModifyTheme);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAccept);
			this.Name = "ModifyDotDensityThemeDlg";
			this.Load += new System.EventHandler(this.ModifyDotDensityThemeDlg_Load);
			this.Closed += new System.EventHandler(this.ModifyDotDensityThemeDlg_Closed);
			this.tabControlModifyTheme.ResumeLayout(false);
			this.tabPageSettings.ResumeLayout(false);
			this.tabPageLegend.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
#region Methods

		/// <summary>
		/// Looks up the theme in each legend's frames in index order and returns the first
		/// ThemeLegendFrame. If legend 0 has none and legend 1 has one, legend 1's frame comes
		/// back. It returns null when no legend has one, or when the map has no legends.
		/// </summary>
		private ThemeLegendFrame FindFirstThemeLegendFrame(ITheme theme)
		{
			for (int i = 0; i < _map.Legends.Count; i++)
			{
				ThemeLegendFrame frame = _map.Legends[i].Frames[theme] as ThemeLegendFrame;
				if (frame != null)
				{
					return frame;
				}
			}
			return null;
		}

		/// <summary>
		/// Back is hidden here by default; setting ShowBackButton after construction shows it
		/// again.
		/// </summary>
		private void Setup()
		{
			buttonBack.Visible = false;
			modifyDotDensityThemeControl.Setup( _theme );
			if (_showLegendTab)
			{
				modifyThemeLegendControl.Setup(_frame);
			}
			else
			{
				// remove this tab
				this.tabControlModifyTheme.TabPages.RemoveAt(1);
			}
		
		}
		/// <summary>
		/// Returns the original theme, the object Apply updates, not the working copy.
		/// </summary>
		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public DotDensityTheme Theme
		{
			get
			{
				return _originalTheme;
			}
		}
		#endregion
		private void LegendPreview_ThemeChanged(object sender, EventArgs e)
		{
		}

		private void LegendPreview_LegendFrameChanged(object sender, EventArgs e)
		{
			legendControlPreview.Invalidate();
		}

		/// <summary>
		/// Invalid input leaves the dialog open with nothing applied; valid input is applied,
		/// marked Done and closes with OK.
		/// </summary>
		private void buttonAccept_Click(object sender, EventArgs e)
		{
			if(ValidateDialog())
			{
				Apply(); 
				_wizardActionTaken = WizardStepResult.Done;
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Copies control values onto the caller's theme, and onto its frame only when the legend
		/// tab is shown.
		/// </summary>
		private void Apply()
		{
			modifyDotDensityThemeControl.ApplyControls( _originalTheme );
			if (_showLegendTab)
			{
				modifyThemeLegendControl.ApplyControls( _originalFrame );
			}
		
		}

		private void buttonApply_Click(object sender, EventArgs e)
		{
			if (ValidateDialog())
			{
				Apply();
				_applied=true;
			}
		}

		/// <summary>
		/// AppliedCancel tells the caller that an earlier Apply already changed the originals.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			_wizardActionTaken = _applied ? WizardStepResult.AppliedCancel : WizardStepResult.Cancel;
			this.DialogResult = DialogResult.Cancel;
		}

		private void tabPageSettings_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Behaves like Accept and also closes with OK, so callers must read WizardStepResult to
		/// tell Back from Done.
		/// </summary>
		private void buttonBack_Click(object sender, EventArgs e)
		{
			if ( ValidateDialog() )
			{
				Apply(); 
				_wizardActionTaken = WizardStepResult.Back;
				DialogResult = DialogResult.OK;
			}
		}

		private void ModifyDotDensityThemeDlg_Load(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// Sets Cancel whenever the dialog result is Cancel, including when the window is closed
		/// without a button.
		/// </summary>
		private void ModifyDotDensityThemeDlg_Closed(object sender, EventArgs e)
		{
			if (_map.Legends.Contains(_legend))
			{
				_map.Legends.Remove(_legend);
			}
			if (this.DialogResult == DialogResult.Cancel)
			{
				_wizardActionTaken = WizardStepResult.Cancel;
			}
		}

		/// <summary>
		/// Reloads the legend control from the working frame each time tab index 1 is selected.
		/// When the legend tab was removed, index 1 does not exist.
		/// </summary>
		private void tabControlModifyTheme_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControlModifyTheme.SelectedIndex == 1)
			{
				modifyThemeLegendControl.Setup(_frame);
			}
		
		}

		/// <summary>
		/// Read after the dialog closes; it stays at the enum default until a button or the Closed
		/// handler sets it.
		/// </summary>
		public WizardStepResult WizardStepResult
		{
			get
			{
				return _wizardActionTaken;
			}
		}
		public bool ShowBackButton
		{
			get
			{
				return buttonBack.Visible;
			}
			set
			{
				buttonBack.Visible = value;
			}
		}
	
	}
}
