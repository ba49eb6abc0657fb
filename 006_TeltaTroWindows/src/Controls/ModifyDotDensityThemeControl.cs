/*
 * A Windows Forms control for editing a dot density theme. Setup loads the theme's value per dot,
 * dot size and dot color into a numeric text box, two radio buttons and a color panel. The change
 * handlers then write each user edit back into that same theme. The _bInitialized flag is cleared
 * while Setup fills the controls, so their change events do not write values back during loading.
 * Validation errors from the numeric box are turned into localized messages from resources shared
 * by all instances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.Windows.Controls
{
	public class ModifyDotDensityThemeControl : UserControl
	{
		#region locals
		private System.Windows.Forms.Label labelDot;
		private NumericTextBox numericTextBoxUnits;
		private System.Windows.Forms.Label labelUnits;
		private System.Windows.Forms.GroupBox groupBoxDotSize;
		private System.Windows.Forms.RadioButton radioButtonSmall;
		private System.Windows.Forms.RadioButton radioButtonLarge;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ColorPanel colorPanelDotColor;
		private DotDensityTheme _theme;
		/// <summary>
		/// Handlers change _theme only while this is true; it stays false until Setup finishes.
		/// </summary>
		private bool _bInitialized;

		/// <summary>
		/// Static and loaded on the first Setup call, so HandleControlError depends on Setup having
		/// run at least once.
		/// </summary>
		private static Resources _resources;
		#endregion

		#region Constructors / Destructors
		public ModifyDotDensityThemeControl()
			: base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ModifyDotDensityThemeControl(DotDensityTheme theme)
			: base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.Setup(theme);
		}

		public void Setup(DotDensityTheme theme)
		{
			_theme = theme;

			if (_resources == null)
				_resources = Resources.GetResources();

			_bInitialized = false;

			// set the control values
			double dblVal;
			dblVal = _theme.ValuePerDot;
			// The "N" format adds group separators and two decimals, for example 1500 becomes
			// "1,500.00" with a comma separator. double.Parse in the Validated handler accepts
			// thousands separators by default, so the text round-trips.
			this.numericTextBoxUnits.Text = dblVal.ToString("N");

			// Small is the default; any DotSize other than Large shows as Small.
			this.radioButtonSmall.Checked = true;
			this.radioButtonLarge.Checked = false;
			if (_theme.DotSize == DotDensitySize.Large)
			{
				this.radioButtonSmall.Checked = false;
				this.radioButtonLarge.Checked = true;
			}

			this.colorPanelDotColor.SelectedColor = _theme.DotColor;

			_bInitialized = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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
		#endregion

		#region Designer generates code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModifyDotDensityThemeControl));
			this.labelDot = new System.Windows.Forms.Label();
			this.numericTextBoxUnits = new NumericTextBox();
			this.labelUnits = new System.Windows.Forms.Label();
			this.groupBoxDotSize = new System.Windows.Forms.GroupBox();
			this.radioButtonLarge = new System.Windows.Forms.RadioButton();
			this.radioButtonSmall = new System.Windows.Forms.RadioButton();
			this.colorPanelDotColor = new ColorPanel();
			this.groupBoxDotSize.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelDot
			// 
			this.labelDot.AccessibleDescription = resources.GetString("labelDot.AccessibleDescription");
			this.labelDot.AccessibleName = resources.GetString("labelDot.AccessibleName");
			this.labelDot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDot.Anchor")));
			this.labelDot.AutoSize = ((bool)(resources.GetObject("labelDot.AutoSize")));
			this.labelDot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDot.Dock")));
			this.labelDot.Enabled = ((bool)(resources.GetObject("labelDot.Enabled")));
			this.labelDot.Font = ((System.Drawing.Font)(resources.GetObject("labelDot.Font")));
			this.labelDot.Image = ((System.Drawing.Image)(resources.GetObject("labelDot.Image")));
			this.labelDot.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDot.ImageAlign")));
			this.labelDot.ImageIndex = ((int)(resources.GetObject("labelDot.ImageIndex")));
			this.labelDot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDot.ImeMode")));
			this.labelDot.Location = ((System.Drawing.Point)(resources.GetObject("labelDot.Location")));
			this.labelDot.Name = "labelDot";
			this.labelDot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDot.RightToLeft")));
			this.labelDot.Size = ((System.Drawing.Size)(resources.GetObject("labelDot.Size")));
			this.labelDot.TabIndex = ((int)(resources.GetObject("labelDot.TabIndex")));
			this.labelDot.Text = resources.GetString("labelDot.Text");
			this.labelDot.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDot.TextAlign")));
			this.labelDot.Visible = ((bool)(resources.GetObject("labelDot.Visible")));
			// 
			// numericTextBoxUnits
			// 
			this.numericTextBoxUnits.AccessibleDescription = resources.GetString("numericTextBoxUnits.AccessibleDescription");
			this.numericTextBoxUnits.AccessibleName = resources.GetString("numericTextBoxUnits.AccessibleName");
			this.numericTextBoxUnits.AllowBlank = false;
			this.numericTextBoxUnits.AllowNegative = true;
			this.numericTextBoxUnits.AllowZero = true;
			this.numericTextBoxUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxUnits.Anchor")));
			this.numericTextBoxUnits.AutoSize = ((bool)(resources.GetObject("numericTextBoxUnits.AutoSize")));
			this.numericTextBoxUnits.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxUnits.BackgroundImage")));
			this.numericTextBoxUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxUnits.Dock")));
			this.numericTextBoxUnits.Enabled = ((bool)(resources.GetObject("numericTextBoxUnits.Enabled")));
			this.numericTextBoxUnits.ErrorMsg = "";
			this.numericTextBoxUnits.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxUnits.Font")));
			this.numericTextBoxUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxUnits.ImeMode")));
			this.numericTextBoxUnits.IsValid = true;
			this.numericTextBoxUnits.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxUnits.Location")));
			this.numericTextBoxUnits.MaxLength = ((int)(resources.GetObject("numericTextBoxUnits.MaxLength")));
			this.numericTextBoxUnits.MaxValue = 0;
			this.numericTextBoxUnits.MinValue = 0;
			this.numericTextBoxUnits.Multiline = ((bool)(resources.GetObject("numericTextBoxUnits.Multiline")));
			this.numericTextBoxUnits.Name = "numericTextBoxUnits";
			this.numericTextBoxUnits.PasswordChar = ((char)(resources.GetObject("numericTextBoxUnits.PasswordChar")));
			this.numericTextBoxUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxUnits.RightToLeft")));
			this.numericTextBoxUnits.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxUnits.ScrollBars")));
			this.numericTextBoxUnits.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxUnits.Size")));
			this.numericTextBoxUnits.TabIndex = ((int)(resources.GetObject("numericTextBoxUnits.TabIndex")));
			this.numericTextBoxUnits.Text = resources.GetString("numericTextBoxUnits.Text");
			this.numericTextBoxUnits.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxUnits.TextAlign")));
			this.numericTextBoxUnits.UseMinMaxRange = false;
			this.numericTextBoxUnits.Visible = ((bool)(resources.GetObject("numericTextBoxUnits.Visible")));
			this.numericTextBoxUnits.WordWrap = ((bool)(resources.GetObject("numericTextBoxUnits.WordWrap")));
			this.numericTextBoxUnits.ControlError += new TeltaTro.Windows.Controls.ControlErrorEventHandler(this.numericTextBoxUnits_ControlError);
			this.numericTextBoxUnits.Validated += new System.EventHandler(this.numericTextBoxUnits_Validated);
			// 
			// labelUnits
			// 
			this.labelUnits.AccessibleDescription = resources.GetString("labelUnits.AccessibleDescription");
			this.labelUnits.AccessibleName = resources.GetString("labelUnits.AccessibleName");
			this.labelUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUnits.Anchor")));
			this.labelUnits.AutoSize = ((bool)(resources.GetObject("labelUnits.AutoSize")));
			this.labelUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUnits.Dock")));
			this.labelUnits.Enabled = ((bool)(resources.GetObject("labelUnits.Enabled")));
			this.labelUnits.Font = ((System.Drawing.Font)(resources.GetObject("labelUnits.Font")));
			this.labelUnits.Image = ((System.Drawing.Image)(resources.GetObject("labelUnits.Image")));
			this.labelUnits.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUnits.ImageAlign")));
			this.labelUnits.ImageIndex = ((int)(resources.GetObject("labelUnits.ImageIndex")));
			this.labelUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUnits.ImeMode")));
			this.labelUnits.Location = ((System.Drawing.Point)(resources.GetObject("labelUnits.Location")));
			this.labelUnits.Name = "labelUnits";
			this.labelUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUnits.RightToLeft")));
			this.labelUnits.Size = ((System.Drawing.Size)(resources.GetObject("labelUnits.Size")));
			this.labelUnits.TabIndex = ((int)(resources.GetObject("labelUnits.TabIndex")));
			this.labelUnits.Text = resources.GetString("labelUnits.Text");
			this.labelUnits.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUnits.TextAlign")));
			this.labelUnits.Visible = ((bool)(resources.GetObject("labelUnits.Visible")));
			// 
			// groupBoxDotSize
			// 
			this.groupBoxDotSize.AccessibleDescription = resources.GetString("groupBoxDotSize.AccessibleDescription");
			this.groupBoxDotSize.AccessibleName = resources.GetString("groupBoxDotSize.AccessibleName");
			this.groupBoxDotSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDotSize.Anchor")));
			this.groupBoxDotSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDotSize.BackgroundImage")));
			this.groupBoxDotSize.Controls.Add(this.radioButtonLarge);
			this.groupBoxDotSize.Controls.Add(this.radioButtonSmall);
			this.groupBoxDotSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxDotSize.Dock")));
			this.groupBoxDotSize.Enabled = ((bool)(resources.GetObject("groupBoxDotSize.Enabled")));
			this.groupBoxDotSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxDotSize.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxDotSize.Font")));
			this.groupBoxDotSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxDotSize.ImeMode")));
			this.groupBoxDotSize.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxDotSize.Location")));
			this.groupBoxDotSize.Name = "groupBoxDotSize";
			this.groupBoxDotSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxDotSize.RightToLeft")));
			this.groupBoxDotSize.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxDotSize.Size")));
			this.groupBoxDotSize.TabIndex = ((int)(resources.GetObject("groupBoxDotSize.TabIndex")));
			this.groupBoxDotSize.TabStop = false;
			this.groupBoxDotSize.Text = resources.GetString("groupBoxDotSize.Text");
			this.groupBoxDotSize.Visible = ((bool)(resources.GetObject("groupBoxDotSize.Visible")));
			// 
			// radioButtonLarge
			// 
			this.radioButtonLarge.AccessibleDescription = resources.GetString("radioButtonLarge.AccessibleDescription");
			this.radioButtonLarge.AccessibleName = resources.GetString("radioButtonLarge.AccessibleName");
			this.radioButtonLarge.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonLarge.Anchor")));
			this.radioButtonLarge.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonLarge.Appearance")));
			this.radioButtonLarge.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonLarge.BackgroundImage")));
			this.radioButtonLarge.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLarge.CheckAlign")));
			this.radioButtonLarge.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonLarge.Dock")));
			this.radioButtonLarge.Enabled = ((bool)(resources.GetObject("radioButtonLarge.Enabled")));
			this.radioButtonLarge.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonLarge.FlatStyle")));
			this.radioButtonLarge.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonLarge.Font")));
			this.radioButtonLarge.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonLarge.Image")));
			this.radioButtonLarge.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLarge.ImageAlign")));
			this.radioButtonLarge.ImageIndex = ((int)(resources.GetObject("radioButtonLarge.ImageIndex")));
			this.radioButtonLarge.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonLarge.ImeMode")));
			this.radioButtonLarge.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonLarge.Location")));
			this.radioButtonLarge.Name = "radioButtonLarge";
			this.radioButtonLarge.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonLarge.RightToLeft")));
			this.radioButtonLarge.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonLarge.Size")));
			this.radioButtonLarge.TabIndex = ((int)(resources.GetObject("radioButtonLarge.TabIndex")));
			this.radioButtonLarge.Text = resources.GetString("radioButtonLarge.Text");
			this.radioButtonLarge.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLarge.TextAlign")));
			this.radioButtonLarge.Visible = ((bool)(resources.GetObject("radioButtonLarge.Visible")));
			this.radioButtonLarge.CheckedChanged += new System.EventHandler(this.radioButtonLarge_CheckedChanged);
			// 
			// radioButtonSmall
			// 
			this.radioButtonSmall.AccessibleDescription = resources.GetString("radioButtonSmall.AccessibleDescription");
			this.radioButtonSmall.AccessibleName = resources.GetString("radioButtonSmall.AccessibleName");
			this.radioButtonSmall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSmall.Anchor")));
			this.radioButtonSmall.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSmall.Appearance")));
			this.radioButtonSmall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSmall.BackgroundImage")));
			this.radioButtonSmall.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSmall.CheckAlign")));
			this.radioButtonSmall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSmall.Dock")));
			this.radioButtonSmall.Enabled = ((bool)(resources.GetObject("radioButtonSmall.Enabled")));
			this.radioButtonSmall.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSmall.FlatStyle")));
			this.radioButtonSmall.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSmall.Font")));
			this.radioButtonSmall.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSmall.Image")));
			this.radioButtonSmall.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSmall.ImageAlign")));
			this.radioButtonSmall.ImageIndex = ((int)(resources.GetObject("radioButtonSmall.ImageIndex")));
			this.radioButtonSmall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSmall.ImeMode")));
			this.radioButtonSmall.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSmall.Location")));
			this.radioButtonSmall.Name = "radioButtonSmall";
			this.radioButtonSmall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSmall.RightToLeft")));
			this.radioButtonSmall.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSmall.Size")));
			this.radioButtonSmall.TabIndex = ((int)(resources.GetObject("radioButtonSmall.TabIndex")));
			this.radioButtonSmall.Text = resources.GetString("radioButtonSmall.Text");
			this.radioButtonSmall.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSmall.TextAlign")));
			this.radioButtonSmall.Visible = ((bool)(resources.GetObject("radioButtonSmall.Visible")));
			this.radioButtonSmall.CheckedChanged += new System.EventHandler(this.radioButtonSmall_CheckedChanged);
			// 
			// colorPanelDotColor
			// 
			this.colorPanelDotColor.AccessibleDescription = resources.GetString("colorPanelDotColor.AccessibleDescription");
			this.colorPanelDotColor.AccessibleName = resources.GetString("colorPanelDotColor.AccessibleName");
			this.colorPanelDotColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("colorPanelDotColor.Anchor")));
			this.colorPanelDotColor.AutoScroll = ((bool)(resources.GetObject("colorPanelDotColor.AutoScroll")));
			this.colorPanelDotColor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("colorPanelDotColor.AutoScrollMargin")));
			this.colorPanelDotColor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("colorPanelDotColor.AutoScrollMinSize")));
			this.colorPanelDotColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colorPanelDotColor.BackgroundImage")));
			this.colorPanelDotColor.DisplayCustomColors = true;
			this.colorPanelDotColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("colorPanelDotColor.Dock")));
			this.colorPanelDotColor.Enabled = ((bool)(resources.GetObject("colorPanelDotColor.Enabled")));
			this.colorPanelDotColor.Font = ((System.Drawing.Font)(resources.GetObject("colorPanelDotColor.Font")));
			this.colorPanelDotColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("colorPanelDotColor.ImeMode")));
			this.colorPanelDotColor.LabelText = resources.GetString("colorPanelDotColor.LabelText");
			this.colorPanelDotColor.Location = ((System.Drawing.Point)(resources.GetObject("colorPanelDotColor.Location")));
			this.colorPanelDotColor.Name = "colorPanelDotColor";
			this.colorPanelDotColor.ReplaceSelectedColor = false;
			this.colorPanelDotColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("colorPanelDotColor.RightToLeft")));
			this.colorPanelDotColor.SelectedColor = System.Drawing.Color.Empty;
			this.colorPanelDotColor.Size = ((System.Drawing.Size)(resources.GetObject("colorPanelDotColor.Size")));
			this.colorPanelDotColor.TabIndex = ((int)(resources.GetObject("colorPanelDotColor.TabIndex")));
			this.colorPanelDotColor.Visible = ((bool)(resources.GetObject("colorPanelDotColor.Visible")));
			this.colorPanelDotColor.SelectionChanged += new System.EventHandler(this.colorPanelDotColor_SelectionChanged);
			// 
			// ModifyDotDensityThemeControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.colorPanelDotColor);
			this.Controls.Add(this.groupBoxDotSize);
			this.Controls.Add(this.labelUnits);
			this.Controls.Add(this.numericTextBoxUnits);
			this.Controls.Add(this.labelDot);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ModifyDotDensityThemeControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.ModifyDotDensityThemeControl_Load);
			this.groupBoxDotSize.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Control event handlers
		private void ModifyDotDensityThemeControl_Load(object sender, EventArgs e)
		{
		}
		#endregion

		#region Event handlers for control that changes the theme object
		private void radioButtonSmall_CheckedChanged(object sender, EventArgs e)
		{
			// Both buttons raise CheckedChanged when the selection switches, but only the newly
			// checked one writes, so each switch sets DotSize once.
			if (_bInitialized)
			{
				if (radioButtonSmall.Checked)
					_theme.DotSize = DotDensitySize.Small;
			}
		}

		private void radioButtonLarge_CheckedChanged(object sender, EventArgs e)
		{
			if (_bInitialized)
			{
				if (radioButtonLarge.Checked)
					_theme.DotSize = DotDensitySize.Large;
			}
		}

		private void colorPanelDotColor_SelectionChanged(object sender, EventArgs e)
		{
			if (_bInitialized)
			{
				_theme.DotColor = this.colorPanelDotColor.SelectedColor;
			}
		}

		internal void ApplyControls(DotDensityTheme theme)
		{
			// The edited _theme is passed as the argument to Apply on the given theme.
			theme.Apply(_theme);
		}
		#endregion

		#region NumericTextBox events
		/// <summary>
		/// Runs when focus leaves the box. ValuePerDot is updated only if the box reports valid
		/// text; a parse failure is caught and the previous value is kept.
		/// </summary>
		private void numericTextBoxUnits_Validated(object sender, EventArgs e)
		{
			if (_bInitialized)
			{
				try
				{
					if (this.numericTextBoxUnits.IsValid)
					{
						double dblVal = double.Parse(this.numericTextBoxUnits.Text);

						_theme.ValuePerDot = dblVal;
					}
				}
				catch (FormatException)
				{
				}
			}
		}
		#endregion

		#region private methods
		private void HandleControlError(object sender, ControlErrorEventArgs e, string fieldName)
		{
			// The field name fills the first placeholder of each message; OutofRange also supplies
			// the box's MinValue and MaxValue. For unlisted error types, or an OutofRange sender
			// that is not a NumericTextBox, ErrorText is left unchanged.
			switch (e.ErrorType)
			{
				case ControlErrorEventArgs.ControlErrorType.NotNumeric:
					e.ErrorText = String.Format(_resources.GetString("Dialog.FieldInvalidNumericFormat"), fieldName);
					break;	
				case ControlErrorEventArgs.ControlErrorType.Negative:
					e.ErrorText = String.Format(_resources.GetString("Dialog.FieldNonNegative"), fieldName);
					break;
				case ControlErrorEventArgs.ControlErrorType.OutofRange:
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


		private void numericTextBoxUnits_ControlError(object sender, ControlErrorEventArgs e)
		{
			// The localized field name is read from resources on every error.
			HandleControlError(sender, e, _resources.GetString("ModifyThemeDialog.DotDensity.ValuePerDotFieldName"));
		}
		#endregion
	}
}
