/*
 * Edits an individual-value theme and its legend frame on working copies, with a live legend
 * preview, and writes the edits to the caller's theme and frame on Accept, Apply or Back. Each
 * constructor finds the original theme and frame and clones the theme unless told not to. It then
 * adds a temporary legend to the map's legend collection, holding a cloned or newly created frame
 * bound to the working theme. Setup hands the working copies to the two tab controls. Apply copies
 * control values onto the originals, not the copies. The temporary legend leaves the map when the
 * dialog closes or is disposed.
 */
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
    public class ModifyIndValueThemeDlg : StandardDialog, IWizardEnabled
    {
        private TeltaTro.Windows.Controls.Button buttonAccept;
        private TeltaTro.Windows.Controls.Button buttonCancel;
        private TeltaTro.Windows.Controls.TabControl tabControlModifyTheme;
        private TabPage tabPageLegend;
        private TeltaTro.Windows.Controls.Button buttonApply;
        private System.ComponentModel.Container components = null;
        private ModifyThemeLegendControl modifyThemeLegendControl;
        private TabPage tabPageStyles;
        private ModifyIndValueThemeControl modifyIndValueThemeControl;
        private TeltaTro.Mapping.Map _map;
        private TeltaTro.Windows.Controls.Button buttonBack;
        private TeltaTro.Windows.Controls.LegendControl legendControlPreview;
        private TeltaTro.Mapping.Legends.Legend _legend;
        private TeltaTro.Mapping.Thematics.IModifierTheme _originalTheme;
        private TeltaTro.Mapping.Thematics.IModifierTheme _theme;
        private ThemeLegendFrame _originalFrame;
        private ThemeLegendFrame _frame;
        /// <summary>
        /// Set only by the Apply button, so the Cancel button can tell whether changes were already
        /// written before it was pressed.
        /// </summary>
        private bool _applied = false;
        /// <summary>
        /// Outcome reported to a wizard host through the WizardStepResult property; it keeps its
        /// default value until a button or the Closed handler sets it.
        /// </summary>
        private WizardStepResult _wizardActionTaken;

        public ModifyIndValueThemeDlg(TeltaTro.Mapping.Map map, IModifierTheme theme) : this(map, theme, true)
        {
        }
        bool _showLegendTab = true;
        /// <summary>
        /// With cloneTheme false, _theme and _originalTheme are the same object, so edits shown in
        /// the preview act on the caller's theme directly.
        /// </summary>
        internal ModifyIndValueThemeDlg(TeltaTro.Mapping.Map map, IModifierTheme theme, bool cloneTheme)
        {
            InitializeComponent();
            _map = map;
            _originalTheme = theme;
            _theme = CloneTheme(cloneTheme, theme);

            // The first legend already displaying this theme supplies the frame that Apply writes
            // to; null means the theme has no legend yet.
            ThemeLegendFrame originalFrame = FindFirstThemeLegendFrame(theme);
            _originalFrame = originalFrame;
            // The preview legend is registered in the map's legend collection at the preview
            // control's size, so it must be removed again; Closed and Dispose both do this.
            _legend = _map.Legends.CreateLegend(legendControlPreview.Size);
            if (originalFrame != null)
                _frame = (ThemeLegendFrame)originalFrame.Clone(_legend, _theme);
            else
            {
                _frame = LegendFrameFactory.CreateThemeLegendFrame(_theme);
                _legend.Frames.Append(_frame);
            }
            // Without an existing frame, the legend tab is removed and Apply skips the frame, so
            // the created frame only feeds the preview.
            _showLegendTab = (originalFrame != null);

            // Frame edits redraw the preview; the theme handler does nothing.
            _frame.Changed += new LegendFrameChangedEventHandler(LegendPreview_LegendFrameChanged);
            _theme.ThemeChanged += new ThemeChangedEventHandler(this.LegendPreview_ThemeChanged);
            this.legendControlPreview.Legend = _legend;
            Setup();
            
        }

        public ModifyIndValueThemeDlg(TeltaTro.Mapping.Map map, ThemeLegendFrame frame) : this(map, frame, true)
        {
        }

        /// <summary>
        /// Starts from a given legend frame and uses its theme, so that frame becomes the
        /// write-back target instead of a search result.
        /// </summary>
        internal ModifyIndValueThemeDlg(TeltaTro.Mapping.Map map, ThemeLegendFrame frame, bool cloneTheme)
        {
            InitializeComponent();
            _map = map;
            IModifierTheme originalTheme = frame.Theme as IModifierTheme;
            _originalTheme = originalTheme;
            _theme = CloneTheme(cloneTheme, originalTheme);
            _originalFrame = frame;
            _legend = _map.Legends.CreateLegend(legendControlPreview.Size);
            if (frame != null)
                _frame = (ThemeLegendFrame)frame.Clone(_legend, _theme);
            else
            {
                _frame = LegendFrameFactory.CreateThemeLegendFrame(_theme);
                _legend.Frames.Append(_frame);
            }
            _showLegendTab = (frame != null);

            _frame.Changed += new LegendFrameChangedEventHandler(LegendPreview_LegendFrameChanged);
            _theme.ThemeChanged += new ThemeChangedEventHandler(this.LegendPreview_ThemeChanged);
            this.legendControlPreview.Legend = _legend;
            Setup();
        }

        /// <summary>
        /// Returns the same reference when cloneTheme is false, otherwise the theme's own Clone
        /// result.
        /// </summary>
        private IModifierTheme CloneTheme(bool cloneTheme, IModifierTheme theme)
        {
            IModifierTheme clonedTheme=theme;        
            if (cloneTheme)
                clonedTheme = (IModifierTheme)theme.Clone();
            return clonedTheme;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The Contains check makes this harmless when Closed has already removed the
                // preview legend.
                if (_map.Legends.Contains(_legend))
                    _map.Legends.Remove(_legend);
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeltaTro.Windows.Dialogs.ModifyIndValueThemeDlg));
            this.buttonAccept = new TeltaTro.Windows.Controls.Button();
            this.buttonCancel = new TeltaTro.Windows.Controls.Button();
            this.tabControlModifyTheme = new TeltaTro.Windows.Controls.TabControl();
            this.tabPageStyles = new System.Windows.Forms.TabPage();
            this.modifyIndValueThemeControl = new TeltaTro.Windows.Controls.ModifyIndValueThemeControl();
            this.tabPageLegend = new System.Windows.Forms.TabPage();
            this.modifyThemeLegendControl = new TeltaTro.Windows.Controls.ModifyThemeLegendControl();
            this.buttonApply = new TeltaTro.Windows.Controls.Button();
            this.buttonBack = new TeltaTro.Windows.Controls.Button();
            this.legendControlPreview = new TeltaTro.Windows.Controls.LegendControl();
            this.tabControlModifyTheme.SuspendLayout();
            this.tabPageStyles.SuspendLayout();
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
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabControlModifyTheme
            // 
            resources.ApplyResources(this.tabControlModifyTheme, "tabControlModifyTheme");
            this.tabControlModifyTheme.Controls.Add(this.tabPageStyles);
            this.tabControlModifyTheme.Controls.Add(this.tabPageLegend);
            this.tabControlModifyTheme.Name = "tabControlModifyTheme";
            this.tabControlModifyTheme.SelectedIndex = 0;
            this.tabControlModifyTheme.SelectedIndexChanged += new System.EventHandler(this.tabControlModifyTheme_SelectedIndexChanged);
            // 
            // tabPageStyles
            // 
            resources.ApplyResources(this.tabPageStyles, "tabPageStyles");
            this.tabPageStyles.Controls.Add(this.modifyIndValueThemeControl);
            this.tabPageStyles.Name = "tabPageStyles";
            this.tabPageStyles.Click += new System.EventHandler(this.tabPageSettings_Click);
            // 
            // modifyIndValueThemeControl
            // 
            resources.ApplyResources(this.modifyIndValueThemeControl, "modifyIndValueThemeControl");
            this.modifyIndValueThemeControl.Name = "modifyIndValueThemeControl";
            // 
            // tabPageLegend
            // 
            resources.ApplyResources(this.tabPageLegend, "tabPageLegend");
            this.tabPageLegend.Controls.Add(this.modifyThemeLegendControl);
            this.tabPageLegend.Name = "tabPageLegend";
            this.tabPageLegend.ToolTipText = resources.GetString("tabPageLegend.ToolTipText");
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
            resources.ApplyResources(this.legendControlPreview, "legendControlPreview");
            this.legendControlPreview.Map = null;
            this.legendControlPreview.Name = "legendControlPreview";
            // 
            // ModifyIndValueThemeDlg
            // 
            this.AcceptButton = this.buttonAccept;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.legendControlPreview);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.tabControlModifyTheme);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAccept);
            this.Name = "ModifyIndValueThemeDlg";
            this.Closed += new System.EventHandler(this.ModifyIndValueThemeDlg_Closed);
            this.tabControlModifyTheme.ResumeLayout(false);
            this.tabPageStyles.ResumeLayout(false);
            this.tabPageLegend.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Looks through legends in index order and asks each for the frame of this theme; the as
        /// cast turns any frame that is not a ThemeLegendFrame into null, so it is skipped.
        /// </summary>
        private ThemeLegendFrame FindFirstThemeLegendFrame(ITheme theme)
        {
            LegendFactory legendFactory = _map.Legends;
            for (int count = 0; count < legendFactory.Count; count++)
            {
                ThemeLegendFrame frame = legendFactory[count].Frames[theme] as ThemeLegendFrame;
                if (frame != null)
                    return frame;
            }
            return null;
        }

        private void Setup()
        {
            this.buttonBack.Visible = false;
            this.modifyIndValueThemeControl.Setup(_theme);
            // Index 1 is the legend page, per the order in InitializeComponent; once it is
            // removed, SelectedIndexChanged can no longer reach index 1.
            if (_showLegendTab)                
                this.modifyThemeLegendControl.Setup(_frame);
            else
                this.tabControlModifyTheme.TabPages.RemoveAt(1);
           
        }

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModifierTheme Theme
        {
            get
            {
                // Gives the original theme, not the working copy, so callers see only changes that
                // Apply has written.
                return _originalTheme;
            }
        }

        void LegendPreview_ThemeChanged(object sender, EventArgs e)
        {
        }
        void LegendPreview_LegendFrameChanged(object sender, EventArgs e)
        {
            legendControlPreview.Invalidate();
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // Accept writes the changes, records Done and closes the dialog with OK.
            if (ValidateDialog())
            {
                Apply();
                _wizardActionTaken = WizardStepResult.Done;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void Apply()
        {
            this.modifyIndValueThemeControl.ApplyControls(_originalTheme);
            if (_showLegendTab)
                this.modifyThemeLegendControl.ApplyControls(_originalFrame);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (ValidateDialog())
            {
                Apply();
                _applied = true;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // After an earlier Apply, Cancel reports FinishedWithoutApplying instead of Cancel.
            _wizardActionTaken = _applied ? WizardStepResult.FinishedWithoutApplying : WizardStepResult.Cancel;
            this.DialogResult = DialogResult.Cancel;
        }

        private void tabPageSettings_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Back also writes the changes and closes with OK; the host tells it apart from Accept
        /// only through WizardStepResult.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (ValidateDialog())
            {
                Apply();
                _wizardActionTaken = WizardStepResult.Back;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void ModifyIndValueThemeDlg_Load(object sender, EventArgs e)
        {
        }

        private void ModifyIndValueThemeDlg_Closed(object sender, EventArgs e)
        {
            if (_map.Legends.Contains(_legend))
                _map.Legends.Remove(_legend);
            // Any close whose DialogResult is Cancel, including the Cancel button, Escape through
            // CancelButton, or a modal close box, ends with Cancel stored here, replacing the
            // value the Cancel button set.
            if (this.DialogResult == DialogResult.Cancel)
                this._wizardActionTaken = WizardStepResult.Cancel;

        }

        private void tabControlModifyTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the legend control from the working frame each time the legend tab is
            // selected.
            if(this.tabControlModifyTheme.SelectedIndex == 1)
                this.modifyThemeLegendControl.Setup(_frame);
        }


        #region IWizardEnabled members

        public WizardStepResult WizardStepResult
        {
            get
            {
                return _wizardActionTaken;
            }
        }

        /// <summary>
        /// Setup hides the button at construction, so a wizard host must set this afterwards to
        /// show it.
        /// </summary>
        public bool ShowBackButton
        {
            get { return this.buttonBack.Visible; }
            set { this.buttonBack.Visible = value; }
        }

        #endregion

    }
}
