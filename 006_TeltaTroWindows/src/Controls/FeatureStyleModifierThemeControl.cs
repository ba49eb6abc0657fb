/*
 * Shows which kind of thematic modifier a layer uses and its expression, and opens the matching
 * edit dialog. Setup takes a feature style modifier or a label modifier and stores it in two
 * fields. It then fills the read-only theme type label and expression box from localized strings
 * and the theme's Expression. The button click handler reads the same fields and opens a modal
 * dialog on this.Map for ranged, individual value or dot density themes. Setup must run before the
 * button is clicked; until then both fields are null and a click does nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Mapping;
using System.Resources;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A control that displays the type and expression of a thematic feature style modifier
	/// or label modifier, with a button to modify the theme.
	/// </summary>
	[CLSCompliant(false)]
	public class FeatureStyleModifierThemeControl : TeltaTro.Windows.Controls.PropertiesUserControl
	{
		/// <summary>
		/// Set by Setup through an 'as' cast; when an object is both kinds, this field takes
		/// precedence in Setup and in the click handler.
		/// </summary>
		private TeltaTro.Mapping.FeatureStyleModifier _modifier;
		/// <summary>
		/// Used only when _modifier is null; only RangedLabelTheme and IndividualValueLabelTheme
		/// instances enable the modify button.
		/// </summary>
		private TeltaTro.Mapping.LabelModifier _labelModifier;

		private System.Windows.Forms.Button buttonThematicOptions;
		/// <summary>
		/// The three dialog fields hold the most recent dialog opened by the click handler; each
		/// click creates a new instance.
		/// </summary>
		private TeltaTro.Windows.Dialogs.ModifyIndValueThemeDlg _indValueDlg;
		private TeltaTro.Windows.Dialogs.ModifyRangedThemeDlg _rngThemeDlg;
		private TeltaTro.Windows.Dialogs.ModifyDotDensityThemeDlg _dotDensityDlg;
		private System.Windows.Forms.Label labelThemeType;
		private System.Windows.Forms.Label textThemeType;
		private System.Windows.Forms.Label labelExpression;
		private System.Windows.Forms.TextBox textExpression;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public FeatureStyleModifierThemeControl()
		{
			// Must run first: it creates the child controls from the resource manager, and Setup
			// and ShowModifyThemeButton use them.
			InitializeComponent();

			// call base properties
			Category = PropertiesCategory.FeatureStyleModifierTheme;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// Gets or sets whether or not the button to launch the appropriate modify theme dlg is
		/// displayed.
		/// </summary>
		public bool ShowModifyThemeButton
		{
			get
			{
				// Visibility is separate from Enabled, which Setup sets per theme type, so a
				// visible button can still be disabled.
				return buttonThematicOptions.Visible;
			}

			set
			{
				buttonThematicOptions.Visible = value;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FeatureStyleModifierThemeControl));
			this.buttonThematicOptions = new System.Windows.Forms.Button();
			this.labelThemeType = new System.Windows.Forms.Label();
			this.textThemeType = new System.Windows.Forms.Label();
			this.labelExpression = new System.Windows.Forms.Label();
			this.textExpression = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// buttonThematicOptions
			// 
			this.buttonThematicOptions.AccessibleDescription = resources.GetString("buttonThematicOptions.AccessibleDescription");
			this.buttonThematicOptions.AccessibleName = resources.GetString("buttonThematicOptions.AccessibleName");
			this.buttonThematicOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonThematicOptions.Anchor")));
			this.buttonThematicOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonThematicOptions.BackgroundImage")));
            this.buttonThematicOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonThematicOptions.Image")));
			this.buttonThematicOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonThematicOptions.Dock")));
			this.buttonThematicOptions.Enabled = ((bool)(resources.GetObject("buttonThematicOptions.Enabled")));
			this.buttonThematicOptions.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonThematicOptions.FlatStyle")));
			this.buttonThematicOptions.Font = ((System.Drawing.Font)(resources.GetObject("buttonThematicOptions.Font")));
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
			// labelThemeType
			// 
			this.labelThemeType.AccessibleDescription = resources.GetString("labelThemeType.AccessibleDescription");
			this.labelThemeType.AccessibleName = resources.GetString("labelThemeType.AccessibleName");
			this.labelThemeType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelThemeType.Anchor")));
			this.labelThemeType.AutoSize = ((bool)(resources.GetObject("labelThemeType.AutoSize")));
			this.labelThemeType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelThemeType.Dock")));
			this.labelThemeType.Enabled = ((bool)(resources.GetObject("labelThemeType.Enabled")));
			this.labelThemeType.Font = ((System.Drawing.Font)(resources.GetObject("labelThemeType.Font")));
			this.labelThemeType.Image = ((System.Drawing.Image)(resources.GetObject("labelThemeType.Image")));
			this.labelThemeType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelThemeType.ImageAlign")));
			this.labelThemeType.ImageIndex = ((int)(resources.GetObject("labelThemeType.ImageIndex")));
			this.labelThemeType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelThemeType.ImeMode")));
			this.labelThemeType.Location = ((System.Drawing.Point)(resources.GetObject("labelThemeType.Location")));
			this.labelThemeType.Name = "labelThemeType";
			this.labelThemeType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelThemeType.RightToLeft")));
			this.labelThemeType.Size = ((System.Drawing.Size)(resources.GetObject("labelThemeType.Size")));
			this.labelThemeType.TabIndex = ((int)(resources.GetObject("labelThemeType.TabIndex")));
			this.labelThemeType.Text = resources.GetString("labelThemeType.Text");
			this.labelThemeType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelThemeType.TextAlign")));
			this.labelThemeType.Visible = ((bool)(resources.GetObject("labelThemeType.Visible")));
			// 
			// textThemeType
			// 
			this.textThemeType.AccessibleDescription = resources.GetString("textThemeType.AccessibleDescription");
			this.textThemeType.AccessibleName = resources.GetString("textThemeType.AccessibleName");
			this.textThemeType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textThemeType.Anchor")));
			this.textThemeType.AutoSize = ((bool)(resources.GetObject("textThemeType.AutoSize")));
			this.textThemeType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textThemeType.Dock")));
			this.textThemeType.Enabled = ((bool)(resources.GetObject("textThemeType.Enabled")));
			this.textThemeType.Font = ((System.Drawing.Font)(resources.GetObject("textThemeType.Font")));
			this.textThemeType.Image = ((System.Drawing.Image)(resources.GetObject("textThemeType.Image")));
			this.textThemeType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textThemeType.ImageAlign")));
			this.textThemeType.ImageIndex = ((int)(resources.GetObject("textThemeType.ImageIndex")));
			this.textThemeType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textThemeType.ImeMode")));
			this.textThemeType.Location = ((System.Drawing.Point)(resources.GetObject("textThemeType.Location")));
			this.textThemeType.Name = "textThemeType";
			this.textThemeType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textThemeType.RightToLeft")));
			this.textThemeType.Size = ((System.Drawing.Size)(resources.GetObject("textThemeType.Size")));
			this.textThemeType.TabIndex = ((int)(resources.GetObject("textThemeType.TabIndex")));
			this.textThemeType.Text = resources.GetString("textThemeType.Text");
			this.textThemeType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textThemeType.TextAlign")));
			this.textThemeType.Visible = ((bool)(resources.GetObject("textThemeType.Visible")));
			// 
			// labelExpression
			// 
			this.labelExpression.AccessibleDescription = resources.GetString("labelExpression.AccessibleDescription");
			this.labelExpression.AccessibleName = resources.GetString("labelExpression.AccessibleName");
			this.labelExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelExpression.Anchor")));
			this.labelExpression.AutoSize = ((bool)(resources.GetObject("labelExpression.AutoSize")));
			this.labelExpression.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelExpression.Dock")));
			this.labelExpression.Enabled = ((bool)(resources.GetObject("labelExpression.Enabled")));
			this.labelExpression.Font = ((System.Drawing.Font)(resources.GetObject("labelExpression.Font")));
			this.labelExpression.Image = ((System.Drawing.Image)(resources.GetObject("labelExpression.Image")));
			this.labelExpression.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelExpression.ImageAlign")));
			this.labelExpression.ImageIndex = ((int)(resources.GetObject("labelExpression.ImageIndex")));
			this.labelExpression.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelExpression.ImeMode")));
			this.labelExpression.Location = ((System.Drawing.Point)(resources.GetObject("labelExpression.Location")));
			this.labelExpression.Name = "labelExpression";
			this.labelExpression.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelExpression.RightToLeft")));
			this.labelExpression.Size = ((System.Drawing.Size)(resources.GetObject("labelExpression.Size")));
			this.labelExpression.TabIndex = ((int)(resources.GetObject("labelExpression.TabIndex")));
			this.labelExpression.Text = resources.GetString("labelExpression.Text");
			this.labelExpression.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelExpression.TextAlign")));
			this.labelExpression.Visible = ((bool)(resources.GetObject("labelExpression.Visible")));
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
			// FeatureStyleModifierThemeControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.textExpression);
			this.Controls.Add(this.labelExpression);
			this.Controls.Add(this.textThemeType);
			this.Controls.Add(this.labelThemeType);
			this.Controls.Add(this.buttonThematicOptions);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FeatureStyleModifierThemeControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets up the control to show the theme type and expression of the given modifier.
		/// </summary>
		/// <param name="obj">The object to be represented by the control. If null the Setup method clears
		/// the modifiers held by the control.</param>
		public override void Setup(object obj)
		{
			// A null object clears the stored modifiers but leaves the labels and button as the
			// previous Setup left them.
			if (obj == null)
			{
				_modifier = null;
				_labelModifier = null;
				return;
			}

			// Both casts run, and a type that doesn't match yields null. For example, a
			// LabelModifier leaves _modifier null and sets _labelModifier.
			_modifier = obj as FeatureStyleModifier;
			_labelModifier = obj as LabelModifier;

			if (_modifier != null)
			{
				// RangedTheme
				if (_modifier is TeltaTro.Mapping.Thematics.RangedTheme)
				{
					this.buttonThematicOptions.Enabled = true;
					this.textThemeType.Text = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.Theme.Ranged");
					this.textExpression.Text = ((TeltaTro.Mapping.Thematics.RangedTheme)_modifier).Expression;
					this.labelExpression.Visible = this.textExpression.Visible = true;
				}
				else if (_modifier is TeltaTro.Mapping.Thematics.IndividualValueTheme)
				{
					this.buttonThematicOptions.Enabled = true;
					this.textThemeType.Text = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.Theme.Individual");
					this.textExpression.Text = ((TeltaTro.Mapping.Thematics.IndividualValueTheme)_modifier).Expression;
					this.labelExpression.Visible = this.textExpression.Visible = true;
				}
				else if (_modifier is TeltaTro.Mapping.Thematics.DotDensityTheme)
				{
					this.buttonThematicOptions.Enabled = true;
					this.textThemeType.Text = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.Theme.DotDensity");
					this.textExpression.Text = ((TeltaTro.Mapping.Thematics.DotDensityTheme)_modifier).Expression;
					this.labelExpression.Visible = this.textExpression.Visible = true;
				}
				else
				{
					// For any other modifier type the button is disabled and the expression box is
					// hidden rather than cleared, so its old text remains.
					this.buttonThematicOptions.Enabled = false;
					this.textThemeType.Text = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.Theme.Other");
					this.labelExpression.Visible = this.textExpression.Visible = false;
				}
			}
			else if(_labelModifier != null)
			{
				if (_labelModifier is TeltaTro.Mapping.Thematics.RangedLabelTheme)
				{
					this.buttonThematicOptions.Enabled = true;
					this.textThemeType.Text = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.Theme.RangedLabel");
					this.textExpression.Text = ((TeltaTro.Mapping.Thematics.RangedLabelTheme)_labelModifier).Expression;
					this.labelExpression.Visible = this.textExpression.Visible = true;
				}
				// This is a separate if, not an else-if. The negated test below stops a
				// RangedLabelTheme, already handled above, from being overwritten as Other.
				if (_labelModifier is TeltaTro.Mapping.Thematics.IndividualValueLabelTheme)
				{
					this.buttonThematicOptions.Enabled = true;
					this.textThemeType.Text = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.Theme.IndividualLabel");
					this.textExpression.Text = ((TeltaTro.Mapping.Thematics.IndividualValueLabelTheme)_labelModifier).Expression;
					this.labelExpression.Visible = this.textExpression.Visible = true;
				}
				else if (!(_labelModifier is TeltaTro.Mapping.Thematics.RangedLabelTheme))
				{
					this.buttonThematicOptions.Enabled = false;
					this.textThemeType.Text = ((TeltaTro.L10N.Resources)GetResources()).GetString("LayerControl.Theme.Other");
					this.labelExpression.Visible = this.textExpression.Visible = false;
				}
			}
		}

        private void buttonThematicOptions_Click(object sender, System.EventArgs e)
        {
			// The branch order matches Setup, so the dialog opened agrees with the theme type
			// shown; types that Setup marks as Other open nothing.
			if(_modifier != null)
			{
				// Ranged
				if(_modifier is TeltaTro.Mapping.Thematics.RangedTheme)
				{
					// ShowDialog is modal. The type and expression shown here are not refreshed
					// afterwards, so Setup has to be called again to show any changes.
					_rngThemeDlg = new ModifyRangedThemeDlg(this.Map, (TeltaTro.Mapping.Thematics.RangedTheme)_modifier);
					_rngThemeDlg.ShowDialog();
				}
				// Individual
				else if (_modifier is TeltaTro.Mapping.Thematics.IndividualValueTheme)
				{
					_indValueDlg = new ModifyIndValueThemeDlg(this.Map, (TeltaTro.Mapping.Thematics.IndividualValueTheme)_modifier);
					_indValueDlg.ShowDialog();
				}
				// DotDensity
				else if (_modifier is TeltaTro.Mapping.Thematics.DotDensityTheme)
				{
					_dotDensityDlg = new ModifyDotDensityThemeDlg(this.Map, (TeltaTro.Mapping.Thematics.DotDensityTheme)_modifier);
					_dotDensityDlg.ShowDialog();
				}
			}
				// Labels
			else if(_labelModifier != null)
			{
				if(_labelModifier is TeltaTro.Mapping.Thematics.RangedLabelTheme)
				{
					// The ranged dialog is also constructed with a RangedLabelTheme, so ranged
					// feature and label themes share one dialog type.
					_rngThemeDlg = new ModifyRangedThemeDlg(this.Map, (TeltaTro.Mapping.Thematics.RangedLabelTheme)_labelModifier);
					_rngThemeDlg.ShowDialog();
				}
				if (_labelModifier is TeltaTro.Mapping.Thematics.IndividualValueLabelTheme)
				{
					_indValueDlg = new ModifyIndValueThemeDlg(this.Map, (TeltaTro.Mapping.Thematics.IndividualValueLabelTheme)_labelModifier);
					_indValueDlg.ShowDialog();
				}
			}
        }


	}
}
