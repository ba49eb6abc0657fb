/*
 * A WinForms user control for editing one font style. It loads a Styles.Font into a font name
 * combo, a numeric point-size combo, style checkboxes, effect radio buttons and fore/back color
 * panels, and each read of FontStyle builds a new Styles.Font from those controls. Assigning
 * FontStyle goes through ApplyFontStyle, which mutes FontStyleChanged while it loads. It then
 * applies the mixed attributes, the enabled attributes and the back-color enable rule, and raises
 * the event once. Mixed attributes blank the color or size displays, while the hidden fields keep
 * the last real values that the getter returns in their place.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TeltaTro.Styles;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Font style control. Use this to create font styling independent comboboxes,
	/// dialogs, etc.
	/// </summary>
	public class FontStyleControl : System.Windows.Forms.UserControl
	{
		#region WinFrm Designer Variables
		private System.Windows.Forms.Label label1;
		private TeltaTro.Windows.Controls.FontNameComboBox comboBox_FontName;
		private TeltaTro.Windows.Controls.NumericComboBox comboBox_PointSize;
		private TeltaTro.Windows.Controls.ColorPanel colorPanel_ForeColor;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButton_None;
		private System.Windows.Forms.RadioButton radioButton_Halo;
		private System.Windows.Forms.RadioButton radioButton_Box;
		private TeltaTro.Windows.Controls.ColorPanel colorPanel_BackColor;
		private System.Windows.Forms.CheckBox checkBox_Bold;
		private System.Windows.Forms.CheckBox checkBox_Italic;
		private System.Windows.Forms.CheckBox checkBox_Allcaps;
		private System.Windows.Forms.CheckBox checkBox_Underline;
		private System.Windows.Forms.CheckBox checkBox_Shadow;
		private System.Windows.Forms.CheckBox checkBox_Expanded;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Private Members
		// Attributes whose values are mixed and must be shown blank.
		private StyleAttributes.FontAttributes _mixedAttrs;
		// Attributes enabled.
		private StyleAttributes.FontAttributes _enabledAttrs =
			StyleAttributes.FontAttributes.FontWeight |
			StyleAttributes.FontAttributes.FontFaceStyle |
			StyleAttributes.FontAttributes.TextDecoration |
			StyleAttributes.FontAttributes.Shadow |
			StyleAttributes.FontAttributes.TextEffect |
			StyleAttributes.FontAttributes.TextCase |
			StyleAttributes.FontAttributes.DblSpace |
			StyleAttributes.FontAttributes.Size |
			StyleAttributes.FontAttributes.ForeColor |
			StyleAttributes.FontAttributes.BackColor |
			StyleAttributes.FontAttributes.Name;
		// tells us whether to fire fontstylechanged events or not
		private bool _bRaiseFontStyleChangedEvent = true;
		// needed to preserve the fore color value though we mix and match Fore and backcolors
		// in different Style Scenarios
		private Color _foreColorHidden = Color.Empty;
		// needed to preserve the fore color value though we mix and match Fore and backcolors
		// in different Style Scenarios
		private Color _backColorHidden = Color.Empty;
		// needed to preserve the pointsize value though we mix and match of pointsize is concerned
		private double _pointSizeHidden = 12d;
		/// <summary>
		/// Raised when any of the font style values in the control changes.
		/// </summary>
		[TeltaTro.Design.Description("FontStyleControlFontStyleChanged", "TeltaTro.Windows.Resources.Strings", typeof(FontStyleControl))]
		public event EventHandler FontStyleChanged;
		#endregion

		#region Constructor and Initialize methods
		/// <summary>
		/// InitializeComponent must run first because InitControls writes to the child controls
		/// that it creates.
		/// </summary>
		public FontStyleControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Loads a default Styles.Font through ApplyFontStyle, so a new control starts in the
			// same state as one assigned a fresh font. This includes the enabled attributes taken
			// from that font.
			InitControls();

		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the font style shown in the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Styles.Font FontStyle
		{
			// Each read returns a new object, so changing the result does not change the control
			// until it is assigned back. The name comes from the combo's Text, not its
			// SelectedItem, so a typed name is returned as typed. Attributes always comes from
			// _enabledAttrs. For a mixed color or size, the blanked display is ignored and the
			// hidden field is used instead.
			get 
			{
				// create a new font style pack it with the controls' data
				// and send it back.
				Styles.Font fontStyle = new Styles.Font();
			
				// Name
				fontStyle.Name = comboBox_FontName.Text;
				
				// Shadow = false;
				fontStyle.Shadow = checkBox_Shadow.Checked;

				// double space = false;
				fontStyle.DblSpace = checkBox_Expanded.Checked;

				// case = normal
				fontStyle.TextCase = (checkBox_Allcaps.Checked ? Styles.TextCase.AllCaps : Styles.TextCase.Default);

				// weight = normal
				fontStyle.FontWeight = (checkBox_Bold.Checked ? Styles.FontWeight.Bold : Styles.FontWeight.Normal);

				// style = none
				fontStyle.FontFaceStyle = (checkBox_Italic.Checked ? Styles.FontFaceStyle.Italic : Styles.FontFaceStyle.Normal);

				// decoration = Underline
				fontStyle.TextDecoration |= (checkBox_Underline.Checked ? Styles.TextDecoration.Underline : Styles.TextDecoration.None);
				
				// effects = halo
				fontStyle.TextEffect = radioButton_Halo.Checked ? Styles.TextEffect.Halo: radioButton_Box.Checked ? Styles.TextEffect.Box:Styles.TextEffect.None;

				// set the attributes to default , the outside control or dialog may override them later.
				fontStyle.Attributes = _enabledAttrs;

				// the forecolor
				if((_mixedAttrs & StyleAttributes.FontAttributes.ForeColor) > 0)
					fontStyle.ForeColor = _foreColorHidden;
				else
					fontStyle.ForeColor = colorPanel_ForeColor.SelectedColor;

				// Same rule as the fore color: while the BackColor bit is mixed, the panel shows
				// Color.Empty, so the saved _backColorHidden is returned rather than that blank.
				if((_mixedAttrs & StyleAttributes.FontAttributes.BackColor) > 0)
					fontStyle.BackColor = _backColorHidden;
				else
					fontStyle.BackColor = colorPanel_BackColor.SelectedColor;

				// the pointsize
				if((_mixedAttrs & StyleAttributes.FontAttributes.Size) > 0)
					fontStyle.Size = (double)ValidatePointSize(_pointSizeHidden);
				else
					fontStyle.Size = (double)ValidatePointSize(comboBox_PointSize.Value);

				return fontStyle; 
			}
			// Any non-null value is fully reapplied and FontStyleChanged is raised once, even if
			// nothing differs from the current display.
			set
			{
				// Check for a null font being passed in.
				if(value == null)
				{
					throw new System.ArgumentNullException();
				}

				// Defer to ApplyFontStyle helper
				ApplyFontStyle(value);
				
			}
		}
		/// <summary>
		/// sets or gets the attributes in the FontStyleControl that should be used in NonUi interactions
		/// to get which attributes have been changed by users, retrieve the FontStyle.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public StyleAttributes.FontAttributes MixedAttributes
		{
			get{return _mixedAttrs;}
			set
			{
				// The field must be stored before ApplyMixedAttributes runs, because that method
				// reads it to decide which displays to blank. This setter does not itself call
				// OnFontStyleChanged.
				_mixedAttrs = value;
				ApplyMixedAttributes();
			}
		}
		#endregion

		#region UI Event Handlers

		/// <summary>
		/// Invoke the FontStyleChanged event when the font name combo box changes
		/// </summary>
		/// <param name="sender">the combobox</param>
		/// <param name="e">not used</param>
		private void comboBox_FontName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only SelectedIndexChanged is wired for the name combo, so this handler runs when the
			// selection changes, not on each typed character.
			OnFontStyleChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Invoke the FontStyleChanged event when the font pointsize combo box changes
		/// </summary>
		/// <param name="sender">same as passed in to the event</param>
		/// <param name="e">contains no data</param>
		private void comboBox_PointSize_TextChanged(object sender, System.EventArgs e)
		{
			// Blank or whitespace text, such as the " " written by ApplyMixedAttributes for a
			// mixed size, leaves _pointSizeHidden untouched so the saved size survives. Any other
			// text copies the combo's Value into it.
			if(comboBox_PointSize.Text.Trim().Length > 0)
				_pointSizeHidden = comboBox_PointSize.Value;
			// The event is raised even for blank text, though not during ApplyFontStyle, which
			// clears _bRaiseFontStyleChangedEvent.
			OnFontStyleChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Invoke the FontStyleChanged event when a new selection happens in the Forecolor color panel
		/// </summary>
		/// <param name="sender">same as passed in to the event</param>
		/// <param name="e">contains no data</param>
		private void colorPanel_ForeColor_SelectionChanged(object sender, System.EventArgs e)
		{
			// Keeps the hidden fore color in step with the panel, so the getter returns it while
			// the ForeColor bit is mixed. ApplyMixedAttributes restores it when that bit is
			// cleared.
			_foreColorHidden = colorPanel_ForeColor.SelectedColor;
			OnFontStyleChanged(EventArgs.Empty);
		}
		
		/// <summary>
		/// Invoke the FontStyleChanged event when a new selection happens in the BackColor color panel
		/// </summary>
		/// <param name="sender">same as passed in to the event</param>
		/// <param name="e">contains no data</param>
		private void colorPanel_BackColor_SelectionChanged(object sender, System.EventArgs e)
		{
			// Same as the fore color: the hidden copy is what ApplyMixedAttributes restores and
			// what the getter returns while BackColor is mixed.
			_backColorHidden = colorPanel_BackColor.SelectedColor;
			OnFontStyleChanged(EventArgs.Empty);
		}		

		/// <summary>
		/// Invoke the FontStyleChanged event when the bold button changes
		/// </summary>
		/// <param name="sender">the button</param>
		/// <param name="e">not used</param>
		private void checkBox_Bold_CheckChanged(object sender, System.EventArgs e)
		{
			// The checkboxes keep no state of their own here; the FontStyle getter reads their
			// Checked values live.
			OnFontStyleChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Invoke the FontStyleChanged event when the italic button changes
		/// </summary>
		/// <param name="sender">the button</param>
		/// <param name="e">not used</param>
		private void checkBox_Italic_CheckChanged(object sender, System.EventArgs e)
		{
			OnFontStyleChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Invoke the FontStyleChanged event when the underline button changes
		/// </summary>
		/// <param name="sender">the button</param>
		/// <param name="e">not used</param>
		private void checkBox_Underline_CheckChanged(object sender, System.EventArgs e)
		{
			OnFontStyleChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Invoke the FontStyleChanged event when the allcaps button changes
		/// </summary>
		/// <param name="sender">the button</param>
		/// <param name="e">not used</param>
		private void checkBox_Allcaps_CheckChanged(object sender, System.EventArgs e)
		{
			OnFontStyleChanged(EventArgs.Empty);
		}
		
		/// <summary>
		/// Invoke the FontStyleChanged event when the shadow button changes
		/// </summary>
		/// <param name="sender">the button</param>
		/// <param name="e">not used</param>
		private void checkBox_Shadow_CheckChanged(object sender, System.EventArgs e)
		{
			OnFontStyleChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Invoke the FontStyleChanged event when the expanded button changes
		/// </summary>
		/// <param name="sender">the button</param>
		/// <param name="e">not used</param>
		private void checkBox_Expanded_CheckChanged(object sender, System.EventArgs e)
		{
			OnFontStyleChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Invoke the FontStyleChanged event when the none button changes
		/// </summary>
		/// <param name="sender">the button</param>
		/// <param name="e">not used</param>
		private void radioButton_None_CheckChanged(object sender, System.EventArgs e)
		{
			// Radio buttons raise CheckedChanged both when checked and when unchecked, so this
			// runs whenever None gains or loses the selection. That keeps the back color panel's
			// enable state current even when Halo or Box is the button clicked.
			UpdateBackColorEnableState();
			OnFontStyleChanged(EventArgs.Empty);
		}
		
		/// <summary>
		/// Invoke the FontStyleChanged event when the halo button changes
		/// </summary>
		/// <param name="sender">the button</param>
		/// <param name="e">not used</param>
		private void radioButton_Halo_CheckChanged(object sender, System.EventArgs e)
		{
			OnFontStyleChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Invoke the FontStyleChanged event when the box button changes
		/// </summary>
		/// <param name="sender">the button</param>
		/// <param name="e">not used</param>
		private void radioButton_Box_CheckChanged(object sender, System.EventArgs e)
		{
			OnFontStyleChanged(EventArgs.Empty);
		}

		#endregion //Events

		#region Event Raising methods
		/// <summary>
		/// Raises the FontStyleChanged event
		/// </summary>
		/// <param name="e">event data passed to the handlers</param>
		protected virtual void OnFontStyleChanged(EventArgs e)
		{
			// Handlers are called only when there is at least one subscriber and no ApplyFontStyle
			// load is in progress.
			if(FontStyleChanged!=null && _bRaiseFontStyleChangedEvent)
				FontStyleChanged(this, e);
		}
		
		#endregion //Event Raising methods

		#region Clean up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on the explicit disposing path. base.Dispose
			// runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FontStyleControl));
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_FontName = new TeltaTro.Windows.Controls.FontNameComboBox();
			this.comboBox_PointSize = new TeltaTro.Windows.Controls.NumericComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox_Bold = new System.Windows.Forms.CheckBox();
			this.checkBox_Italic = new System.Windows.Forms.CheckBox();
			this.checkBox_Underline = new System.Windows.Forms.CheckBox();
			this.checkBox_Allcaps = new System.Windows.Forms.CheckBox();
			this.checkBox_Shadow = new System.Windows.Forms.CheckBox();
			this.checkBox_Expanded = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButton_None = new System.Windows.Forms.RadioButton();
			this.radioButton_Halo = new System.Windows.Forms.RadioButton();
			this.radioButton_Box = new System.Windows.Forms.RadioButton();
			this.colorPanel_BackColor = new TeltaTro.Windows.Controls.ColorPanel();
			this.colorPanel_ForeColor = new TeltaTro.Windows.Controls.ColorPanel();
			((System.ComponentModel.ISupportInitialize)(this.comboBox_FontName)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// comboBox_FontName
			// 
			this.comboBox_FontName.AccessibleDescription = resources.GetString("comboBox_FontName.AccessibleDescription");
			this.comboBox_FontName.AccessibleName = resources.GetString("comboBox_FontName.AccessibleName");
			this.comboBox_FontName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBox_FontName.Anchor")));
			this.comboBox_FontName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBox_FontName.BackgroundImage")));
			this.comboBox_FontName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBox_FontName.Dock")));
			this.comboBox_FontName.Enabled = ((bool)(resources.GetObject("comboBox_FontName.Enabled")));
			this.comboBox_FontName.Font = ((System.Drawing.Font)(resources.GetObject("comboBox_FontName.Font")));
			this.comboBox_FontName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBox_FontName.ImeMode")));
			this.comboBox_FontName.IntegralHeight = ((bool)(resources.GetObject("comboBox_FontName.IntegralHeight")));
			this.comboBox_FontName.ItemHeight = ((int)(resources.GetObject("comboBox_FontName.ItemHeight")));
			this.comboBox_FontName.Location = ((System.Drawing.Point)(resources.GetObject("comboBox_FontName.Location")));
			this.comboBox_FontName.MaxDropDownItems = ((int)(resources.GetObject("comboBox_FontName.MaxDropDownItems")));
			this.comboBox_FontName.MaxLength = ((int)(resources.GetObject("comboBox_FontName.MaxLength")));
			this.comboBox_FontName.Name = "comboBox_FontName";
			this.comboBox_FontName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBox_FontName.RightToLeft")));
			this.comboBox_FontName.Size = ((System.Drawing.Size)(resources.GetObject("comboBox_FontName.Size")));
			this.comboBox_FontName.TabIndex = ((int)(resources.GetObject("comboBox_FontName.TabIndex")));
			this.comboBox_FontName.Text = resources.GetString("comboBox_FontName.Text");
			this.comboBox_FontName.Visible = ((bool)(resources.GetObject("comboBox_FontName.Visible")));
			this.comboBox_FontName.SelectedIndexChanged += new System.EventHandler(this.comboBox_FontName_SelectedIndexChanged);
			// 
			// comboBox_PointSize
			// 
			this.comboBox_PointSize.AccessibleDescription = resources.GetString("comboBox_PointSize.AccessibleDescription");
			this.comboBox_PointSize.AccessibleName = resources.GetString("comboBox_PointSize.AccessibleName");
			this.comboBox_PointSize.AllowBlank = false;
			this.comboBox_PointSize.AllowFractions = true;
			this.comboBox_PointSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBox_PointSize.Anchor")));
			this.comboBox_PointSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBox_PointSize.BackgroundImage")));
			this.comboBox_PointSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBox_PointSize.Dock")));
			this.comboBox_PointSize.Enabled = ((bool)(resources.GetObject("comboBox_PointSize.Enabled")));
			this.comboBox_PointSize.Font = ((System.Drawing.Font)(resources.GetObject("comboBox_PointSize.Font")));
			this.comboBox_PointSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBox_PointSize.ImeMode")));
			this.comboBox_PointSize.IntegralHeight = ((bool)(resources.GetObject("comboBox_PointSize.IntegralHeight")));
			this.comboBox_PointSize.ItemHeight = ((int)(resources.GetObject("comboBox_PointSize.ItemHeight")));
			this.comboBox_PointSize.Items.AddRange(new object[] {
																	resources.GetString("comboBox_PointSize.Items"),
																	resources.GetString("comboBox_PointSize.Items1"),
																	resources.GetString("comboBox_PointSize.Items2"),
																	resources.GetString("comboBox_PointSize.Items3"),
																	resources.GetString("comboBox_PointSize.Items4"),
																	resources.GetString("comboBox_PointSize.Items5"),
																	resources.GetString("comboBox_PointSize.Items6"),
																	resources.GetString("comboBox_PointSize.Items7"),
																	resources.GetString("comboBox_PointSize.Items8")});
			this.comboBox_PointSize.Location = ((System.Drawing.Point)(resources.GetObject("comboBox_PointSize.Location")));
			this.comboBox_PointSize.MaxDropDownItems = ((int)(resources.GetObject("comboBox_PointSize.MaxDropDownItems")));
			this.comboBox_PointSize.MaximumValue = 999;
			this.comboBox_PointSize.MaxLength = ((int)(resources.GetObject("comboBox_PointSize.MaxLength")));
			this.comboBox_PointSize.MinimumValue = 1;
			this.comboBox_PointSize.Name = "comboBox_PointSize";
			this.comboBox_PointSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBox_PointSize.RightToLeft")));
			this.comboBox_PointSize.Size = ((System.Drawing.Size)(resources.GetObject("comboBox_PointSize.Size")));
			this.comboBox_PointSize.TabIndex = ((int)(resources.GetObject("comboBox_PointSize.TabIndex")));
			this.comboBox_PointSize.Text = resources.GetString("comboBox_PointSize.Text");
			this.comboBox_PointSize.Value = 12;
			this.comboBox_PointSize.Visible = ((bool)(resources.GetObject("comboBox_PointSize.Visible")));
			this.comboBox_PointSize.TextChanged += new System.EventHandler(this.comboBox_PointSize_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.checkBox_Bold);
			this.groupBox1.Controls.Add(this.checkBox_Italic);
			this.groupBox1.Controls.Add(this.checkBox_Underline);
			this.groupBox1.Controls.Add(this.checkBox_Allcaps);
			this.groupBox1.Controls.Add(this.checkBox_Shadow);
			this.groupBox1.Controls.Add(this.checkBox_Expanded);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// checkBox_Bold
			// 
			this.checkBox_Bold.AccessibleDescription = resources.GetString("checkBox_Bold.AccessibleDescription");
			this.checkBox_Bold.AccessibleName = resources.GetString("checkBox_Bold.AccessibleName");
			this.checkBox_Bold.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_Bold.Anchor")));
			this.checkBox_Bold.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_Bold.Appearance")));
			this.checkBox_Bold.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Bold.BackgroundImage")));
			this.checkBox_Bold.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Bold.CheckAlign")));
			this.checkBox_Bold.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_Bold.Dock")));
			this.checkBox_Bold.Enabled = ((bool)(resources.GetObject("checkBox_Bold.Enabled")));
			this.checkBox_Bold.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_Bold.FlatStyle")));
			this.checkBox_Bold.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_Bold.Font")));
			this.checkBox_Bold.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_Bold.Image")));
			this.checkBox_Bold.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Bold.ImageAlign")));
			this.checkBox_Bold.ImageIndex = ((int)(resources.GetObject("checkBox_Bold.ImageIndex")));
			this.checkBox_Bold.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_Bold.ImeMode")));
			this.checkBox_Bold.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_Bold.Location")));
			this.checkBox_Bold.Name = "checkBox_Bold";
			this.checkBox_Bold.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_Bold.RightToLeft")));
			this.checkBox_Bold.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_Bold.Size")));
			this.checkBox_Bold.TabIndex = ((int)(resources.GetObject("checkBox_Bold.TabIndex")));
			this.checkBox_Bold.Text = resources.GetString("checkBox_Bold.Text");
			this.checkBox_Bold.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Bold.TextAlign")));
			this.checkBox_Bold.Visible = ((bool)(resources.GetObject("checkBox_Bold.Visible")));
			this.checkBox_Bold.CheckedChanged += new System.EventHandler(this.checkBox_Bold_CheckChanged);
			// 
			// checkBox_Italic
			// 
			this.checkBox_Italic.AccessibleDescription = resources.GetString("checkBox_Italic.AccessibleDescription");
			this.checkBox_Italic.AccessibleName = resources.GetString("checkBox_Italic.AccessibleName");
			this.checkBox_Italic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_Italic.Anchor")));
			this.checkBox_Italic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_Italic.Appearance")));
			this.checkBox_Italic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Italic.BackgroundImage")));
			this.checkBox_Italic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Italic.CheckAlign")));
			this.checkBox_Italic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_Italic.Dock")));
			this.checkBox_Italic.Enabled = ((bool)(resources.GetObject("checkBox_Italic.Enabled")));
			this.checkBox_Italic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_Italic.FlatStyle")));
			this.checkBox_Italic.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_Italic.Font")));
			this.checkBox_Italic.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_Italic.Image")));
			this.checkBox_Italic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Italic.ImageAlign")));
			this.checkBox_Italic.ImageIndex = ((int)(resources.GetObject("checkBox_Italic.ImageIndex")));
			this.checkBox_Italic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_Italic.ImeMode")));
			this.checkBox_Italic.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_Italic.Location")));
			this.checkBox_Italic.Name = "checkBox_Italic";
			this.checkBox_Italic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_Italic.RightToLeft")));
			this.checkBox_Italic.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_Italic.Size")));
			this.checkBox_Italic.TabIndex = ((int)(resources.GetObject("checkBox_Italic.TabIndex")));
			this.checkBox_Italic.Text = resources.GetString("checkBox_Italic.Text");
			this.checkBox_Italic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Italic.TextAlign")));
			this.checkBox_Italic.Visible = ((bool)(resources.GetObject("checkBox_Italic.Visible")));
			this.checkBox_Italic.CheckedChanged += new System.EventHandler(this.checkBox_Italic_CheckChanged);
			// 
			// checkBox_Underline
			// 
			this.checkBox_Underline.AccessibleDescription = resources.GetString("checkBox_Underline.AccessibleDescription");
			this.checkBox_Underline.AccessibleName = resources.GetString("checkBox_Underline.AccessibleName");
			this.checkBox_Underline.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_Underline.Anchor")));
			this.checkBox_Underline.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_Underline.Appearance")));
			this.checkBox_Underline.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Underline.BackgroundImage")));
			this.checkBox_Underline.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Underline.CheckAlign")));
			this.checkBox_Underline.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_Underline.Dock")));
			this.checkBox_Underline.Enabled = ((bool)(resources.GetObject("checkBox_Underline.Enabled")));
			this.checkBox_Underline.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_Underline.FlatStyle")));
			this.checkBox_Underline.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_Underline.Font")));
			this.checkBox_Underline.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_Underline.Image")));
			this.checkBox_Underline.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Underline.ImageAlign")));
			this.checkBox_Underline.ImageIndex = ((int)(resources.GetObject("checkBox_Underline.ImageIndex")));
			this.checkBox_Underline.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_Underline.ImeMode")));
			this.checkBox_Underline.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_Underline.Location")));
			this.checkBox_Underline.Name = "checkBox_Underline";
			this.checkBox_Underline.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_Underline.RightToLeft")));
			this.checkBox_Underline.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_Underline.Size")));
			this.checkBox_Underline.TabIndex = ((int)(resources.GetObject("checkBox_Underline.TabIndex")));
			this.checkBox_Underline.Text = resources.GetString("checkBox_Underline.Text");
			this.checkBox_Underline.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Underline.TextAlign")));
			this.checkBox_Underline.Visible = ((bool)(resources.GetObject("checkBox_Underline.Visible")));
			this.checkBox_Underline.CheckedChanged += new System.EventHandler(this.checkBox_Underline_CheckChanged);
			// 
			// checkBox_Allcaps
			// 
			this.checkBox_Allcaps.AccessibleDescription = resources.GetString("checkBox_Allcaps.AccessibleDescription");
			this.checkBox_Allcaps.AccessibleName = resources.GetString("checkBox_Allcaps.AccessibleName");
			this.checkBox_Allcaps.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_Allcaps.Anchor")));
			this.checkBox_Allcaps.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_Allcaps.Appearance")));
			this.checkBox_Allcaps.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Allcaps.BackgroundImage")));
			this.checkBox_Allcaps.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Allcaps.CheckAlign")));
			this.checkBox_Allcaps.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_Allcaps.Dock")));
			this.checkBox_Allcaps.Enabled = ((bool)(resources.GetObject("checkBox_Allcaps.Enabled")));
			this.checkBox_Allcaps.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_Allcaps.FlatStyle")));
			this.checkBox_Allcaps.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_Allcaps.Font")));
			this.checkBox_Allcaps.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_Allcaps.Image")));
			this.checkBox_Allcaps.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Allcaps.ImageAlign")));
			this.checkBox_Allcaps.ImageIndex = ((int)(resources.GetObject("checkBox_Allcaps.ImageIndex")));
			this.checkBox_Allcaps.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_Allcaps.ImeMode")));
			this.checkBox_Allcaps.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_Allcaps.Location")));
			this.checkBox_Allcaps.Name = "checkBox_Allcaps";
			this.checkBox_Allcaps.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_Allcaps.RightToLeft")));
			this.checkBox_Allcaps.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_Allcaps.Size")));
			this.checkBox_Allcaps.TabIndex = ((int)(resources.GetObject("checkBox_Allcaps.TabIndex")));
			this.checkBox_Allcaps.Text = resources.GetString("checkBox_Allcaps.Text");
			this.checkBox_Allcaps.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Allcaps.TextAlign")));
			this.checkBox_Allcaps.Visible = ((bool)(resources.GetObject("checkBox_Allcaps.Visible")));
			this.checkBox_Allcaps.CheckedChanged += new System.EventHandler(this.checkBox_Allcaps_CheckChanged);
			// 
			// checkBox_Shadow
			// 
			this.checkBox_Shadow.AccessibleDescription = resources.GetString("checkBox_Shadow.AccessibleDescription");
			this.checkBox_Shadow.AccessibleName = resources.GetString("checkBox_Shadow.AccessibleName");
			this.checkBox_Shadow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_Shadow.Anchor")));
			this.checkBox_Shadow.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_Shadow.Appearance")));
			this.checkBox_Shadow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Shadow.BackgroundImage")));
			this.checkBox_Shadow.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Shadow.CheckAlign")));
			this.checkBox_Shadow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_Shadow.Dock")));
			this.checkBox_Shadow.Enabled = ((bool)(resources.GetObject("checkBox_Shadow.Enabled")));
			this.checkBox_Shadow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_Shadow.FlatStyle")));
			this.checkBox_Shadow.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_Shadow.Font")));
			this.checkBox_Shadow.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_Shadow.Image")));
			this.checkBox_Shadow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Shadow.ImageAlign")));
			this.checkBox_Shadow.ImageIndex = ((int)(resources.GetObject("checkBox_Shadow.ImageIndex")));
			this.checkBox_Shadow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_Shadow.ImeMode")));
			this.checkBox_Shadow.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_Shadow.Location")));
			this.checkBox_Shadow.Name = "checkBox_Shadow";
			this.checkBox_Shadow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_Shadow.RightToLeft")));
			this.checkBox_Shadow.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_Shadow.Size")));
			this.checkBox_Shadow.TabIndex = ((int)(resources.GetObject("checkBox_Shadow.TabIndex")));
			this.checkBox_Shadow.Text = resources.GetString("checkBox_Shadow.Text");
			this.checkBox_Shadow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Shadow.TextAlign")));
			this.checkBox_Shadow.Visible = ((bool)(resources.GetObject("checkBox_Shadow.Visible")));
			this.checkBox_Shadow.CheckedChanged += new System.EventHandler(this.checkBox_Shadow_CheckChanged);
			// 
			// checkBox_Expanded
			// 
			this.checkBox_Expanded.AccessibleDescription = resources.GetString("checkBox_Expanded.AccessibleDescription");
			this.checkBox_Expanded.AccessibleName = resources.GetString("checkBox_Expanded.AccessibleName");
			this.checkBox_Expanded.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_Expanded.Anchor")));
			this.checkBox_Expanded.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_Expanded.Appearance")));
			this.checkBox_Expanded.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Expanded.BackgroundImage")));
			this.checkBox_Expanded.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Expanded.CheckAlign")));
			this.checkBox_Expanded.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_Expanded.Dock")));
			this.checkBox_Expanded.Enabled = ((bool)(resources.GetObject("checkBox_Expanded.Enabled")));
			this.checkBox_Expanded.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_Expanded.FlatStyle")));
			this.checkBox_Expanded.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_Expanded.Font")));
			this.checkBox_Expanded.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_Expanded.Image")));
			this.checkBox_Expanded.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Expanded.ImageAlign")));
			this.checkBox_Expanded.ImageIndex = ((int)(resources.GetObject("checkBox_Expanded.ImageIndex")));
			this.checkBox_Expanded.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_Expanded.ImeMode")));
			this.checkBox_Expanded.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_Expanded.Location")));
			this.checkBox_Expanded.Name = "checkBox_Expanded";
			this.checkBox_Expanded.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_Expanded.RightToLeft")));
			this.checkBox_Expanded.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_Expanded.Size")));
			this.checkBox_Expanded.TabIndex = ((int)(resources.GetObject("checkBox_Expanded.TabIndex")));
			this.checkBox_Expanded.Text = resources.GetString("checkBox_Expanded.Text");
			this.checkBox_Expanded.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Expanded.TextAlign")));
			this.checkBox_Expanded.Visible = ((bool)(resources.GetObject("checkBox_Expanded.Visible")));
			this.checkBox_Expanded.CheckedChanged += new System.EventHandler(this.checkBox_Expanded_CheckChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
			this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor")));
			this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
			this.groupBox2.Controls.Add(this.radioButton_None);
			this.groupBox2.Controls.Add(this.radioButton_Halo);
			this.groupBox2.Controls.Add(this.radioButton_Box);
			this.groupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock")));
			this.groupBox2.Enabled = ((bool)(resources.GetObject("groupBox2.Enabled")));
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Font = ((System.Drawing.Font)(resources.GetObject("groupBox2.Font")));
			this.groupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode")));
			this.groupBox2.Location = ((System.Drawing.Point)(resources.GetObject("groupBox2.Location")));
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft")));
			this.groupBox2.Size = ((System.Drawing.Size)(resources.GetObject("groupBox2.Size")));
			this.groupBox2.TabIndex = ((int)(resources.GetObject("groupBox2.TabIndex")));
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = resources.GetString("groupBox2.Text");
			this.groupBox2.Visible = ((bool)(resources.GetObject("groupBox2.Visible")));
			// 
			// radioButton_None
			// 
			this.radioButton_None.AccessibleDescription = resources.GetString("radioButton_None.AccessibleDescription");
			this.radioButton_None.AccessibleName = resources.GetString("radioButton_None.AccessibleName");
			this.radioButton_None.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButton_None.Anchor")));
			this.radioButton_None.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButton_None.Appearance")));
			this.radioButton_None.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_None.BackgroundImage")));
			this.radioButton_None.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_None.CheckAlign")));
			this.radioButton_None.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButton_None.Dock")));
			this.radioButton_None.Enabled = ((bool)(resources.GetObject("radioButton_None.Enabled")));
			this.radioButton_None.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButton_None.FlatStyle")));
			this.radioButton_None.Font = ((System.Drawing.Font)(resources.GetObject("radioButton_None.Font")));
			this.radioButton_None.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_None.Image")));
			this.radioButton_None.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_None.ImageAlign")));
			this.radioButton_None.ImageIndex = ((int)(resources.GetObject("radioButton_None.ImageIndex")));
			this.radioButton_None.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButton_None.ImeMode")));
			this.radioButton_None.Location = ((System.Drawing.Point)(resources.GetObject("radioButton_None.Location")));
			this.radioButton_None.Name = "radioButton_None";
			this.radioButton_None.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButton_None.RightToLeft")));
			this.radioButton_None.Size = ((System.Drawing.Size)(resources.GetObject("radioButton_None.Size")));
			this.radioButton_None.TabIndex = ((int)(resources.GetObject("radioButton_None.TabIndex")));
			this.radioButton_None.Text = resources.GetString("radioButton_None.Text");
			this.radioButton_None.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_None.TextAlign")));
			this.radioButton_None.Visible = ((bool)(resources.GetObject("radioButton_None.Visible")));
			this.radioButton_None.CheckedChanged += new System.EventHandler(this.radioButton_None_CheckChanged);
			// 
			// radioButton_Halo
			// 
			this.radioButton_Halo.AccessibleDescription = resources.GetString("radioButton_Halo.AccessibleDescription");
			this.radioButton_Halo.AccessibleName = resources.GetString("radioButton_Halo.AccessibleName");
			this.radioButton_Halo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButton_Halo.Anchor")));
			this.radioButton_Halo.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButton_Halo.Appearance")));
			this.radioButton_Halo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_Halo.BackgroundImage")));
			this.radioButton_Halo.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Halo.CheckAlign")));
			this.radioButton_Halo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButton_Halo.Dock")));
			this.radioButton_Halo.Enabled = ((bool)(resources.GetObject("radioButton_Halo.Enabled")));
			this.radioButton_Halo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButton_Halo.FlatStyle")));
			this.radioButton_Halo.Font = ((System.Drawing.Font)(resources.GetObject("radioButton_Halo.Font")));
			this.radioButton_Halo.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_Halo.Image")));
			this.radioButton_Halo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Halo.ImageAlign")));
			this.radioButton_Halo.ImageIndex = ((int)(resources.GetObject("radioButton_Halo.ImageIndex")));
			this.radioButton_Halo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButton_Halo.ImeMode")));
			this.radioButton_Halo.Location = ((System.Drawing.Point)(resources.GetObject("radioButton_Halo.Location")));
			this.radioButton_Halo.Name = "radioButton_Halo";
			this.radioButton_Halo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButton_Halo.RightToLeft")));
			this.radioButton_Halo.Size = ((System.Drawing.Size)(resources.GetObject("radioButton_Halo.Size")));
			this.radioButton_Halo.TabIndex = ((int)(resources.GetObject("radioButton_Halo.TabIndex")));
			this.radioButton_Halo.Text = resources.GetString("radioButton_Halo.Text");
			this.radioButton_Halo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Halo.TextAlign")));
			this.radioButton_Halo.Visible = ((bool)(resources.GetObject("radioButton_Halo.Visible")));
			this.radioButton_Halo.CheckedChanged += new System.EventHandler(this.radioButton_Halo_CheckChanged);
			// 
			// radioButton_Box
			// 
			this.radioButton_Box.AccessibleDescription = resources.GetString("radioButton_Box.AccessibleDescription");
			this.radioButton_Box.AccessibleName = resources.GetString("radioButton_Box.AccessibleName");
			this.radioButton_Box.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButton_Box.Anchor")));
			this.radioButton_Box.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButton_Box.Appearance")));
			this.radioButton_Box.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_Box.BackgroundImage")));
			this.radioButton_Box.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Box.CheckAlign")));
			this.radioButton_Box.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButton_Box.Dock")));
			this.radioButton_Box.Enabled = ((bool)(resources.GetObject("radioButton_Box.Enabled")));
			this.radioButton_Box.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButton_Box.FlatStyle")));
			this.radioButton_Box.Font = ((System.Drawing.Font)(resources.GetObject("radioButton_Box.Font")));
			this.radioButton_Box.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_Box.Image")));
			this.radioButton_Box.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Box.ImageAlign")));
			this.radioButton_Box.ImageIndex = ((int)(resources.GetObject("radioButton_Box.ImageIndex")));
			this.radioButton_Box.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButton_Box.ImeMode")));
			this.radioButton_Box.Location = ((System.Drawing.Point)(resources.GetObject("radioButton_Box.Location")));
			this.radioButton_Box.Name = "radioButton_Box";
			this.radioButton_Box.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButton_Box.RightToLeft")));
			this.radioButton_Box.Size = ((System.Drawing.Size)(resources.GetObject("radioButton_Box.Size")));
			this.radioButton_Box.TabIndex = ((int)(resources.GetObject("radioButton_Box.TabIndex")));
			this.radioButton_Box.Text = resources.GetString("radioButton_Box.Text");
			this.radioButton_Box.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Box.TextAlign")));
			this.radioButton_Box.Visible = ((bool)(resources.GetObject("radioButton_Box.Visible")));
			this.radioButton_Box.CheckedChanged += new System.EventHandler(this.radioButton_Box_CheckChanged);
			// 
			// colorPanel_BackColor
			// 
			this.colorPanel_BackColor.AccessibleDescription = resources.GetString("colorPanel_BackColor.AccessibleDescription");
			this.colorPanel_BackColor.AccessibleName = resources.GetString("colorPanel_BackColor.AccessibleName");
			this.colorPanel_BackColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("colorPanel_BackColor.Anchor")));
			this.colorPanel_BackColor.AutoScroll = ((bool)(resources.GetObject("colorPanel_BackColor.AutoScroll")));
			this.colorPanel_BackColor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("colorPanel_BackColor.AutoScrollMargin")));
			this.colorPanel_BackColor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("colorPanel_BackColor.AutoScrollMinSize")));
			this.colorPanel_BackColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colorPanel_BackColor.BackgroundImage")));
			this.colorPanel_BackColor.DisplayCustomColors = true;
			this.colorPanel_BackColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("colorPanel_BackColor.Dock")));
			this.colorPanel_BackColor.Enabled = ((bool)(resources.GetObject("colorPanel_BackColor.Enabled")));
			this.colorPanel_BackColor.Font = ((System.Drawing.Font)(resources.GetObject("colorPanel_BackColor.Font")));
			this.colorPanel_BackColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("colorPanel_BackColor.ImeMode")));
			this.colorPanel_BackColor.LabelText = resources.GetString("colorPanel_BackColor.LabelText");
			this.colorPanel_BackColor.Location = ((System.Drawing.Point)(resources.GetObject("colorPanel_BackColor.Location")));
			this.colorPanel_BackColor.Name = "colorPanel_BackColor";
			this.colorPanel_BackColor.ReplaceSelectedColor = false;
			this.colorPanel_BackColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("colorPanel_BackColor.RightToLeft")));
			this.colorPanel_BackColor.SelectedColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(255)), ((System.Byte)(208)));
			this.colorPanel_BackColor.Size = ((System.Drawing.Size)(resources.GetObject("colorPanel_BackColor.Size")));
			this.colorPanel_BackColor.TabIndex = ((int)(resources.GetObject("colorPanel_BackColor.TabIndex")));
			this.colorPanel_BackColor.Visible = ((bool)(resources.GetObject("colorPanel_BackColor.Visible")));
			this.colorPanel_BackColor.SelectionChanged += new System.EventHandler(this.colorPanel_BackColor_SelectionChanged);
			// 
			// colorPanel_ForeColor
			// 
			this.colorPanel_ForeColor.AccessibleDescription = resources.GetString("colorPanel_ForeColor.AccessibleDescription");
			this.colorPanel_ForeColor.AccessibleName = resources.GetString("colorPanel_ForeColor.AccessibleName");
			this.colorPanel_ForeColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("colorPanel_ForeColor.Anchor")));
			this.colorPanel_ForeColor.AutoScroll = ((bool)(resources.GetObject("colorPanel_ForeColor.AutoScroll")));
			this.colorPanel_ForeColor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("colorPanel_ForeColor.AutoScrollMargin")));
			this.colorPanel_ForeColor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("colorPanel_ForeColor.AutoScrollMinSize")));
			this.colorPanel_ForeColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colorPanel_ForeColor.BackgroundImage")));
			this.colorPanel_ForeColor.DisplayCustomColors = true;
			this.colorPanel_ForeColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("colorPanel_ForeColor.Dock")));
			this.colorPanel_ForeColor.Enabled = ((bool)(resources.GetObject("colorPanel_ForeColor.Enabled")));
			this.colorPanel_ForeColor.Font = ((System.Drawing.Font)(resources.GetObject("colorPanel_ForeColor.Font")));
			this.colorPanel_ForeColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("colorPanel_ForeColor.ImeMode")));
			this.colorPanel_ForeColor.LabelText = resources.GetString("colorPanel_ForeColor.LabelText");
			this.colorPanel_ForeColor.Location = ((System.Drawing.Point)(resources.GetObject("colorPanel_ForeColor.Location")));
			this.colorPanel_ForeColor.Name = "colorPanel_ForeColor";
			this.colorPanel_ForeColor.ReplaceSelectedColor = false;
			this.colorPanel_ForeColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("colorPanel_ForeColor.RightToLeft")));
			this.colorPanel_ForeColor.SelectedColor = System.Drawing.Color.FromArgb(((System.Byte)(160)), ((System.Byte)(255)), ((System.Byte)(160)));
			this.colorPanel_ForeColor.Size = ((System.Drawing.Size)(resources.GetObject("colorPanel_ForeColor.Size")));
			this.colorPanel_ForeColor.TabIndex = ((int)(resources.GetObject("colorPanel_ForeColor.TabIndex")));
			this.colorPanel_ForeColor.Visible = ((bool)(resources.GetObject("colorPanel_ForeColor.Visible")));
			this.colorPanel_ForeColor.SelectionChanged += new System.EventHandler(this.colorPanel_ForeColor_SelectionChanged);
			// 
			// FontStyleControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.colorPanel_ForeColor);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.comboBox_PointSize);
			this.Controls.Add(this.comboBox_FontName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.colorPanel_BackColor);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FontStyleControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.comboBox_FontName)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion //Component Designer generated code

		#region Update State Methods
		/// <summary>
		/// Uses the mixedAttributes to hide certain values and repopulate the values
		/// with the saved values.
		/// </summary>
		private void ApplyMixedAttributes()
		{
			// put in the forecolor if its selected
			if((_mixedAttrs & StyleAttributes.FontAttributes.ForeColor) > 0)
				colorPanel_ForeColor.SelectedColor = Color.Empty;
			else
				colorPanel_ForeColor.SelectedColor = _foreColorHidden;
   
			// As with the fore color, a mixed BackColor shows Color.Empty. Otherwise the panel is
			// set back to the hidden value, which the getter also uses.
			if((_mixedAttrs & StyleAttributes.FontAttributes.BackColor) > 0)
				colorPanel_BackColor.SelectedColor = Color.Empty;
			else
				colorPanel_BackColor.SelectedColor = _backColorHidden;

			// The combo is configured with AllowBlank false, so the blank can only be written
			// while AllowBlank is briefly switched on. When Size is not mixed, the saved size is
			// written back through Value.
			if((_mixedAttrs & StyleAttributes.FontAttributes.Size) > 0)
			{
				// The code below forces the display to re-draw so that
				// we can display " " at all times.
				comboBox_PointSize.AllowBlank = true; // this will allow a " " to appear.
				// Writing " " raises comboBox_PointSize_TextChanged. The trimmed text is empty, so
				// _pointSizeHidden keeps the real size.
				comboBox_PointSize.Text = " "; // force the deletion
				comboBox_PointSize.AllowBlank = false; // stop allowing the " ".
			}
			else
				comboBox_PointSize.Value = _pointSizeHidden;
		}

		/// <summary>
		/// Reads the values of the given font style
		/// and updates the controls state in the UI
		/// </summary>
		/// <param name="font">the current font pack</param>
		private void ApplyFontStyle(Styles.Font font)
		{
			// setting the values over and again would cause fontstylechanged events to be raised
			// so we suppress the events while initializing values from a font pack.
			_bRaiseFontStyleChangedEvent = false;

			// Name
			comboBox_FontName.SelectedItem = font.Name;
				
			// case = normal
			checkBox_Allcaps.Checked = (font.TextCase == Styles.TextCase.AllCaps);
				
			// weight = normal
			checkBox_Bold.Checked = (font.FontWeight == Styles.FontWeight.Bold);

			// double space = false;
			checkBox_Expanded.Checked = font.DblSpace;

			// style = none
			checkBox_Italic.Checked = (font.FontFaceStyle == Styles.FontFaceStyle.Italic);
	
			// Shadow = false;
			checkBox_Shadow.Checked = font.Shadow;

			// decoration = Underline
			checkBox_Underline.Checked = (font.TextDecoration & Styles.TextDecoration.Underline) > 0 ;
			
			// foreground 
			_foreColorHidden = font.ForeColor;

			// background
			_backColorHidden = font.BackColor;

			// Size
			_pointSizeHidden = font.Size;

			// effects = none ,halo or Box
			radioButton_Halo.Checked = font.TextEffect == Styles.TextEffect.Halo;
			// Each effect button is set explicitly. For example, TextEffect.Box leaves Halo false
			// and Box true, and any value other than Halo or Box checks None.
			radioButton_Box.Checked = font.TextEffect == Styles.TextEffect.Box;
			radioButton_None.Checked = !(radioButton_Halo.Checked || radioButton_Box.Checked);

			// Mixed Attributes need to be applied after the checks above for the radiobuttons to work
			// correctly.
			ApplyMixedAttributes();
				
			// set the enabled attributes from the font so that that control looks consistent
			ApplyEnabledAttributes(font.Attributes);

			// Must follow ApplyEnabledAttributes, because it reads _enabledAttrs, which that call
			// has just replaced with the font's attributes.
			UpdateBackColorEnableState();

			// revert back to raising the fontstylechanged events
			_bRaiseFontStyleChangedEvent = true;

			// fire the event now
			OnFontStyleChanged(System.EventArgs.Empty);
		}

		/// <summary>
		/// disables/enables the back color depending on the value of radiobuttons 
		/// </summary>
		private void UpdateBackColorEnableState()
		{
			// The back color panel is editable only when Halo or Box is chosen and the BackColor
			// bit is enabled. For example, Halo with BackColor enabled gives true, while None
			// gives false whatever the bits.
			colorPanel_BackColor.Enabled = !radioButton_None.Checked && (_enabledAttrs & StyleAttributes.FontAttributes.BackColor) > 0;
		}

		/// <summary>
		/// shows the attributes given by the user
		/// </summary>
		/// <param name="enabledAttrs">attributes to be enabled</param>
		private void ApplyEnabledAttributes(StyleAttributes.FontAttributes enabledAttrs)
		{
			// saved for later use
			_enabledAttrs = enabledAttrs;
			// Each control is enabled by its own flag. radioButton_None has no flag and is left as
			// it is, and the back color panel is handled separately by UpdateBackColorEnableState.
			comboBox_FontName.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.Name) > 0;
			colorPanel_ForeColor.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.ForeColor) > 0;
			checkBox_Allcaps.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.TextCase) > 0;
			checkBox_Bold.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.FontWeight) > 0;
			checkBox_Expanded.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.DblSpace) > 0; 
			checkBox_Italic.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.FontFaceStyle) > 0;
			checkBox_Shadow.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.Shadow) > 0;
			checkBox_Underline.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.TextDecoration) > 0;
			comboBox_PointSize.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.Size) > 0;
			// Halo and Box share the TextEffect flag, so both are enabled or disabled together.
			radioButton_Halo.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.TextEffect) > 0;
			radioButton_Box.Enabled = (_enabledAttrs & StyleAttributes.FontAttributes.TextEffect) > 0;
		}
		
		/// <summary>
		/// Rounds the point size to the nearest whole number.
		/// </summary>
		/// <param name="pointSize">the point size to round</param>
		/// <returns>the rounded point size</returns>
		private short ValidatePointSize(double pointSize)
		{
			// Adding 0.5 and then truncating rounds half up for positive sizes. For example, 10.5
			// becomes 11.0 and then 11, while 12.4 becomes 12.9 and then 12.
			return (short)(pointSize+0.5);
		}

		/// <summary>
		/// Initializes the controls to a default font style.
		/// </summary>
		private void InitControls()
		{
			// The design-time surface skips loading a default style.
			if (DesignMode) return;
			// turn on the wait cursor
			Cursor preCursor = Cursor.Current;
			// The current cursor is saved first, so the line after the load can restore it.
			Cursor.Current = Cursors.WaitCursor;

			// initialize the controls to a default style
			ApplyFontStyle(new Styles.Font());
			// Puts the caret at the start of the point size text, with no characters selected.
			comboBox_PointSize.Select(0,0);

			// turn off wait cursor
			Cursor.Current = preCursor;
		}
		#endregion //Update State Methods

	}
}
