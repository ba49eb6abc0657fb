/*
 * A Windows Forms control that edits a graduated symbol theme: Setup loads the theme's graduation
 * method, data value, negative-symbol flag and both symbol styles into child controls. Event
 * handlers then write each user change straight back into the theme object held in _theme, not
 * into a copy made here. ApplyControls copies that edited theme onto a target theme and rebuilds
 * the target's parent. Setup must run before any handler fires, since every handler reads _theme
 * and the error text needs _resources.
 */
namespace TeltaTro.Windows.Controls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using TeltaTro.Mapping;
	using TeltaTro.Mapping.Thematics;
	using TeltaTro.L10N;


	/// <summary>
	/// Summary description for ModifyGradSymbolThemeControl.
	/// </summary>
	public class ModifyGradSymbolThemeControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelPositiveSymbol;

		private System.Windows.Forms.Label labelAtValue;
		private TeltaTro.Windows.Controls.NumericTextBox numericTextBoxValue;

		private System.Windows.Forms.GroupBox groupBoxNegative;
		private System.Windows.Forms.CheckBox checkBoxShowNegativeSymbol;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private StyleSampleBitmapButton styleSampleBitmapButtonPositiveSymbol;
		private StyleSampleBitmapButton styleSampleBitmapButtonNegativeSymbol;
		private TeltaTro.Windows.Controls.GraduationMethodControl graduationMethodControl;


		/// <summary>
		/// The same object passed to Setup; every handler modifies it directly.
		/// </summary>
		private GraduatedSymbolTheme	_theme;
		/// <summary>
		/// False while Setup fills the controls, so the CheckedChanged and Validated events that
		/// filling may raise do not write back into the theme.
		/// </summary>
		private bool				_bInitialized;

		/// <summary>
		/// Shared by all instances and loaded on the first Setup call; HandleControlError needs it.
		/// </summary>
		private static TeltaTro.Windows.Resources _resources;

		public ModifyGradSymbolThemeControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ModifyGradSymbolThemeControl(GraduatedSymbolTheme theme)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			Setup(theme);
		}

		public void Setup(GraduatedSymbolTheme theme)
		{
			_theme = theme;

			if (_resources == null)
				_resources = TeltaTro.Windows.Resources.GetResources();

			// Cleared before the controls are filled and set true only after the last one, so
			// change events raised in between are ignored.
			_bInitialized = false;

            // Each Setup call adds another subscription, so calling Setup twice on one instance
            // runs the handler twice per change.
            graduationMethodControl.GraduationMethodChanged += new EventHandler(GradMethodControl_GradMethodChanged);
            graduationMethodControl.Setup(_theme.GraduateSizeBy);

			double d = _theme.DataValueAtSize;
			// The "N" format uses the current culture, e.g. 1234.5 becomes "1,234.50" in en-US;
			// double.Parse in the Validated handler accepts thousands separators in that same
			// culture.
			numericTextBoxValue.Text = d.ToString("N");

			checkBoxShowNegativeSymbol.Checked	=	_theme.ShowNegativeSymbol;
			styleSampleBitmapButtonPositiveSymbol.SymbolStyle	= _theme.PositiveSymbol;
			styleSampleBitmapButtonNegativeSymbol.SymbolStyle	= _theme.NegativeSymbol;

			_bInitialized	=	true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) ) 
			{
				components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModifyGradSymbolThemeControl));
			this.labelPositiveSymbol = new System.Windows.Forms.Label();
			this.labelAtValue = new System.Windows.Forms.Label();
			this.numericTextBoxValue = new TeltaTro.Windows.Controls.NumericTextBox();
			this.groupBoxNegative = new System.Windows.Forms.GroupBox();
			this.styleSampleBitmapButtonNegativeSymbol = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.checkBoxShowNegativeSymbol = new System.Windows.Forms.CheckBox();
			this.styleSampleBitmapButtonPositiveSymbol = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.graduationMethodControl = new TeltaTro.Windows.Controls.GraduationMethodControl();
			this.groupBoxNegative.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonNegativeSymbol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonPositiveSymbol)).BeginInit();
			this.SuspendLayout();
			// 
			// labelPositiveSymbol
			// 
			this.labelPositiveSymbol.AccessibleDescription = resources.GetString("labelPositiveSymbol.AccessibleDescription");
			this.labelPositiveSymbol.AccessibleName = resources.GetString("labelPositiveSymbol.AccessibleName");
			this.labelPositiveSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPositiveSymbol.Anchor")));
			this.labelPositiveSymbol.AutoSize = ((bool)(resources.GetObject("labelPositiveSymbol.AutoSize")));
			this.labelPositiveSymbol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPositiveSymbol.Dock")));
			this.labelPositiveSymbol.Enabled = ((bool)(resources.GetObject("labelPositiveSymbol.Enabled")));
			this.labelPositiveSymbol.Font = ((System.Drawing.Font)(resources.GetObject("labelPositiveSymbol.Font")));
			this.labelPositiveSymbol.Image = ((System.Drawing.Image)(resources.GetObject("labelPositiveSymbol.Image")));
			this.labelPositiveSymbol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPositiveSymbol.ImageAlign")));
			this.labelPositiveSymbol.ImageIndex = ((int)(resources.GetObject("labelPositiveSymbol.ImageIndex")));
			this.labelPositiveSymbol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPositiveSymbol.ImeMode")));
			this.labelPositiveSymbol.Location = ((System.Drawing.Point)(resources.GetObject("labelPositiveSymbol.Location")));
			this.labelPositiveSymbol.Name = "labelPositiveSymbol";
			this.labelPositiveSymbol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPositiveSymbol.RightToLeft")));
			this.labelPositiveSymbol.Size = ((System.Drawing.Size)(resources.GetObject("labelPositiveSymbol.Size")));
			this.labelPositiveSymbol.TabIndex = ((int)(resources.GetObject("labelPositiveSymbol.TabIndex")));
			this.labelPositiveSymbol.Text = resources.GetString("labelPositiveSymbol.Text");
			this.labelPositiveSymbol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPositiveSymbol.TextAlign")));
			this.labelPositiveSymbol.Visible = ((bool)(resources.GetObject("labelPositiveSymbol.Visible")));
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
			// numericTextBoxValue
			// 
			this.numericTextBoxValue.AccessibleDescription = resources.GetString("numericTextBoxValue.AccessibleDescription");
			this.numericTextBoxValue.AccessibleName = resources.GetString("numericTextBoxValue.AccessibleName");
			this.numericTextBoxValue.AllowBlank = false;
			this.numericTextBoxValue.AllowNegative = false;
			this.numericTextBoxValue.AllowZero = false;
			this.numericTextBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxValue.Anchor")));
			this.numericTextBoxValue.AutoSize = ((bool)(resources.GetObject("numericTextBoxValue.AutoSize")));
			this.numericTextBoxValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxValue.BackgroundImage")));
			this.numericTextBoxValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxValue.Dock")));
			this.numericTextBoxValue.Enabled = ((bool)(resources.GetObject("numericTextBoxValue.Enabled")));
			this.numericTextBoxValue.ErrorMsg = "";
			this.numericTextBoxValue.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxValue.Font")));
			this.numericTextBoxValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxValue.ImeMode")));
			this.numericTextBoxValue.IsValid = true;
			this.numericTextBoxValue.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxValue.Location")));
			this.numericTextBoxValue.MaxLength = ((int)(resources.GetObject("numericTextBoxValue.MaxLength")));
			this.numericTextBoxValue.MaxValue = 0;
			this.numericTextBoxValue.MinValue = 0;
			this.numericTextBoxValue.Multiline = ((bool)(resources.GetObject("numericTextBoxValue.Multiline")));
			this.numericTextBoxValue.Name = "numericTextBoxValue";
			this.numericTextBoxValue.PasswordChar = ((char)(resources.GetObject("numericTextBoxValue.PasswordChar")));
			this.numericTextBoxValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxValue.RightToLeft")));
			this.numericTextBoxValue.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxValue.ScrollBars")));
			this.numericTextBoxValue.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxValue.Size")));
			this.numericTextBoxValue.TabIndex = ((int)(resources.GetObject("numericTextBoxValue.TabIndex")));
			this.numericTextBoxValue.Text = resources.GetString("numericTextBoxValue.Text");
			this.numericTextBoxValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxValue.TextAlign")));
			this.numericTextBoxValue.UseMinMaxRange = false;
			this.numericTextBoxValue.Visible = ((bool)(resources.GetObject("numericTextBoxValue.Visible")));
			this.numericTextBoxValue.WordWrap = ((bool)(resources.GetObject("numericTextBoxValue.WordWrap")));
			this.numericTextBoxValue.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxValue_ControlError);
			this.numericTextBoxValue.Validated += new System.EventHandler(this.numericTextBoxValue_Validated);
			// 
			// groupBoxNegative
			// 
			this.groupBoxNegative.AccessibleDescription = resources.GetString("groupBoxNegative.AccessibleDescription");
			this.groupBoxNegative.AccessibleName = resources.GetString("groupBoxNegative.AccessibleName");
			this.groupBoxNegative.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxNegative.Anchor")));
			this.groupBoxNegative.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxNegative.BackgroundImage")));
			this.groupBoxNegative.Controls.Add(this.styleSampleBitmapButtonNegativeSymbol);
			this.groupBoxNegative.Controls.Add(this.checkBoxShowNegativeSymbol);
			this.groupBoxNegative.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxNegative.Dock")));
			this.groupBoxNegative.Enabled = ((bool)(resources.GetObject("groupBoxNegative.Enabled")));
			this.groupBoxNegative.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxNegative.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxNegative.Font")));
			this.groupBoxNegative.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxNegative.ImeMode")));
			this.groupBoxNegative.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxNegative.Location")));
			this.groupBoxNegative.Name = "groupBoxNegative";
			this.groupBoxNegative.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxNegative.RightToLeft")));
			this.groupBoxNegative.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxNegative.Size")));
			this.groupBoxNegative.TabIndex = ((int)(resources.GetObject("groupBoxNegative.TabIndex")));
			this.groupBoxNegative.TabStop = false;
			this.groupBoxNegative.Text = resources.GetString("groupBoxNegative.Text");
			this.groupBoxNegative.Visible = ((bool)(resources.GetObject("groupBoxNegative.Visible")));
			// 
			// styleSampleBitmapButtonNegativeSymbol
			// 
			this.styleSampleBitmapButtonNegativeSymbol.AccessibleDescription = resources.GetString("styleSampleBitmapButtonNegativeSymbol.AccessibleDescription");
			this.styleSampleBitmapButtonNegativeSymbol.AccessibleName = resources.GetString("styleSampleBitmapButtonNegativeSymbol.AccessibleName");
			this.styleSampleBitmapButtonNegativeSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.Anchor")));
			this.styleSampleBitmapButtonNegativeSymbol.AutoScroll = ((bool)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.AutoScroll")));
			this.styleSampleBitmapButtonNegativeSymbol.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.AutoScrollMargin")));
			this.styleSampleBitmapButtonNegativeSymbol.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.AutoScrollMinSize")));
			this.styleSampleBitmapButtonNegativeSymbol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.BackgroundImage")));
			this.styleSampleBitmapButtonNegativeSymbol.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.Normal;
			this.styleSampleBitmapButtonNegativeSymbol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.Dock")));
			this.styleSampleBitmapButtonNegativeSymbol.Enabled = ((bool)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.Enabled")));
			this.styleSampleBitmapButtonNegativeSymbol.Font = ((System.Drawing.Font)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.Font")));
			this.styleSampleBitmapButtonNegativeSymbol.Image = null;
			this.styleSampleBitmapButtonNegativeSymbol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.ImeMode")));
			this.styleSampleBitmapButtonNegativeSymbol.Location = ((System.Drawing.Point)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.Location")));
			this.styleSampleBitmapButtonNegativeSymbol.Name = "styleSampleBitmapButtonNegativeSymbol";
			this.styleSampleBitmapButtonNegativeSymbol.PaintFocusRectangle = true;
			this.styleSampleBitmapButtonNegativeSymbol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.RightToLeft")));
			this.styleSampleBitmapButtonNegativeSymbol.Size = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.Size")));
			this.styleSampleBitmapButtonNegativeSymbol.TabIndex = ((int)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.TabIndex")));
			this.styleSampleBitmapButtonNegativeSymbol.Toggled = false;
			this.styleSampleBitmapButtonNegativeSymbol.Visible = ((bool)(resources.GetObject("styleSampleBitmapButtonNegativeSymbol.Visible")));
			this.styleSampleBitmapButtonNegativeSymbol.Click += new System.EventHandler(this.styleSampleBitmapButtonNegativeSymbol_Clicked);
			// 
			// checkBoxShowNegativeSymbol
			// 
			this.checkBoxShowNegativeSymbol.AccessibleDescription = resources.GetString("checkBoxShowNegativeSymbol.AccessibleDescription");
			this.checkBoxShowNegativeSymbol.AccessibleName = resources.GetString("checkBoxShowNegativeSymbol.AccessibleName");
			this.checkBoxShowNegativeSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxShowNegativeSymbol.Anchor")));
			this.checkBoxShowNegativeSymbol.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxShowNegativeSymbol.Appearance")));
			this.checkBoxShowNegativeSymbol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxShowNegativeSymbol.BackgroundImage")));
			this.checkBoxShowNegativeSymbol.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxShowNegativeSymbol.CheckAlign")));
			this.checkBoxShowNegativeSymbol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxShowNegativeSymbol.Dock")));
			this.checkBoxShowNegativeSymbol.Enabled = ((bool)(resources.GetObject("checkBoxShowNegativeSymbol.Enabled")));
			this.checkBoxShowNegativeSymbol.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxShowNegativeSymbol.FlatStyle")));
			this.checkBoxShowNegativeSymbol.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxShowNegativeSymbol.Font")));
			this.checkBoxShowNegativeSymbol.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxShowNegativeSymbol.Image")));
			this.checkBoxShowNegativeSymbol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxShowNegativeSymbol.ImageAlign")));
			this.checkBoxShowNegativeSymbol.ImageIndex = ((int)(resources.GetObject("checkBoxShowNegativeSymbol.ImageIndex")));
			this.checkBoxShowNegativeSymbol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxShowNegativeSymbol.ImeMode")));
			this.checkBoxShowNegativeSymbol.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxShowNegativeSymbol.Location")));
			this.checkBoxShowNegativeSymbol.Name = "checkBoxShowNegativeSymbol";
			this.checkBoxShowNegativeSymbol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxShowNegativeSymbol.RightToLeft")));
			this.checkBoxShowNegativeSymbol.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxShowNegativeSymbol.Size")));
			this.checkBoxShowNegativeSymbol.TabIndex = ((int)(resources.GetObject("checkBoxShowNegativeSymbol.TabIndex")));
			this.checkBoxShowNegativeSymbol.Text = resources.GetString("checkBoxShowNegativeSymbol.Text");
			this.checkBoxShowNegativeSymbol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxShowNegativeSymbol.TextAlign")));
			this.checkBoxShowNegativeSymbol.Visible = ((bool)(resources.GetObject("checkBoxShowNegativeSymbol.Visible")));
			this.checkBoxShowNegativeSymbol.CheckedChanged += new System.EventHandler(this.checkBoxShowNegativeSymbol_CheckedChanged);
			// 
			// styleSampleBitmapButtonPositiveSymbol
			// 
			this.styleSampleBitmapButtonPositiveSymbol.AccessibleDescription = resources.GetString("styleSampleBitmapButtonPositiveSymbol.AccessibleDescription");
			this.styleSampleBitmapButtonPositiveSymbol.AccessibleName = resources.GetString("styleSampleBitmapButtonPositiveSymbol.AccessibleName");
			this.styleSampleBitmapButtonPositiveSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.Anchor")));
			this.styleSampleBitmapButtonPositiveSymbol.AutoScroll = ((bool)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.AutoScroll")));
			this.styleSampleBitmapButtonPositiveSymbol.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.AutoScrollMargin")));
			this.styleSampleBitmapButtonPositiveSymbol.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.AutoScrollMinSize")));
			this.styleSampleBitmapButtonPositiveSymbol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.BackgroundImage")));
			this.styleSampleBitmapButtonPositiveSymbol.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.Normal;
			this.styleSampleBitmapButtonPositiveSymbol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.Dock")));
			this.styleSampleBitmapButtonPositiveSymbol.Enabled = ((bool)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.Enabled")));
			this.styleSampleBitmapButtonPositiveSymbol.Font = ((System.Drawing.Font)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.Font")));
			this.styleSampleBitmapButtonPositiveSymbol.Image = null;
			this.styleSampleBitmapButtonPositiveSymbol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.ImeMode")));
			this.styleSampleBitmapButtonPositiveSymbol.Location = ((System.Drawing.Point)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.Location")));
			this.styleSampleBitmapButtonPositiveSymbol.Name = "styleSampleBitmapButtonPositiveSymbol";
			this.styleSampleBitmapButtonPositiveSymbol.PaintFocusRectangle = true;
			this.styleSampleBitmapButtonPositiveSymbol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.RightToLeft")));
			this.styleSampleBitmapButtonPositiveSymbol.Size = ((System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.Size")));
			this.styleSampleBitmapButtonPositiveSymbol.TabIndex = ((int)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.TabIndex")));
			this.styleSampleBitmapButtonPositiveSymbol.Toggled = false;
			this.styleSampleBitmapButtonPositiveSymbol.Visible = ((bool)(resources.GetObject("styleSampleBitmapButtonPositiveSymbol.Visible")));
			this.styleSampleBitmapButtonPositiveSymbol.Click += new System.EventHandler(this.styleSampleBitmapButtonPositiveSymbol_Clicked);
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
			// ModifyGradSymbolThemeControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.graduationMethodControl);
			this.Controls.Add(this.styleSampleBitmapButtonPositiveSymbol);
			this.Controls.Add(this.groupBoxNegative);
			this.Controls.Add(this.numericTextBoxValue);
			this.Controls.Add(this.labelAtValue);
			this.Controls.Add(this.labelPositiveSymbol);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ModifyGradSymbolThemeControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.ModifyGradSymbolThemeControl_Load);
			this.groupBoxNegative.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonNegativeSymbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonPositiveSymbol)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ModifyGradSymbolThemeControl_Load(object sender, System.EventArgs e)
		{

		}

		private void checkBoxShowNegativeSymbol_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!_bInitialized)
				return;

			_theme.ShowNegativeSymbol = checkBoxShowNegativeSymbol.Checked;
		}

		/// <summary>
		/// Opens a symbol dialog seeded with the current positive symbol; on any result other than
		/// OK, neither the theme nor the button preview changes.
		/// </summary>
		private void styleSampleBitmapButtonPositiveSymbol_Clicked(object sender, System.EventArgs e)
		{
			Dialogs.SymbolStyleDlg		styleDlg	= new Dialogs.SymbolStyleDlg();

			styleDlg.SymbolStyle = _theme.PositiveSymbol;

			if (styleDlg.ShowDialog() == DialogResult.OK)
			{
				_theme.PositiveSymbol =  styleDlg.SymbolStyle;

				styleSampleBitmapButtonPositiveSymbol.SymbolStyle = _theme.PositiveSymbol;

				styleDlg.Dispose();
			}
		}

		private void styleSampleBitmapButtonNegativeSymbol_Clicked(object sender, System.EventArgs e)
		{
			Dialogs.SymbolStyleDlg		styleDlg	= new Dialogs.SymbolStyleDlg();

			styleDlg.SymbolStyle = _theme.NegativeSymbol;

			if (styleDlg.ShowDialog() == DialogResult.OK)
			{
				_theme.NegativeSymbol =  styleDlg.SymbolStyle;

				styleSampleBitmapButtonNegativeSymbol.SymbolStyle = _theme.NegativeSymbol;

				styleDlg.Dispose();
			}
		}

        /// <summary>
        /// This handler has no _bInitialized check, so it writes to the theme whenever the
        /// graduation control raises its event.
        /// </summary>
        private void GradMethodControl_GradMethodChanged(object sender, EventArgs e)
        {
            _theme.GraduateSizeBy = graduationMethodControl.GraduationMethod;
        }

		/// <summary>
		/// Apply copies the edited _theme onto the given theme; a parent, when present, is then
		/// rebuilt.
		/// </summary>
		internal void ApplyControls(TeltaTro.Mapping.Thematics.GraduatedSymbolTheme theme)
		{
			theme.Apply(_theme);

			if (theme.Parent != null)
				theme.Parent.RebuildTheme();
		}

		private void numericTextBoxValue_ControlError(object sender, TeltaTro.Windows.Controls.ControlErrorEventArgs e)
		{
			HandleControlError(sender, e, _resources.GetString("ModifyThemeDialog.GraduatedSymbol.ValueFieldName"));
		}

		private void numericTextBoxValue_Validated(object sender, System.EventArgs e)
		{
			if (!_bInitialized)
				return;
			try
			{
				// The designer setup has the box reject blank, negative and zero input, so only
				// input that passed those checks reaches the theme.
				if (numericTextBoxValue.IsValid)
				{
					double	d	= double.Parse(numericTextBoxValue.Text);
					_theme.DataValueAtSize = d;
				}
			}
			catch (System.FormatException fe)
			{
				// On a FormatException, DataValueAtSize keeps its previous value.
				fe.ToString();
			}
		}

		/// <summary>
		/// Sets e.ErrorText from a localized format string with the field name as its first
		/// argument. Error types not listed here leave ErrorText unchanged.
		/// </summary>
		private void HandleControlError(object sender, TeltaTro.Windows.Controls.ControlErrorEventArgs e, string fieldName)
		{
			switch (e.ErrorType)
			{
				case ControlErrorEventArgs.ControlErrorType.ConversionError:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldInvalidNumericFormat"),fieldName);
					break;

				case ControlErrorEventArgs.ControlErrorType.Negative:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldNonNegative"),fieldName);
					break;

				case ControlErrorEventArgs.ControlErrorType.OutOfRange:
					// The minimum and maximum fill the second and third format arguments; a sender
					// that is not a NumericTextBox gets no text.
					if (sender is NumericTextBox)
					{
						NumericTextBox range = (NumericTextBox) sender;
						e.ErrorText = string.Format(_resources.GetString("Dialog.FieldOutOfRange"), fieldName, range.MinValue, range.MaxValue);
					}
					break;

				case ControlErrorEventArgs.ControlErrorType.Required:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldRequired"),fieldName);
					break;

				case ControlErrorEventArgs.ControlErrorType.Zero:
					e.ErrorText = string.Format(_resources.GetString("Dialog.FieldZero"),fieldName);
					break;
			}
		}
	}
}
