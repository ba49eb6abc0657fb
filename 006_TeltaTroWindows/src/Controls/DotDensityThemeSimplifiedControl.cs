/*
 * Shows a dot density theme's dot color, dot size and expression, and writes color and size edits
 * straight back to that theme. Setup binds the theme and fills the controls. The color button,
 * size radio buttons and advanced-options button then all edit the same bound theme. Each direct
 * edit invalidates the owning feature layer so the map redraws. The expression box is read-only
 * here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A control for editing the Dot Density Theme.
	/// </summary>
	public class DotDensityThemeSimplifiedControl : PropertiesUserControl
	{
		private System.Windows.Forms.Button buttonThematicOptions;
		private System.ComponentModel.IContainer components;
		private ColorDialog _colorDialog;
		private System.Windows.Forms.Button buttonDotColor;
		private System.Windows.Forms.Panel panelDotColor;
		private System.Windows.Forms.Label labelDotSize;
		private System.Windows.Forms.RadioButton radioButtonLarge;
		private System.Windows.Forms.RadioButton radioButtonSmall;
		private System.Windows.Forms.Label labelDotColor;
		private DotDensityTheme _theme;
		private System.Windows.Forms.Label labelDotDensityExpression;
		private System.Windows.Forms.TextBox textExpression;
		/// <summary>
		/// Cleared while theme values are copied into the radio buttons. Setting Checked raises
		/// CheckedChanged, and without this flag that would write the same size back and invalidate
		/// the layer needlessly.
		/// </summary>
		private bool _bApplyChanges = true;
		private bool _bShowButton = true;

		/// <summary>
		/// Constructs a new DotDensityThemeSimplifiedControl.
		/// </summary>
		public DotDensityThemeSimplifiedControl()
		{
			InitializeComponent();
            this.Category = PropertiesCategory.Advanced;
		}

		/// <summary>
		/// Disposes this control
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Set to true to display the advanced style editor button
		/// </summary>
		public bool ShowThematicButton
		{
			get
			{
				return _bShowButton;
			}
			set
			{
				_bShowButton = value;
				// Takes effect immediately, overriding the visibility loaded from resources in
				// InitializeComponent.
				buttonThematicOptions.Visible = _bShowButton;
			}
		}
		/// <summary>
		/// Setup is called to set up the control. The argument obj should be the object to edit.
		/// </summary>
		/// <param name="obj"></param>
		public override void Setup(object obj)
		{
			//Called When the _theme is passed to us
			if(obj != null && obj is DotDensityTheme )
			{
				_theme = (DotDensityTheme)obj;
				// Suppresses the radio handlers while the screen is filled from the theme;
				// restored to true before returning.
				_bApplyChanges = false;
				// Set Info On Screen
				panelDotColor.BackColor = _theme.DotColor;
				textExpression.Text = _theme.Expression;
				if(_theme.DotSize == DotDensitySize.Small)
					radioButtonSmall.Checked = true;
				else
					radioButtonLarge.Checked = true;
				_bApplyChanges = true;
				return;
			}
			
			// A null or non-theme argument unbinds the control, so every handler's null check
			// turns it into a no-op; the controls keep their previous values.
			_theme =null;
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DotDensityThemeSimplifiedControl));
			this.buttonThematicOptions = new System.Windows.Forms.Button();
			this.buttonDotColor = new System.Windows.Forms.Button();
			this.panelDotColor = new System.Windows.Forms.Panel();
			this.labelDotSize = new System.Windows.Forms.Label();
			this.radioButtonLarge = new System.Windows.Forms.RadioButton();
			this.radioButtonSmall = new System.Windows.Forms.RadioButton();
			this.labelDotColor = new System.Windows.Forms.Label();
			this.labelDotDensityExpression = new System.Windows.Forms.Label();
			this.textExpression = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// buttonThematicOptions
			// 
			this.buttonThematicOptions.AccessibleDescription = resources.GetString("buttonThematicOptions.AccessibleDescription");
			this.buttonThematicOptions.AccessibleName = resources.GetString("buttonThematicOptions.AccessibleName");
			this.buttonThematicOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonThematicOptions.Anchor")));
			this.buttonThematicOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonThematicOptions.BackgroundImage")));
			this.buttonThematicOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonThematicOptions.Dock")));
			this.buttonThematicOptions.Enabled = ((bool)(resources.GetObject("buttonThematicOptions.Enabled")));
			this.buttonThematicOptions.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonThematicOptions.FlatStyle")));
			this.buttonThematicOptions.Font = ((System.Drawing.Font)(resources.GetObject("buttonThematicOptions.Font")));
			this.buttonThematicOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonThematicOptions.Image")));
			this.buttonThematicOptions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonThematicOptions.ImageAlign")));
			this.buttonThematicOptions.ImageIndex = ((int)(resources.GetObject("buttonThematicOptions.ImageIndex")));
			this.buttonThematicOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonThematicOptions.ImeMode")));
			this.buttonThematicOptions.Location = ((System.Drawing.Point)(resources.GetObject("buttonThematicOptions.Location")));
			this.buttonThematicOptions.Name = "buttonThematicOptions";
			this.buttonThematicOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonThematicOptions.RightToLeft")));
			this.buttonThematicOptions.Size = ((System.Drawing.Size)(resources.GetObject("buttonThematicOptions.Size")));
			this.buttonThematicOptions.TabIndex = ((int)(resources.GetObject("buttonThematicOptions.TabIndex")));
			this.buttonThematicOptions.Text = resources.GetString("buttonThematicOptions.Text");
			this.buttonThematicOptions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonThematicOptions.TextAlign")));
			this.buttonThematicOptions.Visible = ((bool)(resources.GetObject("buttonThematicOptions.Visible")));
			this.buttonThematicOptions.Click += new System.EventHandler(this.buttonThematicOptions_Click);
			// 
			// buttonDotColor
			// 
			this.buttonDotColor.AccessibleDescription = resources.GetString("buttonDotColor.AccessibleDescription");
			this.buttonDotColor.AccessibleName = resources.GetString("buttonDotColor.AccessibleName");
			this.buttonDotColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonDotColor.Anchor")));
			this.buttonDotColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDotColor.BackgroundImage")));
			this.buttonDotColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonDotColor.Dock")));
			this.buttonDotColor.Enabled = ((bool)(resources.GetObject("buttonDotColor.Enabled")));
			this.buttonDotColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonDotColor.FlatStyle")));
			this.buttonDotColor.Font = ((System.Drawing.Font)(resources.GetObject("buttonDotColor.Font")));
			this.buttonDotColor.Image = ((System.Drawing.Image)(resources.GetObject("buttonDotColor.Image")));
			this.buttonDotColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDotColor.ImageAlign")));
			this.buttonDotColor.ImageIndex = ((int)(resources.GetObject("buttonDotColor.ImageIndex")));
			this.buttonDotColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonDotColor.ImeMode")));
			this.buttonDotColor.Location = ((System.Drawing.Point)(resources.GetObject("buttonDotColor.Location")));
			this.buttonDotColor.Name = "buttonDotColor";
			this.buttonDotColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonDotColor.RightToLeft")));
			this.buttonDotColor.Size = ((System.Drawing.Size)(resources.GetObject("buttonDotColor.Size")));
			this.buttonDotColor.TabIndex = ((int)(resources.GetObject("buttonDotColor.TabIndex")));
			this.buttonDotColor.Text = resources.GetString("buttonDotColor.Text");
			this.buttonDotColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDotColor.TextAlign")));
			this.buttonDotColor.Visible = ((bool)(resources.GetObject("buttonDotColor.Visible")));
			this.buttonDotColor.Click += new System.EventHandler(this.buttonDotColor_Click);
			// 
			// panelDotColor
			// 
			this.panelDotColor.AccessibleDescription = resources.GetString("panelDotColor.AccessibleDescription");
			this.panelDotColor.AccessibleName = resources.GetString("panelDotColor.AccessibleName");
			this.panelDotColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelDotColor.Anchor")));
			this.panelDotColor.AutoScroll = ((bool)(resources.GetObject("panelDotColor.AutoScroll")));
			this.panelDotColor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelDotColor.AutoScrollMargin")));
			this.panelDotColor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelDotColor.AutoScrollMinSize")));
			this.panelDotColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDotColor.BackgroundImage")));
			this.panelDotColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelDotColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelDotColor.Dock")));
			this.panelDotColor.Enabled = ((bool)(resources.GetObject("panelDotColor.Enabled")));
			this.panelDotColor.Font = ((System.Drawing.Font)(resources.GetObject("panelDotColor.Font")));
			this.panelDotColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelDotColor.ImeMode")));
			this.panelDotColor.Location = ((System.Drawing.Point)(resources.GetObject("panelDotColor.Location")));
			this.panelDotColor.Name = "panelDotColor";
			this.panelDotColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelDotColor.RightToLeft")));
			this.panelDotColor.Size = ((System.Drawing.Size)(resources.GetObject("panelDotColor.Size")));
			this.panelDotColor.TabIndex = ((int)(resources.GetObject("panelDotColor.TabIndex")));
			this.panelDotColor.Text = resources.GetString("panelDotColor.Text");
			this.panelDotColor.Visible = ((bool)(resources.GetObject("panelDotColor.Visible")));
			// 
			// labelDotSize
			// 
			this.labelDotSize.AccessibleDescription = resources.GetString("labelDotSize.AccessibleDescription");
			this.labelDotSize.AccessibleName = resources.GetString("labelDotSize.AccessibleName");
			this.labelDotSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDotSize.Anchor")));
			this.labelDotSize.AutoSize = ((bool)(resources.GetObject("labelDotSize.AutoSize")));
			this.labelDotSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDotSize.Dock")));
			this.labelDotSize.Enabled = ((bool)(resources.GetObject("labelDotSize.Enabled")));
			this.labelDotSize.Font = ((System.Drawing.Font)(resources.GetObject("labelDotSize.Font")));
			this.labelDotSize.Image = ((System.Drawing.Image)(resources.GetObject("labelDotSize.Image")));
			this.labelDotSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDotSize.ImageAlign")));
			this.labelDotSize.ImageIndex = ((int)(resources.GetObject("labelDotSize.ImageIndex")));
			this.labelDotSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDotSize.ImeMode")));
			this.labelDotSize.Location = ((System.Drawing.Point)(resources.GetObject("labelDotSize.Location")));
			this.labelDotSize.Name = "labelDotSize";
			this.labelDotSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDotSize.RightToLeft")));
			this.labelDotSize.Size = ((System.Drawing.Size)(resources.GetObject("labelDotSize.Size")));
			this.labelDotSize.TabIndex = ((int)(resources.GetObject("labelDotSize.TabIndex")));
			this.labelDotSize.Text = resources.GetString("labelDotSize.Text");
			this.labelDotSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDotSize.TextAlign")));
			this.labelDotSize.Visible = ((bool)(resources.GetObject("labelDotSize.Visible")));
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
			// labelDotColor
			// 
			this.labelDotColor.AccessibleDescription = resources.GetString("labelDotColor.AccessibleDescription");
			this.labelDotColor.AccessibleName = resources.GetString("labelDotColor.AccessibleName");
			this.labelDotColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDotColor.Anchor")));
			this.labelDotColor.AutoSize = ((bool)(resources.GetObject("labelDotColor.AutoSize")));
			this.labelDotColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDotColor.Dock")));
			this.labelDotColor.Enabled = ((bool)(resources.GetObject("labelDotColor.Enabled")));
			this.labelDotColor.Font = ((System.Drawing.Font)(resources.GetObject("labelDotColor.Font")));
			this.labelDotColor.Image = ((System.Drawing.Image)(resources.GetObject("labelDotColor.Image")));
			this.labelDotColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDotColor.ImageAlign")));
			this.labelDotColor.ImageIndex = ((int)(resources.GetObject("labelDotColor.ImageIndex")));
			this.labelDotColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDotColor.ImeMode")));
			this.labelDotColor.Location = ((System.Drawing.Point)(resources.GetObject("labelDotColor.Location")));
			this.labelDotColor.Name = "labelDotColor";
			this.labelDotColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDotColor.RightToLeft")));
			this.labelDotColor.Size = ((System.Drawing.Size)(resources.GetObject("labelDotColor.Size")));
			this.labelDotColor.TabIndex = ((int)(resources.GetObject("labelDotColor.TabIndex")));
			this.labelDotColor.Text = resources.GetString("labelDotColor.Text");
			this.labelDotColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDotColor.TextAlign")));
			this.labelDotColor.Visible = ((bool)(resources.GetObject("labelDotColor.Visible")));
			// 
			// labelDotDensityExpression
			// 
			this.labelDotDensityExpression.AccessibleDescription = resources.GetString("labelDotDensityExpression.AccessibleDescription");
			this.labelDotDensityExpression.AccessibleName = resources.GetString("labelDotDensityExpression.AccessibleName");
			this.labelDotDensityExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDotDensityExpression.Anchor")));
			this.labelDotDensityExpression.AutoSize = ((bool)(resources.GetObject("labelDotDensityExpression.AutoSize")));
			this.labelDotDensityExpression.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDotDensityExpression.Dock")));
			this.labelDotDensityExpression.Enabled = ((bool)(resources.GetObject("labelDotDensityExpression.Enabled")));
			this.labelDotDensityExpression.Font = ((System.Drawing.Font)(resources.GetObject("labelDotDensityExpression.Font")));
			this.labelDotDensityExpression.Image = ((System.Drawing.Image)(resources.GetObject("labelDotDensityExpression.Image")));
			this.labelDotDensityExpression.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDotDensityExpression.ImageAlign")));
			this.labelDotDensityExpression.ImageIndex = ((int)(resources.GetObject("labelDotDensityExpression.ImageIndex")));
			this.labelDotDensityExpression.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDotDensityExpression.ImeMode")));
			this.labelDotDensityExpression.Location = ((System.Drawing.Point)(resources.GetObject("labelDotDensityExpression.Location")));
			this.labelDotDensityExpression.Name = "labelDotDensityExpression";
			this.labelDotDensityExpression.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDotDensityExpression.RightToLeft")));
			this.labelDotDensityExpression.Size = ((System.Drawing.Size)(resources.GetObject("labelDotDensityExpression.Size")));
			this.labelDotDensityExpression.TabIndex = ((int)(resources.GetObject("labelDotDensityExpression.TabIndex")));
			this.labelDotDensityExpression.Text = resources.GetString("labelDotDensityExpression.Text");
			this.labelDotDensityExpression.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDotDensityExpression.TextAlign")));
			this.labelDotDensityExpression.Visible = ((bool)(resources.GetObject("labelDotDensityExpression.Visible")));
			// 
			// textExpression
			// 
			this.textExpression.AccessibleDescription = resources.GetString("textExpression.AccessibleDescription");
			this.textExpression.AccessibleName = resources.GetString("textExpression.AccessibleName");
			this.textExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textExpression.Anchor")));
			this.textExpression.AutoSize = ((bool)(resources.GetObject("textExpression.AutoSize")));
			this.textExpression.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textExpression.BackgroundImage")));
			this.textExpression.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textExpression.Dock")));
			this.textExpression.Enabled = ((bool)(resources.GetObject("textExpression.Enabled")));
			this.textExpression.Font = ((System.Drawing.Font)(resources.GetObject("textExpression.Font")));
			this.textExpression.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textExpression.ImeMode")));
			this.textExpression.Location = ((System.Drawing.Point)(resources.GetObject("textExpression.Location")));
			this.textExpression.MaxLength = ((int)(resources.GetObject("textExpression.MaxLength")));
			this.textExpression.Multiline = ((bool)(resources.GetObject("textExpression.Multiline")));
			this.textExpression.Name = "textExpression";
			this.textExpression.PasswordChar = ((char)(resources.GetObject("textExpression.PasswordChar")));
			this.textExpression.ReadOnly = true;
			this.textExpression.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textExpression.RightToLeft")));
			this.textExpression.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textExpression.ScrollBars")));
			this.textExpression.Size = ((System.Drawing.Size)(resources.GetObject("textExpression.Size")));
			this.textExpression.TabIndex = ((int)(resources.GetObject("textExpression.TabIndex")));
			this.textExpression.Text = resources.GetString("textExpression.Text");
			this.textExpression.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textExpression.TextAlign")));
			this.textExpression.Visible = ((bool)(resources.GetObject("textExpression.Visible")));
			this.textExpression.WordWrap = ((bool)(resources.GetObject("textExpression.WordWrap")));
			// 
			// DotDensityThemeSimplifiedControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.textExpression);
			this.Controls.Add(this.labelDotDensityExpression);
			this.Controls.Add(this.labelDotColor);
			this.Controls.Add(this.radioButtonSmall);
			this.Controls.Add(this.radioButtonLarge);
			this.Controls.Add(this.labelDotSize);
			this.Controls.Add(this.panelDotColor);
			this.Controls.Add(this.buttonDotColor);
			this.Controls.Add(this.buttonThematicOptions);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DotDensityThemeSimplifiedControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonThematicOptions_Click(object sender, System.EventArgs e)
		{
			if(_theme != null)
			{
				// Call up the advanced style editor
				ModifyDotDensityThemeDlg style = new ModifyDotDensityThemeDlg(this.Map,_theme);
				// The dialog edits the bound theme itself, so afterwards the color and size are
				// re-read from it.
				style.ShowDialog();
				// Update the visual controls
				// Set Info On Screen
				_bApplyChanges = false;
				panelDotColor.BackColor = _theme.DotColor;
				if(_theme.DotSize == DotDensitySize.Small)
					radioButtonSmall.Checked = true;
				else
					radioButtonLarge.Checked = true;
				_bApplyChanges = true;
			}
		}

		private void buttonDotColor_Click(object sender, System.EventArgs e)
		{
			if( _theme != null)
			{
				// Created on first use and reused for later clicks.
				if(_colorDialog == null)
					_colorDialog = new ColorDialog();
				
				_colorDialog.Color = _theme.DotColor;
				
				// Only an OK result changes the theme, so cancelling leaves it and the layer
				// untouched.
				if( _colorDialog.ShowDialog()== System.Windows.Forms.DialogResult.OK)
				{
					_theme.DotColor = _colorDialog.Color;
					panelDotColor.BackColor = _theme.DotColor;
					InvalidateLayer();
				}
			}
		}

		private void radioButtonLarge_CheckedChanged(object sender, System.EventArgs e)
		{
			// Moving the selection raises CheckedChanged on both buttons, one of them unchecking;
			// testing Checked lets only the newly selected button write the size.
			if(_theme != null && _bApplyChanges && radioButtonLarge.Checked)
			{
				_theme.DotSize = DotDensitySize.Large;
				InvalidateLayer();
			}
		}

		private void radioButtonSmall_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_theme != null && _bApplyChanges && radioButtonSmall.Checked)
			{
				_theme.DotSize = DotDensitySize.Small;
				InvalidateLayer();
			}
		}
		private void InvalidateLayer()
		{
			if(_theme != null)
			{
				// The layer is found two Parent levels above the theme; if that object is not a
				// FeatureLayer, nothing is invalidated.
				TeltaTro.Mapping.FeatureLayer fl = _theme.Parent.Parent as TeltaTro.Mapping.FeatureLayer;
				if(fl != null)
					fl.Invalidate();
			}
		}
	}
}
