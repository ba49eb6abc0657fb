/*
 * Lets a user edit an IRangedTheme's distribution method, range count, rounding, quantile
 * expression and custom range bounds. Setup loads the theme into the controls while _bInitializing
 * is true, so the change handlers fired by that loading return early. After that, each handler
 * writes the user's change straight into the shared _theme and enables the update button, which
 * also serves as a pending-changes flag. UpdateThemeLegend recomputes the bins and rebuilds the
 * range list, and ApplyControls hands the edited theme to a target theme's Apply. Setup must run
 * before any user interaction, since the handlers dereference _theme.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Data;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// User control for editing ranged theme settings.
	/// </summary>
	public class ModifyRangedThemeSettingsControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelMethod;
		private System.Windows.Forms.ComboBox comboBoxDistributionMethod;
		private System.Windows.Forms.Label labelRangeCount;
		private System.Windows.Forms.Label labelRoundBy;
		private System.Windows.Forms.Button buttonUpdateThemeLegend;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.NumericUpDown numericUpDownRangeCount;
		private System.Windows.Forms.GroupBox groupBoxRounding;
		private System.Windows.Forms.CheckBox checkBoxRoundRanges;
		private PowersOfTenNumericUpDown powersOfTenNumericUpDownRoundBy;
		private System.Windows.Forms.GroupBox groupBoxCustomRanges;
		private System.Windows.Forms.Label labelCustomRangeMin;
		private NumericTextBox numericTextBoxCustomRangeMin;
		private System.Windows.Forms.Label labelCustomRangeMax;
		private NumericTextBox numericTextBoxCustomRangeMax;
		private System.Windows.Forms.ListView listViewRanges;
		private ColumnHeader columnHeaderMin;
		private ColumnHeader columnHeaderMax;
		private ColumnHeader columnHeaderPercentage;
		private ColumnHeader columnHeaderCount;
		private System.Windows.Forms.GroupBox groupBoxQuantile;
		private System.Windows.Forms.Label labelQuantile;
		private System.Windows.Forms.ComboBox comboBoxQuantile;
		/// <summary>
		/// Working theme that every handler edits in place; it stays null until Setup runs.
		/// </summary>
		private IRangedTheme _theme;
		/// <summary>
		/// Starts true, so handlers ignore events until Setup finishes; it is also raised around
		/// programmatic updates to suppress write-backs.
		/// </summary>
		private bool _bInitializing = true;
		/// <summary>
		/// Row to reselect after UpdateRanges rebuilds the list; ItemActivate sets it, and it is
		/// clamped to the last row when the list shrinks.
		/// </summary>
		private int _selectedRange;
		/// <summary>
		/// Static, so the localized strings are loaded once on the first Setup and shared by every
		/// instance.
		/// </summary>
		private static TeltaTro.Windows.Resources _resources = null;

		/// <summary>
		/// Leaves _theme null and _bInitializing true, so all guarded handlers do nothing until
		/// Setup is called.
		/// </summary>
		public ModifyRangedThemeSettingsControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public ModifyRangedThemeSettingsControl(IRangedTheme theme)
		{
			InitializeComponent();
            Setup(theme);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer Generated Code

		/// <summary>
		/// Layout and text come from the resource manager; the range count is limited to 2 through
		/// 50, and the round-by exponent runs from -5 to 10; both spinners are read-only, so only
		/// their arrows change them.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModifyRangedThemeSettingsControl));
			this.labelMethod = new System.Windows.Forms.Label();
			this.comboBoxDistributionMethod = new System.Windows.Forms.ComboBox();
			this.labelRangeCount = new System.Windows.Forms.Label();
			this.labelRoundBy = new System.Windows.Forms.Label();
			this.numericUpDownRangeCount = new System.Windows.Forms.NumericUpDown();
			this.groupBoxRounding = new System.Windows.Forms.GroupBox();
			this.powersOfTenNumericUpDownRoundBy = new TeltaTro.Windows.Controls.PowersOfTenNumericUpDown();
			this.checkBoxRoundRanges = new System.Windows.Forms.CheckBox();
			this.groupBoxCustomRanges = new System.Windows.Forms.GroupBox();
			this.numericTextBoxCustomRangeMax = new TeltaTro.Windows.Controls.NumericTextBox();
			this.labelCustomRangeMax = new System.Windows.Forms.Label();
			this.numericTextBoxCustomRangeMin = new TeltaTro.Windows.Controls.NumericTextBox();
			this.labelCustomRangeMin = new System.Windows.Forms.Label();
			this.listViewRanges = new System.Windows.Forms.ListView();
			this.columnHeaderMin = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderMax = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPercentage = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCount = new System.Windows.Forms.ColumnHeader();
			this.groupBoxQuantile = new System.Windows.Forms.GroupBox();
			this.comboBoxQuantile = new System.Windows.Forms.ComboBox();
			this.labelQuantile = new System.Windows.Forms.Label();
			this.buttonUpdateThemeLegend = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRangeCount)).BeginInit();
			this.groupBoxRounding.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.powersOfTenNumericUpDownRoundBy)).BeginInit();
			this.groupBoxCustomRanges.SuspendLayout();
			this.groupBoxQuantile.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelMethod
			// 
			this.labelMethod.AccessibleDescription = resources.GetString("labelMethod.AccessibleDescription");
			this.labelMethod.AccessibleName = resources.GetString("labelMethod.AccessibleName");
			this.labelMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMethod.Anchor")));
			this.labelMethod.AutoSize = ((bool)(resources.GetObject("labelMethod.AutoSize")));
			this.labelMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMethod.Dock")));
			this.labelMethod.Enabled = ((bool)(resources.GetObject("labelMethod.Enabled")));
			this.labelMethod.Font = ((System.Drawing.Font)(resources.GetObject("labelMethod.Font")));
			this.labelMethod.Image = ((System.Drawing.Image)(resources.GetObject("labelMethod.Image")));
			this.labelMethod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMethod.ImageAlign")));
			this.labelMethod.ImageIndex = ((int)(resources.GetObject("labelMethod.ImageIndex")));
			this.labelMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMethod.ImeMode")));
			this.labelMethod.Location = ((System.Drawing.Point)(resources.GetObject("labelMethod.Location")));
			this.labelMethod.Name = "labelMethod";
			this.labelMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMethod.RightToLeft")));
			this.labelMethod.Size = ((System.Drawing.Size)(resources.GetObject("labelMethod.Size")));
			this.labelMethod.TabIndex = ((int)(resources.GetObject("labelMethod.TabIndex")));
			this.labelMethod.Text = resources.GetString("labelMethod.Text");
			this.labelMethod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMethod.TextAlign")));
			this.labelMethod.Visible = ((bool)(resources.GetObject("labelMethod.Visible")));
			// 
			// comboBoxDistributionMethod
			// 
			this.comboBoxDistributionMethod.AccessibleDescription = resources.GetString("comboBoxDistributionMethod.AccessibleDescription");
			this.comboBoxDistributionMethod.AccessibleName = resources.GetString("comboBoxDistributionMethod.AccessibleName");
			this.comboBoxDistributionMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxDistributionMethod.Anchor")));
			this.comboBoxDistributionMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxDistributionMethod.BackgroundImage")));
			this.comboBoxDistributionMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxDistributionMethod.Dock")));
			this.comboBoxDistributionMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDistributionMethod.Enabled = ((bool)(resources.GetObject("comboBoxDistributionMethod.Enabled")));
			this.comboBoxDistributionMethod.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxDistributionMethod.Font")));
			this.comboBoxDistributionMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxDistributionMethod.ImeMode")));
			this.comboBoxDistributionMethod.IntegralHeight = ((bool)(resources.GetObject("comboBoxDistributionMethod.IntegralHeight")));
			this.comboBoxDistributionMethod.ItemHeight = ((int)(resources.GetObject("comboBoxDistributionMethod.ItemHeight")));
			this.comboBoxDistributionMethod.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxDistributionMethod.Location")));
			this.comboBoxDistributionMethod.MaxDropDownItems = ((int)(resources.GetObject("comboBoxDistributionMethod.MaxDropDownItems")));
			this.comboBoxDistributionMethod.MaxLength = ((int)(resources.GetObject("comboBoxDistributionMethod.MaxLength")));
			this.comboBoxDistributionMethod.Name = "comboBoxDistributionMethod";
			this.comboBoxDistributionMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxDistributionMethod.RightToLeft")));
			this.comboBoxDistributionMethod.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxDistributionMethod.Size")));
			this.comboBoxDistributionMethod.TabIndex = ((int)(resources.GetObject("comboBoxDistributionMethod.TabIndex")));
			this.comboBoxDistributionMethod.Text = resources.GetString("comboBoxDistributionMethod.Text");
			this.comboBoxDistributionMethod.Visible = ((bool)(resources.GetObject("comboBoxDistributionMethod.Visible")));
			this.comboBoxDistributionMethod.SelectedIndexChanged += new System.EventHandler(this.comboBoxDistributionMethod_SelectedIndexChanged);
			// 
			// labelRangeCount
			// 
			this.labelRangeCount.AccessibleDescription = resources.GetString("labelRangeCount.AccessibleDescription");
			this.labelRangeCount.AccessibleName = resources.GetString("labelRangeCount.AccessibleName");
			this.labelRangeCount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelRangeCount.Anchor")));
			this.labelRangeCount.AutoSize = ((bool)(resources.GetObject("labelRangeCount.AutoSize")));
			this.labelRangeCount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelRangeCount.Dock")));
			this.labelRangeCount.Enabled = ((bool)(resources.GetObject("labelRangeCount.Enabled")));
			this.labelRangeCount.Font = ((System.Drawing.Font)(resources.GetObject("labelRangeCount.Font")));
			this.labelRangeCount.Image = ((System.Drawing.Image)(resources.GetObject("labelRangeCount.Image")));
			this.labelRangeCount.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRangeCount.ImageAlign")));
			this.labelRangeCount.ImageIndex = ((int)(resources.GetObject("labelRangeCount.ImageIndex")));
			this.labelRangeCount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelRangeCount.ImeMode")));
			this.labelRangeCount.Location = ((System.Drawing.Point)(resources.GetObject("labelRangeCount.Location")));
			this.labelRangeCount.Name = "labelRangeCount";
			this.labelRangeCount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelRangeCount.RightToLeft")));
			this.labelRangeCount.Size = ((System.Drawing.Size)(resources.GetObject("labelRangeCount.Size")));
			this.labelRangeCount.TabIndex = ((int)(resources.GetObject("labelRangeCount.TabIndex")));
			this.labelRangeCount.Text = resources.GetString("labelRangeCount.Text");
			this.labelRangeCount.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRangeCount.TextAlign")));
			this.labelRangeCount.Visible = ((bool)(resources.GetObject("labelRangeCount.Visible")));
			// 
			// labelRoundBy
			// 
			this.labelRoundBy.AccessibleDescription = resources.GetString("labelRoundBy.AccessibleDescription");
			this.labelRoundBy.AccessibleName = resources.GetString("labelRoundBy.AccessibleName");
			this.labelRoundBy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelRoundBy.Anchor")));
			this.labelRoundBy.AutoSize = ((bool)(resources.GetObject("labelRoundBy.AutoSize")));
			this.labelRoundBy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelRoundBy.Dock")));
			this.labelRoundBy.Enabled = ((bool)(resources.GetObject("labelRoundBy.Enabled")));
			this.labelRoundBy.Font = ((System.Drawing.Font)(resources.GetObject("labelRoundBy.Font")));
			this.labelRoundBy.Image = ((System.Drawing.Image)(resources.GetObject("labelRoundBy.Image")));
			this.labelRoundBy.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRoundBy.ImageAlign")));
			this.labelRoundBy.ImageIndex = ((int)(resources.GetObject("labelRoundBy.ImageIndex")));
			this.labelRoundBy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelRoundBy.ImeMode")));
			this.labelRoundBy.Location = ((System.Drawing.Point)(resources.GetObject("labelRoundBy.Location")));
			this.labelRoundBy.Name = "labelRoundBy";
			this.labelRoundBy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelRoundBy.RightToLeft")));
			this.labelRoundBy.Size = ((System.Drawing.Size)(resources.GetObject("labelRoundBy.Size")));
			this.labelRoundBy.TabIndex = ((int)(resources.GetObject("labelRoundBy.TabIndex")));
			this.labelRoundBy.Text = resources.GetString("labelRoundBy.Text");
			this.labelRoundBy.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRoundBy.TextAlign")));
			this.labelRoundBy.Visible = ((bool)(resources.GetObject("labelRoundBy.Visible")));
			// 
			// numericUpDownRangeCount
			// 
			this.numericUpDownRangeCount.AccessibleDescription = resources.GetString("numericUpDownRangeCount.AccessibleDescription");
			this.numericUpDownRangeCount.AccessibleName = resources.GetString("numericUpDownRangeCount.AccessibleName");
			this.numericUpDownRangeCount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownRangeCount.Anchor")));
			this.numericUpDownRangeCount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownRangeCount.Dock")));
			this.numericUpDownRangeCount.Enabled = ((bool)(resources.GetObject("numericUpDownRangeCount.Enabled")));
			this.numericUpDownRangeCount.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownRangeCount.Font")));
			this.numericUpDownRangeCount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownRangeCount.ImeMode")));
			this.numericUpDownRangeCount.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownRangeCount.Location")));
			this.numericUpDownRangeCount.Maximum = new System.Decimal(new int[] {
																					50,
																					0,
																					0,
																					0});
			this.numericUpDownRangeCount.Minimum = new System.Decimal(new int[] {
																					2,
																					0,
																					0,
																					0});
			this.numericUpDownRangeCount.Name = "numericUpDownRangeCount";
			this.numericUpDownRangeCount.ReadOnly = true;
			this.numericUpDownRangeCount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownRangeCount.RightToLeft")));
			this.numericUpDownRangeCount.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownRangeCount.Size")));
			this.numericUpDownRangeCount.TabIndex = ((int)(resources.GetObject("numericUpDownRangeCount.TabIndex")));
			this.numericUpDownRangeCount.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownRangeCount.TextAlign")));
			this.numericUpDownRangeCount.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownRangeCount.ThousandsSeparator")));
			this.numericUpDownRangeCount.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownRangeCount.UpDownAlign")));
			this.numericUpDownRangeCount.Value = new System.Decimal(new int[] {
																				  2,
																				  0,
																				  0,
																				  0});
			this.numericUpDownRangeCount.Visible = ((bool)(resources.GetObject("numericUpDownRangeCount.Visible")));
			this.numericUpDownRangeCount.ValueChanged += new System.EventHandler(this.numericUpDownRangeCount_ValueChanged);
			// 
			// groupBoxRounding
			// 
			this.groupBoxRounding.AccessibleDescription = resources.GetString("groupBoxRounding.AccessibleDescription");
			this.groupBoxRounding.AccessibleName = resources.GetString("groupBoxRounding.AccessibleName");
			this.groupBoxRounding.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxRounding.Anchor")));
			this.groupBoxRounding.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxRounding.BackgroundImage")));
			this.groupBoxRounding.Controls.Add(this.powersOfTenNumericUpDownRoundBy);
			this.groupBoxRounding.Controls.Add(this.checkBoxRoundRanges);
			this.groupBoxRounding.Controls.Add(this.labelRoundBy);
			this.groupBoxRounding.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxRounding.Dock")));
			this.groupBoxRounding.Enabled = ((bool)(resources.GetObject("groupBoxRounding.Enabled")));
			this.groupBoxRounding.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRounding.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxRounding.Font")));
			this.groupBoxRounding.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxRounding.ImeMode")));
			this.groupBoxRounding.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxRounding.Location")));
			this.groupBoxRounding.Name = "groupBoxRounding";
			this.groupBoxRounding.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxRounding.RightToLeft")));
			this.groupBoxRounding.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxRounding.Size")));
			this.groupBoxRounding.TabIndex = ((int)(resources.GetObject("groupBoxRounding.TabIndex")));
			this.groupBoxRounding.TabStop = false;
			this.groupBoxRounding.Text = resources.GetString("groupBoxRounding.Text");
			this.groupBoxRounding.Visible = ((bool)(resources.GetObject("groupBoxRounding.Visible")));
			this.groupBoxRounding.Enter += new System.EventHandler(this.groupBoxRounding_Enter);
			// 
			// powersOfTenNumericUpDownRoundBy
			// 
			this.powersOfTenNumericUpDownRoundBy.AccessibleDescription = resources.GetString("powersOfTenNumericUpDownRoundBy.AccessibleDescription");
			this.powersOfTenNumericUpDownRoundBy.AccessibleName = resources.GetString("powersOfTenNumericUpDownRoundBy.AccessibleName");
			this.powersOfTenNumericUpDownRoundBy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("powersOfTenNumericUpDownRoundBy.Anchor")));
			this.powersOfTenNumericUpDownRoundBy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("powersOfTenNumericUpDownRoundBy.Dock")));
			this.powersOfTenNumericUpDownRoundBy.Enabled = ((bool)(resources.GetObject("powersOfTenNumericUpDownRoundBy.Enabled")));
			this.powersOfTenNumericUpDownRoundBy.Font = ((System.Drawing.Font)(resources.GetObject("powersOfTenNumericUpDownRoundBy.Font")));
			this.powersOfTenNumericUpDownRoundBy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("powersOfTenNumericUpDownRoundBy.ImeMode")));
			this.powersOfTenNumericUpDownRoundBy.Location = ((System.Drawing.Point)(resources.GetObject("powersOfTenNumericUpDownRoundBy.Location")));
			this.powersOfTenNumericUpDownRoundBy.Maximum = new System.Decimal(new int[] {
																							10,
																							0,
																							0,
																							0});
			this.powersOfTenNumericUpDownRoundBy.Minimum = new System.Decimal(new int[] {
																							5,
																							0,
																							0,
																							-2147483648});
			this.powersOfTenNumericUpDownRoundBy.Name = "powersOfTenNumericUpDownRoundBy";
			this.powersOfTenNumericUpDownRoundBy.ReadOnly = true;
			this.powersOfTenNumericUpDownRoundBy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("powersOfTenNumericUpDownRoundBy.RightToLeft")));
			this.powersOfTenNumericUpDownRoundBy.Size = ((System.Drawing.Size)(resources.GetObject("powersOfTenNumericUpDownRoundBy.Size")));
			this.powersOfTenNumericUpDownRoundBy.TabIndex = ((int)(resources.GetObject("powersOfTenNumericUpDownRoundBy.TabIndex")));
			this.powersOfTenNumericUpDownRoundBy.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("powersOfTenNumericUpDownRoundBy.TextAlign")));
			this.powersOfTenNumericUpDownRoundBy.ThousandsSeparator = ((bool)(resources.GetObject("powersOfTenNumericUpDownRoundBy.ThousandsSeparator")));
			this.powersOfTenNumericUpDownRoundBy.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("powersOfTenNumericUpDownRoundBy.UpDownAlign")));
			this.powersOfTenNumericUpDownRoundBy.Visible = ((bool)(resources.GetObject("powersOfTenNumericUpDownRoundBy.Visible")));
			this.powersOfTenNumericUpDownRoundBy.ValueChanged += new System.EventHandler(this.powersOfTenNumericUpDownRoundBy_ValueChanged);
			// 
			// checkBoxRoundRanges
			// 
			this.checkBoxRoundRanges.AccessibleDescription = resources.GetString("checkBoxRoundRanges.AccessibleDescription");
			this.checkBoxRoundRanges.AccessibleName = resources.GetString("checkBoxRoundRanges.AccessibleName");
			this.checkBoxRoundRanges.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxRoundRanges.Anchor")));
			this.checkBoxRoundRanges.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxRoundRanges.Appearance")));
			this.checkBoxRoundRanges.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxRoundRanges.BackgroundImage")));
			this.checkBoxRoundRanges.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRoundRanges.CheckAlign")));
			this.checkBoxRoundRanges.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxRoundRanges.Dock")));
			this.checkBoxRoundRanges.Enabled = ((bool)(resources.GetObject("checkBoxRoundRanges.Enabled")));
			this.checkBoxRoundRanges.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxRoundRanges.FlatStyle")));
			this.checkBoxRoundRanges.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxRoundRanges.Font")));
			this.checkBoxRoundRanges.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxRoundRanges.Image")));
			this.checkBoxRoundRanges.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRoundRanges.ImageAlign")));
			this.checkBoxRoundRanges.ImageIndex = ((int)(resources.GetObject("checkBoxRoundRanges.ImageIndex")));
			this.checkBoxRoundRanges.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxRoundRanges.ImeMode")));
			this.checkBoxRoundRanges.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxRoundRanges.Location")));
			this.checkBoxRoundRanges.Name = "checkBoxRoundRanges";
			this.checkBoxRoundRanges.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxRoundRanges.RightToLeft")));
			this.checkBoxRoundRanges.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxRoundRanges.Size")));
			this.checkBoxRoundRanges.TabIndex = ((int)(resources.GetObject("checkBoxRoundRanges.TabIndex")));
			this.checkBoxRoundRanges.Text = resources.GetString("checkBoxRoundRanges.Text");
			this.checkBoxRoundRanges.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRoundRanges.TextAlign")));
			this.checkBoxRoundRanges.Visible = ((bool)(resources.GetObject("checkBoxRoundRanges.Visible")));
			this.checkBoxRoundRanges.CheckedChanged += new System.EventHandler(this.checkBoxRoundRanges_CheckedChanged);
			// 
			// groupBoxCustomRanges
			// 
			this.groupBoxCustomRanges.AccessibleDescription = resources.GetString("groupBoxCustomRanges.AccessibleDescription");
			this.groupBoxCustomRanges.AccessibleName = resources.GetString("groupBoxCustomRanges.AccessibleName");
			this.groupBoxCustomRanges.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxCustomRanges.Anchor")));
			this.groupBoxCustomRanges.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxCustomRanges.BackgroundImage")));
			this.groupBoxCustomRanges.Controls.Add(this.numericTextBoxCustomRangeMax);
			this.groupBoxCustomRanges.Controls.Add(this.labelCustomRangeMax);
			this.groupBoxCustomRanges.Controls.Add(this.numericTextBoxCustomRangeMin);
			this.groupBoxCustomRanges.Controls.Add(this.labelCustomRangeMin);
			this.groupBoxCustomRanges.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxCustomRanges.Dock")));
			this.groupBoxCustomRanges.Enabled = ((bool)(resources.GetObject("groupBoxCustomRanges.Enabled")));
			this.groupBoxCustomRanges.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxCustomRanges.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxCustomRanges.Font")));
			this.groupBoxCustomRanges.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxCustomRanges.ImeMode")));
			this.groupBoxCustomRanges.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxCustomRanges.Location")));
			this.groupBoxCustomRanges.Name = "groupBoxCustomRanges";
			this.groupBoxCustomRanges.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxCustomRanges.RightToLeft")));
			this.groupBoxCustomRanges.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxCustomRanges.Size")));
			this.groupBoxCustomRanges.TabIndex = ((int)(resources.GetObject("groupBoxCustomRanges.TabIndex")));
			this.groupBoxCustomRanges.TabStop = false;
			this.groupBoxCustomRanges.Text = resources.GetString("groupBoxCustomRanges.Text");
			this.groupBoxCustomRanges.Visible = ((bool)(resources.GetObject("groupBoxCustomRanges.Visible")));
			// 
			// numericTextBoxCustomRangeMax
			// 
			this.numericTextBoxCustomRangeMax.AccessibleDescription = resources.GetString("numericTextBoxCustomRangeMax.AccessibleDescription");
			this.numericTextBoxCustomRangeMax.AccessibleName = resources.GetString("numericTextBoxCustomRangeMax.AccessibleName");
			this.numericTextBoxCustomRangeMax.AllowBlank = false;
			this.numericTextBoxCustomRangeMax.AllowNegative = true;
			this.numericTextBoxCustomRangeMax.AllowZero = true;
			this.numericTextBoxCustomRangeMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxCustomRangeMax.Anchor")));
			this.numericTextBoxCustomRangeMax.AutoSize = ((bool)(resources.GetObject("numericTextBoxCustomRangeMax.AutoSize")));
			this.numericTextBoxCustomRangeMax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxCustomRangeMax.BackgroundImage")));
			this.numericTextBoxCustomRangeMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxCustomRangeMax.Dock")));
			this.numericTextBoxCustomRangeMax.Enabled = ((bool)(resources.GetObject("numericTextBoxCustomRangeMax.Enabled")));
			this.numericTextBoxCustomRangeMax.ErrorMsg = "";
			this.numericTextBoxCustomRangeMax.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxCustomRangeMax.Font")));
			this.numericTextBoxCustomRangeMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxCustomRangeMax.ImeMode")));
			this.numericTextBoxCustomRangeMax.IsValid = true;
			this.numericTextBoxCustomRangeMax.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxCustomRangeMax.Location")));
			this.numericTextBoxCustomRangeMax.MaxLength = ((int)(resources.GetObject("numericTextBoxCustomRangeMax.MaxLength")));
			this.numericTextBoxCustomRangeMax.MaxValue = 0;
			this.numericTextBoxCustomRangeMax.MinValue = 0;
			this.numericTextBoxCustomRangeMax.Multiline = ((bool)(resources.GetObject("numericTextBoxCustomRangeMax.Multiline")));
			this.numericTextBoxCustomRangeMax.Name = "numericTextBoxCustomRangeMax";
			this.numericTextBoxCustomRangeMax.PasswordChar = ((char)(resources.GetObject("numericTextBoxCustomRangeMax.PasswordChar")));
			this.numericTextBoxCustomRangeMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxCustomRangeMax.RightToLeft")));
			this.numericTextBoxCustomRangeMax.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxCustomRangeMax.ScrollBars")));
			this.numericTextBoxCustomRangeMax.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxCustomRangeMax.Size")));
			this.numericTextBoxCustomRangeMax.TabIndex = ((int)(resources.GetObject("numericTextBoxCustomRangeMax.TabIndex")));
			this.numericTextBoxCustomRangeMax.Text = resources.GetString("numericTextBoxCustomRangeMax.Text");
			this.numericTextBoxCustomRangeMax.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxCustomRangeMax.TextAlign")));
			this.numericTextBoxCustomRangeMax.UseMinMaxRange = false;
			this.numericTextBoxCustomRangeMax.Visible = ((bool)(resources.GetObject("numericTextBoxCustomRangeMax.Visible")));
			this.numericTextBoxCustomRangeMax.WordWrap = ((bool)(resources.GetObject("numericTextBoxCustomRangeMax.WordWrap")));
			this.numericTextBoxCustomRangeMax.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxCustomRangeMax_ControlError);
			this.numericTextBoxCustomRangeMax.Validated += new System.EventHandler(this.numericTextBoxCustomRangeMax_Validated);
			// 
			// labelCustomRangeMax
			// 
			this.labelCustomRangeMax.AccessibleDescription = resources.GetString("labelCustomRangeMax.AccessibleDescription");
			this.labelCustomRangeMax.AccessibleName = resources.GetString("labelCustomRangeMax.AccessibleName");
			this.labelCustomRangeMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCustomRangeMax.Anchor")));
			this.labelCustomRangeMax.AutoSize = ((bool)(resources.GetObject("labelCustomRangeMax.AutoSize")));
			this.labelCustomRangeMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCustomRangeMax.Dock")));
			this.labelCustomRangeMax.Enabled = ((bool)(resources.GetObject("labelCustomRangeMax.Enabled")));
			this.labelCustomRangeMax.Font = ((System.Drawing.Font)(resources.GetObject("labelCustomRangeMax.Font")));
			this.labelCustomRangeMax.Image = ((System.Drawing.Image)(resources.GetObject("labelCustomRangeMax.Image")));
			this.labelCustomRangeMax.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCustomRangeMax.ImageAlign")));
			this.labelCustomRangeMax.ImageIndex = ((int)(resources.GetObject("labelCustomRangeMax.ImageIndex")));
			this.labelCustomRangeMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCustomRangeMax.ImeMode")));
			this.labelCustomRangeMax.Location = ((System.Drawing.Point)(resources.GetObject("labelCustomRangeMax.Location")));
			this.labelCustomRangeMax.Name = "labelCustomRangeMax";
			this.labelCustomRangeMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCustomRangeMax.RightToLeft")));
			this.labelCustomRangeMax.Size = ((System.Drawing.Size)(resources.GetObject("labelCustomRangeMax.Size")));
			this.labelCustomRangeMax.TabIndex = ((int)(resources.GetObject("labelCustomRangeMax.TabIndex")));
			this.labelCustomRangeMax.Text = resources.GetString("labelCustomRangeMax.Text");
			this.labelCustomRangeMax.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCustomRangeMax.TextAlign")));
			this.labelCustomRangeMax.Visible = ((bool)(resources.GetObject("labelCustomRangeMax.Visible")));
			// 
			// numericTextBoxCustomRangeMin
			// 
			this.numericTextBoxCustomRangeMin.AccessibleDescription = resources.GetString("numericTextBoxCustomRangeMin.AccessibleDescription");
			this.numericTextBoxCustomRangeMin.AccessibleName = resources.GetString("numericTextBoxCustomRangeMin.AccessibleName");
			this.numericTextBoxCustomRangeMin.AllowBlank = false;
			this.numericTextBoxCustomRangeMin.AllowNegative = true;
			this.numericTextBoxCustomRangeMin.AllowZero = true;
			this.numericTextBoxCustomRangeMin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxCustomRangeMin.Anchor")));
			this.numericTextBoxCustomRangeMin.AutoSize = ((bool)(resources.GetObject("numericTextBoxCustomRangeMin.AutoSize")));
			this.numericTextBoxCustomRangeMin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxCustomRangeMin.BackgroundImage")));
			this.numericTextBoxCustomRangeMin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxCustomRangeMin.Dock")));
			this.numericTextBoxCustomRangeMin.Enabled = ((bool)(resources.GetObject("numericTextBoxCustomRangeMin.Enabled")));
			this.numericTextBoxCustomRangeMin.ErrorMsg = "";
			this.numericTextBoxCustomRangeMin.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxCustomRangeMin.Font")));
			this.numericTextBoxCustomRangeMin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxCustomRangeMin.ImeMode")));
			this.numericTextBoxCustomRangeMin.IsValid = true;
			this.numericTextBoxCustomRangeMin.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxCustomRangeMin.Location")));
			this.numericTextBoxCustomRangeMin.MaxLength = ((int)(resources.GetObject("numericTextBoxCustomRangeMin.MaxLength")));
			this.numericTextBoxCustomRangeMin.MaxValue = 0;
			this.numericTextBoxCustomRangeMin.MinValue = 0;
			this.numericTextBoxCustomRangeMin.Multiline = ((bool)(resources.GetObject("numericTextBoxCustomRangeMin.Multiline")));
			this.numericTextBoxCustomRangeMin.Name = "numericTextBoxCustomRangeMin";
			this.numericTextBoxCustomRangeMin.PasswordChar = ((char)(resources.GetObject("numericTextBoxCustomRangeMin.PasswordChar")));
			this.numericTextBoxCustomRangeMin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxCustomRangeMin.RightToLeft")));
			this.numericTextBoxCustomRangeMin.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxCustomRangeMin.ScrollBars")));
			this.numericTextBoxCustomRangeMin.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxCustomRangeMin.Size")));
			this.numericTextBoxCustomRangeMin.TabIndex = ((int)(resources.GetObject("numericTextBoxCustomRangeMin.TabIndex")));
			this.numericTextBoxCustomRangeMin.Text = resources.GetString("numericTextBoxCustomRangeMin.Text");
			this.numericTextBoxCustomRangeMin.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxCustomRangeMin.TextAlign")));
			this.numericTextBoxCustomRangeMin.UseMinMaxRange = false;
			this.numericTextBoxCustomRangeMin.Visible = ((bool)(resources.GetObject("numericTextBoxCustomRangeMin.Visible")));
			this.numericTextBoxCustomRangeMin.WordWrap = ((bool)(resources.GetObject("numericTextBoxCustomRangeMin.WordWrap")));
			this.numericTextBoxCustomRangeMin.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxCustomRangeMin_ControlError);
			this.numericTextBoxCustomRangeMin.Validated += new System.EventHandler(this.numericTextBoxCustomRangeMin_Validated);
			// 
			// labelCustomRangeMin
			// 
			this.labelCustomRangeMin.AccessibleDescription = resources.GetString("labelCustomRangeMin.AccessibleDescription");
			this.labelCustomRangeMin.AccessibleName = resources.GetString("labelCustomRangeMin.AccessibleName");
			this.labelCustomRangeMin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCustomRangeMin.Anchor")));
			this.labelCustomRangeMin.AutoSize = ((bool)(resources.GetObject("labelCustomRangeMin.AutoSize")));
			this.labelCustomRangeMin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCustomRangeMin.Dock")));
			this.labelCustomRangeMin.Enabled = ((bool)(resources.GetObject("labelCustomRangeMin.Enabled")));
			this.labelCustomRangeMin.Font = ((System.Drawing.Font)(resources.GetObject("labelCustomRangeMin.Font")));
			this.labelCustomRangeMin.Image = ((System.Drawing.Image)(resources.GetObject("labelCustomRangeMin.Image")));
			this.labelCustomRangeMin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCustomRangeMin.ImageAlign")));
			this.labelCustomRangeMin.ImageIndex = ((int)(resources.GetObject("labelCustomRangeMin.ImageIndex")));
			this.labelCustomRangeMin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCustomRangeMin.ImeMode")));
			this.labelCustomRangeMin.Location = ((System.Drawing.Point)(resources.GetObject("labelCustomRangeMin.Location")));
			this.labelCustomRangeMin.Name = "labelCustomRangeMin";
			this.labelCustomRangeMin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCustomRangeMin.RightToLeft")));
			this.labelCustomRangeMin.Size = ((System.Drawing.Size)(resources.GetObject("labelCustomRangeMin.Size")));
			this.labelCustomRangeMin.TabIndex = ((int)(resources.GetObject("labelCustomRangeMin.TabIndex")));
			this.labelCustomRangeMin.Text = resources.GetString("labelCustomRangeMin.Text");
			this.labelCustomRangeMin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCustomRangeMin.TextAlign")));
			this.labelCustomRangeMin.Visible = ((bool)(resources.GetObject("labelCustomRangeMin.Visible")));
			// 
			// listViewRanges
			// 
			this.listViewRanges.AccessibleDescription = resources.GetString("listViewRanges.AccessibleDescription");
			this.listViewRanges.AccessibleName = resources.GetString("listViewRanges.AccessibleName");
			this.listViewRanges.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listViewRanges.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listViewRanges.Alignment")));
			this.listViewRanges.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listViewRanges.Anchor")));
			this.listViewRanges.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewRanges.BackgroundImage")));
			this.listViewRanges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnHeaderMin,
																							 this.columnHeaderMax,
																							 this.columnHeaderPercentage,
																							 this.columnHeaderCount});
			this.listViewRanges.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listViewRanges.Dock")));
			this.listViewRanges.Enabled = ((bool)(resources.GetObject("listViewRanges.Enabled")));
			this.listViewRanges.Font = ((System.Drawing.Font)(resources.GetObject("listViewRanges.Font")));
			this.listViewRanges.FullRowSelect = true;
			this.listViewRanges.HideSelection = false;
			this.listViewRanges.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listViewRanges.ImeMode")));
			this.listViewRanges.LabelWrap = ((bool)(resources.GetObject("listViewRanges.LabelWrap")));
			this.listViewRanges.Location = ((System.Drawing.Point)(resources.GetObject("listViewRanges.Location")));
			this.listViewRanges.MultiSelect = false;
			this.listViewRanges.Name = "listViewRanges";
			this.listViewRanges.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listViewRanges.RightToLeft")));
			this.listViewRanges.Size = ((System.Drawing.Size)(resources.GetObject("listViewRanges.Size")));
			this.listViewRanges.TabIndex = ((int)(resources.GetObject("listViewRanges.TabIndex")));
			this.listViewRanges.Text = resources.GetString("listViewRanges.Text");
			this.listViewRanges.View = System.Windows.Forms.View.Details;
			this.listViewRanges.Visible = ((bool)(resources.GetObject("listViewRanges.Visible")));
			this.listViewRanges.ItemActivate += new System.EventHandler(this.listViewRanges_ItemActivate);
			this.listViewRanges.SelectedIndexChanged += new System.EventHandler(this.listViewRanges_SelectedIndexChanged);
			// 
			// columnHeaderMin
			// 
			this.columnHeaderMin.Text = resources.GetString("columnHeaderMin.Text");
			this.columnHeaderMin.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderMin.TextAlign")));
			this.columnHeaderMin.Width = ((int)(resources.GetObject("columnHeaderMin.Width")));
			// 
			// columnHeaderMax
			// 
			this.columnHeaderMax.Text = resources.GetString("columnHeaderMax.Text");
			this.columnHeaderMax.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderMax.TextAlign")));
			this.columnHeaderMax.Width = ((int)(resources.GetObject("columnHeaderMax.Width")));
			// 
			// columnHeaderPercentage
			// 
			this.columnHeaderPercentage.Text = resources.GetString("columnHeaderPercentage.Text");
			this.columnHeaderPercentage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderPercentage.TextAlign")));
			this.columnHeaderPercentage.Width = ((int)(resources.GetObject("columnHeaderPercentage.Width")));
			// 
			// columnHeaderCount
			// 
			this.columnHeaderCount.Text = resources.GetString("columnHeaderCount.Text");
			this.columnHeaderCount.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderCount.TextAlign")));
			this.columnHeaderCount.Width = ((int)(resources.GetObject("columnHeaderCount.Width")));
			// 
			// groupBoxQuantile
			// 
			this.groupBoxQuantile.AccessibleDescription = resources.GetString("groupBoxQuantile.AccessibleDescription");
			this.groupBoxQuantile.AccessibleName = resources.GetString("groupBoxQuantile.AccessibleName");
			this.groupBoxQuantile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxQuantile.Anchor")));
			this.groupBoxQuantile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxQuantile.BackgroundImage")));
			this.groupBoxQuantile.Controls.Add(this.comboBoxQuantile);
			this.groupBoxQuantile.Controls.Add(this.labelQuantile);
			this.groupBoxQuantile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxQuantile.Dock")));
			this.groupBoxQuantile.Enabled = ((bool)(resources.GetObject("groupBoxQuantile.Enabled")));
			this.groupBoxQuantile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxQuantile.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxQuantile.Font")));
			this.groupBoxQuantile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxQuantile.ImeMode")));
			this.groupBoxQuantile.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxQuantile.Location")));
			this.groupBoxQuantile.Name = "groupBoxQuantile";
			this.groupBoxQuantile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxQuantile.RightToLeft")));
			this.groupBoxQuantile.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxQuantile.Size")));
			this.groupBoxQuantile.TabIndex = ((int)(resources.GetObject("groupBoxQuantile.TabIndex")));
			this.groupBoxQuantile.TabStop = false;
			this.groupBoxQuantile.Text = resources.GetString("groupBoxQuantile.Text");
			this.groupBoxQuantile.Visible = ((bool)(resources.GetObject("groupBoxQuantile.Visible")));
			// 
			// comboBoxQuantile
			// 
			this.comboBoxQuantile.AccessibleDescription = resources.GetString("comboBoxQuantile.AccessibleDescription");
			this.comboBoxQuantile.AccessibleName = resources.GetString("comboBoxQuantile.AccessibleName");
			this.comboBoxQuantile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxQuantile.Anchor")));
			this.comboBoxQuantile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxQuantile.BackgroundImage")));
			this.comboBoxQuantile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxQuantile.Dock")));
			this.comboBoxQuantile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxQuantile.Enabled = ((bool)(resources.GetObject("comboBoxQuantile.Enabled")));
			this.comboBoxQuantile.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxQuantile.Font")));
			this.comboBoxQuantile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxQuantile.ImeMode")));
			this.comboBoxQuantile.IntegralHeight = ((bool)(resources.GetObject("comboBoxQuantile.IntegralHeight")));
			this.comboBoxQuantile.ItemHeight = ((int)(resources.GetObject("comboBoxQuantile.ItemHeight")));
			this.comboBoxQuantile.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxQuantile.Location")));
			this.comboBoxQuantile.MaxDropDownItems = ((int)(resources.GetObject("comboBoxQuantile.MaxDropDownItems")));
			this.comboBoxQuantile.MaxLength = ((int)(resources.GetObject("comboBoxQuantile.MaxLength")));
			this.comboBoxQuantile.Name = "comboBoxQuantile";
			this.comboBoxQuantile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxQuantile.RightToLeft")));
			this.comboBoxQuantile.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxQuantile.Size")));
			this.comboBoxQuantile.TabIndex = ((int)(resources.GetObject("comboBoxQuantile.TabIndex")));
			this.comboBoxQuantile.Text = resources.GetString("comboBoxQuantile.Text");
			this.comboBoxQuantile.Visible = ((bool)(resources.GetObject("comboBoxQuantile.Visible")));
			this.comboBoxQuantile.SelectedIndexChanged += new System.EventHandler(this.comboBoxQuantile_SelectedIndexChanged);
			// 
			// labelQuantile
			// 
			this.labelQuantile.AccessibleDescription = resources.GetString("labelQuantile.AccessibleDescription");
			this.labelQuantile.AccessibleName = resources.GetString("labelQuantile.AccessibleName");
			this.labelQuantile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelQuantile.Anchor")));
			this.labelQuantile.AutoSize = ((bool)(resources.GetObject("labelQuantile.AutoSize")));
			this.labelQuantile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelQuantile.Dock")));
			this.labelQuantile.Enabled = ((bool)(resources.GetObject("labelQuantile.Enabled")));
			this.labelQuantile.Font = ((System.Drawing.Font)(resources.GetObject("labelQuantile.Font")));
			this.labelQuantile.Image = ((System.Drawing.Image)(resources.GetObject("labelQuantile.Image")));
			this.labelQuantile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelQuantile.ImageAlign")));
			this.labelQuantile.ImageIndex = ((int)(resources.GetObject("labelQuantile.ImageIndex")));
			this.labelQuantile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelQuantile.ImeMode")));
			this.labelQuantile.Location = ((System.Drawing.Point)(resources.GetObject("labelQuantile.Location")));
			this.labelQuantile.Name = "labelQuantile";
			this.labelQuantile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelQuantile.RightToLeft")));
			this.labelQuantile.Size = ((System.Drawing.Size)(resources.GetObject("labelQuantile.Size")));
			this.labelQuantile.TabIndex = ((int)(resources.GetObject("labelQuantile.TabIndex")));
			this.labelQuantile.Text = resources.GetString("labelQuantile.Text");
			this.labelQuantile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelQuantile.TextAlign")));
			this.labelQuantile.Visible = ((bool)(resources.GetObject("labelQuantile.Visible")));
			// 
			// buttonUpdateThemeLegend
			// 
			this.buttonUpdateThemeLegend.Name = "buttonUpdateThemeLegend";
			this.buttonUpdateThemeLegend.AccessibleDescription = resources.GetString("buttonUpdateThemeLegend.AccessibleDescription");
			this.buttonUpdateThemeLegend.Size = ((System.Drawing.Size)(resources.GetObject("buttonUpdateThemeLegend.Size")));
			this.buttonUpdateThemeLegend.Location = ((System.Drawing.Point)(resources.GetObject("buttonUpdateThemeLegend.Location")));
			this.buttonUpdateThemeLegend.Text = resources.GetString("buttonUpdateThemeLegend.Text");
			this.buttonUpdateThemeLegend.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonUpdateThemeLegend.TextAlign")));
			this.buttonUpdateThemeLegend.Visible = ((bool)(resources.GetObject("buttonUpdateThemeLegend.Visible")));
			this.buttonUpdateThemeLegend.Enabled = ((bool)(resources.GetObject("buttonUpdateThemeLegend.Enabled")));
			this.buttonUpdateThemeLegend.TabIndex = ((int)(resources.GetObject("buttonUpdateThemeLegend.TabIndex")));
			this.buttonUpdateThemeLegend.Click += new System.EventHandler(this.buttonUpdateThemeLegend_Click);
			// 
			// ModifyRangedThemeSettingsControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.buttonUpdateThemeLegend);
			this.Controls.Add(this.groupBoxQuantile);
			this.Controls.Add(this.listViewRanges);
			this.Controls.Add(this.groupBoxCustomRanges);
			this.Controls.Add(this.groupBoxRounding);
			this.Controls.Add(this.numericUpDownRangeCount);
			this.Controls.Add(this.labelRangeCount);
			this.Controls.Add(this.comboBoxDistributionMethod);
			this.Controls.Add(this.labelMethod);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ModifyRangedThemeSettingsControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.ModifyRangedThemeSettingsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRangeCount)).EndInit();
			this.groupBoxRounding.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.powersOfTenNumericUpDownRoundBy)).EndInit();
			this.groupBoxCustomRanges.ResumeLayout(false);
			this.groupBoxQuantile.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// Logic code

		public void Setup(IRangedTheme theme)
		{
			_bInitializing = true;
			_theme = theme;
			if (_resources == null)
				_resources = TeltaTro.Windows.Resources.GetResources();
			// The bin count must lie within the spinner's 2 to 50 limits, or assigning Value
			// throws ArgumentOutOfRangeException.
			numericUpDownRangeCount.Value = _theme.Bins.Count;
			checkBoxRoundRanges.Checked = _theme.Rounding; 
			EnableUpdateThemeButton(false);
			// Quantile controls are filled before the distribution controls because
			// UpdateQuantileControls reads comboBoxQuantile.SelectedIndex.
			SetupQuantileControls();
			SetupDistributionMethodControls();
			UpdateRoundingControls();
			// Passing false shows the theme's existing bins without recomputing them.
			UpdateRanges(false);
			_bInitializing = false;
		}

		private void UpdateRoundingControls()
		{
			// The round by range control is enabled and set only if this theme has rounding turned on.
			powersOfTenNumericUpDownRoundBy.Enabled = _theme.Rounding;
			if (_theme.Rounding)
			{
				// Truncates the base-10 logarithm toward zero, so RoundBy 100 gives 2, 0.01 gives
				// -2 and 250 gives 2.
				int powerOfTen = (int) System.Math.Log10(_theme.RoundBy);
				powersOfTenNumericUpDownRoundBy.Value = powerOfTen;
			}
		}

		private void SetupDistributionMethodControls()
		{
			// Item order fixes the indices used in UpdateDistributionMethodControls and
			// comboBoxDistributionMethod_SelectedIndexChanged: 0 EqualCount, 1 EqualRanges, 2
			// NaturalBreak, 3 StdDev, 4 BiQuantile, 5 CustomRanges.
			comboBoxDistributionMethod.Items.Clear();
			comboBoxDistributionMethod.Items.Add(_resources.GetString("ModifyThemeDialog.DistributionMethod.EqualCount"));
			comboBoxDistributionMethod.Items.Add(_resources.GetString("ModifyThemeDialog.DistributionMethod.EqualRanges"));
			comboBoxDistributionMethod.Items.Add(_resources.GetString("ModifyThemeDialog.DistributionMethod.NaturalBreak"));
			comboBoxDistributionMethod.Items.Add(_resources.GetString("ModifyThemeDialog.DistributionMethod.StdDev"));
			comboBoxDistributionMethod.Items.Add(_resources.GetString("ModifyThemeDialog.DistributionMethod.BiQuantile"));
			comboBoxDistributionMethod.Items.Add(_resources.GetString("ModifyThemeDialog.DistributionMethod.CustomRanges"));
			UpdateDistributionMethodControls();
		}

		private void SetupQuantileControls()
		{
			comboBoxQuantile.Items.Clear();
			ArrayList columnList = TableUtils.GetTableColumns(_theme.Table, ColumnTypeFilter.Numeric);
			comboBoxQuantile.Items.AddRange(columnList.ToArray());
			// With no numeric columns, the theme's own Expression becomes a choice, but only for
			// RangedTheme or RangedLabelTheme.
			if (columnList.Count < 1)
			{
				if (_theme is TeltaTro.Mapping.Thematics.RangedTheme)
					comboBoxQuantile.Items.Add(((RangedTheme)_theme).Expression);
				else if (_theme is TeltaTro.Mapping.Thematics.RangedLabelTheme)
					comboBoxQuantile.Items.Add(((RangedLabelTheme)_theme).Expression);
			}
			// This entry must stay last, because comboBoxQuantile_SelectedIndexChanged treats the
			// last index as a request to open ExpressionDlg.
			comboBoxQuantile.Items.Add(_resources.GetString("TableFieldSelector.Expression"));
			// The quantile handler has no _bInitializing guard, so this selection writes the
			// chosen item back into QuantileExpression; when that was null, item 0 is stored.
			comboBoxQuantile.SelectedIndex = UpdateQuantileExpressionSelection();
		}

		private int UpdateQuantileExpressionSelection()
		{
			int selectedIndex = 0;
			if (_theme.QuantileExpression != null)
			{
				// Items are compared by equality, so an identical expression string matches its
				// existing entry.
				selectedIndex = comboBoxQuantile.Items.IndexOf(_theme.QuantileExpression);
				if (selectedIndex < 0)
				{
					// The theme being modified had a custom quantile expression not typed by the dialog user.
					// Place this custom expression in the list box before the "Expression..." item.
					selectedIndex = comboBoxQuantile.Items.Count - 1;
					// Example: items [A, B, Expression...] have a count of 3, so a new expression
					// X goes in at index 2, giving [A, B, X, Expression...], and 2 is returned.
					comboBoxQuantile.Items.Insert(selectedIndex, _theme.QuantileExpression);
				}
			}
			return selectedIndex;
		}

		private void UpdateDistributionMethodControls()
		{
			// A distribution not in this chain leaves the combo selection unchanged; the selection
			// handler returns early here because this runs only from Setup.
			if (_theme.Distribution == DistributionMethod.CustomRanges)
				comboBoxDistributionMethod.SelectedIndex = 5;	// Custom Ranges
			else if (_theme.Distribution == DistributionMethod.EqualCount)
				comboBoxDistributionMethod.SelectedIndex = 0;	// Equal Count
			else if (_theme.Distribution == DistributionMethod.EqualRanges)
				comboBoxDistributionMethod.SelectedIndex = 1;	// Equal Ranges
			else if (_theme.Distribution == DistributionMethod.NaturalBreak)
				comboBoxDistributionMethod.SelectedIndex = 2;	// Natural Break
			else if (_theme.Distribution == DistributionMethod.StdDev)
				comboBoxDistributionMethod.SelectedIndex = 3;	// Standard Deviation
			else if (_theme.Distribution == DistributionMethod.BiQuantile)
				comboBoxDistributionMethod.SelectedIndex = 4;		// Bi-Quantile

			UpdateCustomControls();
			UpdateQuantileControls();
		}

		private void UpdateRanges(bool bRecomputeBins)
		{
			// Update the records count.
			int iRecords = 0;

			// Recomputing is deferred to UpdateThemeLegend, so edits to count, rounding or method
			// show in the list only after the update button is pressed.
			if (bRecomputeBins)
				_theme.RecomputeBins();

			// The first pass totals the records so that each row's share can be computed in the
			// second pass.
			for (int i = 0; i < _theme.Bins.Count; i++)
			{
				ModifierThemeBin bin = _theme.Bins[i];
				iRecords += bin.RecordCount;
			}

			// Update and refresh the list box.
			listViewRanges.Items.Clear();

			for (int i = 0; i < _theme.Bins.Count; i++)
			{
				string sMin;
				string sMax;

				ModifierThemeBin bin = _theme.Bins[i];

				// Max is cast to the same type as Min, so each bin's bounds must share a type.
				if (bin.Min is TeltaTro.Data.Date)
				{
					Date dMin = (Date) bin.Min;
					Date dMax = (Date) bin.Max;
					sMin = dMin.ToString();
					sMax = dMax.ToString();
				}
				else if (bin.Min is TeltaTro.Data.Time)
				{
					Time dMin = (Time) bin.Min;
					Time dMax = (Time) bin.Max;
					sMin = dMin.ToString();
					sMax = dMax.ToString();
				}
				else if (bin.Min is System.DateTime)
				{
					System.DateTime dMin = (System.DateTime) bin.Min;
					System.DateTime dMax = (System.DateTime) bin.Max;
					sMin = dMin.ToString();
					sMax = dMax.ToString();
				}
				else
				{
					double dMin = (double) bin.Min;
					double dMax = (double) bin.Max;
					// The "N" format adds group separators and uses the current culture's decimal
					// digits.
					sMin = dMin.ToString("N");
					sMax = dMax.ToString("N");
				}

				// The share is rounded to a whole percent with Math.Round's round-half-to-even
				// default: 3 of 8 records is 37.5, which shows as 38%; with zero total records,
				// 0/0 yields NaN.
				double dPercentage = System.Math.Round((double)bin.RecordCount / (double)iRecords * 100);

				ListViewItem item = new ListViewItem(sMin);
				item.SubItems.Add(sMax);
				item.SubItems.Add(dPercentage.ToString() + "%");
				item.SubItems.Add(bin.RecordCount.ToString());

				listViewRanges.Items.Add(item);
			}

			// Clamps to the last row; this relies on at least one bin, otherwise the index would
			// be -1.
			if (listViewRanges.Items.Count <= _selectedRange)
				_selectedRange = listViewRanges.Items.Count - 1;
			// Selecting the row raises listViewRanges_SelectedIndexChanged, which refreshes the
			// custom min/max boxes when not initializing.
			listViewRanges.Items[_selectedRange].Selected = true;
		}

		private void UpdateCustomControls()
		{
			bool bEnable = (_theme.Distribution == DistributionMethod.CustomRanges);

			groupBoxCustomRanges.Visible = bEnable;
			labelCustomRangeMin.Visible = bEnable;
			labelCustomRangeMax.Visible = bEnable;
			numericTextBoxCustomRangeMin.Visible = bEnable;
			numericTextBoxCustomRangeMax.Visible = bEnable;
			numericTextBoxCustomRangeMin.Enabled = bEnable;
			numericTextBoxCustomRangeMax.Enabled = bEnable;

			// The boxes show the first selected bin, formatted the same way as its list row.
			if (bEnable && listViewRanges.SelectedIndices.Count > 0)
			{
				int index = listViewRanges.SelectedIndices[0];

				if (_theme.Bins[index].Min is TeltaTro.Data.Date)
				{
					numericTextBoxCustomRangeMin.Text = ((Date)_theme.Bins[index].Min).ToString();
					numericTextBoxCustomRangeMax.Text = ((Date)_theme.Bins[index].Max).ToString();
				}
				else if (_theme.Bins[index].Min is TeltaTro.Data.Time)
				{
					numericTextBoxCustomRangeMin.Text = ((Time)_theme.Bins[index].Min).ToString();
					numericTextBoxCustomRangeMax.Text = ((Time)_theme.Bins[index].Max).ToString();
				}
				else if (_theme.Bins[index].Min is System.DateTime)
				{
					numericTextBoxCustomRangeMin.Text = ((System.DateTime)_theme.Bins[index].Min).ToString();
					numericTextBoxCustomRangeMax.Text = ((System.DateTime)_theme.Bins[index].Max).ToString();
				}
				else
				{
					numericTextBoxCustomRangeMin.Text = ((double)_theme.Bins[index].Min).ToString("N");
					numericTextBoxCustomRangeMax.Text = ((double)_theme.Bins[index].Max).ToString("N");
				}
			}
		}

		private void UpdateQuantileControls()
		{
			bool bEnable = (_theme.Distribution == DistributionMethod.BiQuantile);

			groupBoxQuantile.Visible = bEnable;
			labelQuantile.Visible = bEnable;
			comboBoxQuantile.Visible = bEnable;
			comboBoxQuantile.Enabled = bEnable;

			// Needs a valid SelectedIndex; it copies the shown choice into the theme whenever
			// BiQuantile becomes active.
			if (bEnable)
				_theme.QuantileExpression = (string)comboBoxQuantile.Items[comboBoxQuantile.SelectedIndex];
		}

		private void EnableUpdateThemeButton(bool enable)
		{
			// The button's enabled state is also the pending-changes flag returned by
			// IsUpdateToThemeNeeded.
			buttonUpdateThemeLegend.Enabled = enable;
		}

		#region Event Handlers

		private void ModifyRangedThemeSettingsControl_Load(object sender, System.EventArgs e)
		{
		}

		private void powersOfTenNumericUpDownRoundBy_ValueChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;
			
			// Turns the exponent into the rounding step: -2 gives 0.01 and 3 gives 1000.
			_theme.RoundBy = System.Math.Pow(10, (double)powersOfTenNumericUpDownRoundBy.Value);
			EnableUpdateThemeButton(true);
		}

		private void checkBoxRoundRanges_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;
			
			// Unchecking stores 0; UpdateRoundingControls then enables the spinner according to
			// the theme's Rounding.
			_theme.RoundBy = checkBoxRoundRanges.Checked ? System.Math.Pow(10, (double)powersOfTenNumericUpDownRoundBy.Value) : 0;
			UpdateRoundingControls();
			EnableUpdateThemeButton(true);
		}

		private void numericUpDownRangeCount_ValueChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;
			
			// Only sets the count; new bins are computed when the update button calls
			// UpdateRanges(true).
			_theme.Bins.Count = (int)numericUpDownRangeCount.Value;
			EnableUpdateThemeButton(true);
		}

		private void comboBoxDistributionMethod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;

			// Mirrors the item order set in SetupDistributionMethodControls;
			// comboBoxQuantile_SelectedIndexChanged also calls this handler with null arguments to
			// refresh the dependent controls.
			if (comboBoxDistributionMethod.SelectedIndex == 5)
				_theme.Distribution = DistributionMethod.CustomRanges;
			else if (comboBoxDistributionMethod.SelectedIndex == 0)
				_theme.Distribution = DistributionMethod.EqualCount;
			else if (comboBoxDistributionMethod.SelectedIndex == 1)
				_theme.Distribution = DistributionMethod.EqualRanges;
			else if (comboBoxDistributionMethod.SelectedIndex == 2)
				_theme.Distribution = DistributionMethod.NaturalBreak;
			else if (comboBoxDistributionMethod.SelectedIndex == 3)
				_theme.Distribution = DistributionMethod.StdDev;
			else if (comboBoxDistributionMethod.SelectedIndex == 4)
				_theme.Distribution = DistributionMethod.BiQuantile;

			UpdateCustomControls();
			UpdateQuantileControls();
			EnableUpdateThemeButton(true);
		}

		private void numericTextBoxCustomRangeMin_Validated(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;

			try
			{
				// Acts only when the box passed its own validation and a row is selected; the list
				// row text stays stale until the next UpdateRanges.
				if (numericTextBoxCustomRangeMin.IsValid && listViewRanges.SelectedIndices.Count > 0)
				{
					int index = listViewRanges.SelectedIndices[0];
					// Double.Parse's default styles accept the group separators that the "N"
					// format writes into the box.
					double dVal = System.Double.Parse(numericTextBoxCustomRangeMin.Text);
					_theme.Bins[index].Min = dVal;

					EnableUpdateThemeButton(true);
				}
			}
			catch (System.FormatException exc)
			{
				// We already verify that the number was correctly formatted.
				exc.ToString();
			}
		}

		/// <summary>
		/// Supplies the localized field name that HandleControlError puts into the error text.
		/// </summary>
		private void numericTextBoxCustomRangeMin_ControlError(object sender, ControlErrorEventArgs e)
		{
            HandleControlError(sender, e, _resources.GetString("ModifyThemeDialog.RangedTheme.CustomRangeMin"));
		}

		private void numericTextBoxCustomRangeMax_Validated(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;

			try
			{
				if (numericTextBoxCustomRangeMax.IsValid && listViewRanges.SelectedIndices.Count > 0)
				{
					int index = listViewRanges.SelectedIndices[0];
					double dVal = System.Double.Parse(numericTextBoxCustomRangeMax.Text);
					_theme.Bins[index].Max = dVal;

					EnableUpdateThemeButton(true);
				}
			}
			catch (System.FormatException exc)
			{
				// We already verify that the number was correctly formatted.
				exc.ToString();
			}
		}

		private void numericTextBoxCustomRangeMax_ControlError(object sender, ControlErrorEventArgs e)
		{
			HandleControlError(sender, e, _resources.GetString("ModifyThemeDialog.RangedTheme.CustomRangeMax"));
		}

		/// <summary>
		/// Fills e.ErrorText with a localized message that names the field; error types not listed
		/// leave the text untouched.
		/// </summary>
		private void HandleControlError(object sender, ControlErrorEventArgs e, string fieldName)
		{
			switch(e.ErrorType)
			{
				case TeltaTro.Windows.Controls.ControlErrorEventArgs.ControlErrorType.InvalidNumber:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldInvalidNumericFormat"), fieldName);
					break;

				case TeltaTro.Windows.Controls.ControlErrorEventArgs.ControlErrorType.InvalidNumberZero:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldZero"), fieldName);
					break;

				case TeltaTro.Windows.Controls.ControlErrorEventArgs.ControlErrorType.InvalidNumberNotNegative:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldNonNegative"), fieldName);
					break;
				
				case TeltaTro.Windows.Controls.ControlErrorEventArgs.ControlErrorType.InvalidNumberOutOfRange:
					// The out-of-range message also shows the box's MinValue and MaxValue.
					if (sender is NumericTextBox)
					{
						NumericTextBox numericSender = (NumericTextBox)sender;
						e.ErrorText = string.Format(_resources.GetString("Dialog.FieldOutOfRange"), fieldName, numericSender.MinValue, numericSender.MaxValue);
					}
					break;

				case TeltaTro.Windows.Controls.ControlErrorEventArgs.ControlErrorType.InvalidBlank:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldRequired"), fieldName);
					break;
			}
		}

		private void groupBoxRounding_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void listViewRanges_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;
			
			// Raising the flag makes the handlers triggered while the boxes are refilled return
			// early, so they do not write back into the bins.
			_bInitializing = true;
			UpdateCustomControls();
			_bInitializing = false;
		}

		private void comboBoxQuantile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The last item is always the entry that opens ExpressionDlg.
			int iCustomExpression = comboBoxQuantile.Items.Count - 1;
			bool bSetTheme = true;
			// Set the quantile expression for the standard column names and expressions already existing in the table.
			if (comboBoxQuantile.SelectedIndex != iCustomExpression) 
				_theme.QuantileExpression = (string) comboBoxQuantile.Items[comboBoxQuantile.SelectedIndex];
			else
			{
				// The custom expression is provided by the user at the end of the combo box list.
				ExpressionDlg expressionDlg = new ExpressionDlg(_theme.Table);
				DialogResult dlgResult = expressionDlg.ShowDialog();
				if (dlgResult == DialogResult.OK)
				{
					// An empty expression confirmed with OK changes nothing, and the selection
					// stays on the last item.
					if (expressionDlg.Expression.Length > 0)
					{
						_theme.QuantileExpression = expressionDlg.Expression; 
						// Reselecting re-enters this handler with an ordinary index, and the
						// helper inserts the expression first if it is new.
						comboBoxQuantile.SelectedIndex = UpdateQuantileExpressionSelection();
					}
				}
				else if (dlgResult == DialogResult.Cancel)
				{
					// The user has cancelled the expression dialog - restore the expression on the theme.
					int indexOfPrevExpression = comboBoxQuantile.FindStringExact(_theme.QuantileExpression);
					// The handler is detached while the previous selection is restored, so
					// restoring it does not re-enter this method or reopen the dialog.
					comboBoxQuantile.SelectedIndexChanged -= new EventHandler(comboBoxQuantile_SelectedIndexChanged);
					comboBoxQuantile.SelectedIndex = indexOfPrevExpression;
					comboBoxQuantile.SelectedIndexChanged += new EventHandler(comboBoxQuantile_SelectedIndexChanged);
					bSetTheme = false;
				}

				expressionDlg.Dispose();
			}
			if (!_bInitializing && bSetTheme)
			{
				// Reuses the distribution handler to reassert the method and refresh the custom
				// and quantile controls, which also copies the quantile choice into the theme.
				comboBoxDistributionMethod_SelectedIndexChanged(null, null);
				EnableUpdateThemeButton(true);
			}
		}

		private void listViewRanges_ItemActivate(object sender, System.EventArgs e)
		{
			// With one-click activation, a single click records the row so it stays selected after
			// the list is rebuilt.
			_selectedRange = listViewRanges.SelectedIndices[0];
		}

		private void buttonUpdateThemeLegend_Click(object sender, System.EventArgs e)
		{
			// Shows a wait cursor on the parent while bins are recomputed; this requires the
			// control to have a parent.
			Cursor oldCursor = Parent.Cursor;
			Parent.Cursor = Cursors.WaitCursor;
			UpdateThemeLegend();
			Parent.Cursor = oldCursor;
		}

		#endregion
		
		#region Public Functions

		internal void ApplyControls(IRangedTheme theme)
		{
			// Passes the edited working theme to the target theme's Apply.
			theme.Apply(_theme);
		}

		internal void UpdateThemeLegend()
		{
			// Recomputes the bins, redisplays them, and clears the pending-changes flag.
			UpdateRanges(true);
			EnableUpdateThemeButton(false);
		}

		internal bool IsUpdateToThemeNeeded()
		{
			return buttonUpdateThemeLegend.Enabled;
		}

		#endregion

	}
}
