/*
 * Edits a LabelSource's default label style: its text style, its callout line style, and whether
 * callout lines are drawn as none, simple or arrow. Setup copies the source's current values into
 * the sample buttons and radio buttons. The click and CheckedChanged handlers then write changes
 * straight back into the source's DefaultLabelProperties. Setup must have been given a LabelSource
 * before any handler runs, since every handler uses _source. The bApplyChanges flag stops the
 * radio handlers from writing while Setup itself sets the checked state.
 */
using System;
using System.Windows.Forms;



namespace TeltaTro.Windows.Controls
{
	public class LabelSourceStyleControl : PropertiesUserControl
	{
		private TeltaTro.Mapping.LabelSource _source;
		/// <summary>
		/// The line style and the font are kept apart so that either dialog can rebuild a whole
		/// TextStyle from both halves.
		/// </summary>
		private TeltaTro.Styles.BaseLineStyle _lineStyle;
		private TeltaTro.Windows.Dialogs.LineStyleDlg _lineDlg;
		private TeltaTro.Windows.Dialogs.TextStyleDlg _textDlg;
		private TeltaTro.Styles.Font _font;
		private System.Windows.Forms.Label labelTextStyle;
		private System.Windows.Forms.Label labelLineStyle;
		private TeltaTro.Windows.Controls.StyleSampleBitmapButton buttonTextStyle;
		private TeltaTro.Windows.Controls.StyleSampleBitmapButton buttonLineStyle;
		private System.Windows.Forms.Label labelLabelLines;
		private System.Windows.Forms.RadioButton radioButtonNone;
		private System.Windows.Forms.RadioButton radioButtonSimple;
		private System.Windows.Forms.RadioButton radioButtonArrow;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Cleared during Setup, so checking a radio button in code does not write back to the
		/// source.
		/// </summary>
		private bool bApplyChanges=true;
		/// <summary>
		/// Constructor
		/// </summary>
		public LabelSourceStyleControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Category = PropertiesCategory.Text;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// This method is called by PropertiesDlg to set which object
		/// this page should display.
		/// </summary>
		/// <param name="obj">The object to display in the form of the page.</param>
		public override void Setup(object obj)
		{
			// A null object only clears _source and leaves the controls showing their previous
			// values.
			if (obj == null)
			{
				_source = null;
				return;
			}
			if (obj is TeltaTro.Mapping.LabelSource)
			{
				_source = (TeltaTro.Mapping.LabelSource)obj;
				bApplyChanges = false;

				_lineStyle = _source.DefaultLabelProperties.Style.CalloutLine;
				buttonLineStyle.LineStyle = _lineStyle;
				buttonTextStyle.TextStyle = _source.DefaultLabelProperties.Style;
				_font = _source.DefaultLabelProperties.Style.Font;

				
				// If Use is true but Type is neither Simple nor Arrow, this step checks no radio
				// button.
				if (_source.DefaultLabelProperties.CalloutLine.Use == true)
				{
					if (_source.DefaultLabelProperties.CalloutLine.Type == TeltaTro.Text.CalloutLineType.Simple)
						this.radioButtonSimple.Checked = true;
					else if (_source.DefaultLabelProperties.CalloutLine.Type == TeltaTro.Text.CalloutLineType.Arrow)
						this.radioButtonArrow.Checked = true;
				}
				else
					this.radioButtonNone.Checked = true;

				// Only allow Callouts to be enabled if not using rotated text
				bool bEnable = (!_source.DefaultLabelProperties.Layout.UseRelativeOrientation ||
					_source.DefaultLabelProperties.Layout.RelativeOrientation != TeltaTro.Text.RelativeOrientation.Rotated);
				// Callout controls are disabled only when relative orientation is in use and set
				// to Rotated. For example, with UseRelativeOrientation false they stay enabled
				// whatever RelativeOrientation holds.
				this.labelLineStyle.Enabled = bEnable;
				this.labelLabelLines.Enabled = bEnable;
				this.buttonLineStyle.Enabled = bEnable;
				this.radioButtonNone.Enabled = bEnable;
				this.radioButtonSimple.Enabled = bEnable;
				this.radioButtonArrow.Enabled = bEnable;

				bApplyChanges = true;

			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LabelSourceStyleControl));
			this.labelTextStyle = new System.Windows.Forms.Label();
			this.labelLineStyle = new System.Windows.Forms.Label();
			this.buttonTextStyle = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.buttonLineStyle = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.labelLabelLines = new System.Windows.Forms.Label();
			this.radioButtonNone = new System.Windows.Forms.RadioButton();
			this.radioButtonSimple = new System.Windows.Forms.RadioButton();
			this.radioButtonArrow = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.buttonTextStyle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonLineStyle)).BeginInit();
			this.SuspendLayout();
			// 
			// labelTextStyle
			// 
			this.labelTextStyle.AccessibleDescription = resources.GetString("labelTextStyle.AccessibleDescription");
			this.labelTextStyle.AccessibleName = resources.GetString("labelTextStyle.AccessibleName");
			this.labelTextStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTextStyle.Anchor")));
			this.labelTextStyle.AutoSize = ((bool)(resources.GetObject("labelTextStyle.AutoSize")));
			this.labelTextStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTextStyle.Dock")));
			this.labelTextStyle.Enabled = ((bool)(resources.GetObject("labelTextStyle.Enabled")));
			this.labelTextStyle.Font = ((System.Drawing.Font)(resources.GetObject("labelTextStyle.Font")));
			this.labelTextStyle.Image = ((System.Drawing.Image)(resources.GetObject("labelTextStyle.Image")));
			this.labelTextStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTextStyle.ImageAlign")));
			this.labelTextStyle.ImageIndex = ((int)(resources.GetObject("labelTextStyle.ImageIndex")));
			this.labelTextStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTextStyle.ImeMode")));
			this.labelTextStyle.Location = ((System.Drawing.Point)(resources.GetObject("labelTextStyle.Location")));
			this.labelTextStyle.Name = "labelTextStyle";
			this.labelTextStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTextStyle.RightToLeft")));
			this.labelTextStyle.Size = ((System.Drawing.Size)(resources.GetObject("labelTextStyle.Size")));
			this.labelTextStyle.TabIndex = ((int)(resources.GetObject("labelTextStyle.TabIndex")));
			this.labelTextStyle.Text = resources.GetString("labelTextStyle.Text");
			this.labelTextStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTextStyle.TextAlign")));
			this.labelTextStyle.Visible = ((bool)(resources.GetObject("labelTextStyle.Visible")));
			// 
			// labelLineStyle
			// 
			this.labelLineStyle.AccessibleDescription = resources.GetString("labelLineStyle.AccessibleDescription");
			this.labelLineStyle.AccessibleName = resources.GetString("labelLineStyle.AccessibleName");
			this.labelLineStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLineStyle.Anchor")));
			this.labelLineStyle.AutoSize = ((bool)(resources.GetObject("labelLineStyle.AutoSize")));
			this.labelLineStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLineStyle.Dock")));
			this.labelLineStyle.Enabled = ((bool)(resources.GetObject("labelLineStyle.Enabled")));
			this.labelLineStyle.Font = ((System.Drawing.Font)(resources.GetObject("labelLineStyle.Font")));
			this.labelLineStyle.Image = ((System.Drawing.Image)(resources.GetObject("labelLineStyle.Image")));
			this.labelLineStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLineStyle.ImageAlign")));
			this.labelLineStyle.ImageIndex = ((int)(resources.GetObject("labelLineStyle.ImageIndex")));
			this.labelLineStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLineStyle.ImeMode")));
			this.labelLineStyle.Location = ((System.Drawing.Point)(resources.GetObject("labelLineStyle.Location")));
			this.labelLineStyle.Name = "labelLineStyle";
			this.labelLineStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLineStyle.RightToLeft")));
			this.labelLineStyle.Size = ((System.Drawing.Size)(resources.GetObject("labelLineStyle.Size")));
			this.labelLineStyle.TabIndex = ((int)(resources.GetObject("labelLineStyle.TabIndex")));
			this.labelLineStyle.Text = resources.GetString("labelLineStyle.Text");
			this.labelLineStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLineStyle.TextAlign")));
			this.labelLineStyle.Visible = ((bool)(resources.GetObject("labelLineStyle.Visible")));
			// 
			// buttonTextStyle
			// 
			this.buttonTextStyle.AccessibleDescription = resources.GetString("buttonTextStyle.AccessibleDescription");
			this.buttonTextStyle.AccessibleName = resources.GetString("buttonTextStyle.AccessibleName");
			this.buttonTextStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonTextStyle.Anchor")));
			this.buttonTextStyle.AutoScroll = ((bool)(resources.GetObject("buttonTextStyle.AutoScroll")));
			this.buttonTextStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonTextStyle.AutoScrollMargin")));
			this.buttonTextStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonTextStyle.AutoScrollMinSize")));
			this.buttonTextStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTextStyle.BackgroundImage")));
			this.buttonTextStyle.ButtonType = CustomBitmapButton.Types.Normal;
			this.buttonTextStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonTextStyle.Dock")));
			this.buttonTextStyle.Enabled = ((bool)(resources.GetObject("buttonTextStyle.Enabled")));
			this.buttonTextStyle.Font = ((System.Drawing.Font)(resources.GetObject("buttonTextStyle.Font")));
			this.buttonTextStyle.Image = null;
			this.buttonTextStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonTextStyle.ImeMode")));
			this.buttonTextStyle.Location = ((System.Drawing.Point)(resources.GetObject("buttonTextStyle.Location")));
			this.buttonTextStyle.Name = "buttonTextStyle";
			this.buttonTextStyle.PaintFocusRectangle = true;
			this.buttonTextStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonTextStyle.RightToLeft")));
			this.buttonTextStyle.Size = ((System.Drawing.Size)(resources.GetObject("buttonTextStyle.Size")));
			this.buttonTextStyle.TabIndex = ((int)(resources.GetObject("buttonTextStyle.TabIndex")));
			this.buttonTextStyle.Toggled = false;
			this.buttonTextStyle.Visible = ((bool)(resources.GetObject("buttonTextStyle.Visible")));
			this.buttonTextStyle.Click += new System.EventHandler(this.buttonTextStyle_Click);
			// 
			// buttonLineStyle
			// 
			this.buttonLineStyle.AccessibleDescription = resources.GetString("buttonLineStyle.AccessibleDescription");
			this.buttonLineStyle.AccessibleName = resources.GetString("buttonLineStyle.AccessibleName");
			this.buttonLineStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonLineStyle.Anchor")));
			this.buttonLineStyle.AutoScroll = ((bool)(resources.GetObject("buttonLineStyle.AutoScroll")));
			this.buttonLineStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonLineStyle.AutoScrollMargin")));
			this.buttonLineStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonLineStyle.AutoScrollMinSize")));
			this.buttonLineStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonLineStyle.BackgroundImage")));
			this.buttonLineStyle.ButtonType = CustomBitmapButton.Types.Normal;
			this.buttonLineStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonLineStyle.Dock")));
			this.buttonLineStyle.Enabled = ((bool)(resources.GetObject("buttonLineStyle.Enabled")));
			this.buttonLineStyle.Font = ((System.Drawing.Font)(resources.GetObject("buttonLineStyle.Font")));
			this.buttonLineStyle.Image = null;
			this.buttonLineStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonLineStyle.ImeMode")));
			this.buttonLineStyle.Location = ((System.Drawing.Point)(resources.GetObject("buttonLineStyle.Location")));
			this.buttonLineStyle.Name = "buttonLineStyle";
			this.buttonLineStyle.PaintFocusRectangle = true;
			this.buttonLineStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonLineStyle.RightToLeft")));
			this.buttonLineStyle.Size = ((System.Drawing.Size)(resources.GetObject("buttonLineStyle.Size")));
			this.buttonLineStyle.TabIndex = ((int)(resources.GetObject("buttonLineStyle.TabIndex")));
			this.buttonLineStyle.Toggled = false;
			this.buttonLineStyle.Visible = ((bool)(resources.GetObject("buttonLineStyle.Visible")));
			this.buttonLineStyle.Click += new System.EventHandler(this.buttonLineStyle_Click);
			// 
			// labelLabelLines
			// 
			this.labelLabelLines.AccessibleDescription = resources.GetString("labelLabelLines.AccessibleDescription");
			this.labelLabelLines.AccessibleName = resources.GetString("labelLabelLines.AccessibleName");
			this.labelLabelLines.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLabelLines.Anchor")));
			this.labelLabelLines.AutoSize = ((bool)(resources.GetObject("labelLabelLines.AutoSize")));
			this.labelLabelLines.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLabelLines.Dock")));
			this.labelLabelLines.Enabled = ((bool)(resources.GetObject("labelLabelLines.Enabled")));
			this.labelLabelLines.Font = ((System.Drawing.Font)(resources.GetObject("labelLabelLines.Font")));
			this.labelLabelLines.Image = ((System.Drawing.Image)(resources.GetObject("labelLabelLines.Image")));
			this.labelLabelLines.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLabelLines.ImageAlign")));
			this.labelLabelLines.ImageIndex = ((int)(resources.GetObject("labelLabelLines.ImageIndex")));
			this.labelLabelLines.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLabelLines.ImeMode")));
			this.labelLabelLines.Location = ((System.Drawing.Point)(resources.GetObject("labelLabelLines.Location")));
			this.labelLabelLines.Name = "labelLabelLines";
			this.labelLabelLines.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLabelLines.RightToLeft")));
			this.labelLabelLines.Size = ((System.Drawing.Size)(resources.GetObject("labelLabelLines.Size")));
			this.labelLabelLines.TabIndex = ((int)(resources.GetObject("labelLabelLines.TabIndex")));
			this.labelLabelLines.Text = resources.GetString("labelLabelLines.Text");
			this.labelLabelLines.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLabelLines.TextAlign")));
			this.labelLabelLines.Visible = ((bool)(resources.GetObject("labelLabelLines.Visible")));
			// 
			// radioButtonNone
			// 
			this.radioButtonNone.AccessibleDescription = resources.GetString("radioButtonNone.AccessibleDescription");
			this.radioButtonNone.AccessibleName = resources.GetString("radioButtonNone.AccessibleName");
			this.radioButtonNone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonNone.Anchor")));
			this.radioButtonNone.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonNone.Appearance")));
			this.radioButtonNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonNone.BackgroundImage")));
			this.radioButtonNone.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNone.CheckAlign")));
			this.radioButtonNone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonNone.Dock")));
			this.radioButtonNone.Enabled = ((bool)(resources.GetObject("radioButtonNone.Enabled")));
			this.radioButtonNone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonNone.FlatStyle")));
			this.radioButtonNone.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonNone.Font")));
			this.radioButtonNone.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonNone.Image")));
			this.radioButtonNone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNone.ImageAlign")));
			this.radioButtonNone.ImageIndex = ((int)(resources.GetObject("radioButtonNone.ImageIndex")));
			this.radioButtonNone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonNone.ImeMode")));
			this.radioButtonNone.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonNone.Location")));
			this.radioButtonNone.Name = "radioButtonNone";
			this.radioButtonNone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonNone.RightToLeft")));
			this.radioButtonNone.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonNone.Size")));
			this.radioButtonNone.TabIndex = ((int)(resources.GetObject("radioButtonNone.TabIndex")));
			this.radioButtonNone.Text = resources.GetString("radioButtonNone.Text");
			this.radioButtonNone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNone.TextAlign")));
			this.radioButtonNone.Visible = ((bool)(resources.GetObject("radioButtonNone.Visible")));
			this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
			// 
			// radioButtonSimple
			// 
			this.radioButtonSimple.AccessibleDescription = resources.GetString("radioButtonSimple.AccessibleDescription");
			this.radioButtonSimple.AccessibleName = resources.GetString("radioButtonSimple.AccessibleName");
			this.radioButtonSimple.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSimple.Anchor")));
			this.radioButtonSimple.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSimple.Appearance")));
			this.radioButtonSimple.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSimple.BackgroundImage")));
			this.radioButtonSimple.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSimple.CheckAlign")));
			this.radioButtonSimple.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSimple.Dock")));
			this.radioButtonSimple.Enabled = ((bool)(resources.GetObject("radioButtonSimple.Enabled")));
			this.radioButtonSimple.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSimple.FlatStyle")));
			this.radioButtonSimple.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSimple.Font")));
			this.radioButtonSimple.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSimple.Image")));
			this.radioButtonSimple.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSimple.ImageAlign")));
			this.radioButtonSimple.ImageIndex = ((int)(resources.GetObject("radioButtonSimple.ImageIndex")));
			this.radioButtonSimple.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSimple.ImeMode")));
			this.radioButtonSimple.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSimple.Location")));
			this.radioButtonSimple.Name = "radioButtonSimple";
			this.radioButtonSimple.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSimple.RightToLeft")));
			this.radioButtonSimple.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSimple.Size")));
			this.radioButtonSimple.TabIndex = ((int)(resources.GetObject("radioButtonSimple.TabIndex")));
			this.radioButtonSimple.Text = resources.GetString("radioButtonSimple.Text");
			this.radioButtonSimple.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSimple.TextAlign")));
			this.radioButtonSimple.Visible = ((bool)(resources.GetObject("radioButtonSimple.Visible")));
			this.radioButtonSimple.CheckedChanged += new System.EventHandler(this.radioButtonSimple_CheckedChanged);
			// 
			// radioButtonArrow
			// 
			this.radioButtonArrow.AccessibleDescription = resources.GetString("radioButtonArrow.AccessibleDescription");
			this.radioButtonArrow.AccessibleName = resources.GetString("radioButtonArrow.AccessibleName");
			this.radioButtonArrow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonArrow.Anchor")));
			this.radioButtonArrow.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonArrow.Appearance")));
			this.radioButtonArrow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonArrow.BackgroundImage")));
			this.radioButtonArrow.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonArrow.CheckAlign")));
			this.radioButtonArrow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonArrow.Dock")));
			this.radioButtonArrow.Enabled = ((bool)(resources.GetObject("radioButtonArrow.Enabled")));
			this.radioButtonArrow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonArrow.FlatStyle")));
			this.radioButtonArrow.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonArrow.Font")));
			this.radioButtonArrow.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonArrow.Image")));
			this.radioButtonArrow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonArrow.ImageAlign")));
			this.radioButtonArrow.ImageIndex = ((int)(resources.GetObject("radioButtonArrow.ImageIndex")));
			this.radioButtonArrow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonArrow.ImeMode")));
			this.radioButtonArrow.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonArrow.Location")));
			this.radioButtonArrow.Name = "radioButtonArrow";
			this.radioButtonArrow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonArrow.RightToLeft")));
			this.radioButtonArrow.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonArrow.Size")));
			this.radioButtonArrow.TabIndex = ((int)(resources.GetObject("radioButtonArrow.TabIndex")));
			this.radioButtonArrow.Text = resources.GetString("radioButtonArrow.Text");
			this.radioButtonArrow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonArrow.TextAlign")));
			this.radioButtonArrow.Visible = ((bool)(resources.GetObject("radioButtonArrow.Visible")));
			this.radioButtonArrow.CheckedChanged += new System.EventHandler(this.radioButtonArrow_CheckedChanged);
			// 
			// LabelSourceStyleControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.radioButtonArrow);
			this.Controls.Add(this.radioButtonSimple);
			this.Controls.Add(this.radioButtonNone);
			this.Controls.Add(this.labelLabelLines);
			this.Controls.Add(this.buttonLineStyle);
			this.Controls.Add(this.buttonTextStyle);
			this.Controls.Add(this.labelLineStyle);
			this.Controls.Add(this.labelTextStyle);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LabelSourceStyleControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.buttonTextStyle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonLineStyle)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonLineStyle_Click(object sender, System.EventArgs e)
		{
			// The dialog is created on the first click and reused after that.
			if (_lineDlg == null)
				_lineDlg = new TeltaTro.Windows.Dialogs.LineStyleDlg();
			
			_lineDlg.LineStyle = _lineStyle;
			
			// Cancel leaves _lineStyle, the source and the sample unchanged.
			if (_lineDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				_lineStyle = _lineDlg.LineStyle;

				// Style is replaced by a new TextStyle built from the cached font and the new
				// line, so _font must still match the source's font.
				_source.DefaultLabelProperties.Style = new TeltaTro.Styles.TextStyle(_font, _lineStyle);
				buttonLineStyle.LineStyle = _lineStyle;
				
			}
		}

		private void buttonTextStyle_Click(object sender, System.EventArgs e)
		{
			if (_textDlg == null)
				_textDlg = new TeltaTro.Windows.Dialogs.TextStyleDlg();

			// The dialog receives the cached font, and _font is replaced only on OK.
			_font.SetApplyAll();
			_textDlg.FontStyle = this._font;
			
			if (_textDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				_font = _textDlg.FontStyle;

				_source.DefaultLabelProperties.Style = new TeltaTro.Styles.TextStyle(_font, _lineStyle);
				// The text sample is given the rebuilt style, so it reflects both the new font and
				// the current line.
				buttonTextStyle.TextStyle = _source.DefaultLabelProperties.Style;
			}
		}

		private void radioButtonNone_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each radio handler writes only when bApplyChanges is set. None turns callouts off
			// without changing the stored line type.
			if (bApplyChanges)
				_source.DefaultLabelProperties.CalloutLine.Use = false;
		}

		private void radioButtonSimple_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges)
			{
				_source.DefaultLabelProperties.CalloutLine.Use = true;
				_source.DefaultLabelProperties.CalloutLine.Type = TeltaTro.Text.CalloutLineType.Simple;
			}
		}

		private void radioButtonArrow_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges)
			{
				_source.DefaultLabelProperties.CalloutLine.Use = true;
				_source.DefaultLabelProperties.CalloutLine.Type = TeltaTro.Text.CalloutLineType.Arrow;
			}
		}
	}
}
