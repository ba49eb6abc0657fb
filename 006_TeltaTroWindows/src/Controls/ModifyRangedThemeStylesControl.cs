/*
 * Edits the per-range styles of a ranged theme in place, as a WinForms user control. Setup stores
 * the theme and works out which style part to edit: the predominant geometry type of the table's
 * first geometry column, or Text for a RangedLabelTheme. It then syncs the radio buttons, range
 * list and style samples to the theme, and calls RecomputeStyles. Every handler writes the user's
 * choice straight into the shared _theme and usually recomputes. The _bInitializing flag mutes the
 * handlers while code sets Checked or Value. Bin styles are edited on a clone in a modal dialog,
 * and the clone is written back only when the user clicks OK.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Styles;
using TeltaTro.Windows;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Geometry;

namespace TeltaTro.Windows.Controls
{
	public class ModifyRangedThemeStylesControl : UserControl
	{
		#region Fields

        private System.Windows.Forms.Label labelRanges;
        private System.Windows.Forms.GroupBox groupBoxColorMethod;
        private System.Windows.Forms.GroupBox groupBoxInflection;
        private System.Windows.Forms.RadioButton radioButtonRGB;
        private System.Windows.Forms.RadioButton radioButtonHSV;
        private System.Windows.Forms.CheckBox checkBoxInflection;
        private System.Windows.Forms.NumericUpDown numericUpDownInflectionIndex;
        private System.Windows.Forms.Label labelInflectionIndex;
        private System.Windows.Forms.Label labelInflectionStyle;
        private StyleSampleBitmapButton styleSampleBitmapButtonInflection;
        private System.Windows.Forms.GroupBox groupBoxRangeStyle;
        private System.Windows.Forms.GroupBox groupBoxApplyAttributes;
        private System.Windows.Forms.GroupBox groupBoxSizeMethod;
        private System.Windows.Forms.RadioButton radioButtonSquareRoot;
        private System.Windows.Forms.RadioButton radioButtonConstant;
        private System.Windows.Forms.RadioButton radioButtonLog;
        private System.Windows.Forms.RadioButton radioButtonApplyAll;
        private System.Windows.Forms.RadioButton radioButtonApplyColor;
        private System.Windows.Forms.RadioButton radioButtonApplySize;
        private System.Windows.Forms.ListBox listBoxRanges;
        private System.Windows.Forms.GroupBox groupBoxSpreadBy;
        private System.Windows.Forms.RadioButton radioButtonSpreadByColor;
        private System.Windows.Forms.RadioButton radioButtonSpreadBySize;
        private System.ComponentModel.Container components;
        private StyleSampleBitmapButton styleSampleBitmapButtonRange;
        private System.Windows.Forms.RadioButton radioButtonSpreadByOff;
        private System.Windows.Forms.Label labelStartStyle;
        private System.Windows.Forms.Label labelEndStyle;
        private StyleSampleBitmapButton styleSampleBitmapButtonStart;
        private StyleSampleBitmapButton styleSampleBitmapButtonEnd;

        /// <summary>
        /// Static, so every instance shares one resource set; Setup loads it on first use.
        /// </summary>
        static private TeltaTro.Windows.Resources _resources;
		/// <summary>
		/// The theme being edited; it is changed directly, not copied, so edits are live before
		/// ApplyControls runs.
		/// </summary>
		private IRangedTheme _theme;
       	/// <summary>
       	/// Chooses which style part (area, line, symbol or text) the samples and dialogs work on;
       	/// other values leave the samples untouched.
       	/// </summary>
       	private GeometryType _objType;
		/// <summary>
		/// Index into listBoxRanges; the value Bins.Count means the trailing "all others" entry
		/// rather than a real bin.
		/// </summary>
		private int _selectedRange = 0;
        /// <summary>
        /// Starts true, so handlers fired by designer setup return early; the Update methods set it
        /// true around programmatic Checked/Value changes and reset it to false afterwards.
        /// </summary>
        private bool _bInitializing = true;
      
		#endregion

        #region Constructor / Destructor

        /// <summary>
        /// Leaves _theme null; Setup must be called before the control is used, since nearly every
        /// method dereferences _theme.
        /// </summary>
        public ModifyRangedThemeStylesControl()
        {
            InitializeComponent();           
        }

        public ModifyRangedThemeStylesControl(IRangedTheme theme)
        {
            InitializeComponent();
            Setup(theme);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            return;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout, with sizes, text and positions pulled from localized resources; the
        /// inflection spinner is read-only and starts at 2 within 2..50.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModifyRangedThemeStylesControl));
            this.listBoxRanges = new System.Windows.Forms.ListBox();
            this.labelRanges = new System.Windows.Forms.Label();
            this.groupBoxRangeStyle = new System.Windows.Forms.GroupBox();
            this.styleSampleBitmapButtonRange = new StyleSampleBitmapButton();
            this.groupBoxApplyAttributes = new System.Windows.Forms.GroupBox();
            this.radioButtonApplySize = new System.Windows.Forms.RadioButton();
            this.radioButtonApplyColor = new System.Windows.Forms.RadioButton();
            this.radioButtonApplyAll = new System.Windows.Forms.RadioButton();
            this.groupBoxColorMethod = new System.Windows.Forms.GroupBox();
            this.radioButtonHSV = new System.Windows.Forms.RadioButton();
            this.radioButtonRGB = new System.Windows.Forms.RadioButton();
            this.groupBoxInflection = new System.Windows.Forms.GroupBox();
            this.styleSampleBitmapButtonInflection = new StyleSampleBitmapButton();
            this.labelInflectionStyle = new System.Windows.Forms.Label();
            this.labelInflectionIndex = new System.Windows.Forms.Label();
            this.numericUpDownInflectionIndex = new System.Windows.Forms.NumericUpDown();
            this.checkBoxInflection = new System.Windows.Forms.CheckBox();
            this.groupBoxSizeMethod = new System.Windows.Forms.GroupBox();
            this.radioButtonLog = new System.Windows.Forms.RadioButton();
            this.radioButtonConstant = new System.Windows.Forms.RadioButton();
            this.radioButtonSquareRoot = new System.Windows.Forms.RadioButton();
            this.groupBoxSpreadBy = new System.Windows.Forms.GroupBox();
            this.styleSampleBitmapButtonEnd = new StyleSampleBitmapButton();
            this.styleSampleBitmapButtonStart = new StyleSampleBitmapButton();
            this.labelEndStyle = new System.Windows.Forms.Label();
            this.labelStartStyle = new System.Windows.Forms.Label();
            this.radioButtonSpreadByOff = new System.Windows.Forms.RadioButton();
            this.radioButtonSpreadBySize = new System.Windows.Forms.RadioButton();
            this.radioButtonSpreadByColor = new System.Windows.Forms.RadioButton();
            this.groupBoxRangeStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonRange)).BeginInit();
            this.groupBoxApplyAttributes.SuspendLayout();
            this.groupBoxColorMethod.SuspendLayout();
            this.groupBoxInflection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonInflection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInflectionIndex)).BeginInit();
            this.groupBoxSizeMethod.SuspendLayout();
            this.groupBoxSpreadBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonStart)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxRanges
            // 
            this.listBoxRanges.AccessibleDescription = resources.GetString("listBoxRanges.AccessibleDescription");
            this.listBoxRanges.AccessibleName = resources.GetString("listBoxRanges.AccessibleName");
            this.listBoxRanges.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listBoxRanges.Anchor")));
            this.listBoxRanges.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listBoxRanges.BackgroundImage")));
            this.listBoxRanges.ColumnWidth = ((int)(resources.GetObject("listBoxRanges.ColumnWidth")));
            this.listBoxRanges.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listBoxRanges.Dock")));
            this.listBoxRanges.Enabled = ((bool)(resources.GetObject("listBoxRanges.Enabled")));
            this.listBoxRanges.Font = ((System.Drawing.Font)(resources.GetObject("listBoxRanges.Font")));
            this.listBoxRanges.HorizontalExtent = ((int)(resources.GetObject("listBoxRanges.HorizontalExtent")));
            this.listBoxRanges.HorizontalScrollbar = ((bool)(resources.GetObject("listBoxRanges.HorizontalScrollbar")));
            this.listBoxRanges.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listBoxRanges.ImeMode")));
            this.listBoxRanges.IntegralHeight = ((bool)(resources.GetObject("listBoxRanges.IntegralHeight")));
            this.listBoxRanges.ItemHeight = ((int)(resources.GetObject("listBoxRanges.ItemHeight")));
            this.listBoxRanges.Location = ((System.Drawing.Point)(resources.GetObject("listBoxRanges.Location")));
            this.listBoxRanges.Name = "listBoxRanges";
            this.listBoxRanges.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listBoxRanges.RightToLeft")));
            this.listBoxRanges.ScrollAlwaysVisible = ((bool)(resources.GetObject("listBoxRanges.ScrollAlwaysVisible")));
            this.listBoxRanges.Size = ((System.Drawing.Size)(resources.GetObject("listBoxRanges.Size")));
            this.listBoxRanges.TabIndex = ((int)(resources.GetObject("listBoxRanges.TabIndex")));
            this.listBoxRanges.Visible = ((bool)(resources.GetObject("listBoxRanges.Visible")));
            this.listBoxRanges.SelectedIndexChanged += new System.EventHandler(this.listBoxRanges_SelectedIndexChanged);
            // 
            // labelRanges
            // 
            this.labelRanges.AccessibleDescription = resources.GetString("labelRanges.AccessibleDescription");
            this.labelRanges.AccessibleName = resources.GetString("labelRanges.AccessibleName");
            this.labelRanges.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelRanges.Anchor")));
            this.labelRanges.AutoSize = ((bool)(resources.GetObject("labelRanges.AutoSize")));
            this.labelRanges.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelRanges.Dock")));
            this.labelRanges.Enabled = ((bool)(resources.GetObject("labelRanges.Enabled")));
            this.labelRanges.Font = ((System.Drawing.Font)(resources.GetObject("labelRanges.Font")));
            this.labelRanges.Image = ((System.Drawing.Image)(resources.GetObject("labelRanges.Image")));
            this.labelRanges.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRanges.ImageAlign")));
            this.labelRanges.ImageIndex = ((int)(resources.GetObject("labelRanges.ImageIndex")));
            this.labelRanges.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelRanges.ImeMode")));
            this.labelRanges.Location = ((System.Drawing.Point)(resources.GetObject("labelRanges.Location")));
            this.labelRanges.Name = "labelRanges";
            this.labelRanges.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelRanges.RightToLeft")));
            this.labelRanges.Size = ((System.Drawing.Size)(resources.GetObject("labelRanges.Size")));
            this.labelRanges.TabIndex = ((int)(resources.GetObject("labelRanges.TabIndex")));
            this.labelRanges.Text = resources.GetString("labelRanges.Text");
            this.labelRanges.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRanges.TextAlign")));
            this.labelRanges.Visible = ((bool)(resources.GetObject("labelRanges.Visible")));
            // 
            // groupBoxRangeStyle
            // 
            this.groupBoxRangeStyle.AccessibleDescription = resources.GetString("groupBoxRangeStyle.AccessibleDescription");
            this.groupBoxRangeStyle.AccessibleName = resources.GetString("groupBoxRangeStyle.AccessibleName");
            this.groupBoxRangeStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxRangeStyle.Anchor")));
            this.groupBoxRangeStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxRangeStyle.BackgroundImage")));
            this.groupBoxRangeStyle.Controls.Add(this.styleSampleBitmapButtonRange);
            this.groupBoxRangeStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxRangeStyle.Dock")));
            this.groupBoxRangeStyle.Enabled = ((bool)(resources.GetObject("groupBoxRangeStyle.Enabled")));
            this.groupBoxRangeStyle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRangeStyle.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxRangeStyle.Font")));
            this.groupBoxRangeStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxRangeStyle.ImeMode")));
            this.groupBoxRangeStyle.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxRangeStyle.Location")));
            this.groupBoxRangeStyle.Name = "groupBoxRangeStyle";
            this.groupBoxRangeStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxRangeStyle.RightToLeft")));
            this.groupBoxRangeStyle.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxRangeStyle.Size")));
            this.groupBoxRangeStyle.TabIndex = ((int)(resources.GetObject("groupBoxRangeStyle.TabIndex")));
            this.groupBoxRangeStyle.TabStop = false;
            this.groupBoxRangeStyle.Text = resources.GetString("groupBoxRangeStyle.Text");
            this.groupBoxRangeStyle.Visible = ((bool)(resources.GetObject("groupBoxRangeStyle.Visible")));
            // 
            // styleSampleBitmapButtonRange
            // 
            this.styleSampleBitmapButtonRange.AccessibleDescription = resources.GetString("styleSampleBitmapButtonRange.AccessibleDescription");
            this.styleSampleBitmapButtonRange.AccessibleName = resources.GetString("styleSampleBitmapButtonRange.AccessibleName");
            this.styleSampleBitmapButtonRange.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonRange.Anchor")));
            this.styleSampleBitmapButtonRange.AutoScroll = ((bool)(resources.GetObject("styleSampleBitmapButtonRange.AutoScroll")));
            this.styleSampleBitmapButtonRange.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonRange.AutoScrollMargin")));
            this.styleSampleBitmapButtonRange.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonRange.AutoScrollMinSize")));
            this.styleSampleBitmapButtonRange.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonRange.BackgroundImage")));
            this.styleSampleBitmapButtonRange.ButtonType = CustomBitmapButton.Types.Normal;
            this.styleSampleBitmapButtonRange.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSampleBitmapButtonRange.Dock")));
            this.styleSampleBitmapButtonRange.Enabled = ((bool)(resources.GetObject("styleSampleBitmapButtonRange.Enabled")));
            this.styleSampleBitmapButtonRange.Font = ((System.Drawing.Font)(resources.GetObject("styleSampleBitmapButtonRange.Font")));
            this.styleSampleBitmapButtonRange.Image = null;
            this.styleSampleBitmapButtonRange.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSampleBitmapButtonRange.ImeMode")));
            this.styleSampleBitmapButtonRange.Location = ((System.Drawing.Point)(resources.GetObject("styleSampleBitmapButtonRange.Location")));
            this.styleSampleBitmapButtonRange.Name = "styleSampleBitmapButtonRange";
            this.styleSampleBitmapButtonRange.PaintFocusRectangle = true;
            this.styleSampleBitmapButtonRange.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSampleBitmapButtonRange.RightToLeft")));
            this.styleSampleBitmapButtonRange.Size = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonRange.Size")));
            this.styleSampleBitmapButtonRange.TabIndex = ((int)(resources.GetObject("styleSampleBitmapButtonRange.TabIndex")));
            this.styleSampleBitmapButtonRange.Toggled = false;
            this.styleSampleBitmapButtonRange.Visible = ((bool)(resources.GetObject("styleSampleBitmapButtonRange.Visible")));
            this.styleSampleBitmapButtonRange.Click += new System.EventHandler(this.styleSampleBitmapButtonRange_Click);
            // 
            // groupBoxApplyAttributes
            // 
            this.groupBoxApplyAttributes.AccessibleDescription = resources.GetString("groupBoxApplyAttributes.AccessibleDescription");
            this.groupBoxApplyAttributes.AccessibleName = resources.GetString("groupBoxApplyAttributes.AccessibleName");
            this.groupBoxApplyAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxApplyAttributes.Anchor")));
            this.groupBoxApplyAttributes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxApplyAttributes.BackgroundImage")));
            this.groupBoxApplyAttributes.Controls.Add(this.radioButtonApplySize);
            this.groupBoxApplyAttributes.Controls.Add(this.radioButtonApplyColor);
            this.groupBoxApplyAttributes.Controls.Add(this.radioButtonApplyAll);
            this.groupBoxApplyAttributes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxApplyAttributes.Dock")));
            this.groupBoxApplyAttributes.Enabled = ((bool)(resources.GetObject("groupBoxApplyAttributes.Enabled")));
            this.groupBoxApplyAttributes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxApplyAttributes.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxApplyAttributes.Font")));
            this.groupBoxApplyAttributes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxApplyAttributes.ImeMode")));
            this.groupBoxApplyAttributes.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxApplyAttributes.Location")));
            this.groupBoxApplyAttributes.Name = "groupBoxApplyAttributes";
            this.groupBoxApplyAttributes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxApplyAttributes.RightToLeft")));
            this.groupBoxApplyAttributes.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxApplyAttributes.Size")));
            this.groupBoxApplyAttributes.TabIndex = ((int)(resources.GetObject("groupBoxApplyAttributes.TabIndex")));
            this.groupBoxApplyAttributes.TabStop = false;
            this.groupBoxApplyAttributes.Text = resources.GetString("groupBoxApplyAttributes.Text");
            this.groupBoxApplyAttributes.Visible = ((bool)(resources.GetObject("groupBoxApplyAttributes.Visible")));
            // 
            // radioButtonApplySize
            // 
            this.radioButtonApplySize.AccessibleDescription = resources.GetString("radioButtonApplySize.AccessibleDescription");
            this.radioButtonApplySize.AccessibleName = resources.GetString("radioButtonApplySize.AccessibleName");
            this.radioButtonApplySize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonApplySize.Anchor")));
            this.radioButtonApplySize.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonApplySize.Appearance")));
            this.radioButtonApplySize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonApplySize.BackgroundImage")));
            this.radioButtonApplySize.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonApplySize.CheckAlign")));
            this.radioButtonApplySize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonApplySize.Dock")));
            this.radioButtonApplySize.Enabled = ((bool)(resources.GetObject("radioButtonApplySize.Enabled")));
            this.radioButtonApplySize.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonApplySize.FlatStyle")));
            this.radioButtonApplySize.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonApplySize.Font")));
            this.radioButtonApplySize.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonApplySize.Image")));
            this.radioButtonApplySize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonApplySize.ImageAlign")));
            this.radioButtonApplySize.ImageIndex = ((int)(resources.GetObject("radioButtonApplySize.ImageIndex")));
            this.radioButtonApplySize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonApplySize.ImeMode")));
            this.radioButtonApplySize.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonApplySize.Location")));
            this.radioButtonApplySize.Name = "radioButtonApplySize";
            this.radioButtonApplySize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonApplySize.RightToLeft")));
            this.radioButtonApplySize.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonApplySize.Size")));
            this.radioButtonApplySize.TabIndex = ((int)(resources.GetObject("radioButtonApplySize.TabIndex")));
            this.radioButtonApplySize.Text = resources.GetString("radioButtonApplySize.Text");
            this.radioButtonApplySize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonApplySize.TextAlign")));
            this.radioButtonApplySize.Visible = ((bool)(resources.GetObject("radioButtonApplySize.Visible")));
            this.radioButtonApplySize.CheckedChanged += new System.EventHandler(this.radioButtonApplySize_CheckedChanged);
            // 
            // radioButtonApplyColor
            // 
            this.radioButtonApplyColor.AccessibleDescription = resources.GetString("radioButtonApplyColor.AccessibleDescription");
            this.radioButtonApplyColor.AccessibleName = resources.GetString("radioButtonApplyColor.AccessibleName");
            this.radioButtonApplyColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonApplyColor.Anchor")));
            this.radioButtonApplyColor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonApplyColor.Appearance")));
            this.radioButtonApplyColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonApplyColor.BackgroundImage")));
            this.radioButtonApplyColor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonApplyColor.CheckAlign")));
            this.radioButtonApplyColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonApplyColor.Dock")));
            this.radioButtonApplyColor.Enabled = ((bool)(resources.GetObject("radioButtonApplyColor.Enabled")));
            this.radioButtonApplyColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonApplyColor.FlatStyle")));
            this.radioButtonApplyColor.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonApplyColor.Font")));
            this.radioButtonApplyColor.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonApplyColor.Image")));
            this.radioButtonApplyColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonApplyColor.ImageAlign")));
            this.radioButtonApplyColor.ImageIndex = ((int)(resources.GetObject("radioButtonApplyColor.ImageIndex")));
            this.radioButtonApplyColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonApplyColor.ImeMode")));
            this.radioButtonApplyColor.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonApplyColor.Location")));
            this.radioButtonApplyColor.Name = "radioButtonApplyColor";
            this.radioButtonApplyColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonApplyColor.RightToLeft")));
            this.radioButtonApplyColor.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonApplyColor.Size")));
            this.radioButtonApplyColor.TabIndex = ((int)(resources.GetObject("radioButtonApplyColor.TabIndex")));
            this.radioButtonApplyColor.Text = resources.GetString("radioButtonApplyColor.Text");
            this.radioButtonApplyColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonApplyColor.TextAlign")));
            this.radioButtonApplyColor.Visible = ((bool)(resources.GetObject("radioButtonApplyColor.Visible")));
            this.radioButtonApplyColor.CheckedChanged += new System.EventHandler(this.radioButtonApplyColor_CheckedChanged);
            // 
            // radioButtonApplyAll
            // 
            this.radioButtonApplyAll.AccessibleDescription = resources.GetString("radioButtonApplyAll.AccessibleDescription");
            this.radioButtonApplyAll.AccessibleName = resources.GetString("radioButtonApplyAll.AccessibleName");
            this.radioButtonApplyAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonApplyAll.Anchor")));
            this.radioButtonApplyAll.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonApplyAll.Appearance")));
            this.radioButtonApplyAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonApplyAll.BackgroundImage")));
            this.radioButtonApplyAll.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonApplyAll.CheckAlign")));
            this.radioButtonApplyAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonApplyAll.Dock")));
            this.radioButtonApplyAll.Enabled = ((bool)(resources.GetObject("radioButtonApplyAll.Enabled")));
            this.radioButtonApplyAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonApplyAll.FlatStyle")));
            this.radioButtonApplyAll.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonApplyAll.Font")));
            this.radioButtonApplyAll.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonApplyAll.Image")));
            this.radioButtonApplyAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonApplyAll.ImageAlign")));
            this.radioButtonApplyAll.ImageIndex = ((int)(resources.GetObject("radioButtonApplyAll.ImageIndex")));
            this.radioButtonApplyAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonApplyAll.ImeMode")));
            this.radioButtonApplyAll.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonApplyAll.Location")));
            this.radioButtonApplyAll.Name = "radioButtonApplyAll";
            this.radioButtonApplyAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonApplyAll.RightToLeft")));
            this.radioButtonApplyAll.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonApplyAll.Size")));
            this.radioButtonApplyAll.TabIndex = ((int)(resources.GetObject("radioButtonApplyAll.TabIndex")));
            this.radioButtonApplyAll.Text = resources.GetString("radioButtonApplyAll.Text");
            this.radioButtonApplyAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonApplyAll.TextAlign")));
            this.radioButtonApplyAll.Visible = ((bool)(resources.GetObject("radioButtonApplyAll.Visible")));
            this.radioButtonApplyAll.CheckedChanged += new System.EventHandler(this.radioButtonApplyAll_CheckedChanged);
            // 
            // groupBoxColorMethod
            // 
            this.groupBoxColorMethod.AccessibleDescription = resources.GetString("groupBoxColorMethod.AccessibleDescription");
            this.groupBoxColorMethod.AccessibleName = resources.GetString("groupBoxColorMethod.AccessibleName");
            this.groupBoxColorMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxColorMethod.Anchor")));
            this.groupBoxColorMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxColorMethod.BackgroundImage")));
            this.groupBoxColorMethod.Controls.Add(this.radioButtonHSV);
            this.groupBoxColorMethod.Controls.Add(this.radioButtonRGB);
            this.groupBoxColorMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxColorMethod.Dock")));
            this.groupBoxColorMethod.Enabled = ((bool)(resources.GetObject("groupBoxColorMethod.Enabled")));
            this.groupBoxColorMethod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxColorMethod.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxColorMethod.Font")));
            this.groupBoxColorMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxColorMethod.ImeMode")));
            this.groupBoxColorMethod.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxColorMethod.Location")));
            this.groupBoxColorMethod.Name = "groupBoxColorMethod";
            this.groupBoxColorMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxColorMethod.RightToLeft")));
            this.groupBoxColorMethod.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxColorMethod.Size")));
            this.groupBoxColorMethod.TabIndex = ((int)(resources.GetObject("groupBoxColorMethod.TabIndex")));
            this.groupBoxColorMethod.TabStop = false;
            this.groupBoxColorMethod.Text = resources.GetString("groupBoxColorMethod.Text");
            this.groupBoxColorMethod.Visible = ((bool)(resources.GetObject("groupBoxColorMethod.Visible")));
            // 
            // radioButtonHSV
            // 
            this.radioButtonHSV.AccessibleDescription = resources.GetString("radioButtonHSV.AccessibleDescription");
            this.radioButtonHSV.AccessibleName = resources.GetString("radioButtonHSV.AccessibleName");
            this.radioButtonHSV.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonHSV.Anchor")));
            this.radioButtonHSV.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonHSV.Appearance")));
            this.radioButtonHSV.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonHSV.BackgroundImage")));
            this.radioButtonHSV.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonHSV.CheckAlign")));
            this.radioButtonHSV.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonHSV.Dock")));
            this.radioButtonHSV.Enabled = ((bool)(resources.GetObject("radioButtonHSV.Enabled")));
            this.radioButtonHSV.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonHSV.FlatStyle")));
            this.radioButtonHSV.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonHSV.Font")));
            this.radioButtonHSV.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonHSV.Image")));
            this.radioButtonHSV.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonHSV.ImageAlign")));
            this.radioButtonHSV.ImageIndex = ((int)(resources.GetObject("radioButtonHSV.ImageIndex")));
            this.radioButtonHSV.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonHSV.ImeMode")));
            this.radioButtonHSV.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonHSV.Location")));
            this.radioButtonHSV.Name = "radioButtonHSV";
            this.radioButtonHSV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonHSV.RightToLeft")));
            this.radioButtonHSV.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonHSV.Size")));
            this.radioButtonHSV.TabIndex = ((int)(resources.GetObject("radioButtonHSV.TabIndex")));
            this.radioButtonHSV.Text = resources.GetString("radioButtonHSV.Text");
            this.radioButtonHSV.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonHSV.TextAlign")));
            this.radioButtonHSV.Visible = ((bool)(resources.GetObject("radioButtonHSV.Visible")));
            this.radioButtonHSV.CheckedChanged += new System.EventHandler(this.radioButtonHSV_CheckedChanged);
            // 
            // radioButtonRGB
            // 
            this.radioButtonRGB.AccessibleDescription = resources.GetString("radioButtonRGB.AccessibleDescription");
            this.radioButtonRGB.AccessibleName = resources.GetString("radioButtonRGB.AccessibleName");
            this.radioButtonRGB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonRGB.Anchor")));
            this.radioButtonRGB.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonRGB.Appearance")));
            this.radioButtonRGB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonRGB.BackgroundImage")));
            this.radioButtonRGB.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRGB.CheckAlign")));
            this.radioButtonRGB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonRGB.Dock")));
            this.radioButtonRGB.Enabled = ((bool)(resources.GetObject("radioButtonRGB.Enabled")));
            this.radioButtonRGB.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonRGB.FlatStyle")));
            this.radioButtonRGB.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonRGB.Font")));
            this.radioButtonRGB.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonRGB.Image")));
            this.radioButtonRGB.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRGB.ImageAlign")));
            this.radioButtonRGB.ImageIndex = ((int)(resources.GetObject("radioButtonRGB.ImageIndex")));
            this.radioButtonRGB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonRGB.ImeMode")));
            this.radioButtonRGB.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonRGB.Location")));
            this.radioButtonRGB.Name = "radioButtonRGB";
            this.radioButtonRGB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonRGB.RightToLeft")));
            this.radioButtonRGB.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonRGB.Size")));
            this.radioButtonRGB.TabIndex = ((int)(resources.GetObject("radioButtonRGB.TabIndex")));
            this.radioButtonRGB.Text = resources.GetString("radioButtonRGB.Text");
            this.radioButtonRGB.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRGB.TextAlign")));
            this.radioButtonRGB.Visible = ((bool)(resources.GetObject("radioButtonRGB.Visible")));
            this.radioButtonRGB.CheckedChanged += new System.EventHandler(this.radioButtonRGB_CheckedChanged);
            // 
            // groupBoxInflection
            // 
            this.groupBoxInflection.AccessibleDescription = resources.GetString("groupBoxInflection.AccessibleDescription");
            this.groupBoxInflection.AccessibleName = resources.GetString("groupBoxInflection.AccessibleName");
            this.groupBoxInflection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxInflection.Anchor")));
            this.groupBoxInflection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxInflection.BackgroundImage")));
            this.groupBoxInflection.Controls.Add(this.styleSampleBitmapButtonInflection);
            this.groupBoxInflection.Controls.Add(this.labelInflectionStyle);
            this.groupBoxInflection.Controls.Add(this.labelInflectionIndex);
            this.groupBoxInflection.Controls.Add(this.numericUpDownInflectionIndex);
            this.groupBoxInflection.Controls.Add(this.checkBoxInflection);
            this.groupBoxInflection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxInflection.Dock")));
            this.groupBoxInflection.Enabled = ((bool)(resources.GetObject("groupBoxInflection.Enabled")));
            this.groupBoxInflection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxInflection.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxInflection.Font")));
            this.groupBoxInflection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxInflection.ImeMode")));
            this.groupBoxInflection.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxInflection.Location")));
            this.groupBoxInflection.Name = "groupBoxInflection";
            this.groupBoxInflection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxInflection.RightToLeft")));
            this.groupBoxInflection.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxInflection.Size")));
            this.groupBoxInflection.TabIndex = ((int)(resources.GetObject("groupBoxInflection.TabIndex")));
            this.groupBoxInflection.TabStop = false;
            this.groupBoxInflection.Text = resources.GetString("groupBoxInflection.Text");
            this.groupBoxInflection.Visible = ((bool)(resources.GetObject("groupBoxInflection.Visible")));
            // 
            // styleSampleBitmapButtonInflection
            // 
            this.styleSampleBitmapButtonInflection.AccessibleDescription = resources.GetString("styleSampleBitmapButtonInflection.AccessibleDescription");
            this.styleSampleBitmapButtonInflection.AccessibleName = resources.GetString("styleSampleBitmapButtonInflection.AccessibleName");
            this.styleSampleBitmapButtonInflection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonInflection.Anchor")));
            this.styleSampleBitmapButtonInflection.AutoScroll = ((bool)(resources.GetObject("styleSampleBitmapButtonInflection.AutoScroll")));
            this.styleSampleBitmapButtonInflection.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonInflection.AutoScrollMargin")));
            this.styleSampleBitmapButtonInflection.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonInflection.AutoScrollMinSize")));
            this.styleSampleBitmapButtonInflection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonInflection.BackgroundImage")));
            this.styleSampleBitmapButtonInflection.ButtonType = CustomBitmapButton.Types.Normal;
            this.styleSampleBitmapButtonInflection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSampleBitmapButtonInflection.Dock")));
            this.styleSampleBitmapButtonInflection.Enabled = ((bool)(resources.GetObject("styleSampleBitmapButtonInflection.Enabled")));
            this.styleSampleBitmapButtonInflection.Font = ((System.Drawing.Font)(resources.GetObject("styleSampleBitmapButtonInflection.Font")));
            this.styleSampleBitmapButtonInflection.Image = null;
            this.styleSampleBitmapButtonInflection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSampleBitmapButtonInflection.ImeMode")));
            this.styleSampleBitmapButtonInflection.Location = ((System.Drawing.Point)(resources.GetObject("styleSampleBitmapButtonInflection.Location")));
            this.styleSampleBitmapButtonInflection.Name = "styleSampleBitmapButtonInflection";
            this.styleSampleBitmapButtonInflection.PaintFocusRectangle = true;
            this.styleSampleBitmapButtonInflection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSampleBitmapButtonInflection.RightToLeft")));
            this.styleSampleBitmapButtonInflection.Size = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonInflection.Size")));
            this.styleSampleBitmapButtonInflection.TabIndex = ((int)(resources.GetObject("styleSampleBitmapButtonInflection.TabIndex")));
            this.styleSampleBitmapButtonInflection.Toggled = false;
            this.styleSampleBitmapButtonInflection.Visible = ((bool)(resources.GetObject("styleSampleBitmapButtonInflection.Visible")));
            this.styleSampleBitmapButtonInflection.Click += new System.EventHandler(this.styleSampleBitmapButtonInflection_Click);
            // 
            // labelInflectionStyle
            // 
            this.labelInflectionStyle.AccessibleDescription = resources.GetString("labelInflectionStyle.AccessibleDescription");
            this.labelInflectionStyle.AccessibleName = resources.GetString("labelInflectionStyle.AccessibleName");
            this.labelInflectionStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInflectionStyle.Anchor")));
            this.labelInflectionStyle.AutoSize = ((bool)(resources.GetObject("labelInflectionStyle.AutoSize")));
            this.labelInflectionStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInflectionStyle.Dock")));
            this.labelInflectionStyle.Enabled = ((bool)(resources.GetObject("labelInflectionStyle.Enabled")));
            this.labelInflectionStyle.Font = ((System.Drawing.Font)(resources.GetObject("labelInflectionStyle.Font")));
            this.labelInflectionStyle.Image = ((System.Drawing.Image)(resources.GetObject("labelInflectionStyle.Image")));
            this.labelInflectionStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInflectionStyle.ImageAlign")));
            this.labelInflectionStyle.ImageIndex = ((int)(resources.GetObject("labelInflectionStyle.ImageIndex")));
            this.labelInflectionStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInflectionStyle.ImeMode")));
            this.labelInflectionStyle.Location = ((System.Drawing.Point)(resources.GetObject("labelInflectionStyle.Location")));
            this.labelInflectionStyle.Name = "labelInflectionStyle";
            this.labelInflectionStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInflectionStyle.RightToLeft")));
            this.labelInflectionStyle.Size = ((System.Drawing.Size)(resources.GetObject("labelInflectionStyle.Size")));
            this.labelInflectionStyle.TabIndex = ((int)(resources.GetObject("labelInflectionStyle.TabIndex")));
            this.labelInflectionStyle.Text = resources.GetString("labelInflectionStyle.Text");
            this.labelInflectionStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInflectionStyle.TextAlign")));
            this.labelInflectionStyle.Visible = ((bool)(resources.GetObject("labelInflectionStyle.Visible")));
            // 
            // labelInflectionIndex
            // 
            this.labelInflectionIndex.AccessibleDescription = resources.GetString("labelInflectionIndex.AccessibleDescription");
            this.labelInflectionIndex.AccessibleName = resources.GetString("labelInflectionIndex.AccessibleName");
            this.labelInflectionIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInflectionIndex.Anchor")));
            this.labelInflectionIndex.AutoSize = ((bool)(resources.GetObject("labelInflectionIndex.AutoSize")));
            this.labelInflectionIndex.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInflectionIndex.Dock")));
            this.labelInflectionIndex.Enabled = ((bool)(resources.GetObject("labelInflectionIndex.Enabled")));
            this.labelInflectionIndex.Font = ((System.Drawing.Font)(resources.GetObject("labelInflectionIndex.Font")));
            this.labelInflectionIndex.Image = ((System.Drawing.Image)(resources.GetObject("labelInflectionIndex.Image")));
            this.labelInflectionIndex.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInflectionIndex.ImageAlign")));
            this.labelInflectionIndex.ImageIndex = ((int)(resources.GetObject("labelInflectionIndex.ImageIndex")));
            this.labelInflectionIndex.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInflectionIndex.ImeMode")));
            this.labelInflectionIndex.Location = ((System.Drawing.Point)(resources.GetObject("labelInflectionIndex.Location")));
            this.labelInflectionIndex.Name = "labelInflectionIndex";
            this.labelInflectionIndex.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInflectionIndex.RightToLeft")));
            this.labelInflectionIndex.Size = ((System.Drawing.Size)(resources.GetObject("labelInflectionIndex.Size")));
            this.labelInflectionIndex.TabIndex = ((int)(resources.GetObject("labelInflectionIndex.TabIndex")));
            this.labelInflectionIndex.Text = resources.GetString("labelInflectionIndex.Text");
            this.labelInflectionIndex.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInflectionIndex.TextAlign")));
            this.labelInflectionIndex.Visible = ((bool)(resources.GetObject("labelInflectionIndex.Visible")));
            // 
            // numericUpDownInflectionIndex
            // 
            this.numericUpDownInflectionIndex.AccessibleDescription = resources.GetString("numericUpDownInflectionIndex.AccessibleDescription");
            this.numericUpDownInflectionIndex.AccessibleName = resources.GetString("numericUpDownInflectionIndex.AccessibleName");
            this.numericUpDownInflectionIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownInflectionIndex.Anchor")));
            this.numericUpDownInflectionIndex.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownInflectionIndex.Dock")));
            this.numericUpDownInflectionIndex.Enabled = ((bool)(resources.GetObject("numericUpDownInflectionIndex.Enabled")));
            this.numericUpDownInflectionIndex.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownInflectionIndex.Font")));
            this.numericUpDownInflectionIndex.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownInflectionIndex.ImeMode")));
            this.numericUpDownInflectionIndex.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownInflectionIndex.Location")));
            this.numericUpDownInflectionIndex.Maximum = new decimal(new int[] {50, 0, 0, 0});
            this.numericUpDownInflectionIndex.Minimum = new decimal(new int[] {2, 0, 0, 0});
            this.numericUpDownInflectionIndex.Name = "numericUpDownInflectionIndex";
            this.numericUpDownInflectionIndex.ReadOnly = true;
            this.numericUpDownInflectionIndex.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownInflectionIndex.RightToLeft")));
            this.numericUpDownInflectionIndex.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownInflectionIndex.Size")));
            this.numericUpDownInflectionIndex.TabIndex = ((int)(resources.GetObject("numericUpDownInflectionIndex.TabIndex")));
            this.numericUpDownInflectionIndex.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownInflectionIndex.TextAlign")));
            this.numericUpDownInflectionIndex.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownInflectionIndex.ThousandsSeparator")));
            this.numericUpDownInflectionIndex.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownInflectionIndex.UpDownAlign")));
            this.numericUpDownInflectionIndex.Value = new decimal(new int[] {2, 0, 0, 0});
            this.numericUpDownInflectionIndex.Visible = ((bool)(resources.GetObject("numericUpDownInflectionIndex.Visible")));
            this.numericUpDownInflectionIndex.ValueChanged += new System.EventHandler(this.numericUpDownInflectionIndex_ValueChanged);
            // 
            // checkBoxInflection
            // 
            this.checkBoxInflection.AccessibleDescription = resources.GetString("checkBoxInflection.AccessibleDescription");
            this.checkBoxInflection.AccessibleName = resources.GetString("checkBoxInflection.AccessibleName");
            this.checkBoxInflection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxInflection.Anchor")));
            this.checkBoxInflection.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxInflection.Appearance")));
            this.checkBoxInflection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxInflection.BackgroundImage")));
            this.checkBoxInflection.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInflection.CheckAlign")));
            this.checkBoxInflection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxInflection.Dock")));
            this.checkBoxInflection.Enabled = ((bool)(resources.GetObject("checkBoxInflection.Enabled")));
            this.checkBoxInflection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxInflection.FlatStyle")));
            this.checkBoxInflection.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxInflection.Font")));
            this.checkBoxInflection.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxInflection.Image")));
            this.checkBoxInflection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInflection.ImageAlign")));
            this.checkBoxInflection.ImageIndex = ((int)(resources.GetObject("checkBoxInflection.ImageIndex")));
            this.checkBoxInflection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxInflection.ImeMode")));
            this.checkBoxInflection.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxInflection.Location")));
            this.checkBoxInflection.Name = "checkBoxInflection";
            this.checkBoxInflection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxInflection.RightToLeft")));
            this.checkBoxInflection.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxInflection.Size")));
            this.checkBoxInflection.TabIndex = ((int)(resources.GetObject("checkBoxInflection.TabIndex")));
            this.checkBoxInflection.Text = resources.GetString("checkBoxInflection.Text");
            this.checkBoxInflection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInflection.TextAlign")));
            this.checkBoxInflection.Visible = ((bool)(resources.GetObject("checkBoxInflection.Visible")));
            this.checkBoxInflection.CheckedChanged += new System.EventHandler(this.checkBoxInflection_CheckedChanged);
            // 
            // groupBoxSizeMethod
            // 
            this.groupBoxSizeMethod.AccessibleDescription = resources.GetString("groupBoxSizeMethod.AccessibleDescription");
            this.groupBoxSizeMethod.AccessibleName = resources.GetString("groupBoxSizeMethod.AccessibleName");
            this.groupBoxSizeMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxSizeMethod.Anchor")));
            this.groupBoxSizeMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxSizeMethod.BackgroundImage")));
            this.groupBoxSizeMethod.Controls.Add(this.radioButtonLog);
            this.groupBoxSizeMethod.Controls.Add(this.radioButtonConstant);
            this.groupBoxSizeMethod.Controls.Add(this.radioButtonSquareRoot);
            this.groupBoxSizeMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxSizeMethod.Dock")));
            this.groupBoxSizeMethod.Enabled = ((bool)(resources.GetObject("groupBoxSizeMethod.Enabled")));
            this.groupBoxSizeMethod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxSizeMethod.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxSizeMethod.Font")));
            this.groupBoxSizeMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxSizeMethod.ImeMode")));
            this.groupBoxSizeMethod.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxSizeMethod.Location")));
            this.groupBoxSizeMethod.Name = "groupBoxSizeMethod";
            this.groupBoxSizeMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxSizeMethod.RightToLeft")));
            this.groupBoxSizeMethod.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxSizeMethod.Size")));
            this.groupBoxSizeMethod.TabIndex = ((int)(resources.GetObject("groupBoxSizeMethod.TabIndex")));
            this.groupBoxSizeMethod.TabStop = false;
            this.groupBoxSizeMethod.Text = resources.GetString("groupBoxSizeMethod.Text");
            this.groupBoxSizeMethod.Visible = ((bool)(resources.GetObject("groupBoxSizeMethod.Visible")));
            // 
            // radioButtonLog
            // 
            this.radioButtonLog.AccessibleDescription = resources.GetString("radioButtonLog.AccessibleDescription");
            this.radioButtonLog.AccessibleName = resources.GetString("radioButtonLog.AccessibleName");
            this.radioButtonLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonLog.Anchor")));
            this.radioButtonLog.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonLog.Appearance")));
            this.radioButtonLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonLog.BackgroundImage")));
            this.radioButtonLog.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLog.CheckAlign")));
            this.radioButtonLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonLog.Dock")));
            this.radioButtonLog.Enabled = ((bool)(resources.GetObject("radioButtonLog.Enabled")));
            this.radioButtonLog.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonLog.FlatStyle")));
            this.radioButtonLog.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonLog.Font")));
            this.radioButtonLog.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonLog.Image")));
            this.radioButtonLog.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLog.ImageAlign")));
            this.radioButtonLog.ImageIndex = ((int)(resources.GetObject("radioButtonLog.ImageIndex")));
            this.radioButtonLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonLog.ImeMode")));
            this.radioButtonLog.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonLog.Location")));
            this.radioButtonLog.Name = "radioButtonLog";
            this.radioButtonLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonLog.RightToLeft")));
            this.radioButtonLog.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonLog.Size")));
            this.radioButtonLog.TabIndex = ((int)(resources.GetObject("radioButtonLog.TabIndex")));
            this.radioButtonLog.Text = resources.GetString("radioButtonLog.Text");
            this.radioButtonLog.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLog.TextAlign")));
            this.radioButtonLog.Visible = ((bool)(resources.GetObject("radioButtonLog.Visible")));
            this.radioButtonLog.CheckedChanged += new System.EventHandler(this.radioButtonLog_CheckedChanged);
            // 
            // radioButtonConstant
            // 
            this.radioButtonConstant.AccessibleDescription = resources.GetString("radioButtonConstant.AccessibleDescription");
            this.radioButtonConstant.AccessibleName = resources.GetString("radioButtonConstant.AccessibleName");
            this.radioButtonConstant.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonConstant.Anchor")));
            this.radioButtonConstant.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonConstant.Appearance")));
            this.radioButtonConstant.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonConstant.BackgroundImage")));
            this.radioButtonConstant.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonConstant.CheckAlign")));
            this.radioButtonConstant.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonConstant.Dock")));
            this.radioButtonConstant.Enabled = ((bool)(resources.GetObject("radioButtonConstant.Enabled")));
            this.radioButtonConstant.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonConstant.FlatStyle")));
            this.radioButtonConstant.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonConstant.Font")));
            this.radioButtonConstant.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonConstant.Image")));
            this.radioButtonConstant.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonConstant.ImageAlign")));
            this.radioButtonConstant.ImageIndex = ((int)(resources.GetObject("radioButtonConstant.ImageIndex")));
            this.radioButtonConstant.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonConstant.ImeMode")));
            this.radioButtonConstant.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonConstant.Location")));
            this.radioButtonConstant.Name = "radioButtonConstant";
            this.radioButtonConstant.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonConstant.RightToLeft")));
            this.radioButtonConstant.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonConstant.Size")));
            this.radioButtonConstant.TabIndex = ((int)(resources.GetObject("radioButtonConstant.TabIndex")));
            this.radioButtonConstant.Text = resources.GetString("radioButtonConstant.Text");
            this.radioButtonConstant.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonConstant.TextAlign")));
            this.radioButtonConstant.Visible = ((bool)(resources.GetObject("radioButtonConstant.Visible")));
            this.radioButtonConstant.CheckedChanged += new System.EventHandler(this.radioButtonConstant_CheckedChanged);
            // 
            // radioButtonSquareRoot
            // 
            this.radioButtonSquareRoot.AccessibleDescription = resources.GetString("radioButtonSquareRoot.AccessibleDescription");
            this.radioButtonSquareRoot.AccessibleName = resources.GetString("radioButtonSquareRoot.AccessibleName");
            this.radioButtonSquareRoot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSquareRoot.Anchor")));
            this.radioButtonSquareRoot.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSquareRoot.Appearance")));
            this.radioButtonSquareRoot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSquareRoot.BackgroundImage")));
            this.radioButtonSquareRoot.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSquareRoot.CheckAlign")));
            this.radioButtonSquareRoot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSquareRoot.Dock")));
            this.radioButtonSquareRoot.Enabled = ((bool)(resources.GetObject("radioButtonSquareRoot.Enabled")));
            this.radioButtonSquareRoot.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSquareRoot.FlatStyle")));
            this.radioButtonSquareRoot.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSquareRoot.Font")));
            this.radioButtonSquareRoot.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSquareRoot.Image")));
            this.radioButtonSquareRoot.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSquareRoot.ImageAlign")));
            this.radioButtonSquareRoot.ImageIndex = ((int)(resources.GetObject("radioButtonSquareRoot.ImageIndex")));
            this.radioButtonSquareRoot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSquareRoot.ImeMode")));
            this.radioButtonSquareRoot.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSquareRoot.Location")));
            this.radioButtonSquareRoot.Name = "radioButtonSquareRoot";
            this.radioButtonSquareRoot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSquareRoot.RightToLeft")));
            this.radioButtonSquareRoot.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSquareRoot.Size")));
            this.radioButtonSquareRoot.TabIndex = ((int)(resources.GetObject("radioButtonSquareRoot.TabIndex")));
            this.radioButtonSquareRoot.Text = resources.GetString("radioButtonSquareRoot.Text");
            this.radioButtonSquareRoot.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSquareRoot.TextAlign")));
            this.radioButtonSquareRoot.Visible = ((bool)(resources.GetObject("radioButtonSquareRoot.Visible")));
            this.radioButtonSquareRoot.CheckedChanged += new System.EventHandler(this.radioButtonSquareRoot_CheckedChanged);
            // 
            // groupBoxSpreadBy
            // 
            this.groupBoxSpreadBy.AccessibleDescription = resources.GetString("groupBoxSpreadBy.AccessibleDescription");
            this.groupBoxSpreadBy.AccessibleName = resources.GetString("groupBoxSpreadBy.AccessibleName");
            this.groupBoxSpreadBy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxSpreadBy.Anchor")));
            this.groupBoxSpreadBy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxSpreadBy.BackgroundImage")));
            this.groupBoxSpreadBy.Controls.Add(this.styleSampleBitmapButtonEnd);
            this.groupBoxSpreadBy.Controls.Add(this.styleSampleBitmapButtonStart);
            this.groupBoxSpreadBy.Controls.Add(this.labelEndStyle);
            this.groupBoxSpreadBy.Controls.Add(this.labelStartStyle);
            this.groupBoxSpreadBy.Controls.Add(this.radioButtonSpreadByOff);
            this.groupBoxSpreadBy.Controls.Add(this.radioButtonSpreadBySize);
            this.groupBoxSpreadBy.Controls.Add(this.radioButtonSpreadByColor);
            this.groupBoxSpreadBy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxSpreadBy.Dock")));
            this.groupBoxSpreadBy.Enabled = ((bool)(resources.GetObject("groupBoxSpreadBy.Enabled")));
            this.groupBoxSpreadBy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxSpreadBy.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxSpreadBy.Font")));
            this.groupBoxSpreadBy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxSpreadBy.ImeMode")));
            this.groupBoxSpreadBy.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxSpreadBy.Location")));
            this.groupBoxSpreadBy.Name = "groupBoxSpreadBy";
            this.groupBoxSpreadBy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxSpreadBy.RightToLeft")));
            this.groupBoxSpreadBy.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxSpreadBy.Size")));
            this.groupBoxSpreadBy.TabIndex = ((int)(resources.GetObject("groupBoxSpreadBy.TabIndex")));
            this.groupBoxSpreadBy.TabStop = false;
            this.groupBoxSpreadBy.Text = resources.GetString("groupBoxSpreadBy.Text");
            this.groupBoxSpreadBy.Visible = ((bool)(resources.GetObject("groupBoxSpreadBy.Visible")));
            // 
            // styleSampleBitmapButtonEnd
            // 
            this.styleSampleBitmapButtonEnd.AccessibleDescription = resources.GetString("styleSampleBitmapButtonEnd.AccessibleDescription");
            this.styleSampleBitmapButtonEnd.AccessibleName = resources.GetString("styleSampleBitmapButtonEnd.AccessibleName");
            this.styleSampleBitmapButtonEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonEnd.Anchor")));
            this.styleSampleBitmapButtonEnd.AutoScroll = ((bool)(resources.GetObject("styleSampleBitmapButtonEnd.AutoScroll")));
            this.styleSampleBitmapButtonEnd.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonEnd.AutoScrollMargin")));
            this.styleSampleBitmapButtonEnd.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonEnd.AutoScrollMinSize")));
            this.styleSampleBitmapButtonEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonEnd.BackgroundImage")));
            this.styleSampleBitmapButtonEnd.ButtonType = CustomBitmapButton.Types.Normal;
            this.styleSampleBitmapButtonEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSampleBitmapButtonEnd.Dock")));
            this.styleSampleBitmapButtonEnd.Enabled = ((bool)(resources.GetObject("styleSampleBitmapButtonEnd.Enabled")));
            this.styleSampleBitmapButtonEnd.Font = ((System.Drawing.Font)(resources.GetObject("styleSampleBitmapButtonEnd.Font")));
            this.styleSampleBitmapButtonEnd.Image = null;
            this.styleSampleBitmapButtonEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSampleBitmapButtonEnd.ImeMode")));
            this.styleSampleBitmapButtonEnd.Location = ((System.Drawing.Point)(resources.GetObject("styleSampleBitmapButtonEnd.Location")));
            this.styleSampleBitmapButtonEnd.Name = "styleSampleBitmapButtonEnd";
            this.styleSampleBitmapButtonEnd.PaintFocusRectangle = true;
            this.styleSampleBitmapButtonEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSampleBitmapButtonEnd.RightToLeft")));
            this.styleSampleBitmapButtonEnd.Size = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonEnd.Size")));
            this.styleSampleBitmapButtonEnd.TabIndex = ((int)(resources.GetObject("styleSampleBitmapButtonEnd.TabIndex")));
            this.styleSampleBitmapButtonEnd.Toggled = false;
            this.styleSampleBitmapButtonEnd.Visible = ((bool)(resources.GetObject("styleSampleBitmapButtonEnd.Visible")));
            this.styleSampleBitmapButtonEnd.Click += new System.EventHandler(this.styleSampleBitmapButtonEnd_Click);
            // 
            // styleSampleBitmapButtonStart
            // 
            this.styleSampleBitmapButtonStart.AccessibleDescription = resources.GetString("styleSampleBitmapButtonStart.AccessibleDescription");
            this.styleSampleBitmapButtonStart.AccessibleName = resources.GetString("styleSampleBitmapButtonStart.AccessibleName");
            this.styleSampleBitmapButtonStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonStart.Anchor")));
            this.styleSampleBitmapButtonStart.AutoScroll = ((bool)(resources.GetObject("styleSampleBitmapButtonStart.AutoScroll")));
            this.styleSampleBitmapButtonStart.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonStart.AutoScrollMargin")));
            this.styleSampleBitmapButtonStart.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonStart.AutoScrollMinSize")));
            this.styleSampleBitmapButtonStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonStart.BackgroundImage")));
            this.styleSampleBitmapButtonStart.ButtonType = CustomBitmapButton.Types.Normal;
            this.styleSampleBitmapButtonStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSampleBitmapButtonStart.Dock")));
            this.styleSampleBitmapButtonStart.Enabled = ((bool)(resources.GetObject("styleSampleBitmapButtonStart.Enabled")));
            this.styleSampleBitmapButtonStart.Font = ((System.Drawing.Font)(resources.GetObject("styleSampleBitmapButtonStart.Font")));
            this.styleSampleBitmapButtonStart.Image = null;
            this.styleSampleBitmapButtonStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSampleBitmapButtonStart.ImeMode")));
            this.styleSampleBitmapButtonStart.Location = ((System.Drawing.Point)(resources.GetObject("styleSampleBitmapButtonStart.Location")));
            this.styleSampleBitmapButtonStart.Name = "styleSampleBitmapButtonStart";
            this.styleSampleBitmapButtonStart.PaintFocusRectangle = true;
            this.styleSampleBitmapButtonStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSampleBitmapButtonStart.RightToLeft")));
            this.styleSampleBitmapButtonStart.Size = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonStart.Size")));
            this.styleSampleBitmapButtonStart.TabIndex = ((int)(resources.GetObject("styleSampleBitmapButtonStart.TabIndex")));
            this.styleSampleBitmapButtonStart.Toggled = false;
            this.styleSampleBitmapButtonStart.Visible = ((bool)(resources.GetObject("styleSampleBitmapButtonStart.Visible")));
            this.styleSampleBitmapButtonStart.Click += new System.EventHandler(this.styleSampleBitmapButtonStart_Click);
            // 
            // labelEndStyle
            // 
            this.labelEndStyle.AccessibleDescription = resources.GetString("labelEndStyle.AccessibleDescription");
            this.labelEndStyle.AccessibleName = resources.GetString("labelEndStyle.AccessibleName");
            this.labelEndStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEndStyle.Anchor")));
            this.labelEndStyle.AutoSize = ((bool)(resources.GetObject("labelEndStyle.AutoSize")));
            this.labelEndStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEndStyle.Dock")));
            this.labelEndStyle.Enabled = ((bool)(resources.GetObject("labelEndStyle.Enabled")));
            this.labelEndStyle.Font = ((System.Drawing.Font)(resources.GetObject("labelEndStyle.Font")));
            this.labelEndStyle.Image = ((System.Drawing.Image)(resources.GetObject("labelEndStyle.Image")));
            this.labelEndStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEndStyle.ImageAlign")));
            this.labelEndStyle.ImageIndex = ((int)(resources.GetObject("labelEndStyle.ImageIndex")));
            this.labelEndStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelEndStyle.ImeMode")));
            this.labelEndStyle.Location = ((System.Drawing.Point)(resources.GetObject("labelEndStyle.Location")));
            this.labelEndStyle.Name = "labelEndStyle";
            this.labelEndStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelEndStyle.RightToLeft")));
            this.labelEndStyle.Size = ((System.Drawing.Size)(resources.GetObject("labelEndStyle.Size")));
            this.labelEndStyle.TabIndex = ((int)(resources.GetObject("labelEndStyle.TabIndex")));
            this.labelEndStyle.Text = resources.GetString("labelEndStyle.Text");
            this.labelEndStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEndStyle.TextAlign")));
            this.labelEndStyle.Visible = ((bool)(resources.GetObject("labelEndStyle.Visible")));
            // 
            // labelStartStyle
            // 
            this.labelStartStyle.AccessibleDescription = resources.GetString("labelStartStyle.AccessibleDescription");
            this.labelStartStyle.AccessibleName = resources.GetString("labelStartStyle.AccessibleName");
            this.labelStartStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelStartStyle.Anchor")));
            this.labelStartStyle.AutoSize = ((bool)(resources.GetObject("labelStartStyle.AutoSize")));
            this.labelStartStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelStartStyle.Dock")));
            this.labelStartStyle.Enabled = ((bool)(resources.GetObject("labelStartStyle.Enabled")));
            this.labelStartStyle.Font = ((System.Drawing.Font)(resources.GetObject("labelStartStyle.Font")));
            this.labelStartStyle.Image = ((System.Drawing.Image)(resources.GetObject("labelStartStyle.Image")));
            this.labelStartStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStartStyle.ImageAlign")));
            this.labelStartStyle.ImageIndex = ((int)(resources.GetObject("labelStartStyle.ImageIndex")));
            this.labelStartStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelStartStyle.ImeMode")));
            this.labelStartStyle.Location = ((System.Drawing.Point)(resources.GetObject("labelStartStyle.Location")));
            this.labelStartStyle.Name = "labelStartStyle";
            this.labelStartStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelStartStyle.RightToLeft")));
            this.labelStartStyle.Size = ((System.Drawing.Size)(resources.GetObject("labelStartStyle.Size")));
            this.labelStartStyle.TabIndex = ((int)(resources.GetObject("labelStartStyle.TabIndex")));
            this.labelStartStyle.Text = resources.GetString("labelStartStyle.Text");
            this.labelStartStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStartStyle.TextAlign")));
            this.labelStartStyle.Visible = ((bool)(resources.GetObject("labelStartStyle.Visible")));
            // 
            // radioButtonSpreadByOff
            // 
            this.radioButtonSpreadByOff.AccessibleDescription = resources.GetString("radioButtonSpreadByOff.AccessibleDescription");
            this.radioButtonSpreadByOff.AccessibleName = resources.GetString("radioButtonSpreadByOff.AccessibleName");
            this.radioButtonSpreadByOff.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSpreadByOff.Anchor")));
            this.radioButtonSpreadByOff.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSpreadByOff.Appearance")));
            this.radioButtonSpreadByOff.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSpreadByOff.BackgroundImage")));
            this.radioButtonSpreadByOff.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpreadByOff.CheckAlign")));
            this.radioButtonSpreadByOff.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSpreadByOff.Dock")));
            this.radioButtonSpreadByOff.Enabled = ((bool)(resources.GetObject("radioButtonSpreadByOff.Enabled")));
            this.radioButtonSpreadByOff.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSpreadByOff.FlatStyle")));
            this.radioButtonSpreadByOff.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSpreadByOff.Font")));
            this.radioButtonSpreadByOff.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSpreadByOff.Image")));
            this.radioButtonSpreadByOff.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpreadByOff.ImageAlign")));
            this.radioButtonSpreadByOff.ImageIndex = ((int)(resources.GetObject("radioButtonSpreadByOff.ImageIndex")));
            this.radioButtonSpreadByOff.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSpreadByOff.ImeMode")));
            this.radioButtonSpreadByOff.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSpreadByOff.Location")));
            this.radioButtonSpreadByOff.Name = "radioButtonSpreadByOff";
            this.radioButtonSpreadByOff.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSpreadByOff.RightToLeft")));
            this.radioButtonSpreadByOff.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSpreadByOff.Size")));
            this.radioButtonSpreadByOff.TabIndex = ((int)(resources.GetObject("radioButtonSpreadByOff.TabIndex")));
            this.radioButtonSpreadByOff.Text = resources.GetString("radioButtonSpreadByOff.Text");
            this.radioButtonSpreadByOff.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpreadByOff.TextAlign")));
            this.radioButtonSpreadByOff.Visible = ((bool)(resources.GetObject("radioButtonSpreadByOff.Visible")));
            this.radioButtonSpreadByOff.CheckedChanged += new System.EventHandler(this.radioButtonSpreadByOff_CheckedChanged);
            // 
            // radioButtonSpreadBySize
            // 
            this.radioButtonSpreadBySize.AccessibleDescription = resources.GetString("radioButtonSpreadBySize.AccessibleDescription");
            this.radioButtonSpreadBySize.AccessibleName = resources.GetString("radioButtonSpreadBySize.AccessibleName");
            this.radioButtonSpreadBySize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSpreadBySize.Anchor")));
            this.radioButtonSpreadBySize.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSpreadBySize.Appearance")));
            this.radioButtonSpreadBySize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSpreadBySize.BackgroundImage")));
            this.radioButtonSpreadBySize.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpreadBySize.CheckAlign")));
            this.radioButtonSpreadBySize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSpreadBySize.Dock")));
            this.radioButtonSpreadBySize.Enabled = ((bool)(resources.GetObject("radioButtonSpreadBySize.Enabled")));
            this.radioButtonSpreadBySize.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSpreadBySize.FlatStyle")));
            this.radioButtonSpreadBySize.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSpreadBySize.Font")));
            this.radioButtonSpreadBySize.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSpreadBySize.Image")));
            this.radioButtonSpreadBySize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpreadBySize.ImageAlign")));
            this.radioButtonSpreadBySize.ImageIndex = ((int)(resources.GetObject("radioButtonSpreadBySize.ImageIndex")));
            this.radioButtonSpreadBySize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSpreadBySize.ImeMode")));
            this.radioButtonSpreadBySize.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSpreadBySize.Location")));
            this.radioButtonSpreadBySize.Name = "radioButtonSpreadBySize";
            this.radioButtonSpreadBySize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSpreadBySize.RightToLeft")));
            this.radioButtonSpreadBySize.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSpreadBySize.Size")));
            this.radioButtonSpreadBySize.TabIndex = ((int)(resources.GetObject("radioButtonSpreadBySize.TabIndex")));
            this.radioButtonSpreadBySize.Text = resources.GetString("radioButtonSpreadBySize.Text");
            this.radioButtonSpreadBySize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpreadBySize.TextAlign")));
            this.radioButtonSpreadBySize.Visible = ((bool)(resources.GetObject("radioButtonSpreadBySize.Visible")));
            this.radioButtonSpreadBySize.CheckedChanged += new System.EventHandler(this.radioButtonSpreadBySize_CheckedChanged);
            // 
            // radioButtonSpreadByColor
            // 
            this.radioButtonSpreadByColor.AccessibleDescription = resources.GetString("radioButtonSpreadByColor.AccessibleDescription");
            this.radioButtonSpreadByColor.AccessibleName = resources.GetString("radioButtonSpreadByColor.AccessibleName");
            this.radioButtonSpreadByColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSpreadByColor.Anchor")));
            this.radioButtonSpreadByColor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSpreadByColor.Appearance")));
            this.radioButtonSpreadByColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSpreadByColor.BackgroundImage")));
            this.radioButtonSpreadByColor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpreadByColor.CheckAlign")));
            this.radioButtonSpreadByColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSpreadByColor.Dock")));
            this.radioButtonSpreadByColor.Enabled = ((bool)(resources.GetObject("radioButtonSpreadByColor.Enabled")));
            this.radioButtonSpreadByColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSpreadByColor.FlatStyle")));
            this.radioButtonSpreadByColor.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSpreadByColor.Font")));
            this.radioButtonSpreadByColor.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSpreadByColor.Image")));
            this.radioButtonSpreadByColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpreadByColor.ImageAlign")));
            this.radioButtonSpreadByColor.ImageIndex = ((int)(resources.GetObject("radioButtonSpreadByColor.ImageIndex")));
            this.radioButtonSpreadByColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSpreadByColor.ImeMode")));
            this.radioButtonSpreadByColor.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSpreadByColor.Location")));
            this.radioButtonSpreadByColor.Name = "radioButtonSpreadByColor";
            this.radioButtonSpreadByColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSpreadByColor.RightToLeft")));
            this.radioButtonSpreadByColor.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSpreadByColor.Size")));
            this.radioButtonSpreadByColor.TabIndex = ((int)(resources.GetObject("radioButtonSpreadByColor.TabIndex")));
            this.radioButtonSpreadByColor.Text = resources.GetString("radioButtonSpreadByColor.Text");
            this.radioButtonSpreadByColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpreadByColor.TextAlign")));
            this.radioButtonSpreadByColor.Visible = ((bool)(resources.GetObject("radioButtonSpreadByColor.Visible")));
            this.radioButtonSpreadByColor.CheckedChanged += new System.EventHandler(this.radioButtonSpreadByColor_CheckedChanged);
            // 
            // ModifyRangedThemeStylesControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.groupBoxSpreadBy);
            this.Controls.Add(this.groupBoxSizeMethod);
            this.Controls.Add(this.groupBoxInflection);
            this.Controls.Add(this.groupBoxColorMethod);
            this.Controls.Add(this.groupBoxApplyAttributes);
            this.Controls.Add(this.groupBoxRangeStyle);
            this.Controls.Add(this.labelRanges);
            this.Controls.Add(this.listBoxRanges);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ModifyRangedThemeStylesControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.ModifyRangedThemeStylesControl_Load);
            this.groupBoxRangeStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonRange)).EndInit();
            this.groupBoxApplyAttributes.ResumeLayout(false);
            this.groupBoxColorMethod.ResumeLayout(false);
            this.groupBoxInflection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonInflection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInflectionIndex)).EndInit();
            this.groupBoxSizeMethod.ResumeLayout(false);
            this.groupBoxSpreadBy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonStart)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Sets the IRangedTheme object used to populate the ModifyRangedThemeStylesControl control. 
        /// This method is used by TeltaTro's ModifyThemeDialog.
        /// </summary>
        /// <param name="theme">IRangedTheme object used to populate ModifyRangedThemeStylesControl control</param>
        public void Setup(IRangedTheme theme)
        {
            // Kept by reference; all later edits go to this object.
            _theme = theme;
            
            if (_resources == null)
                _resources = TeltaTro.Windows.Resources.GetResources();

            // determine objtype based on what's in the first geometry column
            GeometryColumn gc = TableUtils.FindFirstGeometryColumn(_theme.Table);
            // Any geometry type other than the four handled by UpdateBinStyleSampleButton leaves
            // the samples blank and opens no dialog.
            _objType = gc.PredominantGeometryType;

            // Check for instance of TeltaTro.Mapping.Thematics.RangedLabelTheme
            if (_theme is RangedLabelTheme)
                _objType = GeometryType.Text;

            // SetupApplyControls must run first, since it is the call that clears _bInitializing;
            // otherwise the SelectedIndex change in UpdateRanges would be ignored.
            SetupApplyControls();
            UpdateStyleSpreadingControls();
            UpdateRanges();
            UpdateBinStyleSampleButton(styleSampleBitmapButtonRange, _selectedRange);
            UpdateBinStyleSampleButton(styleSampleBitmapButtonStart, 0);
            // The end sample shows the last real bin, Bins.Count-1, not the "all others" entry.
            UpdateBinStyleSampleButton(styleSampleBitmapButtonEnd, _theme.Bins.Count-1);
            // Brings the theme's derived styles in line with the settings just shown.
            RecomputeTheme();
        }

        /// <summary>
        /// Calls Apply on the caller's theme, passing the edited _theme as the argument.
        /// </summary>
        internal void ApplyControls(IRangedTheme theme)
        {
           (theme as ITheme).Apply(_theme as ITheme);
        }

        #region Private Methods
        /// <summary>
        /// Fills the list with one "begin To end" line per bin plus an "all others" line, padding
        /// begins to a shared width so the "To" words line up.
        /// </summary>
        private void UpdateRanges()
        {
            listBoxRanges.Items.Clear();
            // Bin bounds (min and max) should have the same data type, so check one bin. 
            int maxLength = -1;
            // Only equal-range bins get a width measured from their actual begins; for other
            // distributions maxLength stays -1 and the first pass of the next loop picks a
            // reference width.
            if (_theme.Distribution == DistributionMethod.EqualRange)
            {
                for (int i = 0; i < _theme.Bins.Count; i++)
                {
                    string strBegin;
                    ModifierThemeBin bin = _theme.Bins[i];

                    // Each Min is tested by runtime type; the catch-all branch unboxes to double,
                    // so a bound boxed as any other numeric type throws InvalidCastException.
                    if (bin.Min is Date)
                        strBegin = ((Date)bin.Min).ToString();
                    else if (bin.Min is TeltaTro.Data.Time)
                        strBegin = ((TeltaTro.Data.Time)bin.Min).ToString();
                    else if (bin.Min is DateTime)
                        strBegin = ((DateTime)bin.Min).ToString();
                    else
                        strBegin = ((double)bin.Min).ToString("N");	//formats string with thousands separators

                    // Keeps the longest begin string. For example, begins "0.00" and "1,500.00"
                    // give 8 under an en-US culture.
                    if (maxLength < strBegin.Length)
                        maxLength = strBegin.Length;
                }
            }

            for(int i=0; i<_theme.Bins.Count; i++)
            {
                string strBegin, strEnd;
                string item;
                ModifierThemeBin bin = _theme.Bins[i];

                if (bin.Min is Date)
                {
                    Date begin = (Date)bin.Min;
                    Date end = (Date)bin.Max;
                    strBegin = begin.ToString();
                    strEnd = end.ToString();
                    // With no measured width, the longest possible value, DateTime.MaxValue
                    // formatted the same way, serves as the pad width.
                    if (maxLength < 0)  
                    {
                        Date d = new Date(System.DateTime.MaxValue);	
                        maxLength = d.ToString().Length;
                    }
                }
                else if (bin.Min is TeltaTro.Data.Time)
                {
                    TeltaTro.Data.Time begin = (TeltaTro.Data.Time)bin.Min;
                    TeltaTro.Data.Time end = (TeltaTro.Data.Time)bin.Max;
                    strBegin = begin.ToString();
                    strEnd = end.ToString();
                    if (maxLength < 0)  
                    {
                        TeltaTro.Data.Time t = new TeltaTro.Data.Time(System.DateTime.MaxValue);
                        maxLength = t.ToString().Length;
                    }
                }
                else if (bin.Min is DateTime)
                {
                    System.DateTime begin = (System.DateTime)bin.Min;
                    System.DateTime end = (System.DateTime)bin.Max;
                    strBegin = begin.ToString();
                    strEnd = end.ToString();
                    if (maxLength < 0)  
                    {
                        DateTime d = System.DateTime.MaxValue;
                        maxLength = d.ToString().Length;
                    }
                }
                else
                {
                    double begin = (double)bin.Min;
                    double end = (double)bin.Max;
                    strBegin = begin.ToString("N");	
                    strEnd = end.ToString("N");
                    // Numeric fallback width is the last bin's Min with thousands separators.
                    if (maxLength < 0)  
                       maxLength =((double)_theme.Bins[_theme.Bins.Count-1].Min).ToString("N").Length;	//formats string with thousands separators
                }
                
                // Example: width 8 with begin "0.00" gives "    0.00 To 5.00"; the end string is
                // never padded.
                item = strBegin.PadLeft(maxLength) + " " + _resources.GetString ("ModifyThemeDialog.To") + " " + strEnd;
                listBoxRanges.Items.Add (item);
            }
            // Appended last, so its list index equals Bins.Count, matching the "all others"
            // convention used by the sample and dialog code.
            listBoxRanges.Items.Add (_resources.GetString ("ModifyThemeDialog.ModifierTheme.AllOthers"));
			// This raises SelectedIndexChanged, which refreshes the range sample if _bInitializing
			// is already false.
			listBoxRanges.SelectedIndex = _selectedRange;
        }


        private void SetupApplyControls()	
        {
			// Size is offered only for Point and MultiCurve geometry; "All" is withheld from Text.
			bool bIsLineTheme = _objType == GeometryType.Point || _objType == GeometryType.MultiCurve; 

			radioButtonApplySize.Enabled = bIsLineTheme;

            radioButtonApplyAll.Enabled = !(_objType == GeometryType.Text);

            // Muted because setting Checked raises the CheckedChanged handlers, which would write
            // back to the theme and recompute.
            _bInitializing = true;
            radioButtonApplyAll.Checked = _theme.ApplyStylePart == StylePart.Both;
            radioButtonApplyColor.Checked = _theme.ApplyStylePart == StylePart.Color;
            radioButtonApplySize.Checked = _theme.ApplyStylePart == StylePart.Size;
            _bInitializing = false;
		}


		/// <summary>
		/// Enables spread-by options to match the apply part: color needs Both or Color; size needs
		/// Both or Size plus Point or MultiCurve geometry. Off is never disabled here.
		/// </summary>
		private void UpdateStyleSpreadingControls()
		{
			bool noneChecked = _theme.SpreadBy == SpreadByPart.None;
			bool colorChecked = _theme.SpreadBy == SpreadByPart.Color;
			bool sizeChecked = _theme.SpreadBy == SpreadByPart.Size;
			bool bApplyBoth = _theme.ApplyStylePart == StylePart.Both;
			bool bApplyColor = _theme.ApplyStylePart == StylePart.Color;
			bool bApplySize = _theme.ApplyStylePart == StylePart.Size;
			bool bIsLineTheme = _objType == GeometryType.Point || _objType == GeometryType.MultiCurve; 

			radioButtonSpreadByColor.Enabled = bApplyBoth || bApplyColor;
			radioButtonSpreadBySize.Enabled = (bApplyBoth || bApplySize) && bIsLineTheme;

            // Only one of the three flags can be true, so exactly one button ends checked unless
            // SpreadBy holds another value.
            _bInitializing = true;
			radioButtonSpreadByColor.Checked = colorChecked;
			radioButtonSpreadBySize.Checked = sizeChecked;
			radioButtonSpreadByOff.Checked = noneChecked;
            _bInitializing = false;

            // Start and end samples are only meaningful while some spreading is active.
            labelStartStyle.Enabled = !noneChecked;
            labelEndStyle.Enabled = !noneChecked;
            styleSampleBitmapButtonStart.Enabled = !noneChecked;
            styleSampleBitmapButtonEnd.Enabled = !noneChecked;
            // Cascades so the method and inflection groups follow the new SpreadBy without a
            // separate call.
            UpdateSpreadMethodControls();
            UpdateInflectionControls();
		}


        /// <summary>
        /// Color methods are enabled only when spreading by color, size methods only when spreading
        /// by size; both groups still show the theme's current choice.
        /// </summary>
        private void UpdateSpreadMethodControls()
        {         
            bool bSpreadByColor = _theme.SpreadBy == SpreadByPart.Color;
            bool bSpreadBySize = _theme.SpreadBy == SpreadByPart.Size;

            groupBoxColorMethod.Enabled = bSpreadByColor;
            radioButtonRGB.Enabled = bSpreadByColor;
            radioButtonHSV.Enabled = bSpreadByColor;

            groupBoxSizeMethod.Enabled = bSpreadBySize;
            radioButtonSquareRoot.Enabled = bSpreadBySize;
            radioButtonConstant.Enabled = bSpreadBySize;
            radioButtonLog.Enabled = bSpreadBySize;

            _bInitializing = true;
            radioButtonRGB.Checked = _theme.ColorSpreadBy == ColorSpreadMethod.RGB;
            radioButtonHSV.Checked = _theme.ColorSpreadBy == ColorSpreadMethod.HSV;
            radioButtonSquareRoot.Checked = _theme.SizeSpreadBy == SizeSpreadMethod.SquareRoot;
            radioButtonConstant.Checked = _theme.SizeSpreadBy == SizeSpreadMethod.Constant;
            radioButtonLog.Checked = _theme.SizeSpreadBy == SizeSpreadMethod.Log;
            _bInitializing = false;
        }



		/// <summary>
		/// An index at or past Bins.Count reads AllOthersBin; only the style part matching _objType
		/// is pushed to the button.
		/// </summary>
		private void UpdateBinStyleSampleButton(StyleSampleBitmapButton button, int index)
		{
			CompositeStyle style = null;
			if (index >= _theme.Bins.Count) // 'all others' bin
				style = _theme.AllOthersBin.Style;
			else
				style = _theme.Bins[index].Style;

			if (_objType == GeometryType.Polygon)
				button.AreaStyle = style.AreaStyle;
			else if (_objType == GeometryType.MultiCurve)
				button.LineStyle = style.LineStyle;
			else if (_objType == GeometryType.Point)
				button.SymbolStyle = style.SymbolStyle;
			else if (_objType == GeometryType.Text)
				button.TextStyle = style.TextStyle;
		}


		/// <summary>
		/// Shows the inflection color as the fore color of a fresh AreaStyle; it throws if the
		/// default interior is not a SimpleInterior.
		/// </summary>
		private void UpdateInflectionSampleButton()
		{
            AreaStyle style = new AreaStyle();
            if (style.Interior is SimpleInterior)
                ((SimpleInterior)style.Interior).ForeColor = _theme.InflectionColor;
            else
                throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));

            styleSampleBitmapButtonInflection.AreaStyle = style;
		}
		

		/// <summary>
		/// Inflection is offered only when spreading by color with more than 2 bins.
		/// </summary>
		private void UpdateInflectionControls()
		{
			bool bSpreadByColor = _theme.SpreadBy == SpreadByPart.Color;

			int binCount = _theme.Bins.Count;
			// Example: 5 bins give spinner range 2..4.
			bool bEnableInflectionControls = bSpreadByColor  &&  binCount > 2;

			groupBoxInflection.Enabled = bEnableInflectionControls;
			checkBoxInflection.Enabled = bEnableInflectionControls;
			numericUpDownInflectionIndex.Enabled = bEnableInflectionControls  &&  _theme.Inflected;
			styleSampleBitmapButtonInflection.Enabled = bEnableInflectionControls  &&  _theme.Inflected;

			_bInitializing = true;
			checkBoxInflection.Checked = bEnableInflectionControls  &&  _theme.Inflected;
			if (bEnableInflectionControls  &&  _theme.Inflected)
			{
				numericUpDownInflectionIndex.Minimum = (Decimal) 2;
				// The displayed value is InflectionIndex+1. NumericUpDown.Value throws outside
				// Minimum..Maximum, so InflectionIndex must lie in 1..binCount-2 when Inflected is
				// true.
				numericUpDownInflectionIndex.Maximum = (Decimal) (binCount - 1);	// allow users to set the inflection point at the start/end of the end bins
				numericUpDownInflectionIndex.Value = (Decimal)(_theme.InflectionIndex + 1);	// _theme index starts at 0, so 1st inflection point has index of 0.
			}
			// Called inside the muted span, so the sample refreshes whether or not inflection is
			// enabled.
			UpdateInflectionSampleButton();
			_bInitializing = false;
		}


		private void RecomputeTheme()
		{
			_theme.RecomputeStyles ();
		}


		/// <summary>
		/// The two-argument form is used by the start and end buttons; passing true keeps the
		/// current spread setting.
		/// </summary>
		private void BinStyleSampleBitmapButton_Click(StyleSampleBitmapButton button, int index)
		{
			BinStyleSampleBitmapButton_Click(button, index, true);
		}
		
		
		/// <summary>
		/// Edits a clone so that a cancelled dialog leaves the bin untouched; the chosen dialog and
		/// the attributes it may change depend on geometry type and ApplyStylePart.
		/// </summary>
		private void BinStyleSampleBitmapButton_Click(StyleSampleBitmapButton button, int index, bool bStartEndStyleButtonClicked)
		{
			bool bOkClicked = false;

			CompositeStyle style = null;
			if (index >= _theme.Bins.Count) // 'all others' bin
				style = (CompositeStyle) _theme.AllOthersBin.Style.Clone();
			else
				style = (CompositeStyle) _theme.Bins[index].Style.Clone();

			if (_objType == GeometryType.Polygon)
			{
				// Color-only polygon themes get a fill-only dialog limited to fore color;
				// otherwise the full area dialog is opened with every attribute applicable.
				if (_theme.ApplyStylePart == StylePart.Color)
				{
					FillStyleDlg fillStyleDlg = new FillStyleDlg();
					// Set values - the dialog box won't do it
					style.AreaStyle.Interior.Attributes = StyleAttributes.InteriorAttributes.ForeColor;	// only ForeColor can be used with a theme
					fillStyleDlg.FillStyle = style.AreaStyle.Interior;
					bOkClicked = fillStyleDlg.ShowDialog() == DialogResult.OK;
					if (bOkClicked)
					{
						style.AreaStyle.Interior = fillStyleDlg.FillStyle;
						fillStyleDlg.Dispose();
					}
				}
				else
				{
					AreaStyleDlg dlg = new AreaStyleDlg();
					// Set values - the dialog box won't do it
					style.AreaStyle.Interior.SetApplyAll();
					style.AreaStyle.Border.SetApplyAll();
					dlg.AreaStyle = style.AreaStyle; 
					bOkClicked = dlg.ShowDialog() == DialogResult.OK;
					if (bOkClicked)
					{
						style.AreaStyle = dlg.AreaStyle;
						dlg.Dispose();
					}
				}
			} 
			else if (_objType == GeometryType.MultiCurve)
			{
				// Only a SimpleLineStyle is editable here; the apply part selects whether color,
				// width or all line attributes change.
				LineStyleDlg lineStyleDlg = new LineStyleDlg();
				// Set values - the dialog box won't do it
				if (style.LineStyle is SimpleLineStyle)
				{
					if (_theme.ApplyStylePart == StylePart.Color)
						style.LineStyle.Attributes = StyleAttributes.LineAttributes.Color;	
					else if (_theme.ApplyStylePart == StylePart.Size)
						style.LineStyle.Attributes = StyleAttributes.LineAttributes.Width;
					else if (_theme.ApplyStylePart == StylePart.Both)
						style.LineStyle.Attributes = StyleAttributes.LineAttributes.All;
				}
                else
                    throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
                lineStyleDlg.LineStyle = style.LineStyle;
				bOkClicked = lineStyleDlg.ShowDialog() == DialogResult.OK;
				if (bOkClicked)
				{
					style.LineStyle = lineStyleDlg.LineStyle;
					lineStyleDlg.Dispose();
				}
			}
			else if (_objType == GeometryType.Point)
			{
				// For Color or Size only, the font-name control is disabled so the symbol face
				// cannot change.
				SymbolStyleDlg symbolStyleDlg = new SymbolStyleDlg();
				if (_theme.ApplyStylePart == StylePart.Color)
				{
					style.SymbolStyle.Attributes = StyleAttributes.PointAttributes.Color;	
					symbolStyleDlg.FontNameControlEnabled = false;
				}
				else if (_theme.ApplyStylePart == StylePart.Size)
				{
					style.SymbolStyle.Attributes = StyleAttributes.PointAttributes.Size;
					symbolStyleDlg.FontNameControlEnabled = false;
				}
				else
					style.SymbolStyle.SetApplyAll();
                symbolStyleDlg.SymbolStyle = style.SymbolStyle;
				bOkClicked = symbolStyleDlg.ShowDialog() == DialogResult.OK;
				if (bOkClicked)
				{
					style.SymbolStyle = symbolStyleDlg.SymbolStyle;
					symbolStyleDlg.Dispose();
				}
			}
			else if (_objType == GeometryType.Text)
			{
				TextStyleDlg textStyleDlg = new TextStyleDlg();
				// Label themes allow every font attribute; other text themes allow only fore
				// color.
				style.TextStyle.Font.Attributes = (_theme is RangedLabelTheme) ? StyleAttributes.FontAttributes.Apply : StyleAttributes.FontAttributes.ForeColor;
                textStyleDlg.FontStyle = style.TextStyle.Font;
				bOkClicked = textStyleDlg.ShowDialog() == DialogResult.OK;
				if (bOkClicked)
				{
					style.TextStyle.Font = textStyleDlg.FontStyle;
					textStyleDlg.Dispose();
				}
			}

			// On OK the clone replaces the bin or AllOthersBin style. The range button passes
			// false, which also turns spreading off, because one bin was styled by hand. The start
			// and end handlers recompute afterwards; the range handler does not.
			if (bOkClicked)
			{
				if (index >= _theme.Bins.Count) // 'all others' bin
					_theme.AllOthersBin.Style = style;
				else
     				_theme.Bins[index].Style = style;

				// Update the style sample button for this bin
				UpdateBinStyleSampleButton(button, index);
				// And switching to "Off" for the "Spread By" option
				if (!bStartEndStyleButtonClicked)
				{
					_theme.SpreadBy = SpreadByPart.None;
					UpdateStyleSpreadingControls();
				}
			}
		}

		#endregion
		
        #region event handlers
		private void ModifyRangedThemeStylesControl_Load(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// Each of the paired CheckedChanged events also fires on the button being unchecked; the
		/// Checked test keeps only the newly selected one.
		/// </summary>
		private void radioButtonApplyAll_CheckedChanged (object sender, EventArgs e)
		{
            if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
			if (radioButtonApplyAll.Checked)
			{
				_theme.ApplyStylePart = StylePart.Both;
				UpdateStyleSpreadingControls();
				RecomputeTheme();
			}
		}


		private void radioButtonApplyColor_CheckedChanged (object sender, EventArgs e)
		{
            if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
			if (radioButtonApplyColor.Checked)
			{
				_theme.ApplyStylePart = StylePart.Color;
				UpdateStyleSpreadingControls();
				RecomputeTheme();
			}
		}


		private void radioButtonApplySize_CheckedChanged (object sender, EventArgs e)
		{
			if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
			if (radioButtonApplySize.Checked)
			{
				_theme.ApplyStylePart = StylePart.Size;
				UpdateStyleSpreadingControls();
				RecomputeTheme();
			}
		}


		private void radioButtonSpreadByColor_CheckedChanged (object sender, EventArgs e)
		{
            if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
			if (radioButtonSpreadByColor.Checked)
			{
				_theme.SpreadBy = SpreadByPart.Color;
				UpdateStyleSpreadingControls();
				RecomputeTheme();
			}
		}


		private void radioButtonSpreadBySize_CheckedChanged (object sender, EventArgs e)
		{
			if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
			if (radioButtonSpreadBySize.Checked)
			{
				_theme.SpreadBy = SpreadByPart.Size;
				UpdateStyleSpreadingControls();
				RecomputeTheme();
			}
		}


		private void radioButtonSpreadByOff_CheckedChanged(object sender, EventArgs e)
		{
			if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
			if (radioButtonSpreadByOff.Checked)
			{
				_theme.SpreadBy = SpreadByPart.None;
				UpdateStyleSpreadingControls();
				RecomputeTheme();
			}
		}


		/// <summary>
		/// Unlike the radio handlers, this acts on both checking and unchecking, then rebuilds the
		/// inflection controls so the spinner range is set before recomputing.
		/// </summary>
		private void checkBoxInflection_CheckedChanged (object sender, EventArgs e)
		{
			if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
			_theme.Inflected = checkBoxInflection.Checked;
			if (_theme.Inflected)
				_theme.InflectionIndex = (int)numericUpDownInflectionIndex.Value - 1; // the theme's inflection point determines the rate of change for that particular bin's style value. so, setting the inflection point for Bin[0] would not make sense,
				// but the user would maybe want to the 'all others' bin to have an inflection point.
				// this works conveniently and intuitively. to set the inflection point for Bin[0], the user should create another bin that covers the Bin[0] range.

			UpdateInflectionControls();
			RecomputeTheme();
		}


		
		/// <summary>
		/// The spinner is read-only to typing, so only its arrows reach this handler.
		/// </summary>
		private void numericUpDownInflectionIndex_ValueChanged (object sender, EventArgs e)
		{
			if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.

			_theme.InflectionIndex = (int)numericUpDownInflectionIndex.Value - 1; // the theme's inflection point determines the rate of change for that particular bin's style value. so, setting the inflection point for Bin[0] would not make sense,
			// but the user would maybe want to the 'all others' bin to have an inflection point.
			// this works conveniently and intuitively. to set the inflection point for Bin[0], the user should create another bin that covers the Bin[0] range.

			RecomputeTheme();
		}


		/// <summary>
		/// Not muted by _bInitializing. It recomputes even when the dialog is cancelled, which
		/// leaves the color unchanged.
		/// </summary>
		private void styleSampleBitmapButtonInflection_Click(object sender, EventArgs e)
		{
            ColorDialog colorDlg = new ColorDialog();
            colorDlg.AllowFullOpen = true;
            colorDlg.ShowHelp = true;
            colorDlg.Color = _theme.InflectionColor;

            if (colorDlg.ShowDialog() == DialogResult.OK)
                _theme.InflectionColor = colorDlg.Color;

            UpdateInflectionSampleButton();
			RecomputeTheme();		
		}


		/// <summary>
		/// No Checked test, so this runs for the button being unchecked as well as the one being
		/// checked; the same holds for the Constant, Log, RGB and HSV handlers.
		/// </summary>
		private void radioButtonSquareRoot_CheckedChanged(object sender, EventArgs e)
		{
            if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
			_theme.SizeSpreadBy = SizeSpreadMethod.SquareRoot;
			RecomputeTheme();
		}


		private void radioButtonConstant_CheckedChanged(object sender, EventArgs e)
		{
            if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
			_theme.SizeSpreadBy = SizeSpreadMethod.Constant;
			RecomputeTheme();
		}


		private void radioButtonLog_CheckedChanged(object sender, EventArgs e)
		{
            if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
			_theme.SizeSpreadBy = SizeSpreadMethod.Log;
			RecomputeTheme();
		}
		/// <summary>
		/// The start and end samples mirror bins 0 and Count-1, so editing either of those bins
		/// here must refresh them too. With a single bin, index 0 is both, but the early return
		/// refreshes only the start sample.
		/// </summary>
		private void styleSampleBitmapButtonRange_Click(object sender, EventArgs e)
		{
			BinStyleSampleBitmapButton_Click(styleSampleBitmapButtonRange, _selectedRange, false);
			if (_selectedRange == 0)
			{
				UpdateBinStyleSampleButton(styleSampleBitmapButtonStart, _selectedRange);
				return;
			}

			if (_selectedRange == _theme.Bins.Count-1)
			{ 
				UpdateBinStyleSampleButton(styleSampleBitmapButtonEnd, _selectedRange);
			}
		}

		/// <summary>
		/// Selecting the last list entry sets _selectedRange to Bins.Count, which the sample and
		/// dialog code treat as "all others".
		/// </summary>
		private void listBoxRanges_SelectedIndexChanged (object sender, EventArgs e)
		{
			if (_bInitializing) return;	// Since not all controls have been initialized, don't bother with the rest of this function.

			_selectedRange = listBoxRanges.SelectedIndex;
			UpdateBinStyleSampleButton(styleSampleBitmapButtonRange, _selectedRange);
		}


		private void radioButtonRGB_CheckedChanged (object sender, EventArgs e)
		{
			if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
     		_theme.ColorSpreadBy = ColorSpreadMethod.RGB;
			RecomputeTheme ();
		}


		private void radioButtonHSV_CheckedChanged (object sender, EventArgs e)
		{
			if (_bInitializing) return; // Since not all of the controls exist yet, don't bother trying to call RecomputeTheme.
     		_theme.ColorSpreadBy = ColorSpreadMethod.HSV;
			RecomputeTheme ();
		}


		/// <summary>
		/// Bin 0's style becomes the theme's ModelStyle when both parts apply; the range sample is
		/// refreshed only if it is showing bin 0.
		/// </summary>
		private void styleSampleBitmapButtonStart_Click(object sender, EventArgs e)
		{
			BinStyleSampleBitmapButton_Click(styleSampleBitmapButtonStart, 0);
			if (_selectedRange == 0)
				UpdateBinStyleSampleButton(styleSampleBitmapButtonRange, _selectedRange);
			if (_theme.ApplyStylePart == StylePart.Both)
				_theme.ModelStyle = (CompositeStyle) _theme.Bins[0].Style.Clone();
			RecomputeTheme ();
		}


		/// <summary>
		/// Same as the start button but for the last real bin, index Bins.Count-1.
		/// </summary>
		private void styleSampleBitmapButtonEnd_Click(object sender, EventArgs e)
		{
			BinStyleSampleBitmapButton_Click(styleSampleBitmapButtonEnd, _theme.Bins.Count-1);
			if (_selectedRange == _theme.Bins.Count-1)
				UpdateBinStyleSampleButton(styleSampleBitmapButtonRange, _selectedRange);
			if (_theme.ApplyStylePart == StylePart.Both)
				_theme.ModelStyle = (CompositeStyle) _theme.Bins[_theme.Bins.Count-1].Style.Clone();
			RecomputeTheme ();
		}
		#endregion

	}
}
