/*
 * Edits one RasterStyle through a grayscale check box and three TrackBarValuePicker controls.
 * Assigning RasterStyle copies the style's values into the controls. Each control's change handler
 * writes its value straight back into that same style object. _bApplyChanges is cleared while
 * Setup fills the controls, so the change events that filling raises are not written back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using TeltaTro.Styles;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Edits the translucency, brightness, contrast and grayscale of a raster style.
	/// </summary>
	public class RasterStyleControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkBoxGrayscale;
		private TrackBarValuePicker trackBarValuePickerTranslucency;
		private TrackBarValuePicker trackBarValuePickerBrightness;
		private TrackBarValuePicker trackBarValuePickerContrast;

		public RasterStyleControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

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


		#region Member Variables
		private TeltaTro.Styles.RasterStyle _rasterStyle;
		/// <summary>
		/// Starts true; Setup turns it off only while it fills the controls.
		/// </summary>
		bool _bApplyChanges = true;
		
		#endregion
		#region Supported APIs
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TeltaTro.Styles.RasterStyle RasterStyle
		{
			get {return _rasterStyle;}
			// A null assignment edits a new RasterStyle, which the getter then returns instead of
			// null.
			set 
			{
				TeltaTro.Styles.RasterStyle rs = value;
				if (rs == null)
					rs = new RasterStyle();
				Setup(rs);
			}
		}
		#endregion
		#region Private Methods
		private void Setup(TeltaTro.Styles.RasterStyle rs)
		{
			// Stored before the controls are filled, so the handlers target the new style once
			// writing is re-enabled.
			_rasterStyle = rs;

			_bApplyChanges = false;    // makes sure setting the value below does not try to set the SHANDLE

			this.trackBarValuePickerTranslucency.Value = (byte)rs.Alpha;
			this.trackBarValuePickerContrast.Value = (byte)rs.Contrast;
			this.trackBarValuePickerBrightness.Value = (byte)rs.Brightness;
			this.checkBoxGrayscale.Checked = rs.Grayscale;
			
			_bApplyChanges = true;

		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RasterStyleControl));
			this.checkBoxGrayscale = new System.Windows.Forms.CheckBox();
			this.trackBarValuePickerTranslucency = new TrackBarValuePicker(0, 255, true);
			this.trackBarValuePickerBrightness = new TrackBarValuePicker(0, 100, false);
			this.trackBarValuePickerContrast = new TrackBarValuePicker(0, 100, false);
			this.SuspendLayout();
			// 
			// checkBoxGrayscale
			// 
			this.checkBoxGrayscale.AccessibleDescription = ((string)(resources.GetObject("checkBoxGrayscale.AccessibleDescription")));
			this.checkBoxGrayscale.AccessibleName = ((string)(resources.GetObject("checkBoxGrayscale.AccessibleName")));
			this.checkBoxGrayscale.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxGrayscale.Anchor")));
			this.checkBoxGrayscale.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxGrayscale.Appearance")));
			this.checkBoxGrayscale.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxGrayscale.BackgroundImage")));
			this.checkBoxGrayscale.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGrayscale.CheckAlign")));
			this.checkBoxGrayscale.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxGrayscale.Dock")));
			this.checkBoxGrayscale.Enabled = ((bool)(resources.GetObject("checkBoxGrayscale.Enabled")));
			this.checkBoxGrayscale.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxGrayscale.FlatStyle")));
			this.checkBoxGrayscale.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxGrayscale.Font")));
			this.checkBoxGrayscale.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxGrayscale.Image")));
			this.checkBoxGrayscale.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGrayscale.ImageAlign")));
			this.checkBoxGrayscale.ImageIndex = ((int)(resources.GetObject("checkBoxGrayscale.ImageIndex")));
			this.checkBoxGrayscale.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxGrayscale.ImeMode")));
			this.checkBoxGrayscale.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxGrayscale.Location")));
			this.checkBoxGrayscale.Name = "checkBoxGrayscale";
			this.checkBoxGrayscale.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxGrayscale.RightToLeft")));
			this.checkBoxGrayscale.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxGrayscale.Size")));
			this.checkBoxGrayscale.TabIndex = ((int)(resources.GetObject("checkBoxGrayscale.TabIndex")));
			this.checkBoxGrayscale.Text = resources.GetString("checkBoxGrayscale.Text");
			this.checkBoxGrayscale.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxGrayscale.TextAlign")));
			this.checkBoxGrayscale.Visible = ((bool)(resources.GetObject("checkBoxGrayscale.Visible")));
			this.checkBoxGrayscale.CheckedChanged += new System.EventHandler(this.checkBoxGrayscale_CheckedChanged);
			// 
			// trackBarValuePickerTranslucency
			// 
			this.trackBarValuePickerTranslucency.AccessibleDescription = ((string)(resources.GetObject("trackBarValuePickerTranslucency.AccessibleDescription")));
			this.trackBarValuePickerTranslucency.AccessibleName = ((string)(resources.GetObject("trackBarValuePickerTranslucency.AccessibleName")));
			this.trackBarValuePickerTranslucency.Value = 255;
			this.trackBarValuePickerTranslucency.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trackBarValuePickerTranslucency.Anchor")));
			this.trackBarValuePickerTranslucency.AutoScroll = ((bool)(resources.GetObject("trackBarValuePickerTranslucency.AutoScroll")));
			this.trackBarValuePickerTranslucency.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerTranslucency.AutoScrollMargin")));
			this.trackBarValuePickerTranslucency.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerTranslucency.AutoScrollMinSize")));
			this.trackBarValuePickerTranslucency.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarValuePickerTranslucency.BackgroundImage")));
			this.trackBarValuePickerTranslucency.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trackBarValuePickerTranslucency.Dock")));
			this.trackBarValuePickerTranslucency.Enabled = ((bool)(resources.GetObject("trackBarValuePickerTranslucency.Enabled")));
			this.trackBarValuePickerTranslucency.Font = ((System.Drawing.Font)(resources.GetObject("trackBarValuePickerTranslucency.Font")));
			this.trackBarValuePickerTranslucency.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trackBarValuePickerTranslucency.ImeMode")));
			this.trackBarValuePickerTranslucency.Location = ((System.Drawing.Point)(resources.GetObject("trackBarValuePickerTranslucency.Location")));
			this.trackBarValuePickerTranslucency.Name = "trackBarValuePickerTranslucency";
			this.trackBarValuePickerTranslucency.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackBarValuePickerTranslucency.RightToLeft")));
			this.trackBarValuePickerTranslucency.Size = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerTranslucency.Size")));
			this.trackBarValuePickerTranslucency.TabIndex = ((int)(resources.GetObject("trackBarValuePickerTranslucency.TabIndex")));
			this.trackBarValuePickerTranslucency.Visible = ((bool)(resources.GetObject("trackBarValuePickerTranslucency.Visible")));
			this.trackBarValuePickerTranslucency.ValueChanged += new System.EventHandler(this.trackBarValuePickerTranslucency_ValueChanged);
			this.trackBarValuePickerTranslucency.Text = resources.GetString("trackBarValuePickerTranslucency.Text");
			// 
			// trackBarValuePickerBrightness
			// 
			this.trackBarValuePickerBrightness.AccessibleDescription = ((string)(resources.GetObject("trackBarValuePickerBrightness.AccessibleDescription")));
			this.trackBarValuePickerBrightness.AccessibleName = ((string)(resources.GetObject("trackBarValuePickerBrightness.AccessibleName")));
			this.trackBarValuePickerBrightness.Value = 255;
			this.trackBarValuePickerBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trackBarValuePickerBrightness.Anchor")));
			this.trackBarValuePickerBrightness.AutoScroll = ((bool)(resources.GetObject("trackBarValuePickerBrightness.AutoScroll")));
			this.trackBarValuePickerBrightness.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerBrightness.AutoScrollMargin")));
			this.trackBarValuePickerBrightness.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerBrightness.AutoScrollMinSize")));
			this.trackBarValuePickerBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarValuePickerBrightness.BackgroundImage")));
			this.trackBarValuePickerBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trackBarValuePickerBrightness.Dock")));
			this.trackBarValuePickerBrightness.Enabled = ((bool)(resources.GetObject("trackBarValuePickerBrightness.Enabled")));
			this.trackBarValuePickerBrightness.Font = ((System.Drawing.Font)(resources.GetObject("trackBarValuePickerBrightness.Font")));
			this.trackBarValuePickerBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trackBarValuePickerBrightness.ImeMode")));
			this.trackBarValuePickerBrightness.Location = ((System.Drawing.Point)(resources.GetObject("trackBarValuePickerBrightness.Location")));
			this.trackBarValuePickerBrightness.Name = "trackBarValuePickerBrightness";
			this.trackBarValuePickerBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackBarValuePickerBrightness.RightToLeft")));
			this.trackBarValuePickerBrightness.Size = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerBrightness.Size")));
			this.trackBarValuePickerBrightness.TabIndex = ((int)(resources.GetObject("trackBarValuePickerBrightness.TabIndex")));
			this.trackBarValuePickerBrightness.Visible = ((bool)(resources.GetObject("trackBarValuePickerBrightness.Visible")));
			this.trackBarValuePickerBrightness.ValueChanged += new System.EventHandler(this.trackBarValuePickerBrightness_ValueChanged);
			this.trackBarValuePickerBrightness.Text = resources.GetString("trackBarValuePickerBrightness.Text");
			// 
			// trackBarValuePickerContrast
			// 
			this.trackBarValuePickerContrast.AccessibleDescription = ((string)(resources.GetObject("trackBarValuePickerContrast.AccessibleDescription")));
			this.trackBarValuePickerContrast.AccessibleName = ((string)(resources.GetObject("trackBarValuePickerContrast.AccessibleName")));
			this.trackBarValuePickerContrast.Value = 255;
			this.trackBarValuePickerContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trackBarValuePickerContrast.Anchor")));
			this.trackBarValuePickerContrast.AutoScroll = ((bool)(resources.GetObject("trackBarValuePickerContrast.AutoScroll")));
			this.trackBarValuePickerContrast.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerContrast.AutoScrollMargin")));
			this.trackBarValuePickerContrast.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerContrast.AutoScrollMinSize")));
			this.trackBarValuePickerContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarValuePickerContrast.BackgroundImage")));
			this.trackBarValuePickerContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trackBarValuePickerContrast.Dock")));
			this.trackBarValuePickerContrast.Enabled = ((bool)(resources.GetObject("trackBarValuePickerContrast.Enabled")));
			this.trackBarValuePickerContrast.Font = ((System.Drawing.Font)(resources.GetObject("trackBarValuePickerContrast.Font")));
			this.trackBarValuePickerContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trackBarValuePickerContrast.ImeMode")));
			this.trackBarValuePickerContrast.Location = ((System.Drawing.Point)(resources.GetObject("trackBarValuePickerContrast.Location")));
			this.trackBarValuePickerContrast.Name = "trackBarValuePickerContrast";
			this.trackBarValuePickerContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackBarValuePickerContrast.RightToLeft")));
			this.trackBarValuePickerContrast.Size = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerContrast.Size")));
			this.trackBarValuePickerContrast.TabIndex = ((int)(resources.GetObject("trackBarValuePickerContrast.TabIndex")));
			this.trackBarValuePickerContrast.Visible = ((bool)(resources.GetObject("trackBarValuePickerContrast.Visible")));
			this.trackBarValuePickerContrast.ValueChanged += new System.EventHandler(this.trackBarValuePickerContrast_ValueChanged);
			this.trackBarValuePickerContrast.Text = resources.GetString("trackBarValuePickerContrast.Text");
			// 
			// RasterStyleControl
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.checkBoxGrayscale);
			this.Controls.Add(this.trackBarValuePickerTranslucency);
			this.Controls.Add(this.trackBarValuePickerBrightness);
			this.Controls.Add(this.trackBarValuePickerContrast);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "RasterStyleControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The style is changed in place as the user acts, with no separate apply step, so the
		/// object handed to RasterStyle reflects each edit at once.
		/// </summary>
		private void checkBoxGrayscale_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bApplyChanges)
			   _rasterStyle.Grayscale = checkBoxGrayscale.Checked;
		}

		private void trackBarValuePickerContrast_ValueChanged(object sender, System.EventArgs e)
		{
			if (_bApplyChanges)
			 _rasterStyle.Contrast = (int)trackBarValuePickerContrast.Value;
		}

		private void trackBarValuePickerBrightness_ValueChanged(object sender, System.EventArgs e)
		{
			if (_bApplyChanges)
			_rasterStyle.Brightness = (int)trackBarValuePickerBrightness.Value;
		}

		private void trackBarValuePickerTranslucency_ValueChanged(object sender, System.EventArgs e)
		{
			if (_bApplyChanges)
			   _rasterStyle.Alpha = (int)trackBarValuePickerTranslucency.Value;
		}
		#endregion
	}
}
