/*
 * Links a layer-settings panel to a FeatureLayer. Setup copies the layer's node, centroid and
 * line-direction flags and its opacity into three check boxes and a 0–255 translucency slider.
 * Each change handler writes the edited value back to the layer. The inherited bApplyChanges flag
 * is cleared while Setup fills the controls, so the change events this raises are not written
 * back. Grid and raster layers get the check boxes disabled and the slider hidden.
 */
using System;
using TeltaTro;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Custom Visibility Control for the FeatureLayer.
	/// Nodes, Centroids, Line Direction and Translucency
	/// controls are custom.
	/// </summary>
  public class FeatureLayerVisibilityControl : MapLayerVisibilityControl
	{
		/// <summary>
		/// Layer being edited. It is null until Setup receives a FeatureLayer, and every handler
		/// checks it before writing.
		/// </summary>
		TeltaTro.Mapping.FeatureLayer _featureLayer;

    /// <summary>
    /// Constructor
    /// </summary>
    public FeatureLayerVisibilityControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Set through a TeltaTro.Mapping.FeatureLayer object.
    /// </summary>
    /// <param name="obj">FeatureLayer object</param>
    public override void Setup(object obj)
    {
      // The base class handles the shared controls first; the code below then adjusts
      // checkBoxVisible, which the base class provides.
      base.Setup(obj);

      // Clearing the layer makes the handlers stop writing. An argument of any other type leaves
      // the previous layer in place.
      if (obj == null)
      {
        _featureLayer = null;
      }
      else if (obj is TeltaTro.Mapping.FeatureLayer)
      {
        bApplyChanges = false;
        _featureLayer = (TeltaTro.Mapping.FeatureLayer)obj;
				checkBoxNodes.Checked = _featureLayer.ShowNodes;
				checkBoxCentroids.Checked = _featureLayer.ShowCentroids;
				checkBoxLineDirection.Checked = _featureLayer.ShowLineDirection;
				bApplyChanges = true;
				// The visibility check box can only be used when the session allows the user to
				// display the map.
				checkBoxVisible.Enabled = _featureLayer.Table.SessionInfo.UserDisplayMap;

        if (_featureLayer.Type == LayerType.Grid ||
          _featureLayer.Type == LayerType.Raster)
        {
					checkBoxNodes.Enabled =  checkBoxCentroids.Enabled = checkBoxLineDirection.Enabled = false;
					trackBarValuePickerTranslucency.Visible = false;
        }
        else
        { 
          checkBoxNodes.Enabled = checkBoxCentroids.Enabled = checkBoxLineDirection.Enabled = true;
          trackBarValuePickerTranslucency.Visible = true;
          // Converts opacity from 0–1 to the slider's 0–255 scale with Math.Round's default
          // round-half-to-even; for example, 0.5 × 255 = 127.5, which becomes 128.
          trackBarValuePickerTranslucency.Value = (byte)Math.Round(_featureLayer.Opacity * 255.0);
        }
      }
    }

    #region Component Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.CheckBox checkBoxNodes;
		private System.Windows.Forms.CheckBox checkBoxCentroids;
		private System.Windows.Forms.CheckBox checkBoxLineDirection;
		private TrackBarValuePicker trackBarValuePickerTranslucency;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
  	protected override void Dispose( bool disposing )
  	{
  		if( disposing )
  		{
  			if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FeatureLayerVisibilityControl));
			this.checkBoxNodes = new System.Windows.Forms.CheckBox();
			this.checkBoxCentroids = new System.Windows.Forms.CheckBox();
			this.checkBoxLineDirection = new System.Windows.Forms.CheckBox();
			this.trackBarValuePickerTranslucency = new TeltaTro.Windows.Controls.TrackBarValuePicker(0, 255, true);
			this.SuspendLayout();
			// 
			// checkBoxVisible
			// 
			this.checkBoxVisible.Name = "checkBoxVisible";
			// 
			// visibleRangeControl
			// 
			this.visibleRangeControl.Name = "visibleRangeControl";
			this.visibleRangeControl.TabIndex = ((int)(resources.GetObject("visibleRangeControl.TabIndex")));
			// 
			// labelParentWarning
			// 
			this.labelParentWarning.Location = ((System.Drawing.Point)(resources.GetObject("labelParentWarning.Location")));
			this.labelParentWarning.Name = "labelParentWarning";
			this.labelParentWarning.Size = ((System.Drawing.Size)(resources.GetObject("labelParentWarning.Size")));
			// 
			// checkBoxNodes
			// 
			this.checkBoxNodes.AccessibleDescription = resources.GetString("checkBoxNodes.AccessibleDescription");
			this.checkBoxNodes.AccessibleName = resources.GetString("checkBoxNodes.AccessibleName");
			this.checkBoxNodes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxNodes.Anchor")));
			this.checkBoxNodes.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxNodes.Appearance")));
			this.checkBoxNodes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxNodes.BackgroundImage")));
			this.checkBoxNodes.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxNodes.CheckAlign")));
			this.checkBoxNodes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxNodes.Dock")));
			this.checkBoxNodes.Enabled = ((bool)(resources.GetObject("checkBoxNodes.Enabled")));
			this.checkBoxNodes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxNodes.FlatStyle")));
			this.checkBoxNodes.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxNodes.Font")));
			this.checkBoxNodes.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxNodes.Image")));
			this.checkBoxNodes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxNodes.ImageAlign")));
			this.checkBoxNodes.ImageIndex = ((int)(resources.GetObject("checkBoxNodes.ImageIndex")));
			this.checkBoxNodes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxNodes.ImeMode")));
			this.checkBoxNodes.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxNodes.Location")));
			this.checkBoxNodes.Name = "checkBoxNodes";
			this.checkBoxNodes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxNodes.RightToLeft")));
			this.checkBoxNodes.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxNodes.Size")));
			this.checkBoxNodes.TabIndex = ((int)(resources.GetObject("checkBoxNodes.TabIndex")));
			this.checkBoxNodes.Text = resources.GetString("checkBoxNodes.Text");
			this.checkBoxNodes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxNodes.TextAlign")));
			this.checkBoxNodes.Visible = ((bool)(resources.GetObject("checkBoxNodes.Visible")));
			this.checkBoxNodes.CheckedChanged += new System.EventHandler(this.checkBoxNodes_CheckedChanged);
			// 
			// checkBoxCentroids
			// 
			this.checkBoxCentroids.AccessibleDescription = resources.GetString("checkBoxCentroids.AccessibleDescription");
			this.checkBoxCentroids.AccessibleName = resources.GetString("checkBoxCentroids.AccessibleName");
			this.checkBoxCentroids.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxCentroids.Anchor")));
			this.checkBoxCentroids.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxCentroids.Appearance")));
			this.checkBoxCentroids.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxCentroids.BackgroundImage")));
			this.checkBoxCentroids.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxCentroids.CheckAlign")));
			this.checkBoxCentroids.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxCentroids.Dock")));
			this.checkBoxCentroids.Enabled = ((bool)(resources.GetObject("checkBoxCentroids.Enabled")));
			this.checkBoxCentroids.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxCentroids.FlatStyle")));
			this.checkBoxCentroids.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxCentroids.Font")));
			this.checkBoxCentroids.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxCentroids.Image")));
			this.checkBoxCentroids.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxCentroids.ImageAlign")));
			this.checkBoxCentroids.ImageIndex = ((int)(resources.GetObject("checkBoxCentroids.ImageIndex")));
			this.checkBoxCentroids.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxCentroids.ImeMode")));
			this.checkBoxCentroids.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxCentroids.Location")));
			this.checkBoxCentroids.Name = "checkBoxCentroids";
			this.checkBoxCentroids.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxCentroids.RightToLeft")));
			this.checkBoxCentroids.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxCentroids.Size")));
			this.checkBoxCentroids.TabIndex = ((int)(resources.GetObject("checkBoxCentroids.TabIndex")));
			this.checkBoxCentroids.Text = resources.GetString("checkBoxCentroids.Text");
			this.checkBoxCentroids.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxCentroids.TextAlign")));
			this.checkBoxCentroids.Visible = ((bool)(resources.GetObject("checkBoxCentroids.Visible")));
			this.checkBoxCentroids.CheckedChanged += new System.EventHandler(this.checkBoxCentroids_CheckedChanged);
			// 
			// checkBoxLineDirection
			// 
			this.checkBoxLineDirection.AccessibleDescription = resources.GetString("checkBoxLineDirection.AccessibleDescription");
			this.checkBoxLineDirection.AccessibleName = resources.GetString("checkBoxLineDirection.AccessibleName");
			this.checkBoxLineDirection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxLineDirection.Anchor")));
			this.checkBoxLineDirection.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxLineDirection.Appearance")));
			this.checkBoxLineDirection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxLineDirection.BackgroundImage")));
			this.checkBoxLineDirection.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLineDirection.CheckAlign")));
			this.checkBoxLineDirection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxLineDirection.Dock")));
			this.checkBoxLineDirection.Enabled = ((bool)(resources.GetObject("checkBoxLineDirection.Enabled")));
			this.checkBoxLineDirection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxLineDirection.FlatStyle")));
			this.checkBoxLineDirection.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxLineDirection.Font")));
			this.checkBoxLineDirection.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxLineDirection.Image")));
			this.checkBoxLineDirection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLineDirection.ImageAlign")));
			this.checkBoxLineDirection.ImageIndex = ((int)(resources.GetObject("checkBoxLineDirection.ImageIndex")));
			this.checkBoxLineDirection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxLineDirection.ImeMode")));
			this.checkBoxLineDirection.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxLineDirection.Location")));
			this.checkBoxLineDirection.Name = "checkBoxLineDirection";
			this.checkBoxLineDirection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxLineDirection.RightToLeft")));
			this.checkBoxLineDirection.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxLineDirection.Size")));
			this.checkBoxLineDirection.TabIndex = ((int)(resources.GetObject("checkBoxLineDirection.TabIndex")));
			this.checkBoxLineDirection.Text = resources.GetString("checkBoxLineDirection.Text");
			this.checkBoxLineDirection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLineDirection.TextAlign")));
			this.checkBoxLineDirection.Visible = ((bool)(resources.GetObject("checkBoxLineDirection.Visible")));
			this.checkBoxLineDirection.CheckedChanged += new System.EventHandler(this.checkBoxLineDirection_CheckedChanged);
			// 
			// trackBarValuePickerTranslucency
			// 
			this.trackBarValuePickerTranslucency.AccessibleDescription = resources.GetString("trackBarValuePickerTranslucency.AccessibleDescription");
			this.trackBarValuePickerTranslucency.AccessibleName = resources.GetString("trackBarValuePickerTranslucency.AccessibleName");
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
			// FeatureLayerVisibilityControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.checkBoxLineDirection);
			this.Controls.Add(this.checkBoxCentroids);
			this.Controls.Add(this.checkBoxNodes);
			this.Controls.Add(this.trackBarValuePickerTranslucency);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FeatureLayerVisibilityControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.labelParentWarning, 0);
			this.Controls.SetChildIndex(this.checkBoxVisible, 0);
			this.Controls.SetChildIndex(this.visibleRangeControl, 0);
			this.Controls.SetChildIndex(this.checkBoxNodes, 0);
			this.Controls.SetChildIndex(this.checkBoxCentroids, 0);
			this.Controls.SetChildIndex(this.checkBoxLineDirection, 0);
			this.Controls.SetChildIndex(this.trackBarValuePickerTranslucency, 0);
			this.ResumeLayout(false);

		}
    #endregion
		#endregion

		/// <summary>
		/// Like the other handlers, this copies the control's state to the layer only after Setup
		/// has finished and while a layer is set.
		/// </summary>
		private void checkBoxNodes_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges && _featureLayer != null)
			{
				_featureLayer.ShowNodes = checkBoxNodes.Checked;
			}
		}

		private void checkBoxCentroids_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges && _featureLayer != null)
			{
				_featureLayer.ShowCentroids = checkBoxCentroids.Checked ;
			}
		}

		private void checkBoxLineDirection_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges && _featureLayer != null)
			{
				_featureLayer.ShowLineDirection = checkBoxLineDirection.Checked ;
			}
		}

		private void trackBarValuePickerTranslucency_ValueChanged(object sender, EventArgs e)
		{
			if (bApplyChanges && _featureLayer != null)
			{
				// Reverses the Setup scaling and keeps three decimals; for example, 128 / 255 =
				// 0.50196…, which is stored as 0.502.
				_featureLayer.Opacity = Math.Round( trackBarValuePickerTranslucency.Value / 255.0, 3);
			}
		}
	}
}
