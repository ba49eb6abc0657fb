/*
 * A properties page that edits a graticule layer's minor grid lines: whether they and their labels
 * are drawn, their spacing in degrees, and their line and label styles. Setup must run first,
 * since every handler reads or writes the layer it stores. Checkbox changes go to the layer at
 * once, while styles go through modal dialogs. Spacing is committed only when Enter is pressed and
 * the value passes every check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for GridLayerMinorLinesControl.
	/// </summary>
	public class GridLayerMinorLinesControl : PropertiesUserControl
	{
		private System.Windows.Forms.Label lblLineStyle;
		/// <summary>
		/// Created on the first click and reused by later clicks, along with _textDlg.
		/// </summary>
		private TeltaTro.Windows.Dialogs.LineStyleDlg _lineDlg = null;
		private System.Windows.Forms.Label lblLabelStyle;
		private System.Windows.Forms.CheckBox cbMinorGLines;
		private StyleSampleBitmapButton btnMinorGridLineStyle;
		private StyleSampleBitmapButton btnMinorGridLineLabelStyle;
		private TeltaTro.Windows.Dialogs.TextStyleDlg _textDlg = null;
		private TeltaTro.Styles.Font _font = null;
		private System.Windows.Forms.CheckBox cbMinorGLineLabels;
		private TeltaTro.Mapping.GraticuleLayer _graticuleLayer;
		/// <summary>
		/// Cached so it can seed the line dialog and also feed the label text style rebuilt in
		/// btnMinorGridLineLabelStyle_Click.
		/// </summary>
		private TeltaTro.Styles.BaseLineStyle _lineStyle = null;
		private System.Windows.Forms.TextBox tbMinorSpacing;
		private System.Windows.Forms.Label lblLineSpacing;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GridLayerMinorLinesControl()
		{
			InitializeComponent();

			this.Category = PropertiesCategory.Map;
			this.Text = "Minor Lines";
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

		public override void Setup(object obj)
		{
			_graticuleLayer = ((TeltaTro.Mapping.GraticuleLayer)obj);

			// Setting Checked can raise CheckedChanged, which writes back to _graticuleLayer, so
			// the layer must be assigned before these lines.
			cbMinorGLines.Checked = _graticuleLayer.DrawMinorLines;
			cbMinorGLineLabels.Checked = _graticuleLayer.DrawMinorLabels;
			tbMinorSpacing.Text = _graticuleLayer.MinorGridLineSpacingValue.ToString();

			_lineStyle = _graticuleLayer.MinorLineLineStyle;
			btnMinorGridLineStyle.LineStyle = _lineStyle;

			btnMinorGridLineLabelStyle.TextStyle = _graticuleLayer.MinorLineTextStyle;
			_font = _graticuleLayer.MinorLineTextStyle.Font;
		}

		private void InitializeComponent()
		{
			this.cbMinorGLines = new System.Windows.Forms.CheckBox();
			this.lblLineStyle = new System.Windows.Forms.Label();
			this.btnMinorGridLineStyle = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.lblLabelStyle = new System.Windows.Forms.Label();
			this.cbMinorGLineLabels = new System.Windows.Forms.CheckBox();
			this.btnMinorGridLineLabelStyle = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.tbMinorSpacing = new System.Windows.Forms.TextBox();
			this.lblLineSpacing = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.btnMinorGridLineStyle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMinorGridLineLabelStyle)).BeginInit();
			this.SuspendLayout();
			// 
			// cbMinorGLines
			// 
			this.cbMinorGLines.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbMinorGLines.Location = new System.Drawing.Point(16, 16);
			this.cbMinorGLines.Name = "cbMinorGLines";
			this.cbMinorGLines.Size = new System.Drawing.Size(112, 24);
			this.cbMinorGLines.TabIndex = 12;
			this.cbMinorGLines.Text = "Show Minor Lines";
			this.cbMinorGLines.CheckedChanged += new System.EventHandler(this.cbMinorGLines_CheckedChanged);
			// 
			// lblLineStyle
			// 
			this.lblLineStyle.Location = new System.Drawing.Point(184, 8);
			this.lblLineStyle.Name = "lblLineStyle";
			this.lblLineStyle.Size = new System.Drawing.Size(64, 16);
			this.lblLineStyle.TabIndex = 15;
			this.lblLineStyle.Text = "Line Style";
			// 
			// btnMinorGridLineStyle
			// 
			this.btnMinorGridLineStyle.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.PushButton;
			this.btnMinorGridLineStyle.FlatMode = false;
			this.btnMinorGridLineStyle.Image = null;
			this.btnMinorGridLineStyle.Location = new System.Drawing.Point(184, 32);
			this.btnMinorGridLineStyle.Name = "btnMinorGridLineStyle";
			this.btnMinorGridLineStyle.PaintFocusRectangle = true;
			this.btnMinorGridLineStyle.Size = new System.Drawing.Size(56, 56);
			this.btnMinorGridLineStyle.TabIndex = 16;
			this.btnMinorGridLineStyle.Toggled = false;
			this.btnMinorGridLineStyle.Click += new System.EventHandler(this.btnMinorGridLineStyle_Click);
			// 
			// lblLabelStyle
			// 
			this.lblLabelStyle.Location = new System.Drawing.Point(184, 104);
			this.lblLabelStyle.Name = "lblLabelStyle";
			this.lblLabelStyle.Size = new System.Drawing.Size(64, 16);
			this.lblLabelStyle.TabIndex = 17;
			this.lblLabelStyle.Text = "Label Style";
			// 
			// cbMinorGLineLabels
			// 
			this.cbMinorGLineLabels.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbMinorGLineLabels.Location = new System.Drawing.Point(16, 128);
			this.cbMinorGLineLabels.Name = "cbMinorGLineLabels";
			this.cbMinorGLineLabels.TabIndex = 19;
			this.cbMinorGLineLabels.Text = "Label Minor Lines";
			this.cbMinorGLineLabels.CheckedChanged += new System.EventHandler(this.cbMinorGLineLabels_CheckedChanged);
			// 
			// btnMinorGridLineLabelStyle
			// 
			this.btnMinorGridLineLabelStyle.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.PushButton;
			this.btnMinorGridLineLabelStyle.FlatMode = false;
			this.btnMinorGridLineLabelStyle.Image = null;
			this.btnMinorGridLineLabelStyle.Location = new System.Drawing.Point(184, 128);
			this.btnMinorGridLineLabelStyle.Name = "btnMinorGridLineLabelStyle";
			this.btnMinorGridLineLabelStyle.PaintFocusRectangle = true;
			this.btnMinorGridLineLabelStyle.Size = new System.Drawing.Size(56, 56);
			this.btnMinorGridLineLabelStyle.TabIndex = 20;
			this.btnMinorGridLineLabelStyle.Toggled = false;
			this.btnMinorGridLineLabelStyle.Click += new System.EventHandler(this.btnMinorGridLineLabelStyle_Click);
			// 
			// tbMinorSpacing
			// 
			this.tbMinorSpacing.Location = new System.Drawing.Point(96, 72);
			this.tbMinorSpacing.Name = "tbMinorSpacing";
			this.tbMinorSpacing.Size = new System.Drawing.Size(40, 20);
			this.tbMinorSpacing.TabIndex = 13;
			this.tbMinorSpacing.Text = "5";
			this.tbMinorSpacing.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMinorSpacing_KeyPress);
			// 
			// lblLineSpacing
			// 
			this.lblLineSpacing.Location = new System.Drawing.Point(16, 64);
			this.lblLineSpacing.Name = "lblLineSpacing";
			this.lblLineSpacing.Size = new System.Drawing.Size(72, 32);
			this.lblLineSpacing.TabIndex = 21;
			this.lblLineSpacing.Text = "Line Spacing (degrees)";
			// 
			// GridLayerMinorLinesControl
			// 
			this.Controls.Add(this.lblLineSpacing);
			this.Controls.Add(this.btnMinorGridLineLabelStyle);
			this.Controls.Add(this.cbMinorGLineLabels);
			this.Controls.Add(this.lblLabelStyle);
			this.Controls.Add(this.btnMinorGridLineStyle);
			this.Controls.Add(this.lblLineStyle);
			this.Controls.Add(this.cbMinorGLines);
			this.Controls.Add(this.tbMinorSpacing);
			this.Name = "GridLayerMinorLinesControl";
			this.Size = new System.Drawing.Size(256, 224);
			((System.ComponentModel.ISupportInitialize)(this.btnMinorGridLineStyle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMinorGridLineLabelStyle)).EndInit();
			this.ResumeLayout(false);

		}
		#region Events

		private void cbMinorGLineLabels_CheckedChanged(object sender, System.EventArgs e)
		{
			_graticuleLayer.DrawMinorLabels = cbMinorGLineLabels.Checked;
		}

		private void cbMinorGLines_CheckedChanged(object sender, System.EventArgs e)
		{
			_graticuleLayer.DrawMinorLines = cbMinorGLines.Checked;
		}

		private void btnMinorGridLineStyle_Click(object sender, System.EventArgs e)
		{
			if (_lineDlg == null) 
			{
				_lineDlg = new TeltaTro.Windows.Dialogs.LineStyleDlg();
			}
			// The dialog starts from the current style; on Cancel the layer, cache and button
			// sample stay as they were.
			_lineDlg.LineStyle = _lineStyle;
			if (_lineDlg.ShowDialog() == DialogResult.OK)
			{
				_lineStyle = _lineDlg.LineStyle;
				_graticuleLayer.MinorLineLineStyle = _lineStyle;
				btnMinorGridLineStyle.LineStyle = _lineStyle;
			}
		}

		private void btnMinorGridLineLabelStyle_Click(object sender, System.EventArgs e)
		{
			if (_textDlg == null) 
			{
				_textDlg = new TeltaTro.Windows.Dialogs.TextStyleDlg();
			}

			_textDlg.FontStyle = _font;

			if (_textDlg.ShowDialog() == DialogResult.OK)
			{
				_font = _textDlg.FontStyle;
				// The label style is rebuilt from the chosen font and the cached minor line style,
				// so a later line style change is not carried into the labels until this is run
				// again.
				_graticuleLayer.MinorLineTextStyle = new TeltaTro.Styles.TextStyle(_font, _lineStyle);
				btnMinorGridLineLabelStyle.TextStyle = _graticuleLayer.MinorLineTextStyle;
			}
		}

		private void tbMinorSpacing_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 13 is the carriage return that Enter produces; other keys fall through, and empty
			// text is ignored.
			if(e.KeyChar == 13)
			{
				bool error = false;
				if(tbMinorSpacing.Text.Length > 0)
				{
					double value = 0.0;
					try
					{
						value = Double.Parse(tbMinorSpacing.Text);
					}
					catch
					{
						error = true;
						TeltaTro.Windows.MessageBox.Show("Spacing value can only contain numbers", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

					if(!error)
					{
						if(value <= 0.0)
						{
							error = true;
							TeltaTro.Windows.MessageBox.Show("Spacing value must be a value greater than Zero.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					if(!error)
					{
						if(_graticuleLayer.DrawMajorLines)
						{
							// Equal spacing is rejected too: with a major spacing of 10, a minor
							// value of 10 fails. Only this failure restores the box to the layer's
							// current value.
							if(value >= _graticuleLayer.MajorGridLineSpacingValue)
							{
								error = true;
								TeltaTro.Windows.MessageBox.Show("Minor spacing value cannot be larger than Major spacing value", 
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
								tbMinorSpacing.Text = _graticuleLayer.MinorGridLineSpacingValue.ToString();
							}
						}
					}
					if(!error)
					{
						TeltaTro.Mapping.GridExtents gridExtents = _graticuleLayer.GridExtent;
						double width = gridExtents.east - gridExtents.west;
						double height = gridExtents.north - gridExtents.south;

						// Width is checked before height, so only one message shows. With west -10
						// and east 20, the width is 30, and a value of 45 is refused.
						if(value > width)
						{
							TeltaTro.Windows.MessageBox.Show("Grid line spacing exceeds Longitude extents",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						else if(value > height)
						{
							TeltaTro.Windows.MessageBox.Show("Grid line spacing exceeds Latitude extents",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
							// The type is set to degrees before the value is stored, which matches
							// the label's unit.
							_graticuleLayer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
							_graticuleLayer.MinorGridLineSpacingValue = value;
					}
				}
			}
		}

		#endregion
	}
}
