/*
 * Provides a properties page that edits the major grid lines of a graticule layer. Setup casts the
 * passed object to the layer and copies its line flag, label flag, spacing and styles into the
 * controls and into cached style fields. Every handler writes user changes straight back to that
 * layer, so Setup must run before any event fires. The style buttons open dialogs that are created
 * on first use and reused afterwards. The spacing box commits a value only when Enter is pressed
 * and the value passes a chain of checks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls 
{
	/// <summary>
	/// GridLayerMajorLinesControl allows users to adjust the major lines visibilty and styles 
	/// </summary>	
	public class GridLayerMajorLinesControl : PropertiesUserControl
	{
		private System.Windows.Forms.CheckBox cbMajorGLines;
		private System.Windows.Forms.TextBox tbMajorSpacing;
		private System.Windows.Forms.Label lblLineStyle;
		private System.Windows.Forms.Label lblLabelStyle;
		private TeltaTro.Windows.Controls.StyleSampleBitmapButton btnMajorGridLineStyle;
		private TeltaTro.Windows.Controls.StyleSampleBitmapButton btnMajorGridLineLabelStyle;
		private System.Windows.Forms.CheckBox cbMajorGLineLabels;

		private TeltaTro.Mapping.GraticuleLayer _graticuleLayer;

		/// <summary>
		/// Created on the first click and then kept, so each later click reuses the same dialog
		/// instance after reloading it with the cached style.
		/// </summary>
		private LineStyleDlg _lineDlg = null;
		private TextStyleDlg _textDlg = null;
		/// <summary>
		/// Cached label font and major line style. They seed the dialogs and are replaced only when
		/// a dialog returns OK.
		/// </summary>
		private TeltaTro.Styles.Font _font = null;
		private TeltaTro.Styles.BaseLineStyle _lineStyle = null;
		private System.Windows.Forms.Label lblLineSpacing;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public GridLayerMajorLinesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Displayed category in properties box
			Category = PropertiesCategory.GraticuleLayer;
			this.Text = "Major Lines";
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

		#region Component Designer generated code
		/// <summary>
		/// Called to set up the control with the graticuleLayer which allows access 
		/// to properties. 
		/// </summary>
		public override void Setup(object obj)
		{
			// The cast throws InvalidCastException if anything other than a graticule layer is
			// passed. The layer is stored before the check boxes are set because setting Checked
			// can raise CheckedChanged, and those handlers write through this field.
			_graticuleLayer = (TeltaTro.Mapping.GraticuleLayer)obj;

			//majorlines
			cbMajorGLines.Checked = _graticuleLayer.DrawMajorLines;
			cbMajorGLineLabels.Checked = _graticuleLayer.DrawMajorLabels;
			tbMajorSpacing.Text = _graticuleLayer.MajorGridLineSpacingValue.ToString();

			_lineStyle = _graticuleLayer.MajorLineLineStyle;
			btnMajorGridLineStyle.LineStyle = _lineStyle;
			btnMajorGridLineLabelStyle.TextStyle = _graticuleLayer.MajorLineTextStyle;
			_font = _graticuleLayer.MajorLineTextStyle.Font;


		}
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbMajorGLines = new System.Windows.Forms.CheckBox();
			this.tbMajorSpacing = new System.Windows.Forms.TextBox();
			this.lblLineStyle = new System.Windows.Forms.Label();
			this.btnMajorGridLineStyle = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.lblLabelStyle = new System.Windows.Forms.Label();
			this.btnMajorGridLineLabelStyle = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.cbMajorGLineLabels = new System.Windows.Forms.CheckBox();
			this.lblLineSpacing = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.btnMajorGridLineStyle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMajorGridLineLabelStyle)).BeginInit();
			this.SuspendLayout();
			// 
			// cbMajorGLines
			// 
			this.cbMajorGLines.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbMajorGLines.Location = new System.Drawing.Point(16, 16);
			this.cbMajorGLines.Name = "cbMajorGLines";
			this.cbMajorGLines.TabIndex = 21;
			this.cbMajorGLines.Text = "Show Major Lines";
			this.cbMajorGLines.CheckedChanged += new System.EventHandler(this.cbMajorGLines_CheckedChanged);
			// 
			// tbMajorSpacing
			// 
			this.tbMajorSpacing.Location = new System.Drawing.Point(96, 72);
			this.tbMajorSpacing.Name = "tbMajorSpacing";
			this.tbMajorSpacing.Size = new System.Drawing.Size(40, 20);
			this.tbMajorSpacing.TabIndex = 20;
			this.tbMajorSpacing.Text = "15";
			this.tbMajorSpacing.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMajorSpacing_KeyPress);
			// 
			// lblLineStyle
			// 
			this.lblLineStyle.Location = new System.Drawing.Point(184, 8);
			this.lblLineStyle.Name = "lblLineStyle";
			this.lblLineStyle.Size = new System.Drawing.Size(64, 16);
			this.lblLineStyle.TabIndex = 15;
			this.lblLineStyle.Text = "Line Style";
			// 
			// btnMajorGridLineStyle
			// 
			this.btnMajorGridLineStyle.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.DrawerTabSmall;
			this.btnMajorGridLineStyle.FlatMode = false;
			this.btnMajorGridLineStyle.Image = null;
			this.btnMajorGridLineStyle.Location = new System.Drawing.Point(184, 32);
			this.btnMajorGridLineStyle.Name = "btnMajorGridLineStyle";
			this.btnMajorGridLineStyle.PaintFocusRectangle = true;
			this.btnMajorGridLineStyle.Size = new System.Drawing.Size(56, 56);
			this.btnMajorGridLineStyle.TabIndex = 19;
			this.btnMajorGridLineStyle.Toggled = false;
			this.btnMajorGridLineStyle.Click += new System.EventHandler(this.btnMajorGridLineStyle_Click);
			// 
			// lblLabelStyle
			// 
			this.lblLabelStyle.Location = new System.Drawing.Point(184, 104);
			this.lblLabelStyle.Name = "lblLabelStyle";
			this.lblLabelStyle.Size = new System.Drawing.Size(64, 16);
			this.lblLabelStyle.TabIndex = 17;
			this.lblLabelStyle.Text = "Label Style";
			// 
			// btnMajorGridLineLabelStyle
			// 
			this.btnMajorGridLineLabelStyle.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.DrawerTabSmall;
			this.btnMajorGridLineLabelStyle.FlatMode = false;
			this.btnMajorGridLineLabelStyle.Image = null;
			this.btnMajorGridLineLabelStyle.Location = new System.Drawing.Point(184, 128);
			this.btnMajorGridLineLabelStyle.Name = "btnMajorGridLineLabelStyle";
			this.btnMajorGridLineLabelStyle.PaintFocusRectangle = true;
			this.btnMajorGridLineLabelStyle.Size = new System.Drawing.Size(56, 56);
			this.btnMajorGridLineLabelStyle.TabIndex = 18;
			this.btnMajorGridLineLabelStyle.Toggled = false;
			this.btnMajorGridLineLabelStyle.Click += new System.EventHandler(this.btnMajorGridLineLabelStyle_Click);
			// 
			// cbMajorGLineLabels
			// 
			this.cbMajorGLineLabels.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbMajorGLineLabels.Location = new System.Drawing.Point(16, 128);
			this.cbMajorGLineLabels.Name = "cbMajorGLineLabels";
			this.cbMajorGLineLabels.TabIndex = 0;
			this.cbMajorGLineLabels.Text = "Label Major Lines";
			this.cbMajorGLineLabels.CheckedChanged += new System.EventHandler(this.cbMajorGLineLabels_CheckedChanged);
			// 
			// lblLineSpacing
			// 
			this.lblLineSpacing.Location = new System.Drawing.Point(16, 64);
			this.lblLineSpacing.Name = "lblLineSpacing";
			this.lblLineSpacing.Size = new System.Drawing.Size(72, 32);
			this.lblLineSpacing.TabIndex = 22;
			this.lblLineSpacing.Text = "Line Spacing(degrees)";
			// 
			// GridLayerMajorLinesControl
			// 
			this.Controls.Add(this.lblLineSpacing);
			this.Controls.Add(this.cbMajorGLineLabels);
			this.Controls.Add(this.btnMajorGridLineLabelStyle);
			this.Controls.Add(this.lblLabelStyle);
			this.Controls.Add(this.btnMajorGridLineStyle);
			this.Controls.Add(this.lblLineStyle);
			this.Controls.Add(this.cbMajorGLines);
			this.Controls.Add(this.tbMajorSpacing);
			this.Name = "GridLayerMajorLinesControl";
			this.Size = new System.Drawing.Size(256, 224);
			((System.ComponentModel.ISupportInitialize)(this.btnMajorGridLineStyle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMajorGridLineLabelStyle)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Event handler for the cbMajorGLines CheckBox control.  Enables or disables the display of lines
		/// </summary>
		private void cbMajorGLines_CheckedChanged(object sender, System.EventArgs e)
		{	
			_graticuleLayer.DrawMajorLines = cbMajorGLines.Checked ;
		}

		/// <summary>
		/// Event handler for the btnMajorGridLineStyle Button control.  Enables users to set the major lines style.
		/// </summary>
		private void btnMajorGridLineStyle_Click(object sender, System.EventArgs e)
		{
			if(_lineDlg == null)
			{
				_lineDlg = new LineStyleDlg();
			}

			// Loading the dialog from the cache means a cancelled dialog leaves the layer, the
			// button sample and the cache unchanged.
			_lineDlg.LineStyle = _lineStyle;

			if(_lineDlg.ShowDialog() == DialogResult.OK)
			{
				_lineStyle = _lineDlg.LineStyle;
				_graticuleLayer.MajorLineLineStyle = _lineStyle;
				btnMajorGridLineStyle.LineStyle = _lineStyle;
			}
		}

		/// <summary>
		/// Event handler for the btnMajorGridLineLabelStyle Button control.  Enables users to set Label style
		/// </summary>
		private void btnMajorGridLineLabelStyle_Click(object sender, System.EventArgs e)
		{
			if(_textDlg == null)
			{
				_textDlg = new TextStyleDlg();
			}
			
			_textDlg.FontStyle = _font;

			if(_textDlg.ShowDialog() == DialogResult.OK)
			{
				_font = _textDlg.FontStyle;
				// The new text style pairs the chosen font with the cached major line style. The
				// button sample is then read back from the layer, so it shows what the layer
				// holds.
				_graticuleLayer.MajorLineTextStyle = new TeltaTro.Styles.TextStyle(_font, _lineStyle);
				btnMajorGridLineLabelStyle.TextStyle = _graticuleLayer.MajorLineTextStyle;
			}
		}

		/// <summary>
		/// Event handler for the cbMajorGLineLabels CheckBox control.  Enables the display of labels
		/// </summary>
		private void cbMajorGLineLabels_CheckedChanged(object sender, System.EventArgs e)
		{
			_graticuleLayer.DrawMajorLabels = cbMajorGLineLabels.Checked;
		}		

		/// <summary>
		/// Event handler for the tbMajorSpacing TextBox control.  States the interval to draw the major lines
		/// </summary>
		private void tbMajorSpacing_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//Check for validility of graticule line spacing when ENTER key is pressed.
			if(e.KeyChar == '\r')
			{
				bool isError = false;
				// An empty box commits nothing and shows no warning.
				if(tbMajorSpacing.Text.Length > 0)
				{
					double testValue =0;
					try
					{
						testValue = double.Parse(tbMajorSpacing.Text);
					}
					catch
					{
						isError = true;
						TeltaTro.Windows.MessageBox.Show("Spacing value can only contain numbers", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					
					if(!isError && testValue <= 0)
					{
						isError = true;
						TeltaTro.Windows.MessageBox.Show("Spacing value must be a value greater than Zero.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					// This check runs only while minor lines are drawn. On failure it resets the
					// box to the layer's current major spacing, unlike the other failures, which
					// leave the typed text in place.
					if(!isError && _graticuleLayer.DrawMinorLines && testValue < _graticuleLayer.MinorGridLineSpacingValue)
					{
						isError = true;
						TeltaTro.Windows.MessageBox.Show("Major spacing value cannot be smaller than Minor spacing value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						tbMajorSpacing.Text = _graticuleLayer.MajorGridLineSpacingValue.ToString();
					}

					if(!isError)
					{
						TeltaTro.Mapping.GridExtents extent = _graticuleLayer.GridExtent;
						double diffX = extent.east - extent.west;
						double diffY = extent.north - extent.south;

						// A spacing larger than either span is refused with a warning. With
						// extents of -180 to 180 and -90 to 90, diffX is 360 and diffY is 180, so
						// a spacing of 200 passes the longitude test but fails the latitude one.
						if(testValue>diffX)
						{
							TeltaTro.Windows.MessageBox.Show("Grid line spacing exceeds Longitude extents", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else if(testValue>diffY)
						{
							TeltaTro.Windows.MessageBox.Show("Grid line spacing exceeds Latitude extents", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							// This is the only place where the value is committed, and the spacing
							// type is set to degrees along with it.
							_graticuleLayer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
							_graticuleLayer.MajorGridLineSpacingValue = testValue;
						}
					}
				}
			}
		}
	}
}
