/*
 * A dialog that edits a ranged theme through Settings, Styles and Legend tab pages while showing a
 * live legend preview. The constructors take either a theme or a theme legend frame and set up a
 * working theme, which is a clone unless cloning is turned off. They then create a temporary
 * preview legend on the map and hook change events so the preview repaints. The tab controls edit
 * the working theme and frame; Apply copies the working theme onto the original and, when the
 * legend tab is shown, applies the legend controls to the original frame. Accept, Back and Cancel
 * record a WizardStepResult for callers that run the dialog as a wizard step, and the temporary
 * legend is removed from the map on close and on dispose.
 */
namespace TeltaTro.Windows.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog box for viewing and changing the settings of a ranged theme. The dialog includes
    /// controls for setting ranged theme range and style settings and options for changing
    /// ranged theme legend settings like legend headings, column widths, etc.
    /// </summary>
    public class ModifyRangedThemeDlg : StandardDialog, IWizardEnabled
    {
        private TeltaTro.Windows.Controls.Button buttonAccept;
        private TeltaTro.Windows.Controls.Button buttonCancel;
        private TeltaTro.Windows.Controls.TabControl tabControlModifyTheme;
        private TabPage tabPageSettings;
        private TabPage tabPageLegend;
        private TeltaTro.Windows.Controls.Button buttonApply;
        private System.ComponentModel.Container components;
        private TeltaTro.Windows.Controls.ModifyThemeLegendControl modifyThemeLegendControl;
        /// <summary>
        /// Map whose Legends collection is searched for an existing frame and hosts the temporary
        /// preview legend.
        /// </summary>
        TeltaTro.Mapping.Map _map;
        TeltaTro.Windows.Controls.ModifyRangedThemeSettingsControl modifyRangedThemeSettingsControl;
        TabPage tabPageStyles;
        TeltaTro.Windows.Controls.ModifyRangedThemeStylesControl modifyRangedThemeStylesControl;
        private TeltaTro.Windows.Controls.Button buttonBack;

        private TeltaTro.Windows.Controls.LegendControl legendControlPreview;
        /// <summary>
        /// Temporary legend created on _map for the preview; it is removed both when the form
        /// closes and in Dispose.
        /// </summary>
        private TeltaTro.Mapping.Legends.Legend _legend;
        private TeltaTro.Mapping.Thematics.IRangedTheme _originalTheme;

        // _theme is used for the preview while _originalTheme is the theme that will be modifed when the user clicks ok.
        private TeltaTro.Mapping.Thematics.IRangedTheme _theme;

        /// <summary>
        /// The frame found for the theme, or the one passed in. It is null when the theme
        /// constructor finds none, and then the legend tab is hidden and Apply leaves frames alone.
        /// _frame is the working frame shown in the preview and the legend tab.
        /// </summary>
        private TeltaTro.Mapping.Legends.ThemeLegendFrame _originalFrame;
        private TeltaTro.Mapping.Legends.ThemeLegendFrame _frame;
        /// <summary>
        /// Set by the Apply button so that a later Cancel reports ApplyCancel instead of Cancel.
        /// </summary>
        private bool _applied = false;
        /// <summary>
        /// Stays None until a button or the close handler records an outcome; exposed through the
        /// WizardStepResult property.
        /// </summary>
        WizardStepResult _wizardActionTaken = WizardStepResult.None;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyRangedThemeDlg"></see> class.
        /// </summary>
        /// <param name="map">The map window to preview the theme legend in. This needs to be 
        /// the same map window as the theme is added to.</param>
        /// <param name="theme">The theme the dialog is editing the settings of. If this 
        /// theme had a legend frame associated with it the settings from that frame will
        /// also be displayed.</param>
        public ModifyRangedThemeDlg(TeltaTro.Mapping.Map map, TeltaTro.Mapping.Thematics.IRangedTheme theme) : this(map, theme, true)
        {
        }

        /// <summary>
        /// True only when an existing frame was found or passed in; otherwise Setup removes the
        /// legend tab.
        /// </summary>
        private bool _showLegendTab = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyRangedThemeDlg"></see> class passing the
        /// option of whether or not to clone the theme first. This is an internal constructor
        /// used for theme builders so they have the option not to clone the theme so that
        /// user would have the option to go back too.
        /// </summary>
        /// <param name="map">The map window to preview the theme legend in. This needs to be 
        /// the same map window as the theme is added to.</param>
        /// <param name="theme">The theme the dialog is editing the settings of. If this 
        /// theme had a legend frame associated with it the settings from that frame will
        /// also be displayed.</param>
        /// <param name="cloneTheme">If <see langword="true"/> a clone of the thme
        /// will be used as we go through the dialog, otherwise the original theme
        /// will be editted by the dialog.</param>
        internal ModifyRangedThemeDlg(TeltaTro.Mapping.Map map, TeltaTro.Mapping.Thematics.IRangedTheme theme, bool cloneTheme)
        {
            // InitializeComponent must run first, because the preview legend is sized from
            // legendControlPreview.Size below.
            InitializeComponent();

            _map = map;
            _originalTheme = theme;
            // With cloneTheme false, _theme and _originalTheme are the same object, so edits land
            // on the original theme directly.
            _theme = CloneTheme(cloneTheme, theme);

            // Needs _map, so it must follow the assignment above; the first legend holding a frame
            // for this theme wins.
            TeltaTro.Mapping.Legends.ThemeLegendFrame frame = FindFirstThemeLegendFrame(theme);


            _originalFrame = frame;

            // create preview legend
            _legend = _map.Legends.CreateLegend(this.legendControlPreview.Size);
            // An existing frame is cloned against the preview legend and the working theme; the
            // original frame changes only through ApplyControls in Apply.
            if (frame != null)
                _frame = (TeltaTro.Mapping.Legends.ThemeLegendFrame) frame.Clone(_legend, _theme);
            else
            {
                // create theme legend frame
                _frame = TeltaTro.Mapping.Legends.LegendFrameFactory.CreateThemeLegendFrame(_theme);
                // A factory-made frame is appended to the preview legend explicitly so the preview
                // has something to draw.
                _legend.Frames.Append(_frame);
            }

            _showLegendTab = frame != null;

            // Both handlers only invalidate the preview, so any change to the working frame or
            // theme repaints it.
            _frame.Changed += new TeltaTro.Mapping.Legends.LegendFrameChangedEventHandler(LegendPreview_LegendFrameChanged);
            _theme.ThemeChanged += new TeltaTro.Mapping.Thematics.ThemeChangedEventHandler(LegendPreview_ThemeChanged);
            this.legendControlPreview.Legend = _legend;

            Setup();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyRangedThemeDlg"></see> class for a given theme legend frame.
        /// </summary>
        /// <param name="map">The map window to preview the theme legend in. This needs to be 
        /// the same map window as the theme is added to.</param>
        /// <param name="frame">The theme the dialog is editing the settings of. If this 
        /// theme had a legend frame associated with it the settings from that frame will
        /// also be displayed.</param>
        public ModifyRangedThemeDlg(TeltaTro.Mapping.Map map, TeltaTro.Mapping.Legends.ThemeLegendFrame frame)
            : this(map, frame, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyRangedThemeDlg"></see> class for a given theme legend frame.
        /// This is an internal constructor to be used by the Ranged Theme Builder which has the option not to clone the theme 
        /// so that user would have the option to go back too.
        /// </summary>
        /// <param name="map">The map window to preview the theme legend in. This needs to be 
        /// the same map window as the theme is added to.</param>
        /// <param name="frame">The theme legend frame the dialog is editing the settings of. </param>
        /// <param name="cloneTheme">If <see langword="true"/> a clone of the thme
        /// will be used as we go through the dialog, otherwise the original theme
        /// will be editted by the dialog.</param>
        internal ModifyRangedThemeDlg(TeltaTro.Mapping.Map map, TeltaTro.Mapping.Legends.ThemeLegendFrame frame, bool cloneTheme)
        {
            InitializeComponent();

            _map = map;

            // The frame's theme is expected to implement IRangedTheme; the as cast yields null
            // otherwise.
            TeltaTro.Mapping.Thematics.IRangedTheme theme = frame.Theme as TeltaTro.Mapping.Thematics.IRangedTheme;
            _originalTheme = theme;
            _theme = CloneTheme(cloneTheme, theme);
            _originalFrame = frame;

            // create preview legend
            _legend = _map.Legends.CreateLegend(this.legendControlPreview.Size);
            if (frame != null)
                _frame = (TeltaTro.Mapping.Legends.ThemeLegendFrame)frame.Clone(_legend, _theme);
            else
            {
                // create theme legend frame
                _frame = TeltaTro.Mapping.Legends.LegendFrameFactory.CreateThemeLegendFrame(_theme);
                _legend.Frames.Append(_frame);
            }

            // frame was already dereferenced above, so on this path the legend tab is shown.
            _showLegendTab = frame != null;

            _frame.Changed += new TeltaTro.Mapping.Legends.LegendFrameChangedEventHandler(LegendPreview_LegendFrameChanged);
            _theme.ThemeChanged += new TeltaTro.Mapping.Thematics.ThemeChangedEventHandler(LegendPreview_ThemeChanged);
            this.legendControlPreview.Legend = _legend;

            Setup();
        }

        /// <summary>
        /// Returns the passed theme unchanged when cloneTheme is false; otherwise it returns its
        /// clone, cast with as, which gives null if the clone is not an IRangedTheme.
        /// </summary>
        TeltaTro.Mapping.Thematics.IRangedTheme CloneTheme(bool cloneTheme, TeltaTro.Mapping.Thematics.IRangedTheme theme)
        {
            TeltaTro.Mapping.Thematics.IRangedTheme result = theme;            
            if (cloneTheme)
                result = theme.Clone() as TeltaTro.Mapping.Thematics.IRangedTheme;
            return result;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The preview legend is removed only if still present, since the Closed handler may
            // already have removed it.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModifyRangedThemeDlg));
            this.buttonAccept = new TeltaTro.Windows.Controls.Button();
            this.buttonCancel = new TeltaTro.Windows.Controls.Button();
            this.tabControlModifyTheme = new TeltaTro.Windows.Controls.TabControl();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.modifyRangedThemeSettingsControl = new TeltaTro.Windows.Controls.ModifyRangedThemeSettingsControl();
            this.tabPageStyles = new System.Windows.Forms.TabPage();
            this.modifyRangedThemeStylesControl = new TeltaTro.Windows.Controls.ModifyRangedThemeStylesControl();
            this.tabPageLegend = new System.Windows.Forms.TabPage();
            this.modifyThemeLegendControl = new TeltaTro.Windows.Controls.ModifyThemeLegendControl();
            this.buttonApply = new TeltaTro.Windows.Controls.Button();
            this.buttonBack = new TeltaTro.Windows.Controls.Button();
            this.legendControlPreview = new TeltaTro.Windows.Controls.LegendControl();
            this.tabControlModifyTheme.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.tabPageStyles.SuspendLayout();
            this.tabPageLegend.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAccept
            // 
            this.buttonAccept.AccessibleDescription = ((string)(resources.GetObject("buttonAccept.AccessibleDescription")));
            this.buttonAccept.AccessibleName = ((string)(resources.GetObject("buttonAccept.AccessibleName")));
            this.buttonAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAccept.Anchor")));
            this.buttonAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAccept.BackgroundImage")));
            this.buttonAccept.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAccept.Dock")));
            this.buttonAccept.Enabled = ((bool)(resources.GetObject("buttonAccept.Enabled")));
            this.buttonAccept.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAccept.FlatStyle")));
            this.buttonAccept.Font = ((System.Drawing.Font)(resources.GetObject("buttonAccept.Font")));
            this.buttonAccept.Image = ((System.Drawing.Image)(resources.GetObject("buttonAccept.Image")));
            this.buttonAccept.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.ImageAlign")));
            this.buttonAccept.ImageIndex = ((int)(resources.GetObject("buttonAccept.ImageIndex")));
            this.buttonAccept.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAccept.ImeMode")));
            this.buttonAccept.Location = ((System.Drawing.Point)(resources.GetObject("buttonAccept.Location")));
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAccept.RightToLeft")));
            this.buttonAccept.Size = ((System.Drawing.Size)(resources.GetObject("buttonAccept.Size")));
            this.buttonAccept.TabIndex = ((int)(resources.GetObject("buttonAccept.TabIndex")));
            this.buttonAccept.Text = resources.GetString("buttonAccept.Text");
            this.buttonAccept.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.TextAlign")));
            this.buttonAccept.Visible = ((bool)(resources.GetObject("buttonAccept.Visible")));
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = ((string)(resources.GetObject("buttonCancel.AccessibleDescription")));
            this.buttonCancel.AccessibleName = ((string)(resources.GetObject("buttonCancel.AccessibleName")));
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
            this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
            this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
            this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
            this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
            this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
            this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
            this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
            this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
            this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
            this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
            this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabControlModifyTheme
            // 
            this.tabControlModifyTheme.AccessibleDescription = ((string)(resources.GetObject("tabControlModifyTheme.AccessibleDescription")));
            this.tabControlModifyTheme.AccessibleName = ((string)(resources.GetObject("tabControlModifyTheme.AccessibleName")));
            this.tabControlModifyTheme.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControlModifyTheme.Alignment")));
            this.tabControlModifyTheme.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControlModifyTheme.Anchor")));
            this.tabControlModifyTheme.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControlModifyTheme.Appearance")));
            this.tabControlModifyTheme.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControlModifyTheme.BackgroundImage")));
            this.tabControlModifyTheme.Controls.Add(this.tabPageSettings);
            this.tabControlModifyTheme.Controls.Add(this.tabPageStyles);
            this.tabControlModifyTheme.Controls.Add(this.tabPageLegend);
            this.tabControlModifyTheme.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControlModifyTheme.Dock")));
            this.tabControlModifyTheme.Enabled = ((bool)(resources.GetObject("tabControlModifyTheme.Enabled")));
            this.tabControlModifyTheme.Font = ((System.Drawing.Font)(resources.GetObject("tabControlModifyTheme.Font")));
            this.tabControlModifyTheme.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControlModifyTheme.ImeMode")));
            this.tabControlModifyTheme.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControlModifyTheme.ItemSize")));
            this.tabControlModifyTheme.Location = ((System.Drawing.Point)(resources.GetObject("tabControlModifyTheme.Location")));
            this.tabControlModifyTheme.Name = "tabControlModifyTheme";
            this.tabControlModifyTheme.Padding = ((System.Drawing.Point)(resources.GetObject("tabControlModifyTheme.Padding")));
            this.tabControlModifyTheme.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControlModifyTheme.RightToLeft")));
            this.tabControlModifyTheme.SelectedIndex = 0;
            this.tabControlModifyTheme.ShowToolTips = ((bool)(resources.GetObject("tabControlModifyTheme.ShowToolTips")));
            this.tabControlModifyTheme.Size = ((System.Drawing.Size)(resources.GetObject("tabControlModifyTheme.Size")));
            this.tabControlModifyTheme.TabIndex = ((int)(resources.GetObject("tabControlModifyTheme.TabIndex")));
            this.tabControlModifyTheme.Text = resources.GetString("tabControlModifyTheme.Text");
            this.tabControlModifyTheme.Visible = ((bool)(resources.GetObject("tabControlModifyTheme.Visible")));
            this.tabControlModifyTheme.SelectedIndexChanged += new System.EventHandler(this.tabControlModifyTheme_SelectedIndexChanged);
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.AccessibleDescription = ((string)(resources.GetObject("tabPageSettings.AccessibleDescription")));
            this.tabPageSettings.AccessibleName = ((string)(resources.GetObject("tabPageSettings.AccessibleName")));
            this.tabPageSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageSettings.Anchor")));
            this.tabPageSettings.AutoScroll = ((bool)(resources.GetObject("tabPageSettings.AutoScroll")));
            this.tabPageSettings.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageSettings.AutoScrollMargin")));
            this.tabPageSettings.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageSettings.AutoScrollMinSize")));
            this.tabPageSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageSettings.BackgroundImage")));
            this.tabPageSettings.Controls.Add(this.modifyRangedThemeSettingsControl);
            this.tabPageSettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageSettings.Dock")));
            this.tabPageSettings.Enabled = ((bool)(resources.GetObject("tabPageSettings.Enabled")));
            this.tabPageSettings.Font = ((System.Drawing.Font)(resources.GetObject("tabPageSettings.Font")));
            this.tabPageSettings.ImageIndex = ((int)(resources.GetObject("tabPageSettings.ImageIndex")));
            this.tabPageSettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageSettings.ImeMode")));
            this.tabPageSettings.Location = ((System.Drawing.Point)(resources.GetObject("tabPageSettings.Location")));
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageSettings.RightToLeft")));
            this.tabPageSettings.Size = ((System.Drawing.Size)(resources.GetObject("tabPageSettings.Size")));
            this.tabPageSettings.TabIndex = ((int)(resources.GetObject("tabPageSettings.TabIndex")));
            this.tabPageSettings.Text = resources.GetString("tabPageSettings.Text");
            this.tabPageSettings.ToolTipText = resources.GetString("tabPageSettings.ToolTipText");
            this.tabPageSettings.Visible = ((bool)(resources.GetObject("tabPageSettings.Visible")));
            // 
            // modifyRangedThemeSettingsControl
            // 
            this.modifyRangedThemeSettingsControl.AccessibleDescription = ((string)(resources.GetObject("modifyRangedThemeSettingsControl.AccessibleDescription")));
            this.modifyRangedThemeSettingsControl.AccessibleName = ((string)(resources.GetObject("modifyRangedThemeSettingsControl.AccessibleName")));
            this.modifyRangedThemeSettingsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("modifyRangedThemeSettingsControl.Anchor")));
            this.modifyRangedThemeSettingsControl.AutoScroll = ((bool)(resources.GetObject("modifyRangedThemeSettingsControl.AutoScroll")));
            this.modifyRangedThemeSettingsControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("modifyRangedThemeSettingsControl.AutoScrollMargin")));
            this.modifyRangedThemeSettingsControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("modifyRangedThemeSettingsControl.AutoScrollMinSize")));
            this.modifyRangedThemeSettingsControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modifyRangedThemeSettingsControl.BackgroundImage")));
            this.modifyRangedThemeSettingsControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("modifyRangedThemeSettingsControl.Dock")));
            this.modifyRangedThemeSettingsControl.Enabled = ((bool)(resources.GetObject("modifyRangedThemeSettingsControl.Enabled")));
            this.modifyRangedThemeSettingsControl.Font = ((System.Drawing.Font)(resources.GetObject("modifyRangedThemeSettingsControl.Font")));
            this.modifyRangedThemeSettingsControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("modifyRangedThemeSettingsControl.ImeMode")));
            this.modifyRangedThemeSettingsControl.Location = ((System.Drawing.Point)(resources.GetObject("modifyRangedThemeSettingsControl.Location")));
            this.modifyRangedThemeSettingsControl.Name = "modifyRangedThemeSettingsControl";
            this.modifyRangedThemeSettingsControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("modifyRangedThemeSettingsControl.RightToLeft")));
            this.modifyRangedThemeSettingsControl.Size = ((System.Drawing.Size)(resources.GetObject("modifyRangedThemeSettingsControl.Size")));
            this.modifyRangedThemeSettingsControl.TabIndex = ((int)(resources.GetObject("modifyRangedThemeSettingsControl.TabIndex")));
            this.modifyRangedThemeSettingsControl.Visible = ((bool)(resources.GetObject("modifyRangedThemeSettingsControl.Visible")));
            // 
            // tabPageStyles
            // 
            this.tabPageStyles.AccessibleDescription = ((string)(resources.GetObject("tabPageStyles.AccessibleDescription")));
            this.tabPageStyles.AccessibleName = ((string)(resources.GetObject("tabPageStyles.AccessibleName")));
            this.tabPageStyles.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageStyles.Anchor")));
            this.tabPageStyles.AutoScroll = ((bool)(resources.GetObject("tabPageStyles.AutoScroll")));
            this.tabPageStyles.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageStyles.AutoScrollMargin")));
            this.tabPageStyles.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageStyles.AutoScrollMinSize")));
            this.tabPageStyles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageStyles.BackgroundImage")));
            this.tabPageStyles.Controls.Add(this.modifyRangedThemeStylesControl);
            this.tabPageStyles.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageStyles.Dock")));
            this.tabPageStyles.Enabled = ((bool)(resources.GetObject("tabPageStyles.Enabled")));
            this.tabPageStyles.Font = ((System.Drawing.Font)(resources.GetObject("tabPageStyles.Font")));
            this.tabPageStyles.ImageIndex = ((int)(resources.GetObject("tabPageStyles.ImageIndex")));
            this.tabPageStyles.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageStyles.ImeMode")));
            this.tabPageStyles.Location = ((System.Drawing.Point)(resources.GetObject("tabPageStyles.Location")));
            this.tabPageStyles.Name = "tabPageStyles";
            this.tabPageStyles.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageStyles.RightToLeft")));
            this.tabPageStyles.Size = ((System.Drawing.Size)(resources.GetObject("tabPageStyles.Size")));
            this.tabPageStyles.TabIndex = ((int)(resources.GetObject("tabPageStyles.TabIndex")));
            this.tabPageStyles.Text = resources.GetString("tabPageStyles.Text");
            this.tabPageStyles.ToolTipText = resources.GetString("tabPageStyles.ToolTipText");
            this.tabPageStyles.Visible = ((bool)(resources.GetObject("tabPageStyles.Visible")));
            // 
            // modifyRangedThemeStylesControl
            // 
            this.modifyRangedThemeStylesControl.AccessibleDescription = ((string)(resources.GetObject("modifyRangedThemeStylesControl.AccessibleDescription")));
            this.modifyRangedThemeStylesControl.AccessibleName = ((string)(resources.GetObject("modifyRangedThemeStylesControl.AccessibleName")));
            this.modifyRangedThemeStylesControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("modifyRangedThemeStylesControl.Anchor")));
            this.modifyRangedThemeStylesControl.AutoScroll = ((bool)(resources.GetObject("modifyRangedThemeStylesControl.AutoScroll")));
            this.modifyRangedThemeStylesControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("modifyRangedThemeStylesControl.AutoScrollMargin")));
            this.modifyRangedThemeStylesControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("modifyRangedThemeStylesControl.AutoScrollMinSize")));
            this.modifyRangedThemeStylesControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modifyRangedThemeStylesControl.BackgroundImage")));
            this.modifyRangedThemeStylesControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("modifyRangedThemeStylesControl.Dock")));
            this.modifyRangedThemeStylesControl.Enabled = ((bool)(resources.GetObject("modifyRangedThemeStylesControl.Enabled")));
            this.modifyRangedThemeStylesControl.Font = ((System.Drawing.Font)(resources.GetObject("modifyRangedThemeStylesControl.Font")));
            this.modifyRangedThemeStylesControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("modifyRangedThemeStylesControl.ImeMode")));
            this.modifyRangedThemeStylesControl.Location = ((System.Drawing.Point)(resources.GetObject("modifyRangedThemeStylesControl.Location")));
            this.modifyRangedThemeStylesControl.Name = "modifyRangedThemeStylesControl";
            this.modifyRangedThemeStylesControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("modifyRangedThemeStylesControl.RightToLeft")));
            this.modifyRangedThemeStylesControl.Size = ((System.Drawing.Size)(resources.GetObject("modifyRangedThemeStylesControl.Size")));
            this.modifyRangedThemeStylesControl.TabIndex = ((int)(resources.GetObject("modifyRangedThemeStylesControl.TabIndex")));
            this.modifyRangedThemeStylesControl.Visible = ((bool)(resources.GetObject("modifyRangedThemeStylesControl.Visible")));
            // 
            // tabPageLegend
            // 
            this.tabPageLegend.AccessibleDescription = ((string)(resources.GetObject("tabPageLegend.AccessibleDescription")));
            this.tabPageLegend.AccessibleName = ((string)(resources.GetObject("tabPageLegend.AccessibleName")));
            this.tabPageLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageLegend.Anchor")));
            this.tabPageLegend.AutoScroll = ((bool)(resources.GetObject("tabPageLegend.AutoScroll")));
            this.tabPageLegend.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageLegend.AutoScrollMargin")));
            this.tabPageLegend.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageLegend.AutoScrollMinSize")));
            this.tabPageLegend.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageLegend.BackgroundImage")));
            this.tabPageLegend.Controls.Add(this.modifyThemeLegendControl);
            this.tabPageLegend.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageLegend.Dock")));
            this.tabPageLegend.Enabled = ((bool)(resources.GetObject("tabPageLegend.Enabled")));
            this.tabPageLegend.Font = ((System.Drawing.Font)(resources.GetObject("tabPageLegend.Font")));
            this.tabPageLegend.ImageIndex = ((int)(resources.GetObject("tabPageLegend.ImageIndex")));
            this.tabPageLegend.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageLegend.ImeMode")));
            this.tabPageLegend.Location = ((System.Drawing.Point)(resources.GetObject("tabPageLegend.Location")));
            this.tabPageLegend.Name = "tabPageLegend";
            this.tabPageLegend.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageLegend.RightToLeft")));
            this.tabPageLegend.Size = ((System.Drawing.Size)(resources.GetObject("tabPageLegend.Size")));
            this.tabPageLegend.TabIndex = ((int)(resources.GetObject("tabPageLegend.TabIndex")));
            this.tabPageLegend.Text = resources.GetString("tabPageLegend.Text");
            this.tabPageLegend.ToolTipText = resources.GetString("tabPageLegend.ToolTipText");
            this.tabPageLegend.Visible = ((bool)(resources.GetObject("tabPageLegend.Visible")));
            // 
            // modifyThemeLegendControl
            // 
            this.modifyThemeLegendControl.AccessibleDescription = ((string)(resources.GetObject("modifyThemeLegendControl.AccessibleDescription")));
            this.modifyThemeLegendControl.AccessibleName = ((string)(resources.GetObject("modifyThemeLegendControl.AccessibleName")));
            this.modifyThemeLegendControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("modifyThemeLegendControl.Anchor")));
            this.modifyThemeLegendControl.AutoScroll = ((bool)(resources.GetObject("modifyThemeLegendControl.AutoScroll")));
            this.modifyThemeLegendControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("modifyThemeLegendControl.AutoScrollMargin")));
            this.modifyThemeLegendControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("modifyThemeLegendControl.AutoScrollMinSize")));
            this.modifyThemeLegendControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modifyThemeLegendControl.BackgroundImage")));
            this.modifyThemeLegendControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("modifyThemeLegendControl.Dock")));
            this.modifyThemeLegendControl.Enabled = ((bool)(resources.GetObject("modifyThemeLegendControl.Enabled")));
            this.modifyThemeLegendControl.Font = ((System.Drawing.Font)(resources.GetObject("modifyThemeLegendControl.Font")));
            this.modifyThemeLegendControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("modifyThemeLegendControl.ImeMode")));
            this.modifyThemeLegendControl.Location = ((System.Drawing.Point)(resources.GetObject("modifyThemeLegendControl.Location")));
            this.modifyThemeLegendControl.Name = "modifyThemeLegendControl";
            this.modifyThemeLegendControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("modifyThemeLegendControl.RightToLeft")));
            this.modifyThemeLegendControl.Size = ((System.Drawing.Size)(resources.GetObject("modifyThemeLegendControl.Size")));
            this.modifyThemeLegendControl.TabIndex = ((int)(resources.GetObject("modifyThemeLegendControl.TabIndex")));
            this.modifyThemeLegendControl.Visible = ((bool)(resources.GetObject("modifyThemeLegendControl.Visible")));
            // 
            // buttonApply
            // 
            this.buttonApply.AccessibleDescription = ((string)(resources.GetObject("buttonApply.AccessibleDescription")));
            this.buttonApply.AccessibleName = ((string)(resources.GetObject("buttonApply.AccessibleName")));
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonApply.Anchor")));
            this.buttonApply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonApply.BackgroundImage")));
            this.buttonApply.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonApply.Dock")));
            this.buttonApply.Enabled = ((bool)(resources.GetObject("buttonApply.Enabled")));
            this.buttonApply.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonApply.FlatStyle")));
            this.buttonApply.Font = ((System.Drawing.Font)(resources.GetObject("buttonApply.Font")));
            this.buttonApply.Image = ((System.Drawing.Image)(resources.GetObject("buttonApply.Image")));
            this.buttonApply.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonApply.ImageAlign")));
            this.buttonApply.ImageIndex = ((int)(resources.GetObject("buttonApply.ImageIndex")));
            this.buttonApply.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonApply.ImeMode")));
            this.buttonApply.Location = ((System.Drawing.Point)(resources.GetObject("buttonApply.Location")));
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonApply.RightToLeft")));
            this.buttonApply.Size = ((System.Drawing.Size)(resources.GetObject("buttonApply.Size")));
            this.buttonApply.TabIndex = ((int)(resources.GetObject("buttonApply.TabIndex")));
            this.buttonApply.Text = resources.GetString("buttonApply.Text");
            this.buttonApply.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonApply.TextAlign")));
            this.buttonApply.Visible = ((bool)(resources.GetObject("buttonApply.Visible")));
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.AccessibleDescription = resources.GetString("buttonBack.AccessibleDescription");
            this.buttonBack.AccessibleName = resources.GetString("buttonBack.AccessibleName");
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBack.Anchor")));
            this.buttonBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBack.BackgroundImage")));
            this.buttonBack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonBack.Dock")));
            this.buttonBack.Enabled = ((bool)(resources.GetObject("buttonBack.Enabled")));
            this.buttonBack.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBack.FlatStyle")));
            this.buttonBack.Font = ((System.Drawing.Font)(resources.GetObject("buttonBack.Font")));
            this.buttonBack.Image = ((System.Drawing.Image)(resources.GetObject("buttonBack.Image")));
            this.buttonBack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBack.ImageAlign")));
            this.buttonBack.ImageIndex = ((int)(resources.GetObject("buttonBack.ImageIndex")));
            this.buttonBack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonBack.ImeMode")));
            this.buttonBack.Location = ((System.Drawing.Point)(resources.GetObject("buttonBack.Location")));
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBack.RightToLeft")));
            this.buttonBack.Size = ((System.Drawing.Size)(resources.GetObject("buttonBack.Size")));
            this.buttonBack.TabIndex = ((int)(resources.GetObject("buttonBack.TabIndex")));
            this.buttonBack.Text = resources.GetString("buttonBack.Text");
            this.buttonBack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBack.TextAlign")));
            this.buttonBack.Visible = ((bool)(resources.GetObject("buttonBack.Visible")));
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // legendControlPreview
            // 
            this.legendControlPreview.AccessibleDescription = resources.GetString("legendControlPreview.AccessibleDescription");
            this.legendControlPreview.AccessibleName = resources.GetString("legendControlPreview.AccessibleName");
            this.legendControlPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("legendControlPreview.Anchor")));
            this.legendControlPreview.AutoScroll = ((bool)(resources.GetObject("legendControlPreview.AutoScroll")));
            this.legendControlPreview.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("legendControlPreview.AutoScrollMargin")));
            this.legendControlPreview.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("legendControlPreview.AutoScrollMinSize")));
            this.legendControlPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("legendControlPreview.BackgroundImage")));
            this.legendControlPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("legendControlPreview.Dock")));
            this.legendControlPreview.Enabled = ((bool)(resources.GetObject("legendControlPreview.Enabled")));
            this.legendControlPreview.Font = ((System.Drawing.Font)(resources.GetObject("legendControlPreview.Font")));
            this.legendControlPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("legendControlPreview.ImeMode")));
            this.legendControlPreview.Location = ((System.Drawing.Point)(resources.GetObject("legendControlPreview.Location")));
            this.legendControlPreview.Map = null;
            this.legendControlPreview.Name = "legendControlPreview";
            this.legendControlPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("legendControlPreview.RightToLeft")));
            this.legendControlPreview.Size = ((System.Drawing.Size)(resources.GetObject("legendControlPreview.Size")));
            this.legendControlPreview.TabIndex = ((int)(resources.GetObject("legendControlPreview.TabIndex")));
            this.legendControlPreview.Text = resources.GetString("legendControlPreview.Text");
            this.legendControlPreview.Visible = ((bool)(resources.GetObject("legendControlPreview.Visible")));
            // 
            // ModifyRangedThemeDlg
            // 
            this.AcceptButton = this.buttonAccept;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.legendControlPreview);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.tabControlModifyTheme);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAccept);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ModifyRangedThemeDlg";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closed += new System.EventHandler(this.ModifyRangedThemeDlg_Closed);
            this.tabControlModifyTheme.ResumeLayout(false);
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageStyles.ResumeLayout(false);
            this.tabPageLegend.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Walks the map's legends in index order, looking the theme up in each legend's Frames. It
        /// returns the first hit that is a ThemeLegendFrame, and null when there are no legends or
        /// no such frame.
        /// </summary>
        private TeltaTro.Mapping.Legends.ThemeLegendFrame FindFirstThemeLegendFrame(TeltaTro.Mapping.Thematics.ITheme theme)
        {
            // search for theme in legends
            TeltaTro.Mapping.Legends.LegendFactory legends = _map.Legends;
            for (int count = 0; count < legends.Count; count++)
            {
                // look in each legend in the collection for the theme
                TeltaTro.Mapping.Legends.ThemeLegendFrame frame = legends[count].Frames[theme] as TeltaTro.Mapping.Legends.ThemeLegendFrame;
                if (frame != null)
                    return frame;
            }
            return null;
        }

        #region Implementation
        /// <summary>
        /// Setup dialog controls for displaying and accepting user input.
        /// </summary>
        private void Setup()
        {
            // this is the first of 3 pages
            this.buttonBack.Visible = false;
            // Both editing controls work on the working theme, never on the original.
            this.modifyRangedThemeSettingsControl.Setup(_theme);
            this.modifyRangedThemeStylesControl.Setup(_theme);
            // RemoveAt(2) relies on the designer adding the pages as Settings, Styles, Legend at
            // indexes 0, 1 and 2.
            if (_showLegendTab)
            {
                this.modifyThemeLegendControl.Setup(_frame);
            }
            else
            {
                // hide legend tab
                this.tabControlModifyTheme.TabPages.RemoveAt(2);
            }
        }

        /// <summary>
        /// The theme this dialog box is changing the settings of.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TeltaTro.Mapping.Thematics.IRangedTheme Theme
        {
            // Returns the original theme, which holds edits only after Apply; the working copy is
            // never exposed.
            get { return _originalTheme; }
        }

        private void LegendPreview_ThemeChanged(object sender, EventArgs e)
        {
            // Repaints the preview whenever the working theme raises ThemeChanged.
            this.legendControlPreview.Invalidate();
        }

        private void LegendPreview_LegendFrameChanged(object sender, EventArgs e)
        {
            this.legendControlPreview.Invalidate();
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // If validation fails, DialogResult is left unset and the dialog stays open.
            if (ValidateDialog())
            {
                Apply();
                _wizardActionTaken = WizardStepResult.Done;
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Order matters: pending settings are pushed into the working theme first, so
        /// _originalTheme.Apply copies current values. The frame step runs only with the legend
        /// tab, since _originalFrame can be null otherwise.
        /// </summary>
        private void Apply()
        {
            Cursor cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            if(modifyRangedThemeSettingsControl.IsUpdateToThemeNeeded())
                modifyRangedThemeSettingsControl.UpdateThemeLegend();
            // Copies the working theme's settings onto the original theme; with cloning off this
            // is the same object.
            _originalTheme.Apply(_theme);
            // apply changes to preview legend and editing legends
            if (_showLegendTab)
                this.modifyThemeLegendControl.ApplyControls(_originalFrame);
            this.Cursor = cursor;
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Unlike Accept, this leaves the dialog open after applying.
            if (ValidateDialog())
            {
                Apply();
                // Remembered so that a later Cancel reports ApplyCancel.
                _applied = true;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // For example, pressing Apply and then Cancel gives ApplyCancel, while Cancel alone
            // gives Cancel.
            _wizardActionTaken = _applied ? WizardStepResult.ApplyCancel : WizardStepResult.Cancel;
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Back also validates and applies, then closes with OK so the caller can move to the
            // previous step with the changes kept.
            if (ValidateDialog())
            {
                Apply();
                _wizardActionTaken = WizardStepResult.Back;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void ModifyPieThemeDlg_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs after the button handlers, once the form has closed.
        /// </summary>
        private void ModifyRangedThemeDlg_Closed(object sender, EventArgs e)
        {
            // clean up from preview window
            if (_map.Legends.Contains(_legend))
                _map.Legends.Remove(_legend);
            // Closing with a Cancel result, including from the title bar, records Cancel here.
            if (this.DialogResult == DialogResult.Cancel)
                _wizardActionTaken = WizardStepResult.Cancel;
        }

        /// <summary>
        /// Fires on every tab switch, whichever page is chosen.
        /// </summary>
        private void tabControlModifyTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pending settings are pushed into the working theme, then the page being shown is set
            // up again from the working objects so it reflects those settings. Index 2 only occurs
            // when the legend tab was kept.
            Cursor cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            // update the theme without effecting the legend
            if (this.modifyRangedThemeSettingsControl.IsUpdateToThemeNeeded())
                this.modifyRangedThemeSettingsControl.UpdateThemeLegend();
            // need to make sure legend has current settings
            if (tabControlModifyTheme.SelectedIndex == 1)
                this.modifyRangedThemeStylesControl.Setup(_theme);
            if (tabControlModifyTheme.SelectedIndex == 2)
                this.modifyThemeLegendControl.Setup(_frame);
            this.Cursor = cursor;
        }
        #endregion implementation

        /// <summary>
        /// Gets or sets if the back button is visible. The default is <see langword="false"/> currently.
        /// </summary>
        public bool ShowBackButton
        {
            // Setup hides the button during construction, so callers must set this to true
            // afterwards to show Back.
            get { return this.buttonBack.Visible; }
            set { this.buttonBack.Visible = value; }
        }

        /// <summary>
        /// Done after Accept, Back after Back, Cancel or ApplyCancel after cancelling, and None
        /// while no outcome has been recorded.
        /// </summary>
        public WizardStepResult WizardStepResult { get { return _wizardActionTaken; } }
    }
}
