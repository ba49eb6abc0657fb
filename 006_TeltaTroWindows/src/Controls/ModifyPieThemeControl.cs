/*
 * A Windows Forms user control that edits a pie theme: graduation on or off, half pies, clockwise
 * direction, start angle, diameter, the data value drawn at that diameter, orientation, graduation
 * method, border line style and each category's fill style. Setup keeps a reference to the theme
 * and loads the editors from it. Only after loading does it set _bInitialized, so the checkbox,
 * list and text box handlers skip writes back to the theme while loading. After that, each handler
 * copies its control's value straight into the stored theme, and the two style buttons open modal
 * dialogs and write back only on OK. ApplyControls later copies the edited theme into a target
 * theme and asks the target's parent to rebuild. Setup must run before any handler fires, because
 * the handlers read _theme and the shared _resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;
using TeltaTro.Engine;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Represents the UI controls that allow users to modify a PieTheme object.
    /// </summary>
	public class ModifyPieThemeControl : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.GroupBox groupBoxColumns;
        private System.Windows.Forms.GroupBox groupBoxChartType;
        private System.Windows.Forms.GroupBox groupBoxDimensions;
        private System.Windows.Forms.CheckBox checkBoxGraduated;
        private System.Windows.Forms.CheckBox checkBoxHalfPies;
        private System.Windows.Forms.Label labelForSum;
        private NumericTextBox numericTextBoxDiameter;
        private NumericTextBox numericTextBoxForSum;
        private System.Windows.Forms.GroupBox groupBoxAttributes;
        private System.Windows.Forms.Label labelAngle;
        private NumericTextBox numericTextBoxStartAngle;
        private System.Windows.Forms.CheckBox checkBoxClockwise;
        private System.Windows.Forms.Label labelBorderPen;
        private System.Windows.Forms.Label labelBrush;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private StyleSampleBitmapButton styleSampleBitmapButtonBorderPen;
        private System.Windows.Forms.ListBox listBoxCategories;
        private StyleSampleBitmapButton styleSampleBitmapButtonCategory;
        private OrientationControl orientationControl;
        private GraduationMethodControl graduationMethodControl;

        /// <summary>
        /// Creates a new instance of <code>ModifyPieThemeControl</code> with default values.
        /// </summary>
        public ModifyPieThemeControl() 
		{	
			// Leaves _theme and _resources unset, so Setup must be called before the control is
			// shown or any handler runs.
			InitializeComponent();
		}

        /// <summary>
        /// Creates a new instance of <code>ModifyPieThemeControl</code>.
        /// </summary>
        /// <param name="theme">
        /// A <code>PieTheme</code> object which contains settings of
        /// the pie theme.
        /// </param>
        public ModifyPieThemeControl(PieTheme theme)
        {
            InitializeComponent();
            // Setup writes into the child controls, so it must come after InitializeComponent has
            // created them.
            Setup(theme);
        }
		
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose; the base class is
            // called in both cases.
            if( disposing )
            {
                if (components != null) 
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModifyPieThemeControl));
            this.groupBoxColumns = new System.Windows.Forms.GroupBox();
            this.styleSampleBitmapButtonCategory = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
            this.labelBrush = new System.Windows.Forms.Label();
            this.listBoxCategories = new System.Windows.Forms.ListBox();
            this.groupBoxChartType = new System.Windows.Forms.GroupBox();
            this.checkBoxHalfPies = new System.Windows.Forms.CheckBox();
            this.checkBoxGraduated = new System.Windows.Forms.CheckBox();
            this.groupBoxAttributes = new System.Windows.Forms.GroupBox();
            this.styleSampleBitmapButtonBorderPen = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
            this.labelBorderPen = new System.Windows.Forms.Label();
            this.checkBoxClockwise = new System.Windows.Forms.CheckBox();
            this.numericTextBoxStartAngle = new TeltaTro.Windows.Controls.NumericTextBox();
            this.labelAngle = new System.Windows.Forms.Label();
            this.groupBoxDimensions = new System.Windows.Forms.GroupBox();
            this.labelDiameterUnit = new System.Windows.Forms.Label();
            this.numericTextBoxForSum = new TeltaTro.Windows.Controls.NumericTextBox();
            this.numericTextBoxDiameter = new TeltaTro.Windows.Controls.NumericTextBox();
            this.labelForSum = new System.Windows.Forms.Label();
            this.labelDiameter = new System.Windows.Forms.Label();
            this.orientationControl = new TeltaTro.Windows.Controls.OrientationControl();
            this.graduationMethodControl = new TeltaTro.Windows.Controls.GraduationMethodControl();
            this.groupBoxColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonCategory)).BeginInit();
            this.groupBoxChartType.SuspendLayout();
            this.groupBoxAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonBorderPen)).BeginInit();
            this.groupBoxDimensions.SuspendLayout();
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
            this.styleSampleBitmapButtonCategory.ButtonType = default(TeltaTro.Windows.Controls.CustomBitmapButton.Types);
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
            this.groupBoxChartType.Controls.Add(this.checkBoxHalfPies);
            this.groupBoxChartType.Controls.Add(this.checkBoxGraduated);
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
            // checkBoxHalfPies
            // 
            this.checkBoxHalfPies.AccessibleDescription = resources.GetString("checkBoxHalfPies.AccessibleDescription");
            this.checkBoxHalfPies.AccessibleName = resources.GetString("checkBoxHalfPies.AccessibleName");
            this.checkBoxHalfPies.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxHalfPies.Anchor")));
            this.checkBoxHalfPies.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxHalfPies.Appearance")));
            this.checkBoxHalfPies.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxHalfPies.BackgroundImage")));
            this.checkBoxHalfPies.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxHalfPies.CheckAlign")));
            this.checkBoxHalfPies.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxHalfPies.Dock")));
            this.checkBoxHalfPies.Enabled = ((bool)(resources.GetObject("checkBoxHalfPies.Enabled")));
            this.checkBoxHalfPies.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxHalfPies.FlatStyle")));
            this.checkBoxHalfPies.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxHalfPies.Font")));
            this.checkBoxHalfPies.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxHalfPies.Image")));
            this.checkBoxHalfPies.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxHalfPies.ImageAlign")));
            this.checkBoxHalfPies.ImageIndex = ((int)(resources.GetObject("checkBoxHalfPies.ImageIndex")));
            this.checkBoxHalfPies.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxHalfPies.ImeMode")));
            this.checkBoxHalfPies.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxHalfPies.Location")));
            this.checkBoxHalfPies.Name = "checkBoxHalfPies";
            this.checkBoxHalfPies.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxHalfPies.RightToLeft")));
            this.checkBoxHalfPies.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxHalfPies.Size")));
            this.checkBoxHalfPies.TabIndex = ((int)(resources.GetObject("checkBoxHalfPies.TabIndex")));
            this.checkBoxHalfPies.Text = resources.GetString("checkBoxHalfPies.Text");
            this.checkBoxHalfPies.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxHalfPies.TextAlign")));
            this.checkBoxHalfPies.Visible = ((bool)(resources.GetObject("checkBoxHalfPies.Visible")));
            this.checkBoxHalfPies.CheckedChanged += new System.EventHandler(this.checkBoxHalfPies_CheckedChanged);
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
            // groupBoxAttributes
            // 
            this.groupBoxAttributes.AccessibleDescription = resources.GetString("groupBoxAttributes.AccessibleDescription");
            this.groupBoxAttributes.AccessibleName = resources.GetString("groupBoxAttributes.AccessibleName");
            this.groupBoxAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxAttributes.Anchor")));
            this.groupBoxAttributes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxAttributes.BackgroundImage")));
            this.groupBoxAttributes.Controls.Add(this.styleSampleBitmapButtonBorderPen);
            this.groupBoxAttributes.Controls.Add(this.labelBorderPen);
            this.groupBoxAttributes.Controls.Add(this.checkBoxClockwise);
            this.groupBoxAttributes.Controls.Add(this.numericTextBoxStartAngle);
            this.groupBoxAttributes.Controls.Add(this.labelAngle);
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
            // styleSampleBitmapButtonBorderPen
            // 
            this.styleSampleBitmapButtonBorderPen.AccessibleDescription = resources.GetString("styleSampleBitmapButtonBorderPen.AccessibleDescription");
            this.styleSampleBitmapButtonBorderPen.AccessibleName = resources.GetString("styleSampleBitmapButtonBorderPen.AccessibleName");
            this.styleSampleBitmapButtonBorderPen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonBorderPen.Anchor")));
            this.styleSampleBitmapButtonBorderPen.AutoScroll = ((bool)(resources.GetObject("styleSampleBitmapButtonBorderPen.AutoScroll")));
            this.styleSampleBitmapButtonBorderPen.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonBorderPen.AutoScrollMargin")));
            this.styleSampleBitmapButtonBorderPen.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonBorderPen.AutoScrollMinSize")));
            this.styleSampleBitmapButtonBorderPen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonBorderPen.BackgroundImage")));
            this.styleSampleBitmapButtonBorderPen.ButtonType = default(TeltaTro.Windows.Controls.CustomBitmapButton.Types);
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
            // checkBoxClockwise
            // 
            this.checkBoxClockwise.AccessibleDescription = resources.GetString("checkBoxClockwise.AccessibleDescription");
            this.checkBoxClockwise.AccessibleName = resources.GetString("checkBoxClockwise.AccessibleName");
            this.checkBoxClockwise.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxClockwise.Anchor")));
            this.checkBoxClockwise.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxClockwise.Appearance")));
            this.checkBoxClockwise.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxClockwise.BackgroundImage")));
            this.checkBoxClockwise.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxClockwise.CheckAlign")));
            this.checkBoxClockwise.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxClockwise.Dock")));
            this.checkBoxClockwise.Enabled = ((bool)(resources.GetObject("checkBoxClockwise.Enabled")));
            this.checkBoxClockwise.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxClockwise.FlatStyle")));
            this.checkBoxClockwise.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxClockwise.Font")));
            this.checkBoxClockwise.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxClockwise.Image")));
            this.checkBoxClockwise.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxClockwise.ImageAlign")));
            this.checkBoxClockwise.ImageIndex = ((int)(resources.GetObject("checkBoxClockwise.ImageIndex")));
            this.checkBoxClockwise.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxClockwise.ImeMode")));
            this.checkBoxClockwise.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxClockwise.Location")));
            this.checkBoxClockwise.Name = "checkBoxClockwise";
            this.checkBoxClockwise.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxClockwise.RightToLeft")));
            this.checkBoxClockwise.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxClockwise.Size")));
            this.checkBoxClockwise.TabIndex = ((int)(resources.GetObject("checkBoxClockwise.TabIndex")));
            this.checkBoxClockwise.Text = resources.GetString("checkBoxClockwise.Text");
            this.checkBoxClockwise.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxClockwise.TextAlign")));
            this.checkBoxClockwise.Visible = ((bool)(resources.GetObject("checkBoxClockwise.Visible")));
            this.checkBoxClockwise.CheckedChanged += new System.EventHandler(this.checkBoxClockwise_CheckedChanged);
            // 
            // numericTextBoxStartAngle
            // 
            this.numericTextBoxStartAngle.AccessibleDescription = resources.GetString("numericTextBoxStartAngle.AccessibleDescription");
            this.numericTextBoxStartAngle.AccessibleName = resources.GetString("numericTextBoxStartAngle.AccessibleName");
            this.numericTextBoxStartAngle.AllowBlank = false;
            this.numericTextBoxStartAngle.AllowNegative = false;
            this.numericTextBoxStartAngle.AllowZero = true;
            this.numericTextBoxStartAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxStartAngle.Anchor")));
            this.numericTextBoxStartAngle.AutoSize = ((bool)(resources.GetObject("numericTextBoxStartAngle.AutoSize")));
            this.numericTextBoxStartAngle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxStartAngle.BackgroundImage")));
            this.numericTextBoxStartAngle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxStartAngle.Dock")));
            this.numericTextBoxStartAngle.Enabled = ((bool)(resources.GetObject("numericTextBoxStartAngle.Enabled")));
            this.numericTextBoxStartAngle.ErrorMsg = "";
            this.numericTextBoxStartAngle.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxStartAngle.Font")));
            this.numericTextBoxStartAngle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxStartAngle.ImeMode")));
            this.numericTextBoxStartAngle.IsValid = true;
            this.numericTextBoxStartAngle.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxStartAngle.Location")));
            this.numericTextBoxStartAngle.MaxLength = ((int)(resources.GetObject("numericTextBoxStartAngle.MaxLength")));
            this.numericTextBoxStartAngle.MaxValue = 360;
            this.numericTextBoxStartAngle.MinValue = 0;
            this.numericTextBoxStartAngle.Multiline = ((bool)(resources.GetObject("numericTextBoxStartAngle.Multiline")));
            this.numericTextBoxStartAngle.Name = "numericTextBoxStartAngle";
            this.numericTextBoxStartAngle.PasswordChar = ((char)(resources.GetObject("numericTextBoxStartAngle.PasswordChar")));
            this.numericTextBoxStartAngle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxStartAngle.RightToLeft")));
            this.numericTextBoxStartAngle.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxStartAngle.ScrollBars")));
            this.numericTextBoxStartAngle.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxStartAngle.Size")));
            this.numericTextBoxStartAngle.TabIndex = ((int)(resources.GetObject("numericTextBoxStartAngle.TabIndex")));
            this.numericTextBoxStartAngle.Text = resources.GetString("numericTextBoxStartAngle.Text");
            this.numericTextBoxStartAngle.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxStartAngle.TextAlign")));
            this.numericTextBoxStartAngle.UseMinMaxRange = true;
            this.numericTextBoxStartAngle.Visible = ((bool)(resources.GetObject("numericTextBoxStartAngle.Visible")));
            this.numericTextBoxStartAngle.WordWrap = ((bool)(resources.GetObject("numericTextBoxStartAngle.WordWrap")));
            this.numericTextBoxStartAngle.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxStartAngle_ControlError);
            this.numericTextBoxStartAngle.Validated += new System.EventHandler(this.numericTextBoxStartAngle_Validated);
            // 
            // labelAngle
            // 
            this.labelAngle.AccessibleDescription = resources.GetString("labelAngle.AccessibleDescription");
            this.labelAngle.AccessibleName = resources.GetString("labelAngle.AccessibleName");
            this.labelAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelAngle.Anchor")));
            this.labelAngle.AutoSize = ((bool)(resources.GetObject("labelAngle.AutoSize")));
            this.labelAngle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelAngle.Dock")));
            this.labelAngle.Enabled = ((bool)(resources.GetObject("labelAngle.Enabled")));
            this.labelAngle.Font = ((System.Drawing.Font)(resources.GetObject("labelAngle.Font")));
            this.labelAngle.Image = ((System.Drawing.Image)(resources.GetObject("labelAngle.Image")));
            this.labelAngle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAngle.ImageAlign")));
            this.labelAngle.ImageIndex = ((int)(resources.GetObject("labelAngle.ImageIndex")));
            this.labelAngle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelAngle.ImeMode")));
            this.labelAngle.Location = ((System.Drawing.Point)(resources.GetObject("labelAngle.Location")));
            this.labelAngle.Name = "labelAngle";
            this.labelAngle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelAngle.RightToLeft")));
            this.labelAngle.Size = ((System.Drawing.Size)(resources.GetObject("labelAngle.Size")));
            this.labelAngle.TabIndex = ((int)(resources.GetObject("labelAngle.TabIndex")));
            this.labelAngle.Text = resources.GetString("labelAngle.Text");
            this.labelAngle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAngle.TextAlign")));
            this.labelAngle.Visible = ((bool)(resources.GetObject("labelAngle.Visible")));
            // 
            // groupBoxDimensions
            // 
            this.groupBoxDimensions.AccessibleDescription = resources.GetString("groupBoxDimensions.AccessibleDescription");
            this.groupBoxDimensions.AccessibleName = resources.GetString("groupBoxDimensions.AccessibleName");
            this.groupBoxDimensions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDimensions.Anchor")));
            this.groupBoxDimensions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDimensions.BackgroundImage")));
            this.groupBoxDimensions.Controls.Add(this.labelDiameterUnit);
            this.groupBoxDimensions.Controls.Add(this.numericTextBoxForSum);
            this.groupBoxDimensions.Controls.Add(this.numericTextBoxDiameter);
            this.groupBoxDimensions.Controls.Add(this.labelForSum);
            this.groupBoxDimensions.Controls.Add(this.labelDiameter);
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
            // labelDiameterUnit
            // 
            this.labelDiameterUnit.AccessibleDescription = resources.GetString("labelDiameterUnit.AccessibleDescription");
            this.labelDiameterUnit.AccessibleName = resources.GetString("labelDiameterUnit.AccessibleName");
            this.labelDiameterUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDiameterUnit.Anchor")));
            this.labelDiameterUnit.AutoSize = ((bool)(resources.GetObject("labelDiameterUnit.AutoSize")));
            this.labelDiameterUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDiameterUnit.Dock")));
            this.labelDiameterUnit.Enabled = ((bool)(resources.GetObject("labelDiameterUnit.Enabled")));
            this.labelDiameterUnit.Font = ((System.Drawing.Font)(resources.GetObject("labelDiameterUnit.Font")));
            this.labelDiameterUnit.Image = ((System.Drawing.Image)(resources.GetObject("labelDiameterUnit.Image")));
            this.labelDiameterUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDiameterUnit.ImageAlign")));
            this.labelDiameterUnit.ImageIndex = ((int)(resources.GetObject("labelDiameterUnit.ImageIndex")));
            this.labelDiameterUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDiameterUnit.ImeMode")));
            this.labelDiameterUnit.Location = ((System.Drawing.Point)(resources.GetObject("labelDiameterUnit.Location")));
            this.labelDiameterUnit.Name = "labelDiameterUnit";
            this.labelDiameterUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDiameterUnit.RightToLeft")));
            this.labelDiameterUnit.Size = ((System.Drawing.Size)(resources.GetObject("labelDiameterUnit.Size")));
            this.labelDiameterUnit.TabIndex = ((int)(resources.GetObject("labelDiameterUnit.TabIndex")));
            this.labelDiameterUnit.Text = resources.GetString("labelDiameterUnit.Text");
            this.labelDiameterUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDiameterUnit.TextAlign")));
            this.labelDiameterUnit.Visible = ((bool)(resources.GetObject("labelDiameterUnit.Visible")));
            // 
            // numericTextBoxForSum
            // 
            this.numericTextBoxForSum.AccessibleDescription = resources.GetString("numericTextBoxForSum.AccessibleDescription");
            this.numericTextBoxForSum.AccessibleName = resources.GetString("numericTextBoxForSum.AccessibleName");
            this.numericTextBoxForSum.AllowBlank = false;
            this.numericTextBoxForSum.AllowNegative = false;
            this.numericTextBoxForSum.AllowZero = false;
            this.numericTextBoxForSum.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxForSum.Anchor")));
            this.numericTextBoxForSum.AutoSize = ((bool)(resources.GetObject("numericTextBoxForSum.AutoSize")));
            this.numericTextBoxForSum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxForSum.BackgroundImage")));
            this.numericTextBoxForSum.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxForSum.Dock")));
            this.numericTextBoxForSum.Enabled = ((bool)(resources.GetObject("numericTextBoxForSum.Enabled")));
            this.numericTextBoxForSum.ErrorMsg = "";
            this.numericTextBoxForSum.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxForSum.Font")));
            this.numericTextBoxForSum.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxForSum.ImeMode")));
            this.numericTextBoxForSum.IsValid = true;
            this.numericTextBoxForSum.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxForSum.Location")));
            this.numericTextBoxForSum.MaxLength = ((int)(resources.GetObject("numericTextBoxForSum.MaxLength")));
            this.numericTextBoxForSum.MaxValue = 0;
            this.numericTextBoxForSum.MinValue = 0;
            this.numericTextBoxForSum.Multiline = ((bool)(resources.GetObject("numericTextBoxForSum.Multiline")));
            this.numericTextBoxForSum.Name = "numericTextBoxForSum";
            this.numericTextBoxForSum.PasswordChar = ((char)(resources.GetObject("numericTextBoxForSum.PasswordChar")));
            this.numericTextBoxForSum.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxForSum.RightToLeft")));
            this.numericTextBoxForSum.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxForSum.ScrollBars")));
            this.numericTextBoxForSum.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxForSum.Size")));
            this.numericTextBoxForSum.TabIndex = ((int)(resources.GetObject("numericTextBoxForSum.TabIndex")));
            this.numericTextBoxForSum.Text = resources.GetString("numericTextBoxForSum.Text");
            this.numericTextBoxForSum.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxForSum.TextAlign")));
            this.numericTextBoxForSum.UseMinMaxRange = false;
            this.numericTextBoxForSum.Visible = ((bool)(resources.GetObject("numericTextBoxForSum.Visible")));
            this.numericTextBoxForSum.WordWrap = ((bool)(resources.GetObject("numericTextBoxForSum.WordWrap")));
            this.numericTextBoxForSum.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxForSum_ControlError);
            this.numericTextBoxForSum.Validated += new System.EventHandler(this.numericTextBoxForSum_Validated);
            // 
            // numericTextBoxDiameter
            // 
            this.numericTextBoxDiameter.AccessibleDescription = resources.GetString("numericTextBoxDiameter.AccessibleDescription");
            this.numericTextBoxDiameter.AccessibleName = resources.GetString("numericTextBoxDiameter.AccessibleName");
            this.numericTextBoxDiameter.AllowBlank = false;
            this.numericTextBoxDiameter.AllowNegative = false;
            this.numericTextBoxDiameter.AllowZero = false;
            this.numericTextBoxDiameter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxDiameter.Anchor")));
            this.numericTextBoxDiameter.AutoSize = ((bool)(resources.GetObject("numericTextBoxDiameter.AutoSize")));
            this.numericTextBoxDiameter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxDiameter.BackgroundImage")));
            this.numericTextBoxDiameter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxDiameter.Dock")));
            this.numericTextBoxDiameter.Enabled = ((bool)(resources.GetObject("numericTextBoxDiameter.Enabled")));
            this.numericTextBoxDiameter.ErrorMsg = "";
            this.numericTextBoxDiameter.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxDiameter.Font")));
            this.numericTextBoxDiameter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxDiameter.ImeMode")));
            this.numericTextBoxDiameter.IsValid = true;
            this.numericTextBoxDiameter.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxDiameter.Location")));
            this.numericTextBoxDiameter.MaxLength = ((int)(resources.GetObject("numericTextBoxDiameter.MaxLength")));
            this.numericTextBoxDiameter.MaxValue = 10;
            this.numericTextBoxDiameter.MinValue = 0.1;
            this.numericTextBoxDiameter.Multiline = ((bool)(resources.GetObject("numericTextBoxDiameter.Multiline")));
            this.numericTextBoxDiameter.Name = "numericTextBoxDiameter";
            this.numericTextBoxDiameter.PasswordChar = ((char)(resources.GetObject("numericTextBoxDiameter.PasswordChar")));
            this.numericTextBoxDiameter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxDiameter.RightToLeft")));
            this.numericTextBoxDiameter.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxDiameter.ScrollBars")));
            this.numericTextBoxDiameter.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxDiameter.Size")));
            this.numericTextBoxDiameter.TabIndex = ((int)(resources.GetObject("numericTextBoxDiameter.TabIndex")));
            this.numericTextBoxDiameter.Text = resources.GetString("numericTextBoxDiameter.Text");
            this.numericTextBoxDiameter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxDiameter.TextAlign")));
            this.numericTextBoxDiameter.UseMinMaxRange = true;
            this.numericTextBoxDiameter.Visible = ((bool)(resources.GetObject("numericTextBoxDiameter.Visible")));
            this.numericTextBoxDiameter.WordWrap = ((bool)(resources.GetObject("numericTextBoxDiameter.WordWrap")));
            this.numericTextBoxDiameter.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxDiameter_ControlError);
            this.numericTextBoxDiameter.Validated += new System.EventHandler(this.numericTextBoxDiameter_Validated);
            // 
            // labelForSum
            // 
            this.labelForSum.AccessibleDescription = resources.GetString("labelForSum.AccessibleDescription");
            this.labelForSum.AccessibleName = resources.GetString("labelForSum.AccessibleName");
            this.labelForSum.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelForSum.Anchor")));
            this.labelForSum.AutoSize = ((bool)(resources.GetObject("labelForSum.AutoSize")));
            this.labelForSum.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelForSum.Dock")));
            this.labelForSum.Enabled = ((bool)(resources.GetObject("labelForSum.Enabled")));
            this.labelForSum.Font = ((System.Drawing.Font)(resources.GetObject("labelForSum.Font")));
            this.labelForSum.Image = ((System.Drawing.Image)(resources.GetObject("labelForSum.Image")));
            this.labelForSum.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelForSum.ImageAlign")));
            this.labelForSum.ImageIndex = ((int)(resources.GetObject("labelForSum.ImageIndex")));
            this.labelForSum.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelForSum.ImeMode")));
            this.labelForSum.Location = ((System.Drawing.Point)(resources.GetObject("labelForSum.Location")));
            this.labelForSum.Name = "labelForSum";
            this.labelForSum.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelForSum.RightToLeft")));
            this.labelForSum.Size = ((System.Drawing.Size)(resources.GetObject("labelForSum.Size")));
            this.labelForSum.TabIndex = ((int)(resources.GetObject("labelForSum.TabIndex")));
            this.labelForSum.Text = resources.GetString("labelForSum.Text");
            this.labelForSum.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelForSum.TextAlign")));
            this.labelForSum.Visible = ((bool)(resources.GetObject("labelForSum.Visible")));
            // 
            // labelDiameter
            // 
            this.labelDiameter.AccessibleDescription = resources.GetString("labelDiameter.AccessibleDescription");
            this.labelDiameter.AccessibleName = resources.GetString("labelDiameter.AccessibleName");
            this.labelDiameter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDiameter.Anchor")));
            this.labelDiameter.AutoSize = ((bool)(resources.GetObject("labelDiameter.AutoSize")));
            this.labelDiameter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDiameter.Dock")));
            this.labelDiameter.Enabled = ((bool)(resources.GetObject("labelDiameter.Enabled")));
            this.labelDiameter.Font = ((System.Drawing.Font)(resources.GetObject("labelDiameter.Font")));
            this.labelDiameter.Image = ((System.Drawing.Image)(resources.GetObject("labelDiameter.Image")));
            this.labelDiameter.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDiameter.ImageAlign")));
            this.labelDiameter.ImageIndex = ((int)(resources.GetObject("labelDiameter.ImageIndex")));
            this.labelDiameter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDiameter.ImeMode")));
            this.labelDiameter.Location = ((System.Drawing.Point)(resources.GetObject("labelDiameter.Location")));
            this.labelDiameter.Name = "labelDiameter";
            this.labelDiameter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDiameter.RightToLeft")));
            this.labelDiameter.Size = ((System.Drawing.Size)(resources.GetObject("labelDiameter.Size")));
            this.labelDiameter.TabIndex = ((int)(resources.GetObject("labelDiameter.TabIndex")));
            this.labelDiameter.Text = resources.GetString("labelDiameter.Text");
            this.labelDiameter.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDiameter.TextAlign")));
            this.labelDiameter.Visible = ((bool)(resources.GetObject("labelDiameter.Visible")));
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
            // ModifyPieThemeControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.graduationMethodControl);
            this.Controls.Add(this.orientationControl);
            this.Controls.Add(this.groupBoxDimensions);
            this.Controls.Add(this.groupBoxAttributes);
            this.Controls.Add(this.groupBoxChartType);
            this.Controls.Add(this.groupBoxColumns);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ModifyPieThemeControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.ModifyPieThemeControl_Load);
            this.groupBoxColumns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonCategory)).EndInit();
            this.groupBoxChartType.ResumeLayout(false);
            this.groupBoxAttributes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonBorderPen)).EndInit();
            this.groupBoxDimensions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The theme under edit, held by reference: every handler writes into the same object that
        /// was passed to Setup.
        /// </summary>
        PieTheme _theme;
        /// <summary>
        /// False while Setup loads values, because setting Checked or SelectedIndex raises change
        /// events whose handlers would otherwise write into the theme and recompute enable states
        /// in the middle of loading.
        /// </summary>
        bool _bInitialized;
        private System.Windows.Forms.Label labelDiameter;
        private System.Windows.Forms.Label labelDiameterUnit;
        /// <summary>
        /// Static, so all instances share one resource object, fetched on the first Setup call.
        /// </summary>
        static private TeltaTro.Windows.Resources _resources;


        #region Setup methods
        /// <summary>
        /// Initializes the <code>ModifyPieThemeControl</code> with a
        /// <code>PieTheme</code> instance.
        /// </summary>
        /// <param name="theme">Pie Theme instance that
        /// contains the details of the ModifyPieThemeControl.</param>
        public void Setup(PieTheme theme)
        {
            _theme = theme;

            if (_resources == null)
                _resources = TeltaTro.Windows.Resources.GetResources();

            // Cleared before the control values are assigned below, even when Setup is called
            // again on a loaded control.
            _bInitialized = false;

            // Setup the theme layer
            graduationMethodControl.GraduationMethodChanged += new EventHandler(GradMethodControl_GradMethodChanged);
            // These two handlers have no _bInitialized guard. If the sub-controls' Setup calls
            // raise their change events, the value just read is written back to the theme.
            orientationControl.OrientationChanged += new EventHandler(OrientationControl_OrientationChanged);
            graduationMethodControl.Setup(_theme.GraduateSizeBy);
            orientationControl.Setup(_theme.Orientation);
            // Nine bitmaps in row order, from top-left through centre to bottom-right.
            orientationControl.Images = CreateOrientationImageList();

            checkBoxGraduated.Checked = _theme.Graduated;
            checkBoxHalfPies.Checked = _theme.Half;
            checkBoxClockwise.Checked = _theme.Clockwise;

            // Set diameter in theme units (should we use the window units here?)
            double diameter = _theme.Size.Width;
            // The "N" format gives group separators and two decimals in the current culture, e.g.
            // 1234.5 becomes "1,234.50" under en-US. The Validated handlers parse with
            // double.Parse, whose default style accepts those separators.
            numericTextBoxDiameter.Text = diameter.ToString("N");
            // The unit label comes from the theme's size unit. The Validated handler for the
            // diameter box keeps that unit when it builds a new size.
            labelDiameterUnit.Text = TeltaTro.Geometry.CoordSys.PaperUnitAbbreviation(_theme.Size.Unit);
            // The diameter variable is reused to hold the data value that maps to the diameter.
            diameter = _theme.DataValueAtSize;
            numericTextBoxForSum.Text = diameter.ToString("N");
            numericTextBoxStartAngle.Text = _theme.StartAngle.ToString("N");

            // The list must be filled and its first item selected before
            // UpdateCategoryStyleSampleButton reads SelectedIndex. Its SelectedIndexChanged
            // handler returns early here, so the button is updated explicitly.
            UpdateBorderStyleSampleButton();
            SetupCategoriesListBox();
            UpdateCategoryStyleSampleButton();

            // Enable states follow the checkbox values assigned above, since the CheckedChanged
            // handlers skipped this step during loading.
            UpdateGraduationControls();
            UpdateHalfPieControls();

            _bInitialized = true;
        }


        private void SetupCategoriesListBox()
        {
            // Shows each category's expression in theme order, so a list index is also an index
            // into _theme.Categories.
            listBoxCategories.Items.Clear();
            listBoxCategories.BeginUpdate();
            for (int n = 0; n < _theme.Categories.Count; n++)
                listBoxCategories.Items.Add(_theme.Categories[n].Expression);
            listBoxCategories.EndUpdate();
            // Requires at least one category. With an empty list, ListBox throws
            // ArgumentOutOfRangeException on this assignment.
            listBoxCategories.SelectedIndex = 0;
        }

        private ImageList CreateOrientationImageList()
        {
            // 
            // Populate an MI-ImageList with the bitmaps used to represent chart orientation
            // 
            ImageList imageList = new ImageList
            {
                Images =
                {
                    _resources.GetBitmap("PieThemeOrientationTopLeft"),
                    _resources.GetBitmap("PieThemeOrientationTopCenter"),
                    _resources.GetBitmap("PieThemeOrientationTopRight"),
                    _resources.GetBitmap("PieThemeOrientationCenterLeft"),
                    _resources.GetBitmap("PieThemeOrientationCenterCenter"),
                    _resources.GetBitmap("PieThemeOrientationCenterRight"),
                    _resources.GetBitmap("PieThemeOrientationBottomLeft"),
                    _resources.GetBitmap("PieThemeOrientationBottomCenter"),
                    _resources.GetBitmap("PieThemeOrientationBottomRight")
                }
            };
            return imageList;
        }

        private void UpdateCategoryStyleSampleButton()
        {
            // 
            // Update style sample button to display area style for 
            // currently selected category
            // 
            int nIndex = listBoxCategories.SelectedIndex;
            // Only the interior is taken from the category. The rest of the AreaStyle keeps its
            // defaults, so the sample shows the fill alone.
            AreaStyle areaStyle = new AreaStyle();
            areaStyle.Interior = _theme.Categories[nIndex].FillStyle;
            styleSampleBitmapButtonCategory.AreaStyle = areaStyle;
        }

        private void UpdateBorderStyleSampleButton()
        {
            // 
            // Update border style sample button to display border pen
            // 
            styleSampleBitmapButtonBorderPen.LineStyle = _theme.BorderLineStyle;
        }

        /// <summary>
        /// The sum box and graduation method are meaningful only when pies are graduated, so both
        /// follow the Graduated checkbox.
        /// </summary>
        private void UpdateGraduationControls()
        {
            // 
            // Enable/disable Graduation controls depending on state of
            // Graduated checkbox
            // 
            numericTextBoxForSum.Enabled = checkBoxGraduated.Checked;
            graduationMethodControl.Enabled = checkBoxGraduated.Checked;
        }

        /// <summary>
        /// Start angle is disabled whenever half pies are on.
        /// </summary>
        private void UpdateHalfPieControls()
        {
            // 
            // Enable/disable the start angle control depending on state of
            // Half Pies checkbox
            // 
            numericTextBoxStartAngle.Enabled = !checkBoxHalfPies.Checked;
        }
        #endregion

        private void checkBoxGraduated_CheckedChanged(object sender, System.EventArgs e)
        {
            // Ignores the event raised when Setup assigns Checked.
            if(!_bInitialized)
                return;
            _theme.Graduated = checkBoxGraduated.Checked;
            UpdateGraduationControls();
        }

        private void checkBoxHalfPies_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!_bInitialized)
                return;
            _theme.Half = checkBoxHalfPies.Checked;
            UpdateHalfPieControls();
        }

        private void styleSampleBitmapButtonCategory_Click(object sender, System.EventArgs e)
        {
            // 
            // Prompt the user to change the fill style for a category
            // 
            TeltaTro.Windows.Dialogs.FillStyleDlg dlg = new FillStyleDlg();
            // The dialog starts from the selected category's current fill. The theme changes only
            // if the user confirms with OK.
            dlg.FillStyle = _theme.Categories[listBoxCategories.SelectedIndex].FillStyle;
            
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                _theme.Categories[listBoxCategories.SelectedIndex].FillStyle = dlg.FillStyle;
                UpdateCategoryStyleSampleButton();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// During Setup the guard skips the update, and Setup refreshes the button itself
        /// afterwards.
        /// </summary>
        private void listBoxCategories_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(!_bInitialized)
                return;
            UpdateCategoryStyleSampleButton();
        }

        private void checkBoxClockwise_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!_bInitialized)
                return;
            _theme.Clockwise = checkBoxClockwise.Checked;
        }


        private void ModifyPieThemeControl_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Unguarded, unlike the checkbox handlers, so it writes to the theme whenever the
        /// sub-control raises the event.
        /// </summary>
        private void GradMethodControl_GradMethodChanged(object sender, EventArgs e)
        {
            _theme.GraduateSizeBy = graduationMethodControl.GraduationMethod;
        }

        private void OrientationControl_OrientationChanged(object sender, EventArgs e)
        {
            _theme.Orientation = orientationControl.Orientation;
        }

        private void styleSampleBitmapButtonBorderPen_Click(object sender, System.EventArgs e)
        {
            // 
            // Prompt the user to select a new line style for the border pen
            // 
            LineStyleDlg dlg = new LineStyleDlg();
            // Same pattern as the category button: the dialog is seeded from the theme and writes
            // back only on OK.
            dlg.LineStyle = _theme.BorderLineStyle;
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                _theme.BorderLineStyle = dlg.LineStyle;
                UpdateBorderStyleSampleButton();
            }
            dlg.Dispose();
        }

        private void groupBoxColumns_Enter(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Copies every edit held in _theme into the given theme through Apply. Then, if that theme
        /// is attached to a parent, the parent rebuilds it so the change shows up; a detached theme
        /// is only updated.
        /// </summary>
        internal void ApplyControls(TeltaTro.Mapping.Thematics.PieTheme theme)
        {
            theme.Apply(_theme);

            if (theme.Parent != null)
                theme.Parent.RebuildTheme();
        }

        #region Input Validation Event Handlers
        /// <summary>
        /// The three ControlError handlers differ only in the localized field name they pass to
        /// HandleControlError.
        /// </summary>
        private void numericTextBoxStartAngle_ControlError(object sender, ControlErrorEventArgs e)
        {
            HandleControlError(sender, e, _resources.GetString("ModifyThemeDialog.Pie.StartAngleFieldName"));
        }

        private void numericTextBoxStartAngle_Validated(object sender, EventArgs e)
        {
            if (!_bInitialized)
                return;

            try
            {
                if (numericTextBoxStartAngle.IsValid)
                {
                    // The text is parsed, rounded and narrowed to short, e.g. "45.60" becomes 45.6
                    // and then 46. The box is set up for the range 0 to 360. Empty text maps to 0.
                    short angle = (numericTextBoxStartAngle.Text.Length > 0) ?
                        (short)Math.Round(double.Parse(numericTextBoxStartAngle.Text)) : (short)0;
                    _theme.StartAngle = angle;
                }
            }
            catch (FormatException ex)
            {
                // A parse failure is swallowed, and the theme keeps its previous start angle.
                ex.ToString();
            }
        }

        private void numericTextBoxForSum_ControlError(object sender, ControlErrorEventArgs e)
        {
            HandleControlError(sender, e, _resources.GetString("ModifyThemeDialog.Pie.SumFieldName"));
        }

        private void numericTextBoxForSum_Validated(object sender, EventArgs e)
        {
            if (!_bInitialized)
                return;

            try
            {
                if (numericTextBoxForSum.IsValid)
                {
                    // This box is set to reject zero and negatives but has UseMinMaxRange false,
                    // so no upper bound is configured. Empty text maps to 0.
                    double sum = (numericTextBoxForSum.Text.Length > 0)
                        ? double.Parse(numericTextBoxForSum.Text) : 0;
                    _theme.DataValueAtSize = sum;
                }
            }
            catch (FormatException ex)
            {
                ex.ToString();
            }
        }

        private void numericTextBoxDiameter_ControlError(object sender, ControlErrorEventArgs e)
        {
            HandleControlError(sender, e, _resources.GetString("ModifyThemeDialog.Pie.DiameterFieldName"));
        }

        private void numericTextBoxDiameter_Validated(object sender, EventArgs e)
        {
            if (!_bInitialized)
                return;

            try
            {
                if (numericTextBoxDiameter.IsValid)
                {
                    double diameter = (numericTextBoxDiameter.Text.Length > 0)
                        ? double.Parse(numericTextBoxDiameter.Text) : 0.0;
                    // Only the number comes from the box; the unit is copied from the theme's
                    // current size.
                    PaperSize size = new PaperSize(diameter, _theme.Size.Unit);
                    _theme.Size = size;
                }
            }
            catch (FormatException ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Turns a numeric box's error type into a localized message that names the field. Error
        /// types not listed leave e.ErrorText as it was.
        /// </summary>
        void HandleControlError(object sender, ControlErrorEventArgs e, string fieldName)
		{
			switch(e.ErrorType)
			{
				case ControlErrorEventArgs.ControlErrorType.InvalidFormat:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldInvalidNumericFormat"), fieldName);
					break;
				case ControlErrorEventArgs.ControlErrorType.NegativeNotAllowed:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldNonNegative"), fieldName);
					break;
				case ControlErrorEventArgs.ControlErrorType.OutOfRange:
                    // The range text takes the bounds from the box that raised the error, e.g. 0.1
                    // and 10 for the diameter box. A sender of any other type leaves ErrorText
                    // unchanged.
                    if (sender is NumericTextBox)
                    {
                        NumericTextBox ctrl = (NumericTextBox)sender;
                        e.ErrorText = string.Format(_resources.GetString("Dialog.FieldOutOfRange"), fieldName, ctrl.MinValue, ctrl.MaxValue);
                    }
					break;
				case ControlErrorEventArgs.ControlErrorType.Required:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldRequired"), fieldName);
					break;
				case ControlErrorEventArgs.ControlErrorType.ZeroNotAllowed:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldZero"), fieldName);
					break;
			}
		}
        #endregion
    }
}
