/*
 * Edits a BarTheme in place through a form of group boxes, radio buttons, check boxes, numeric
 * boxes and style sample buttons. Setup stores the theme, fills every control from it while
 * _bInitialized is false, then sets the flag so later change handlers write user edits straight
 * back into the stored theme. Chart-type handlers re-run UpdateChartTypeControls so dependent
 * controls are enabled to match. Style buttons open fill or line dialogs and store accepted
 * styles. ApplyControls copies the edited theme into a target theme and asks the target's parent
 * to rebuild. The theme-bound handlers need Setup to have run first, and the parameterless
 * constructor does not call it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.L10N;
using TeltaTro.Windows.Dialogs;
using System.Drawing;

namespace TeltaTro.Windows.Controls
{
  public class ModifyBarThemeControl : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.GroupBox groupBoxColumns;
    private System.Windows.Forms.RadioButton radioButtonStacked;
    private System.Windows.Forms.RadioButton radioButtonMultiple;
    private System.Windows.Forms.CheckBox checkBoxGraduated;
    private System.Windows.Forms.CheckBox checkBoxIndependent;
    private System.Windows.Forms.Label labelHeight;
    private System.Windows.Forms.Label labelAtValue;
    private System.Windows.Forms.Label labelWidth;
    private NumericTextBox numericTextBoxHeight;
    private NumericTextBox numericTextBoxAtValue;
    private NumericTextBox numericTextBoxWidth;
    private System.Windows.Forms.GroupBox groupBoxAttributes;
    private System.Windows.Forms.Label labelBorderPen;
    private System.Windows.Forms.Label labelFrameBrush;
    private System.Windows.Forms.GroupBox groupBoxChartType;
    private System.Windows.Forms.GroupBox groupBoxDimensions;
    private System.Windows.Forms.Label labelBrush;
    private StyleSampleBitmapButton styleSampleBitmapButtonBorderPen;
    private StyleSampleBitmapButton styleSampleBitmapButtonFrameBrush;
    private StyleSampleBitmapButton styleSampleBitmapButtonCategory;
    private System.Windows.Forms.ListBox listBoxCategories;
    private System.ComponentModel.Container components = null;
    private OrientationControl orientationControl;
    private GraduationMethodControl graduationMethodControl;
    /// <summary>
    /// The theme being edited. Handlers change this object directly, so edits are live on whatever
    /// instance was passed to Setup.
    /// </summary>
    private BarTheme _theme;
    /// <summary>
    /// Stays false while Setup fills the controls. Setting Checked, Text or SelectedIndex in code
    /// raises the same events as user edits, and the guarded handlers return early instead of
    /// writing half-loaded values back.
    /// </summary>
    private bool _bInitialized = false;
    private System.Windows.Forms.Label labelWidthUnit;
    private System.Windows.Forms.Label labelHeightUnit;
    /// <summary>
    /// Static, so all instances share it. The first Setup call loads it, and the error handlers and
    /// orientation images read it.
    /// </summary>
    private static Resources _resources;

    public ModifyBarThemeControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }
    public ModifyBarThemeControl( BarTheme theme )
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Runs after InitializeComponent because Setup writes into the controls that call creates.
      Setup( theme );
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModifyBarThemeControl));
      this.groupBoxColumns = new System.Windows.Forms.GroupBox();
      this.styleSampleBitmapButtonCategory = new StyleSampleBitmapButton();
      this.labelBrush = new System.Windows.Forms.Label();
      this.listBoxCategories = new System.Windows.Forms.ListBox();
      this.groupBoxChartType = new System.Windows.Forms.GroupBox();
      this.checkBoxIndependent = new System.Windows.Forms.CheckBox();
      this.checkBoxGraduated = new System.Windows.Forms.CheckBox();
      this.radioButtonMultiple = new System.Windows.Forms.RadioButton();
      this.radioButtonStacked = new System.Windows.Forms.RadioButton();
      this.groupBoxDimensions = new System.Windows.Forms.GroupBox();
      this.labelWidthUnit = new System.Windows.Forms.Label();
      this.labelHeightUnit = new System.Windows.Forms.Label();
      this.numericTextBoxWidth = new TeltaTro.Windows.Controls.NumericTextBox();
      this.labelWidth = new System.Windows.Forms.Label();
      this.numericTextBoxAtValue = new TeltaTro.Windows.Controls.NumericTextBox();
      this.labelAtValue = new System.Windows.Forms.Label();
      this.numericTextBoxHeight = new TeltaTro.Windows.Controls.NumericTextBox();
      this.labelHeight = new System.Windows.Forms.Label();
      this.groupBoxAttributes = new System.Windows.Forms.GroupBox();
      this.styleSampleBitmapButtonFrameBrush = new StyleSampleBitmapButton();
      this.styleSampleBitmapButtonBorderPen = new StyleSampleBitmapButton();
      this.labelFrameBrush = new System.Windows.Forms.Label();
      this.labelBorderPen = new System.Windows.Forms.Label();
      this.orientationControl = new OrientationControl();
      this.graduationMethodControl = new GraduationMethodControl();
      this.groupBoxColumns.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonCategory)).BeginInit();
      this.groupBoxChartType.SuspendLayout();
      this.groupBoxDimensions.SuspendLayout();
      this.groupBoxAttributes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonFrameBrush)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonBorderPen)).BeginInit();
      this.SuspendLayout();
      // 
      // groupBoxColumns
      // 
      this.groupBoxColumns.AccessibleDescription = resources.GetString("groupBoxColumns.AccessibleDescription");
      this.groupBoxColumns.AccessibleName = resources.GetString("groupBoxColumns.AccessibleName");
      this.groupBoxColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxColumns.Anchor")));
      this.groupBoxColumns.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxColumns.BackgroundImage")));
      this.groupBoxColumns.Controls.Add(this.styleSampleBitmapButtonCategory);
      this.groupBoxColumns.Controls.Add(this.labelBrush);
      this.groupBoxColumns.Controls.Add(this.listBoxCategories);
      this.groupBoxColumns.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxColumns.Dock")));
      this.groupBoxColumns.Enabled = ((bool)(resources.GetObject("groupBoxColumns.Enabled")));
      this.groupBoxColumns.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxColumns.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxColumns.Font")));
      this.groupBoxColumns.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxColumns.ImeMode")));
      this.groupBoxColumns.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxColumns.Location")));
      this.groupBoxColumns.Name = "groupBoxColumns";
      this.groupBoxColumns.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxColumns.RightToLeft")));
      this.groupBoxColumns.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxColumns.Size")));
      this.groupBoxColumns.TabIndex = ((int)(resources.GetObject("groupBoxColumns.TabIndex")));
      this.groupBoxColumns.TabStop = false;
      this.groupBoxColumns.Text = resources.GetString("groupBoxColumns.Text");
      this.groupBoxColumns.Visible = ((bool)(resources.GetObject("groupBoxColumns.Visible")));
      this.groupBoxColumns.Enter += new System.EventHandler(this.groupBoxColumns_Enter);
      // 
      // styleSampleBitmapButtonCategory
      // 
      this.styleSampleBitmapButtonCategory.AccessibleDescription = resources.GetString("styleSampleBitmapButtonCategory.AccessibleDescription");
      this.styleSampleBitmapButtonCategory.AccessibleName = resources.GetString("styleSampleBitmapButtonCategory.AccessibleName");
      this.styleSampleBitmapButtonCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonCategory.Anchor")));
      this.styleSampleBitmapButtonCategory.AutoScroll = ((bool)(resources.GetObject("styleSampleBitmapButtonCategory.AutoScroll")));
      this.styleSampleBitmapButtonCategory.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonCategory.AutoScrollMargin")));
      this.styleSampleBitmapButtonCategory.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonCategory.AutoScrollMinSize")));
      this.styleSampleBitmapButtonCategory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonCategory.BackgroundImage")));
      this.styleSampleBitmapButtonCategory.ButtonType = CustomBitmapButton.Types.FillStyle;
      this.styleSampleBitmapButtonCategory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSampleBitmapButtonCategory.Dock")));
      this.styleSampleBitmapButtonCategory.Enabled = ((bool)(resources.GetObject("styleSampleBitmapButtonCategory.Enabled")));
      this.styleSampleBitmapButtonCategory.Font = ((System.Drawing.Font)(resources.GetObject("styleSampleBitmapButtonCategory.Font")));
      this.styleSampleBitmapButtonCategory.Image = null;
      this.styleSampleBitmapButtonCategory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSampleBitmapButtonCategory.ImeMode")));
      this.styleSampleBitmapButtonCategory.Location = ((System.Drawing.Point)(resources.GetObject("styleSampleBitmapButtonCategory.Location")));
      this.styleSampleBitmapButtonCategory.Name = "styleSampleBitmapButtonCategory";
      this.styleSampleBitmapButtonCategory.PaintFocusRectangle = true;
      this.styleSampleBitmapButtonCategory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSampleBitmapButtonCategory.RightToLeft")));
      this.styleSampleBitmapButtonCategory.Size = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonCategory.Size")));
      this.styleSampleBitmapButtonCategory.TabIndex = ((int)(resources.GetObject("styleSampleBitmapButtonCategory.TabIndex")));
      this.styleSampleBitmapButtonCategory.Toggled = false;
      this.styleSampleBitmapButtonCategory.Visible = ((bool)(resources.GetObject("styleSampleBitmapButtonCategory.Visible")));
      this.styleSampleBitmapButtonCategory.Click += new System.EventHandler(this.styleSampleBitmapButtonCategory_Click);
      // 
      // labelBrush
      // 
      this.labelBrush.AccessibleDescription = resources.GetString("labelBrush.AccessibleDescription");
      this.labelBrush.AccessibleName = resources.GetString("labelBrush.AccessibleName");
      this.labelBrush.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelBrush.Anchor")));
      this.labelBrush.AutoSize = ((bool)(resources.GetObject("labelBrush.AutoSize")));
      this.labelBrush.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelBrush.Dock")));
      this.labelBrush.Enabled = ((bool)(resources.GetObject("labelBrush.Enabled")));
      this.labelBrush.Font = ((System.Drawing.Font)(resources.GetObject("labelBrush.Font")));
      this.labelBrush.Image = ((System.Drawing.Image)(resources.GetObject("labelBrush.Image")));
      this.labelBrush.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelBrush.ImageAlign")));
      this.labelBrush.ImageIndex = ((int)(resources.GetObject("labelBrush.ImageIndex")));
      this.labelBrush.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelBrush.ImeMode")));
      this.labelBrush.Location = ((System.Drawing.Point)(resources.GetObject("labelBrush.Location")));
      this.labelBrush.Name = "labelBrush";
      this.labelBrush.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelBrush.RightToLeft")));
      this.labelBrush.Size = ((System.Drawing.Size)(resources.GetObject("labelBrush.Size")));
      this.labelBrush.TabIndex = ((int)(resources.GetObject("labelBrush.TabIndex")));
      this.labelBrush.Text = resources.GetString("labelBrush.Text");
      this.labelBrush.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelBrush.TextAlign")));
      this.labelBrush.Visible = ((bool)(resources.GetObject("labelBrush.Visible")));
      // 
      // listBoxCategories
      // 
      this.listBoxCategories.AccessibleDescription = resources.GetString("listBoxCategories.AccessibleDescription");
      this.listBoxCategories.AccessibleName = resources.GetString("listBoxCategories.AccessibleName");
      this.listBoxCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listBoxCategories.Anchor")));
      this.listBoxCategories.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listBoxCategories.BackgroundImage")));
      this.listBoxCategories.ColumnWidth = ((int)(resources.GetObject("listBoxCategories.ColumnWidth")));
      this.listBoxCategories.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listBoxCategories.Dock")));
      this.listBoxCategories.Enabled = ((bool)(resources.GetObject("listBoxCategories.Enabled")));
      this.listBoxCategories.Font = ((System.Drawing.Font)(resources.GetObject("listBoxCategories.Font")));
      this.listBoxCategories.HorizontalExtent = ((int)(resources.GetObject("listBoxCategories.HorizontalExtent")));
      this.listBoxCategories.HorizontalScrollbar = ((bool)(resources.GetObject("listBoxCategories.HorizontalScrollbar")));
      this.listBoxCategories.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listBoxCategories.ImeMode")));
      this.listBoxCategories.IntegralHeight = ((bool)(resources.GetObject("listBoxCategories.IntegralHeight")));
      this.listBoxCategories.ItemHeight = ((int)(resources.GetObject("listBoxCategories.ItemHeight")));
      this.listBoxCategories.Location = ((System.Drawing.Point)(resources.GetObject("listBoxCategories.Location")));
      this.listBoxCategories.Name = "listBoxCategories";
      this.listBoxCategories.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listBoxCategories.RightToLeft")));
      this.listBoxCategories.ScrollAlwaysVisible = ((bool)(resources.GetObject("listBoxCategories.ScrollAlwaysVisible")));
      this.listBoxCategories.Size = ((System.Drawing.Size)(resources.GetObject("listBoxCategories.Size")));
      this.listBoxCategories.TabIndex = ((int)(resources.GetObject("listBoxCategories.TabIndex")));
      this.listBoxCategories.Visible = ((bool)(resources.GetObject("listBoxCategories.Visible")));
      this.listBoxCategories.SelectedIndexChanged += new System.EventHandler(this.listBoxCategories_SelectedIndexChanged);
      // 
      // groupBoxChartType
      // 
      this.groupBoxChartType.AccessibleDescription = resources.GetString("groupBoxChartType.AccessibleDescription");
      this.groupBoxChartType.AccessibleName = resources.GetString("groupBoxChartType.AccessibleName");
      this.groupBoxChartType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxChartType.Anchor")));
      this.groupBoxChartType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxChartType.BackgroundImage")));
      this.groupBoxChartType.Controls.Add(this.checkBoxIndependent);
      this.groupBoxChartType.Controls.Add(this.checkBoxGraduated);
      this.groupBoxChartType.Controls.Add(this.radioButtonMultiple);
      this.groupBoxChartType.Controls.Add(this.radioButtonStacked);
      this.groupBoxChartType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxChartType.Dock")));
      this.groupBoxChartType.Enabled = ((bool)(resources.GetObject("groupBoxChartType.Enabled")));
      this.groupBoxChartType.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxChartType.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxChartType.Font")));
      this.groupBoxChartType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxChartType.ImeMode")));
      this.groupBoxChartType.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxChartType.Location")));
      this.groupBoxChartType.Name = "groupBoxChartType";
      this.groupBoxChartType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxChartType.RightToLeft")));
      this.groupBoxChartType.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxChartType.Size")));
      this.groupBoxChartType.TabIndex = ((int)(resources.GetObject("groupBoxChartType.TabIndex")));
      this.groupBoxChartType.TabStop = false;
      this.groupBoxChartType.Text = resources.GetString("groupBoxChartType.Text");
      this.groupBoxChartType.Visible = ((bool)(resources.GetObject("groupBoxChartType.Visible")));
      // 
      // checkBoxIndependent
      // 
      this.checkBoxIndependent.AccessibleDescription = resources.GetString("checkBoxIndependent.AccessibleDescription");
      this.checkBoxIndependent.AccessibleName = resources.GetString("checkBoxIndependent.AccessibleName");
      this.checkBoxIndependent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxIndependent.Anchor")));
      this.checkBoxIndependent.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxIndependent.Appearance")));
      this.checkBoxIndependent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxIndependent.BackgroundImage")));
      this.checkBoxIndependent.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxIndependent.CheckAlign")));
      this.checkBoxIndependent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxIndependent.Dock")));
      this.checkBoxIndependent.Enabled = ((bool)(resources.GetObject("checkBoxIndependent.Enabled")));
      this.checkBoxIndependent.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxIndependent.FlatStyle")));
      this.checkBoxIndependent.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxIndependent.Font")));
      this.checkBoxIndependent.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxIndependent.Image")));
      this.checkBoxIndependent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxIndependent.ImageAlign")));
      this.checkBoxIndependent.ImageIndex = ((int)(resources.GetObject("checkBoxIndependent.ImageIndex")));
      this.checkBoxIndependent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxIndependent.ImeMode")));
      this.checkBoxIndependent.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxIndependent.Location")));
      this.checkBoxIndependent.Name = "checkBoxIndependent";
      this.checkBoxIndependent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxIndependent.RightToLeft")));
      this.checkBoxIndependent.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxIndependent.Size")));
      this.checkBoxIndependent.TabIndex = ((int)(resources.GetObject("checkBoxIndependent.TabIndex")));
      this.checkBoxIndependent.Text = resources.GetString("checkBoxIndependent.Text");
      this.checkBoxIndependent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxIndependent.TextAlign")));
      this.checkBoxIndependent.Visible = ((bool)(resources.GetObject("checkBoxIndependent.Visible")));
      this.checkBoxIndependent.CheckedChanged += new System.EventHandler(this.checkBoxIndependent_CheckedChanged);
      // 
      // checkBoxGraduated
      // 
      this.checkBoxGraduated.AccessibleDescription = resources.GetString("checkBoxGraduated.AccessibleDescription");
      this.checkBoxGraduated.AccessibleName = resources.GetString("checkBoxGraduated.AccessibleName");
      this.checkBoxGraduated.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxGraduated.Anchor")));
      this.checkBoxGraduated.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxGraduated.Appearance")));
      this.checkBoxGraduated.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxGraduated.BackgroundImage")));
      this.checkBoxGraduated.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGraduated.CheckAlign")));
      this.checkBoxGraduated.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxGraduated.Dock")));
      this.checkBoxGraduated.Enabled = ((bool)(resources.GetObject("checkBoxGraduated.Enabled")));
      this.checkBoxGraduated.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxGraduated.FlatStyle")));
      this.checkBoxGraduated.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxGraduated.Font")));
      this.checkBoxGraduated.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxGraduated.Image")));
      this.checkBoxGraduated.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGraduated.ImageAlign")));
      this.checkBoxGraduated.ImageIndex = ((int)(resources.GetObject("checkBoxGraduated.ImageIndex")));
      this.checkBoxGraduated.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxGraduated.ImeMode")));
      this.checkBoxGraduated.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxGraduated.Location")));
      this.checkBoxGraduated.Name = "checkBoxGraduated";
      this.checkBoxGraduated.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxGraduated.RightToLeft")));
      this.checkBoxGraduated.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxGraduated.Size")));
      this.checkBoxGraduated.TabIndex = ((int)(resources.GetObject("checkBoxGraduated.TabIndex")));
      this.checkBoxGraduated.Text = resources.GetString("checkBoxGraduated.Text");
      this.checkBoxGraduated.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGraduated.TextAlign")));
      this.checkBoxGraduated.Visible = ((bool)(resources.GetObject("checkBoxGraduated.Visible")));
      this.checkBoxGraduated.CheckedChanged += new System.EventHandler(this.checkBoxGraduated_CheckedChanged);
      // 
      // radioButtonMultiple
      // 
      this.radioButtonMultiple.AccessibleDescription = resources.GetString("radioButtonMultiple.AccessibleDescription");
      this.radioButtonMultiple.AccessibleName = resources.GetString("radioButtonMultiple.AccessibleName");
      this.radioButtonMultiple.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonMultiple.Anchor")));
      this.radioButtonMultiple.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonMultiple.Appearance")));
      this.radioButtonMultiple.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonMultiple.BackgroundImage")));
      this.radioButtonMultiple.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMultiple.CheckAlign")));
      this.radioButtonMultiple.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonMultiple.Dock")));
      this.radioButtonMultiple.Enabled = ((bool)(resources.GetObject("radioButtonMultiple.Enabled")));
      this.radioButtonMultiple.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonMultiple.FlatStyle")));
      this.radioButtonMultiple.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonMultiple.Font")));
      this.radioButtonMultiple.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonMultiple.Image")));
      this.radioButtonMultiple.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMultiple.ImageAlign")));
      this.radioButtonMultiple.ImageIndex = ((int)(resources.GetObject("radioButtonMultiple.ImageIndex")));
      this.radioButtonMultiple.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonMultiple.ImeMode")));
      this.radioButtonMultiple.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonMultiple.Location")));
      this.radioButtonMultiple.Name = "radioButtonMultiple";
      this.radioButtonMultiple.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonMultiple.RightToLeft")));
      this.radioButtonMultiple.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonMultiple.Size")));
      this.radioButtonMultiple.TabIndex = ((int)(resources.GetObject("radioButtonMultiple.TabIndex")));
      this.radioButtonMultiple.Text = resources.GetString("radioButtonMultiple.Text");
      this.radioButtonMultiple.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMultiple.TextAlign")));
      this.radioButtonMultiple.Visible = ((bool)(resources.GetObject("radioButtonMultiple.Visible")));
      this.radioButtonMultiple.CheckedChanged += new System.EventHandler(this.radioButtonMultiple_CheckedChanged);
      // 
      // radioButtonStacked
      // 
      this.radioButtonStacked.AccessibleDescription = resources.GetString("radioButtonStacked.AccessibleDescription");
      this.radioButtonStacked.AccessibleName = resources.GetString("radioButtonStacked.AccessibleName");
      this.radioButtonStacked.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonStacked.Anchor")));
      this.radioButtonStacked.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonStacked.Appearance")));
      this.radioButtonStacked.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonStacked.BackgroundImage")));
      this.radioButtonStacked.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStacked.CheckAlign")));
      this.radioButtonStacked.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonStacked.Dock")));
      this.radioButtonStacked.Enabled = ((bool)(resources.GetObject("radioButtonStacked.Enabled")));
      this.radioButtonStacked.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonStacked.FlatStyle")));
      this.radioButtonStacked.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonStacked.Font")));
      this.radioButtonStacked.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonStacked.Image")));
      this.radioButtonStacked.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStacked.ImageAlign")));
      this.radioButtonStacked.ImageIndex = ((int)(resources.GetObject("radioButtonStacked.ImageIndex")));
      this.radioButtonStacked.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonStacked.ImeMode")));
      this.radioButtonStacked.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonStacked.Location")));
      this.radioButtonStacked.Name = "radioButtonStacked";
      this.radioButtonStacked.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonStacked.RightToLeft")));
      this.radioButtonStacked.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonStacked.Size")));
      this.radioButtonStacked.TabIndex = ((int)(resources.GetObject("radioButtonStacked.TabIndex")));
      this.radioButtonStacked.Text = resources.GetString("radioButtonStacked.Text");
      this.radioButtonStacked.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStacked.TextAlign")));
      this.radioButtonStacked.Visible = ((bool)(resources.GetObject("radioButtonStacked.Visible")));
      this.radioButtonStacked.CheckedChanged += new System.EventHandler(this.radioButtonStacked_CheckedChanged);
      // 
      // groupBoxDimensions
      // 
      this.groupBoxDimensions.AccessibleDescription = resources.GetString("groupBoxDimensions.AccessibleDescription");
      this.groupBoxDimensions.AccessibleName = resources.GetString("groupBoxDimensions.AccessibleName");
      this.groupBoxDimensions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDimensions.Anchor")));
      this.groupBoxDimensions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDimensions.BackgroundImage")));
      this.groupBoxDimensions.Controls.Add(this.labelWidthUnit);
      this.groupBoxDimensions.Controls.Add(this.labelHeightUnit);
      this.groupBoxDimensions.Controls.Add(this.numericTextBoxWidth);
      this.groupBoxDimensions.Controls.Add(this.labelWidth);
      this.groupBoxDimensions.Controls.Add(this.numericTextBoxAtValue);
      this.groupBoxDimensions.Controls.Add(this.labelAtValue);
      this.groupBoxDimensions.Controls.Add(this.numericTextBoxHeight);
      this.groupBoxDimensions.Controls.Add(this.labelHeight);
      this.groupBoxDimensions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxDimensions.Dock")));
      this.groupBoxDimensions.Enabled = ((bool)(resources.GetObject("groupBoxDimensions.Enabled")));
      this.groupBoxDimensions.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxDimensions.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxDimensions.Font")));
      this.groupBoxDimensions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxDimensions.ImeMode")));
      this.groupBoxDimensions.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxDimensions.Location")));
      this.groupBoxDimensions.Name = "groupBoxDimensions";
      this.groupBoxDimensions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxDimensions.RightToLeft")));
      this.groupBoxDimensions.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxDimensions.Size")));
      this.groupBoxDimensions.TabIndex = ((int)(resources.GetObject("groupBoxDimensions.TabIndex")));
      this.groupBoxDimensions.TabStop = false;
      this.groupBoxDimensions.Text = resources.GetString("groupBoxDimensions.Text");
      this.groupBoxDimensions.Visible = ((bool)(resources.GetObject("groupBoxDimensions.Visible")));
      // 
      // labelWidthUnit
      // 
      this.labelWidthUnit.AccessibleDescription = resources.GetString("labelWidthUnit.AccessibleDescription");
      this.labelWidthUnit.AccessibleName = resources.GetString("labelWidthUnit.AccessibleName");
      this.labelWidthUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelWidthUnit.Anchor")));
      this.labelWidthUnit.AutoSize = ((bool)(resources.GetObject("labelWidthUnit.AutoSize")));
      this.labelWidthUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelWidthUnit.Dock")));
      this.labelWidthUnit.Enabled = ((bool)(resources.GetObject("labelWidthUnit.Enabled")));
      this.labelWidthUnit.Font = ((System.Drawing.Font)(resources.GetObject("labelWidthUnit.Font")));
      this.labelWidthUnit.Image = ((System.Drawing.Image)(resources.GetObject("labelWidthUnit.Image")));
      this.labelWidthUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWidthUnit.ImageAlign")));
      this.labelWidthUnit.ImageIndex = ((int)(resources.GetObject("labelWidthUnit.ImageIndex")));
      this.labelWidthUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelWidthUnit.ImeMode")));
      this.labelWidthUnit.Location = ((System.Drawing.Point)(resources.GetObject("labelWidthUnit.Location")));
      this.labelWidthUnit.Name = "labelWidthUnit";
      this.labelWidthUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelWidthUnit.RightToLeft")));
      this.labelWidthUnit.Size = ((System.Drawing.Size)(resources.GetObject("labelWidthUnit.Size")));
      this.labelWidthUnit.TabIndex = ((int)(resources.GetObject("labelWidthUnit.TabIndex")));
      this.labelWidthUnit.Text = resources.GetString("labelWidthUnit.Text");
      this.labelWidthUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWidthUnit.TextAlign")));
      this.labelWidthUnit.Visible = ((bool)(resources.GetObject("labelWidthUnit.Visible")));
      // 
      // labelHeightUnit
      // 
      this.labelHeightUnit.AccessibleDescription = resources.GetString("labelHeightUnit.AccessibleDescription");
      this.labelHeightUnit.AccessibleName = resources.GetString("labelHeightUnit.AccessibleName");
      this.labelHeightUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelHeightUnit.Anchor")));
      this.labelHeightUnit.AutoSize = ((bool)(resources.GetObject("labelHeightUnit.AutoSize")));
      this.labelHeightUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelHeightUnit.Dock")));
      this.labelHeightUnit.Enabled = ((bool)(resources.GetObject("labelHeightUnit.Enabled")));
      this.labelHeightUnit.Font = ((System.Drawing.Font)(resources.GetObject("labelHeightUnit.Font")));
      this.labelHeightUnit.Image = ((System.Drawing.Image)(resources.GetObject("labelHeightUnit.Image")));
      this.labelHeightUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHeightUnit.ImageAlign")));
      this.labelHeightUnit.ImageIndex = ((int)(resources.GetObject("labelHeightUnit.ImageIndex")));
      this.labelHeightUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelHeightUnit.ImeMode")));
      this.labelHeightUnit.Location = ((System.Drawing.Point)(resources.GetObject("labelHeightUnit.Location")));
      this.labelHeightUnit.Name = "labelHeightUnit";
      this.labelHeightUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelHeightUnit.RightToLeft")));
      this.labelHeightUnit.Size = ((System.Drawing.Size)(resources.GetObject("labelHeightUnit.Size")));
      this.labelHeightUnit.TabIndex = ((int)(resources.GetObject("labelHeightUnit.TabIndex")));
      this.labelHeightUnit.Text = resources.GetString("labelHeightUnit.Text");
      this.labelHeightUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHeightUnit.TextAlign")));
      this.labelHeightUnit.Visible = ((bool)(resources.GetObject("labelHeightUnit.Visible")));
      // 
      // numericTextBoxWidth
      // 
      this.numericTextBoxWidth.AccessibleDescription = resources.GetString("numericTextBoxWidth.AccessibleDescription");
      this.numericTextBoxWidth.AccessibleName = resources.GetString("numericTextBoxWidth.AccessibleName");
      this.numericTextBoxWidth.AllowBlank = false;
      this.numericTextBoxWidth.AllowNegative = false;
      this.numericTextBoxWidth.AllowZero = false;
      this.numericTextBoxWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxWidth.Anchor")));
      this.numericTextBoxWidth.AutoSize = ((bool)(resources.GetObject("numericTextBoxWidth.AutoSize")));
      this.numericTextBoxWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxWidth.BackgroundImage")));
      this.numericTextBoxWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxWidth.Dock")));
      this.numericTextBoxWidth.Enabled = ((bool)(resources.GetObject("numericTextBoxWidth.Enabled")));
      this.numericTextBoxWidth.ErrorMsg = "";
      this.numericTextBoxWidth.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxWidth.Font")));
      this.numericTextBoxWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxWidth.ImeMode")));
      this.numericTextBoxWidth.IsValid = true;
      this.numericTextBoxWidth.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxWidth.Location")));
      this.numericTextBoxWidth.MaxLength = ((int)(resources.GetObject("numericTextBoxWidth.MaxLength")));
      this.numericTextBoxWidth.MaxValue = 4;
      this.numericTextBoxWidth.MinValue = 0.1;
      this.numericTextBoxWidth.Multiline = ((bool)(resources.GetObject("numericTextBoxWidth.Multiline")));
      this.numericTextBoxWidth.Name = "numericTextBoxWidth";
      this.numericTextBoxWidth.PasswordChar = ((char)(resources.GetObject("numericTextBoxWidth.PasswordChar")));
      this.numericTextBoxWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxWidth.RightToLeft")));
      this.numericTextBoxWidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxWidth.ScrollBars")));
      this.numericTextBoxWidth.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxWidth.Size")));
      this.numericTextBoxWidth.TabIndex = ((int)(resources.GetObject("numericTextBoxWidth.TabIndex")));
      this.numericTextBoxWidth.Text = resources.GetString("numericTextBoxWidth.Text");
      this.numericTextBoxWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxWidth.TextAlign")));
      this.numericTextBoxWidth.UseMinMaxRange = true;
      this.numericTextBoxWidth.Visible = ((bool)(resources.GetObject("numericTextBoxWidth.Visible")));
      this.numericTextBoxWidth.WordWrap = ((bool)(resources.GetObject("numericTextBoxWidth.WordWrap")));
      this.numericTextBoxWidth.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxWidth_ControlError);
      this.numericTextBoxWidth.Validated += new System.EventHandler(this.numericTextBoxWidth_Validated);
      // 
      // labelWidth
      // 
      this.labelWidth.AccessibleDescription = resources.GetString("labelWidth.AccessibleDescription");
      this.labelWidth.AccessibleName = resources.GetString("labelWidth.AccessibleName");
      this.labelWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelWidth.Anchor")));
      this.labelWidth.AutoSize = ((bool)(resources.GetObject("labelWidth.AutoSize")));
      this.labelWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelWidth.Dock")));
      this.labelWidth.Enabled = ((bool)(resources.GetObject("labelWidth.Enabled")));
      this.labelWidth.Font = ((System.Drawing.Font)(resources.GetObject("labelWidth.Font")));
      this.labelWidth.Image = ((System.Drawing.Image)(resources.GetObject("labelWidth.Image")));
      this.labelWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWidth.ImageAlign")));
      this.labelWidth.ImageIndex = ((int)(resources.GetObject("labelWidth.ImageIndex")));
      this.labelWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelWidth.ImeMode")));
      this.labelWidth.Location = ((System.Drawing.Point)(resources.GetObject("labelWidth.Location")));
      this.labelWidth.Name = "labelWidth";
      this.labelWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelWidth.RightToLeft")));
      this.labelWidth.Size = ((System.Drawing.Size)(resources.GetObject("labelWidth.Size")));
      this.labelWidth.TabIndex = ((int)(resources.GetObject("labelWidth.TabIndex")));
      this.labelWidth.Text = resources.GetString("labelWidth.Text");
      this.labelWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWidth.TextAlign")));
      this.labelWidth.Visible = ((bool)(resources.GetObject("labelWidth.Visible")));
      // 
      // numericTextBoxAtValue
      // 
      this.numericTextBoxAtValue.AccessibleDescription = resources.GetString("numericTextBoxAtValue.AccessibleDescription");
      this.numericTextBoxAtValue.AccessibleName = resources.GetString("numericTextBoxAtValue.AccessibleName");
      this.numericTextBoxAtValue.AllowBlank = false;
      this.numericTextBoxAtValue.AllowNegative = false;
      this.numericTextBoxAtValue.AllowZero = false;
      this.numericTextBoxAtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxAtValue.Anchor")));
      this.numericTextBoxAtValue.AutoSize = ((bool)(resources.GetObject("numericTextBoxAtValue.AutoSize")));
      this.numericTextBoxAtValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxAtValue.BackgroundImage")));
      this.numericTextBoxAtValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxAtValue.Dock")));
      this.numericTextBoxAtValue.Enabled = ((bool)(resources.GetObject("numericTextBoxAtValue.Enabled")));
      this.numericTextBoxAtValue.ErrorMsg = "";
      this.numericTextBoxAtValue.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxAtValue.Font")));
      this.numericTextBoxAtValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxAtValue.ImeMode")));
      this.numericTextBoxAtValue.IsValid = true;
      this.numericTextBoxAtValue.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxAtValue.Location")));
      this.numericTextBoxAtValue.MaxLength = ((int)(resources.GetObject("numericTextBoxAtValue.MaxLength")));
      this.numericTextBoxAtValue.MaxValue = 0;
      this.numericTextBoxAtValue.MinValue = 0;
      this.numericTextBoxAtValue.Multiline = ((bool)(resources.GetObject("numericTextBoxAtValue.Multiline")));
      this.numericTextBoxAtValue.Name = "numericTextBoxAtValue";
      this.numericTextBoxAtValue.PasswordChar = ((char)(resources.GetObject("numericTextBoxAtValue.PasswordChar")));
      this.numericTextBoxAtValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxAtValue.RightToLeft")));
      this.numericTextBoxAtValue.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxAtValue.ScrollBars")));
      this.numericTextBoxAtValue.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxAtValue.Size")));
      this.numericTextBoxAtValue.TabIndex = ((int)(resources.GetObject("numericTextBoxAtValue.TabIndex")));
      this.numericTextBoxAtValue.Text = resources.GetString("numericTextBoxAtValue.Text");
      this.numericTextBoxAtValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxAtValue.TextAlign")));
      this.numericTextBoxAtValue.UseMinMaxRange = false;
      this.numericTextBoxAtValue.Visible = ((bool)(resources.GetObject("numericTextBoxAtValue.Visible")));
      this.numericTextBoxAtValue.WordWrap = ((bool)(resources.GetObject("numericTextBoxAtValue.WordWrap")));
      this.numericTextBoxAtValue.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxAtValue_ControlError);
      this.numericTextBoxAtValue.Validated += new System.EventHandler(this.numericTextBoxAtValue_Validated);
      // 
      // labelAtValue
      // 
      this.labelAtValue.AccessibleDescription = resources.GetString("labelAtValue.AccessibleDescription");
      this.labelAtValue.AccessibleName = resources.GetString("labelAtValue.AccessibleName");
      this.labelAtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelAtValue.Anchor")));
      this.labelAtValue.AutoSize = ((bool)(resources.GetObject("labelAtValue.AutoSize")));
      this.labelAtValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelAtValue.Dock")));
      this.labelAtValue.Enabled = ((bool)(resources.GetObject("labelAtValue.Enabled")));
      this.labelAtValue.Font = ((System.Drawing.Font)(resources.GetObject("labelAtValue.Font")));
      this.labelAtValue.Image = ((System.Drawing.Image)(resources.GetObject("labelAtValue.Image")));
      this.labelAtValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAtValue.ImageAlign")));
      this.labelAtValue.ImageIndex = ((int)(resources.GetObject("labelAtValue.ImageIndex")));
      this.labelAtValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelAtValue.ImeMode")));
      this.labelAtValue.Location = ((System.Drawing.Point)(resources.GetObject("labelAtValue.Location")));
      this.labelAtValue.Name = "labelAtValue";
      this.labelAtValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelAtValue.RightToLeft")));
      this.labelAtValue.Size = ((System.Drawing.Size)(resources.GetObject("labelAtValue.Size")));
      this.labelAtValue.TabIndex = ((int)(resources.GetObject("labelAtValue.TabIndex")));
      this.labelAtValue.Text = resources.GetString("labelAtValue.Text");
      this.labelAtValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAtValue.TextAlign")));
      this.labelAtValue.Visible = ((bool)(resources.GetObject("labelAtValue.Visible")));
      // 
      // numericTextBoxHeight
      // 
      this.numericTextBoxHeight.AccessibleDescription = resources.GetString("numericTextBoxHeight.AccessibleDescription");
      this.numericTextBoxHeight.AccessibleName = resources.GetString("numericTextBoxHeight.AccessibleName");
      this.numericTextBoxHeight.AllowBlank = false;
      this.numericTextBoxHeight.AllowNegative = false;
      this.numericTextBoxHeight.AllowZero = false;
      this.numericTextBoxHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxHeight.Anchor")));
      this.numericTextBoxHeight.AutoSize = ((bool)(resources.GetObject("numericTextBoxHeight.AutoSize")));
      this.numericTextBoxHeight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxHeight.BackgroundImage")));
      this.numericTextBoxHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxHeight.Dock")));
      this.numericTextBoxHeight.Enabled = ((bool)(resources.GetObject("numericTextBoxHeight.Enabled")));
      this.numericTextBoxHeight.ErrorMsg = "";
      this.numericTextBoxHeight.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxHeight.Font")));
      this.numericTextBoxHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxHeight.ImeMode")));
      this.numericTextBoxHeight.IsValid = true;
      this.numericTextBoxHeight.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxHeight.Location")));
      this.numericTextBoxHeight.MaxLength = ((int)(resources.GetObject("numericTextBoxHeight.MaxLength")));
      this.numericTextBoxHeight.MaxValue = 10;
      this.numericTextBoxHeight.MinValue = 0.1;
      this.numericTextBoxHeight.Multiline = ((bool)(resources.GetObject("numericTextBoxHeight.Multiline")));
      this.numericTextBoxHeight.Name = "numericTextBoxHeight";
      this.numericTextBoxHeight.PasswordChar = ((char)(resources.GetObject("numericTextBoxHeight.PasswordChar")));
      this.numericTextBoxHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxHeight.RightToLeft")));
      this.numericTextBoxHeight.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxHeight.ScrollBars")));
      this.numericTextBoxHeight.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxHeight.Size")));
      this.numericTextBoxHeight.TabIndex = ((int)(resources.GetObject("numericTextBoxHeight.TabIndex")));
      this.numericTextBoxHeight.Text = resources.GetString("numericTextBoxHeight.Text");
      this.numericTextBoxHeight.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxHeight.TextAlign")));
      this.numericTextBoxHeight.UseMinMaxRange = true;
      this.numericTextBoxHeight.Visible = ((bool)(resources.GetObject("numericTextBoxHeight.Visible")));
      this.numericTextBoxHeight.WordWrap = ((bool)(resources.GetObject("numericTextBoxHeight.WordWrap")));
      this.numericTextBoxHeight.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxHeight_ControlError);
      this.numericTextBoxHeight.Validated += new System.EventHandler(this.numericTextBoxHeight_Validated);
      // 
      // labelHeight
      // 
      this.labelHeight.AccessibleDescription = resources.GetString("labelHeight.AccessibleDescription");
      this.labelHeight.AccessibleName = resources.GetString("labelHeight.AccessibleName");
      this.labelHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelHeight.Anchor")));
      this.labelHeight.AutoSize = ((bool)(resources.GetObject("labelHeight.AutoSize")));
      this.labelHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelHeight.Dock")));
      this.labelHeight.Enabled = ((bool)(resources.GetObject("labelHeight.Enabled")));
      this.labelHeight.Font = ((System.Drawing.Font)(resources.GetObject("labelHeight.Font")));
      this.labelHeight.Image = ((System.Drawing.Image)(resources.GetObject("labelHeight.Image")));
      this.labelHeight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHeight.ImageAlign")));
      this.labelHeight.ImageIndex = ((int)(resources.GetObject("labelHeight.ImageIndex")));
      this.labelHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelHeight.ImeMode")));
      this.labelHeight.Location = ((System.Drawing.Point)(resources.GetObject("labelHeight.Location")));
      this.labelHeight.Name = "labelHeight";
      this.labelHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelHeight.RightToLeft")));
      this.labelHeight.Size = ((System.Drawing.Size)(resources.GetObject("labelHeight.Size")));
      this.labelHeight.TabIndex = ((int)(resources.GetObject("labelHeight.TabIndex")));
      this.labelHeight.Text = resources.GetString("labelHeight.Text");
      this.labelHeight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHeight.TextAlign")));
      this.labelHeight.Visible = ((bool)(resources.GetObject("labelHeight.Visible")));
      // 
      // groupBoxAttributes
      // 
      this.groupBoxAttributes.AccessibleDescription = resources.GetString("groupBoxAttributes.AccessibleDescription");
      this.groupBoxAttributes.AccessibleName = resources.GetString("groupBoxAttributes.AccessibleName");
      this.groupBoxAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxAttributes.Anchor")));
      this.groupBoxAttributes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxAttributes.BackgroundImage")));
      this.groupBoxAttributes.Controls.Add(this.styleSampleBitmapButtonFrameBrush);
      this.groupBoxAttributes.Controls.Add(this.styleSampleBitmapButtonBorderPen);
      this.groupBoxAttributes.Controls.Add(this.labelFrameBrush);
      this.groupBoxAttributes.Controls.Add(this.labelBorderPen);
      this.groupBoxAttributes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxAttributes.Dock")));
      this.groupBoxAttributes.Enabled = ((bool)(resources.GetObject("groupBoxAttributes.Enabled")));
      this.groupBoxAttributes.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBoxAttributes.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxAttributes.Font")));
      this.groupBoxAttributes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxAttributes.ImeMode")));
      this.groupBoxAttributes.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxAttributes.Location")));
      this.groupBoxAttributes.Name = "groupBoxAttributes";
      this.groupBoxAttributes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxAttributes.RightToLeft")));
      this.groupBoxAttributes.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxAttributes.Size")));
      this.groupBoxAttributes.TabIndex = ((int)(resources.GetObject("groupBoxAttributes.TabIndex")));
      this.groupBoxAttributes.TabStop = false;
      this.groupBoxAttributes.Text = resources.GetString("groupBoxAttributes.Text");
      this.groupBoxAttributes.Visible = ((bool)(resources.GetObject("groupBoxAttributes.Visible")));
      // 
      // styleSampleBitmapButtonFrameBrush
      // 
      this.styleSampleBitmapButtonFrameBrush.AccessibleDescription = resources.GetString("styleSampleBitmapButtonFrameBrush.AccessibleDescription");
      this.styleSampleBitmapButtonFrameBrush.AccessibleName = resources.GetString("styleSampleBitmapButtonFrameBrush.AccessibleName");
      this.styleSampleBitmapButtonFrameBrush.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonFrameBrush.Anchor")));
      this.styleSampleBitmapButtonFrameBrush.AutoScroll = ((bool)(resources.GetObject("styleSampleBitmapButtonFrameBrush.AutoScroll")));
      this.styleSampleBitmapButtonFrameBrush.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonFrameBrush.AutoScrollMargin")));
      this.styleSampleBitmapButtonFrameBrush.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonFrameBrush.AutoScrollMinSize")));
      this.styleSampleBitmapButtonFrameBrush.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonFrameBrush.BackgroundImage")));
      this.styleSampleBitmapButtonFrameBrush.ButtonType = CustomBitmapButton.Types.FillStyle;
      this.styleSampleBitmapButtonFrameBrush.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSampleBitmapButtonFrameBrush.Dock")));
      this.styleSampleBitmapButtonFrameBrush.Enabled = ((bool)(resources.GetObject("styleSampleBitmapButtonFrameBrush.Enabled")));
      this.styleSampleBitmapButtonFrameBrush.Font = ((System.Drawing.Font)(resources.GetObject("styleSampleBitmapButtonFrameBrush.Font")));
      this.styleSampleBitmapButtonFrameBrush.Image = null;
      this.styleSampleBitmapButtonFrameBrush.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSampleBitmapButtonFrameBrush.ImeMode")));
      this.styleSampleBitmapButtonFrameBrush.Location = ((System.Drawing.Point)(resources.GetObject("styleSampleBitmapButtonFrameBrush.Location")));
      this.styleSampleBitmapButtonFrameBrush.Name = "styleSampleBitmapButtonFrameBrush";
      this.styleSampleBitmapButtonFrameBrush.PaintFocusRectangle = true;
      this.styleSampleBitmapButtonFrameBrush.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSampleBitmapButtonFrameBrush.RightToLeft")));
      this.styleSampleBitmapButtonFrameBrush.Size = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonFrameBrush.Size")));
      this.styleSampleBitmapButtonFrameBrush.TabIndex = ((int)(resources.GetObject("styleSampleBitmapButtonFrameBrush.TabIndex")));
      this.styleSampleBitmapButtonFrameBrush.Toggled = false;
      this.styleSampleBitmapButtonFrameBrush.Visible = ((bool)(resources.GetObject("styleSampleBitmapButtonFrameBrush.Visible")));
      this.styleSampleBitmapButtonFrameBrush.Click += new System.EventHandler(this.styleSampleBitmapButtonFrameBrush_Click);
      // 
      // styleSampleBitmapButtonBorderPen
      // 
      this.styleSampleBitmapButtonBorderPen.AccessibleDescription = resources.GetString("styleSampleBitmapButtonBorderPen.AccessibleDescription");
      this.styleSampleBitmapButtonBorderPen.AccessibleName = resources.GetString("styleSampleBitmapButtonBorderPen.AccessibleName");
      this.styleSampleBitmapButtonBorderPen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonBorderPen.Anchor")));
      this.styleSampleBitmapButtonBorderPen.AutoScroll = ((bool)(resources.GetObject("styleSampleBitmapButtonBorderPen.AutoScroll")));
      this.styleSampleBitmapButtonBorderPen.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonBorderPen.AutoScrollMargin")));
      this.styleSampleBitmapButtonBorderPen.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonBorderPen.AutoScrollMinSize")));
      this.styleSampleBitmapButtonBorderPen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonBorderPen.BackgroundImage")));
      this.styleSampleBitmapButtonBorderPen.ButtonType = CustomBitmapButton.Types.FillStyle;
      this.styleSampleBitmapButtonBorderPen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSampleBitmapButtonBorderPen.Dock")));
      this.styleSampleBitmapButtonBorderPen.Enabled = ((bool)(resources.GetObject("styleSampleBitmapButtonBorderPen.Enabled")));
      this.styleSampleBitmapButtonBorderPen.Font = ((System.Drawing.Font)(resources.GetObject("styleSampleBitmapButtonBorderPen.Font")));
      this.styleSampleBitmapButtonBorderPen.Image = null;
      this.styleSampleBitmapButtonBorderPen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSampleBitmapButtonBorderPen.ImeMode")));
      this.styleSampleBitmapButtonBorderPen.Location = ((System.Drawing.Point)(resources.GetObject("styleSampleBitmapButtonBorderPen.Location")));
      this.styleSampleBitmapButtonBorderPen.Name = "styleSampleBitmapButtonBorderPen";
      this.styleSampleBitmapButtonBorderPen.PaintFocusRectangle = true;
      this.styleSampleBitmapButtonBorderPen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSampleBitmapButtonBorderPen.RightToLeft")));
      this.styleSampleBitmapButtonBorderPen.Size = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonBorderPen.Size")));
      this.styleSampleBitmapButtonBorderPen.TabIndex = ((int)(resources.GetObject("styleSampleBitmapButtonBorderPen.TabIndex")));
      this.styleSampleBitmapButtonBorderPen.Toggled = false;
      this.styleSampleBitmapButtonBorderPen.Visible = ((bool)(resources.GetObject("styleSampleBitmapButtonBorderPen.Visible")));
      this.styleSampleBitmapButtonBorderPen.Click += new System.EventHandler(this.styleSampleBitmapButtonBorderPen_Click);
      // 
      // labelFrameBrush
      // 
      this.labelFrameBrush.AccessibleDescription = resources.GetString("labelFrameBrush.AccessibleDescription");
      this.labelFrameBrush.AccessibleName = resources.GetString("labelFrameBrush.AccessibleName");
      this.labelFrameBrush.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFrameBrush.Anchor")));
      this.labelFrameBrush.AutoSize = ((bool)(resources.GetObject("labelFrameBrush.AutoSize")));
      this.labelFrameBrush.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFrameBrush.Dock")));
      this.labelFrameBrush.Enabled = ((bool)(resources.GetObject("labelFrameBrush.Enabled")));
      this.labelFrameBrush.Font = ((System.Drawing.Font)(resources.GetObject("labelFrameBrush.Font")));
      this.labelFrameBrush.Image = ((System.Drawing.Image)(resources.GetObject("labelFrameBrush.Image")));
      this.labelFrameBrush.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFrameBrush.ImageAlign")));
      this.labelFrameBrush.ImageIndex = ((int)(resources.GetObject("labelFrameBrush.ImageIndex")));
      this.labelFrameBrush.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFrameBrush.ImeMode")));
      this.labelFrameBrush.Location = ((System.Drawing.Point)(resources.GetObject("labelFrameBrush.Location")));
      this.labelFrameBrush.Name = "labelFrameBrush";
      this.labelFrameBrush.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFrameBrush.RightToLeft")));
      this.labelFrameBrush.Size = ((System.Drawing.Size)(resources.GetObject("labelFrameBrush.Size")));
      this.labelFrameBrush.TabIndex = ((int)(resources.GetObject("labelFrameBrush.TabIndex")));
      this.labelFrameBrush.Text = resources.GetString("labelFrameBrush.Text");
      this.labelFrameBrush.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFrameBrush.TextAlign")));
      this.labelFrameBrush.Visible = ((bool)(resources.GetObject("labelFrameBrush.Visible")));
      // 
      // labelBorderPen
      // 
      this.labelBorderPen.AccessibleDescription = resources.GetString("labelBorderPen.AccessibleDescription");
      this.labelBorderPen.AccessibleName = resources.GetString("labelBorderPen.AccessibleName");
      this.labelBorderPen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelBorderPen.Anchor")));
      this.labelBorderPen.AutoSize = ((bool)(resources.GetObject("labelBorderPen.AutoSize")));
      this.labelBorderPen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelBorderPen.Dock")));
      this.labelBorderPen.Enabled = ((bool)(resources.GetObject("labelBorderPen.Enabled")));
      this.labelBorderPen.Font = ((System.Drawing.Font)(resources.GetObject("labelBorderPen.Font")));
      this.labelBorderPen.Image = ((System.Drawing.Image)(resources.GetObject("labelBorderPen.Image")));
      this.labelBorderPen.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelBorderPen.ImageAlign")));
      this.labelBorderPen.ImageIndex = ((int)(resources.GetObject("labelBorderPen.ImageIndex")));
      this.labelBorderPen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelBorderPen.ImeMode")));
      this.labelBorderPen.Location = ((System.Drawing.Point)(resources.GetObject("labelBorderPen.Location")));
      this.labelBorderPen.Name = "labelBorderPen";
      this.labelBorderPen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelBorderPen.RightToLeft")));
      this.labelBorderPen.Size = ((System.Drawing.Size)(resources.GetObject("labelBorderPen.Size")));
      this.labelBorderPen.TabIndex = ((int)(resources.GetObject("labelBorderPen.TabIndex")));
      this.labelBorderPen.Text = resources.GetString("labelBorderPen.Text");
      this.labelBorderPen.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelBorderPen.TextAlign")));
      this.labelBorderPen.Visible = ((bool)(resources.GetObject("labelBorderPen.Visible")));
      // 
      // orientationControl
      // 
      this.orientationControl.AccessibleDescription = resources.GetString("orientationControl.AccessibleDescription");
      this.orientationControl.AccessibleName = resources.GetString("orientationControl.AccessibleName");
      this.orientationControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("orientationControl.Anchor")));
      this.orientationControl.AutoScroll = ((bool)(resources.GetObject("orientationControl.AutoScroll")));
      this.orientationControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("orientationControl.AutoScrollMargin")));
      this.orientationControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("orientationControl.AutoScrollMinSize")));
      this.orientationControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("orientationControl.BackgroundImage")));
      this.orientationControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("orientationControl.Dock")));
      this.orientationControl.Enabled = ((bool)(resources.GetObject("orientationControl.Enabled")));
      this.orientationControl.Font = ((System.Drawing.Font)(resources.GetObject("orientationControl.Font")));
      this.orientationControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("orientationControl.ImeMode")));
      this.orientationControl.Location = ((System.Drawing.Point)(resources.GetObject("orientationControl.Location")));
      this.orientationControl.Name = "orientationControl";
      this.orientationControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("orientationControl.RightToLeft")));
      this.orientationControl.Size = ((System.Drawing.Size)(resources.GetObject("orientationControl.Size")));
      this.orientationControl.TabIndex = ((int)(resources.GetObject("orientationControl.TabIndex")));
      this.orientationControl.Visible = ((bool)(resources.GetObject("orientationControl.Visible")));
      // 
      // graduationMethodControl
      // 
      this.graduationMethodControl.AccessibleDescription = resources.GetString("graduationMethodControl.AccessibleDescription");
      this.graduationMethodControl.AccessibleName = resources.GetString("graduationMethodControl.AccessibleName");
      this.graduationMethodControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("graduationMethodControl.Anchor")));
      this.graduationMethodControl.AutoScroll = ((bool)(resources.GetObject("graduationMethodControl.AutoScroll")));
      this.graduationMethodControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("graduationMethodControl.AutoScrollMargin")));
      this.graduationMethodControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("graduationMethodControl.AutoScrollMinSize")));
      this.graduationMethodControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("graduationMethodControl.BackgroundImage")));
      this.graduationMethodControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("graduationMethodControl.Dock")));
      this.graduationMethodControl.Enabled = ((bool)(resources.GetObject("graduationMethodControl.Enabled")));
      this.graduationMethodControl.Font = ((System.Drawing.Font)(resources.GetObject("graduationMethodControl.Font")));
      this.graduationMethodControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("graduationMethodControl.ImeMode")));
      this.graduationMethodControl.Location = ((System.Drawing.Point)(resources.GetObject("graduationMethodControl.Location")));
      this.graduationMethodControl.Name = "graduationMethodControl";
      this.graduationMethodControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("graduationMethodControl.RightToLeft")));
      this.graduationMethodControl.Size = ((System.Drawing.Size)(resources.GetObject("graduationMethodControl.Size")));
      this.graduationMethodControl.TabIndex = ((int)(resources.GetObject("graduationMethodControl.TabIndex")));
      this.graduationMethodControl.Visible = ((bool)(resources.GetObject("graduationMethodControl.Visible")));
      // 
      // ModifyBarThemeControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.graduationMethodControl);
      this.Controls.Add(this.orientationControl);
      this.Controls.Add(this.groupBoxAttributes);
      this.Controls.Add(this.groupBoxDimensions);
      this.Controls.Add(this.groupBoxChartType);
      this.Controls.Add(this.groupBoxColumns);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "ModifyBarThemeControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.Load += new System.EventHandler(this.ModifyBarThemeControl_Load);
      this.groupBoxColumns.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonCategory)).EndInit();
      this.groupBoxChartType.ResumeLayout(false);
      this.groupBoxDimensions.ResumeLayout(false);
      this.groupBoxAttributes.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonFrameBrush)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonBorderPen)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Loads the theme into the controls and hooks the graduation and orientation child controls.
    /// It clears _bInitialized first and sets it only as the last step.
    /// </summary>
    public void Setup(BarTheme theme)
    {
      _theme = theme;

      if (_resources == null)
        _resources = Resources.GetResources();

      // For an unframed theme the frame fill becomes a white SimpleInterior, so the frame sample
      // button and its dialog have a style to show. Framed itself is left false.
      if (_theme.Framed == false)
      {
        _theme.FrameFillStyle = new SimpleInterior(0, Color.White);
      }

      _bInitialized = false;

      /* Graduation Method Support Control*/
      this.graduationMethodControl.GraduationMethodChanged += new EventHandler(GradMethodControl_GradMethodChanged);
      this.orientationControl.OrientationChanged += new EventHandler(this.OrientationControl_OrientationChanged);

      // The child controls receive the current graduation method and orientation before their
      // change events are wired to write back into the theme.
      this.graduationMethodControl.Setup(_theme.GraduateSizeBy);
      this.orientationControl.Setup(_theme.Orientation);
      // Supplies nine bitmaps in row order, from top-left to bottom-right.
      this.orientationControl.Images = CreateOrientationImageList();

      /* Chart Type Tab */
      radioButtonStacked.Checked = _theme.Stacked;
      // Both radio buttons are set explicitly, so exactly one is checked whatever Stacked holds.
      radioButtonMultiple.Checked = (_theme.Stacked == false);
      checkBoxGraduated.Checked = _theme.GraduatedStacked;
      checkBoxIndependent.Checked = _theme.IndependentScale;

      /* Dimension Tab */
      double size = _theme.Size.Height;
      // "N" formats with group separators and two decimals in the current culture, e.g. 1234.5
      // becomes "1,234.50" in en-US. Double.Parse in the Validated handlers reads that form back
      // under the same culture.
      numericTextBoxHeight.Text = size.ToString("N");
      // The unit label comes from the stored PaperSize. Edited values keep this unit and change
      // only the number.
      labelHeightUnit.Text = CoordSys.PaperUnitAbbreviation(_theme.Size.Unit);
      size = _theme.DataValueAtSize;
      numericTextBoxAtValue.Text = size.ToString("N");
      size = _theme.Width.Width;
      numericTextBoxWidth.Text = size.ToString("N");
      labelWidthUnit.Text = CoordSys.PaperUnitAbbreviation(_theme.Width.Unit);

      /* Attributes Tab */
      UpdateBorderStyleSampleButton();
      // Reads FrameFillStyle after the unframed default above has been applied.
      UpdateFrameStyleSampleButton();

      /* Columns Tab */
      SetupCategoriesListBox();
      // Must follow SetupCategoriesListBox, because it reads the list's SelectedIndex.
      UpdateCategoryStyleSampleButton();

      /* Set control state */
      UpdateChartTypeControls();

      _bInitialized = true;
    }
    /// <summary>
    /// Lists one entry per theme category, by expression, in category order, so list indexes map
    /// directly onto _theme.Categories.
    /// </summary>
    private void SetupCategoriesListBox()
    {
      listBoxCategories.Items.Clear();
      listBoxCategories.BeginUpdate();

      for (int i = 0; i < _theme.Categories.Count; i++)
        listBoxCategories.Items.Add(_theme.Categories[i].Expression);

      listBoxCategories.EndUpdate();

      // Selecting the first entry raises SelectedIndexChanged. During Setup the flag makes that a
      // no-op, and Setup refreshes the category button itself.
      listBoxCategories.SelectedIndex = 0;
    }
    private System.Windows.Forms.ImageList CreateOrientationImageList()
    {
      System.Windows.Forms.ImageList imageList = new System.Windows.Forms.ImageList();

      imageList.Images.Add(_resources.GetBitmap("BarThemeOrientationTopLeft"));
      imageList.Images.Add(_resources.GetBitmap("BarThemeOrientationTopCenter"));
      imageList.Images.Add(_resources.GetBitmap("BarThemeOrientationTopRight"));
      imageList.Images.Add(_resources.GetBitmap("BarThemeOrientationCenterLeft"));
      imageList.Images.Add(_resources.GetBitmap("BarThemeOrientationCenterCenter"));
      imageList.Images.Add(_resources.GetBitmap("BarThemeOrientationCenterRight"));
      imageList.Images.Add(_resources.GetBitmap("BarThemeOrientationBottomLeft"));
      imageList.Images.Add(_resources.GetBitmap("BarThemeOrientationBottomCenter"));
      imageList.Images.Add(_resources.GetBitmap("BarThemeOrientationBottomRight"));

      return imageList;
    }
    private void UpdateCategoryStyleSampleButton()
    {
      // Uses the list index as an index into _theme.Categories, which matches because of how the
      // list is filled.
      int selected = listBoxCategories.SelectedIndex;
      // The sample button takes an AreaStyle, so the category's interior is wrapped in a new one.
      AreaStyle selectedStyle = new AreaStyle();
      selectedStyle.Interior = _theme.Categories[selected].FillStyle;
      styleSampleBitmapButtonCategory.AreaStyle = selectedStyle;
    }
    private void UpdateBorderStyleSampleButton()
    {
      styleSampleBitmapButtonBorderPen.LineStyle = _theme.BorderLineStyle;
    }
    private void UpdateFrameStyleSampleButton()
    {
      AreaStyle selectedStyle = new AreaStyle();
      selectedStyle.Interior = _theme.FrameFillStyle;
      styleSampleBitmapButtonFrameBrush.AreaStyle = selectedStyle;
    }
    /// <summary>
    /// When stacked, only the graduated box is enabled, and the graduation method and at-value
    /// boxes follow GraduatedStacked. When not stacked, only the independent box is enabled, and
    /// those two follow !IndependentScale. Example: Stacked false with IndependentScale true
    /// disables both.
    /// </summary>
    private void UpdateChartTypeControls()
    {
      checkBoxGraduated.Enabled = _theme.Stacked;
      checkBoxIndependent.Enabled = (_theme.Stacked == false);
      bool bGraduated = ((_theme.Stacked == true) && (_theme.GraduatedStacked == true));
      bool bCommonScale = ((_theme.Stacked == false) && (_theme.IndependentScale == false));
      graduationMethodControl.Enabled = bGraduated || bCommonScale;
      numericTextBoxAtValue.Enabled = bGraduated || bCommonScale;
    }

    private void listBoxCategories_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (_bInitialized == false)
        return;

      UpdateCategoryStyleSampleButton();
    }
    private void styleSampleBitmapButtonCategory_Click(object sender, System.EventArgs e)
    {
      FillStyleDlg fillStyleDialog = new FillStyleDlg();
      fillStyleDialog.FillStyle = _theme.Categories[listBoxCategories.SelectedIndex].FillStyle;

      if (fillStyleDialog.ShowDialog() == DialogResult.OK)
      {
        // Writes the chosen fill into the category at the current selection, then refreshes the
        // sample button from the theme.
        _theme.Categories[listBoxCategories.SelectedIndex].FillStyle = fillStyleDialog.FillStyle;
        UpdateCategoryStyleSampleButton();

        fillStyleDialog.Dispose();
      }
    }
    /// <summary>
    /// Switching radio buttons raises CheckedChanged on both. Each handler derives the same Stacked
    /// value, so the second run repeats the same state.
    /// </summary>
    private void radioButtonStacked_CheckedChanged(object sender, System.EventArgs e)
    {
      if (_bInitialized == false)
        return;

      _theme.Stacked = radioButtonStacked.Checked;

      UpdateChartTypeControls();
    }
    private void radioButtonMultiple_CheckedChanged(object sender, System.EventArgs e)
    {
      if (_bInitialized == false)
        return;

      _theme.Stacked = !(radioButtonMultiple.Checked);

      UpdateChartTypeControls();
    }
    private void checkBoxGraduated_CheckedChanged(object sender, System.EventArgs e)
    {
      if (_bInitialized == false)
        return;

      // Stores false whenever the box is disabled. A value stored earlier stays in the theme while
      // the mode changes, and UpdateChartTypeControls ignores it outside stacked mode.
      _theme.GraduatedStacked = ((checkBoxGraduated.Enabled == true) && (checkBoxGraduated.Checked == true));
      UpdateChartTypeControls();
    }
    private void checkBoxIndependent_CheckedChanged(object sender, System.EventArgs e)
    {
      if (_bInitialized == false)
        return;

      _theme.IndependentScale = ((checkBoxIndependent.Enabled == true) && (checkBoxIndependent.Checked == true));
      UpdateChartTypeControls();
    }
    private void styleSampleBitmapButtonFrameBrush_Click(object sender, System.EventArgs e)
    {
      FillStyleDlg fillStyleDialog = new FillStyleDlg();
      fillStyleDialog.FillStyle = _theme.FrameFillStyle;

      if (fillStyleDialog.ShowDialog() == DialogResult.OK)
      {
        _theme.FrameFillStyle = fillStyleDialog.FillStyle;
        // Accepting a frame fill turns framing on, so the default white fill from Setup is
        // replaced only by a chosen one.
        _theme.Framed = true;
        UpdateFrameStyleSampleButton();
        fillStyleDialog.Dispose();
      }
    }

    private void styleSampleBitmapButtonBorderPen_Click(object sender, System.EventArgs e)
    {
      LineStyleDlg lineStyleDialog = new LineStyleDlg();
      lineStyleDialog.LineStyle = _theme.BorderLineStyle;

      if (lineStyleDialog.ShowDialog() == DialogResult.OK)
      {
        _theme.BorderLineStyle = lineStyleDialog.LineStyle;
        UpdateBorderStyleSampleButton();
        lineStyleDialog.Dispose();
      }
    }

    private void ModifyBarThemeControl_Load(object sender, System.EventArgs e)
    {
    }

    private void groupBoxColumns_Enter(object sender, System.EventArgs e)
    {
    }
    /// <summary>
    /// Not guarded by _bInitialized. It copies the child control's current method into the theme
    /// whenever the child control raises its event.
    /// </summary>
    private void GradMethodControl_GradMethodChanged(object sender, System.EventArgs e)
    {
      _theme.GraduateSizeBy = this.graduationMethodControl.GraduationMethod;
    }
    private void OrientationControl_OrientationChanged(object sender, EventArgs e)
    {
      _theme.Orientation = this.orientationControl.Orientation;
    }

    /// <summary>
    /// Apply is called on the target with the edited theme as its argument, so values flow from
    /// _theme into theme. The parent rebuild runs only when the target has a parent.
    /// </summary>
    internal void ApplyControls(BarTheme theme)
    {
      theme.Apply(_theme);
      if (theme.Parent != null)
        theme.Parent.RebuildTheme();
    }

    private void numericTextBoxHeight_Validated(object sender, System.EventArgs e)
    {
      if (_bInitialized == false)
        return;

      // An invalid box keeps the theme's previous value. The ControlError path below supplies the
      // message.
      if (numericTextBoxHeight.IsValid == false)
        return;

      try
      {
        // The designer limits height to 0.1–10, rejects zero, negative and blank values, and turns
        // the range check on.
        double height = Double.Parse(numericTextBoxHeight.Text);
        // A new PaperSize is built rather than changing the old one in place, and it reuses the
        // theme's existing unit.
        PaperSize paperSize = new PaperSize(height, _theme.Size.Unit);
        _theme.Size = paperSize;
      }
      catch (FormatException ex)
      {
        // An unparsable text is caught here, and the theme's height stays as it was.
        ex.ToString();
      }
    }
    private void numericTextBoxHeight_ControlError(object sender, TeltaTro.Windows.Controls.ControlErrorEventArgs e)
    {
      HandleControlError(sender, e, _resources.GetString("ModifyThemeDialog.Bar.HeightFieldName"));
    }
    private void numericTextBoxAtValue_Validated(object sender, System.EventArgs e)
    {
      if (_bInitialized == false)
        return;

      if (numericTextBoxAtValue.IsValid == false)
        return;

      try
      {
        // This box has UseMinMaxRange off, so any positive, non-blank number is accepted, e.g.
        // 250000.
        double value = Double.Parse(numericTextBoxAtValue.Text);
        _theme.DataValueAtSize = value;
      }
      catch (FormatException ex)
      {
        ex.ToString();
      }
    }
    private void numericTextBoxAtValue_ControlError(object sender, TeltaTro.Windows.Controls.ControlErrorEventArgs e)
    {
      HandleControlError(sender, e, _resources.GetString("ModifyThemeDialog.Bar.ValueFieldName"));
    }
    private void numericTextBoxWidth_Validated(object sender, System.EventArgs e)
    {
      if (_bInitialized == false)
        return;

      if (numericTextBoxWidth.IsValid == false)
        return;

      try
      {
        // The designer limits width to 0.1–4 in the theme's width unit, and zero and negative
        // values are rejected.
        double width = Double.Parse(numericTextBoxWidth.Text);
        PaperSize paperSize = new PaperSize(width, _theme.Width.Unit);
        _theme.Width = paperSize;
      }
      catch (FormatException ex)
      {
        ex.ToString();
      }
    }
    private void numericTextBoxWidth_ControlError(object sender, TeltaTro.Windows.Controls.ControlErrorEventArgs e)
    {
      HandleControlError(sender, e, _resources.GetString("ModifyThemeDialog.Bar.WidthFieldName"));
    }
    /// <summary>
    /// Fills ErrorText from localized format strings, with the field name as the first argument.
    /// For a range error the box's own limits follow, e.g. width 5 gives fieldName, 0.1, 4. Other
    /// error types leave ErrorText unchanged.
    /// </summary>
    private void HandleControlError(object sender, TeltaTro.Windows.Controls.ControlErrorEventArgs e, string fieldName)
    {
      switch (e.ErrorType)
      {
        case ControlErrorEventArgs.ControlErrorType.FormatType:
          e.ErrorText = String.Format(_resources.GetString("Dialog.FieldInvalidNumericFormat"), fieldName);
          break;
        case ControlErrorEventArgs.ControlErrorType.NonNegative:
          e.ErrorText = String.Format(_resources.GetString("Dialog.FieldNonNegative"), fieldName);
          break;
        case ControlErrorEventArgs.ControlErrorType.Range:
          // Only a NumericTextBox sender can supply MinValue and MaxValue. Any other sender leaves
          // the range message unset.
          if (sender is NumericTextBox)
          {
            NumericTextBox ntb = (NumericTextBox)sender;
            e.ErrorText = String.Format(_resources.GetString("Dialog.FieldOutOfRange"), fieldName, ntb.MinValue, ntb.MaxValue);
          }
          break;
        case ControlErrorEventArgs.ControlErrorType.Required:
          e.ErrorText = String.Format(_resources.GetString("Dialog.FieldRequired"), fieldName);
          break;
        case ControlErrorEventArgs.ControlErrorType.Zero:
          e.ErrorText = String.Format(_resources.GetString("Dialog.FieldZero"), fieldName);
          break;
      }
    }
  }
}
