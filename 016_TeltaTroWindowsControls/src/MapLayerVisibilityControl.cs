/*
 * Shows and edits the visibility settings of one map layer: an enabled checkbox and a visible
 * range. Setup binds the control to a layer and copies the layer's values into the child controls
 * with write-back suspended. It then marks which settings an ancestor group overrides. After that,
 * each change event from a child control writes the new value straight to the bound layer and
 * raises OnSettingChanged.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using SysColor = System.Drawing.Color;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// User control for setting visibility of a layer
	/// </summary>
	public class MapLayerVisibilityControl : PropertiesUserControl
	{
		protected CheckBox checkBoxVisible;
		protected VisibleRangeControl visibleRangeControl;
		private IMapLayer _layer;
		private System.ComponentModel.Container components = null;
		protected System.Windows.Forms.Label labelParentWarning;
		/// <summary>
		/// Used internally to disable the triggering of the CheckedChanged handler in checkBoxVisible.
		/// </summary>
		protected bool bApplyChanges = true;
		/// <summary>
		/// Foreground colour restored when no parent group overrides a setting. It is captured from
		/// checkBoxVisible after InitializeComponent, so it follows the designer's colour.
		/// </summary>
		private SysColor normalColor = SysColor.Black;
		public MapLayerVisibilityControl()
			: base()
		{
			InitializeComponent();
			Category = PropertiesCategory.Visibility;
			normalColor = checkBoxVisible.ForeColor;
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


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapLayerVisibilityControl));
			this.checkBoxVisible = new TeltaTro.Windows.Controls.CheckBox();
			this.visibleRangeControl = new TeltaTro.Windows.Controls.VisibleRangeControl();
			this.labelParentWarning = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// checkBoxVisible
			// 
			this.checkBoxVisible.AccessibleDescription = resources.GetString("checkBoxVisible.AccessibleDescription");
			this.checkBoxVisible.AccessibleName = resources.GetString("checkBoxVisible.AccessibleName");
			this.checkBoxVisible.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxVisible.Anchor"));
			this.checkBoxVisible.Appearance = (System.Windows.Forms.Appearance)(resources.GetObject("checkBoxVisible.Appearance"));
			this.checkBoxVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxVisible.BackgroundImage")));
			this.checkBoxVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisible.CheckAlign")));
			this.checkBoxVisible.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxVisible.Dock"));
			this.checkBoxVisible.Enabled = ((bool)(resources.GetObject("checkBoxVisible.Enabled")));
			this.checkBoxVisible.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxVisible.FlatStyle"));
			this.checkBoxVisible.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxVisible.Font")));
			this.checkBoxVisible.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxVisible.Image")));
			this.checkBoxVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisible.ImageAlign")));
			this.checkBoxVisible.ImageIndex = ((int)(resources.GetObject("checkBoxVisible.ImageIndex")));
			this.checkBoxVisible.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxVisible.ImeMode"));
			this.checkBoxVisible.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxVisible.Location")));
			this.checkBoxVisible.Name = "checkBoxVisible";
			this.checkBoxVisible.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxVisible.RightToLeft"));
			this.checkBoxVisible.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxVisible.Size")));
			this.checkBoxVisible.TabIndex = ((int)(resources.GetObject("checkBoxVisible.TabIndex")));
			this.checkBoxVisible.Text = resources.GetString("checkBoxVisible.Text");
			this.checkBoxVisible.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisible.TextAlign")));
			this.checkBoxVisible.Visible = ((bool)(resources.GetObject("checkBoxVisible.Visible")));
			this.checkBoxVisible.CheckedChanged += new System.EventHandler(this.checkBoxVisible_CheckedChanged);
			// 
			// visibleRangeControl
			// 
			this.visibleRangeControl.AccessibleDescription = resources.GetString("visibleRangeControl.AccessibleDescription");
			this.visibleRangeControl.AccessibleName = resources.GetString("visibleRangeControl.AccessibleName");
			this.visibleRangeControl.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("visibleRangeControl.Anchor"));
			this.visibleRangeControl.AutoScroll = ((bool)(resources.GetObject("visibleRangeControl.AutoScroll")));
			this.visibleRangeControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("visibleRangeControl.AutoScrollMargin")));
			this.visibleRangeControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("visibleRangeControl.AutoScrollMinSize")));
			this.visibleRangeControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("visibleRangeControl.BackgroundImage")));
			this.visibleRangeControl.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("visibleRangeControl.Dock"));
			this.visibleRangeControl.Enabled = ((bool)(resources.GetObject("visibleRangeControl.Enabled")));
			this.visibleRangeControl.Font = ((System.Drawing.Font)(resources.GetObject("visibleRangeControl.Font")));
			this.visibleRangeControl.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("visibleRangeControl.ImeMode"));
			this.visibleRangeControl.Location = ((System.Drawing.Point)(resources.GetObject("visibleRangeControl.Location")));
			this.visibleRangeControl.Name = "visibleRangeControl";
			this.visibleRangeControl.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("visibleRangeControl.RightToLeft"));
			this.visibleRangeControl.Size = ((System.Drawing.Size)(resources.GetObject("visibleRangeControl.Size")));
			this.visibleRangeControl.TabIndex = ((int)(resources.GetObject("visibleRangeControl.TabIndex")));
			this.visibleRangeControl.VisibleRangeEnabled = false;
			this.visibleRangeControl.Visible = ((bool)(resources.GetObject("visibleRangeControl.Visible")));
			this.visibleRangeControl.VisibleRangeEnabledChanged += new System.EventHandler(this.visibleRangeControl_VisibleRangeEnabledChanged);
			this.visibleRangeControl.VisibleRangeChanged += new System.EventHandler(this.visibleRangeControl_VisibleRangeChanged);
			// 
			// labelParentWarning
			// 
			this.labelParentWarning.AccessibleDescription = resources.GetString("labelParentWarning.AccessibleDescription");
			this.labelParentWarning.AccessibleName = resources.GetString("labelParentWarning.AccessibleName");
			this.labelParentWarning.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelParentWarning.Anchor"));
			this.labelParentWarning.AutoSize = ((bool)(resources.GetObject("labelParentWarning.AutoSize")));
			this.labelParentWarning.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelParentWarning.Dock"));
			this.labelParentWarning.Enabled = ((bool)(resources.GetObject("labelParentWarning.Enabled")));
			this.labelParentWarning.Font = ((System.Drawing.Font)(resources.GetObject("labelParentWarning.Font")));
			this.labelParentWarning.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelParentWarning.Image = ((System.Drawing.Image)(resources.GetObject("labelParentWarning.Image")));
			this.labelParentWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelParentWarning.ImageAlign")));
			this.labelParentWarning.ImageIndex = ((int)(resources.GetObject("labelParentWarning.ImageIndex")));
			this.labelParentWarning.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelParentWarning.ImeMode"));
			this.labelParentWarning.Location = ((System.Drawing.Point)(resources.GetObject("labelParentWarning.Location")));
			this.labelParentWarning.Name = "labelParentWarning";
			this.labelParentWarning.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelParentWarning.RightToLeft"));
			this.labelParentWarning.Size = ((System.Drawing.Size)(resources.GetObject("labelParentWarning.Size")));
			this.labelParentWarning.TabIndex = ((int)(resources.GetObject("labelParentWarning.TabIndex")));
			this.labelParentWarning.Text = resources.GetString("labelParentWarning.Text");
			this.labelParentWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelParentWarning.TextAlign")));
			this.labelParentWarning.Visible = ((bool)(resources.GetObject("labelParentWarning.Visible")));
			// 
			// MapLayerVisibilityControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.labelParentWarning);
			this.Controls.Add(this.visibleRangeControl);
			this.Controls.Add(this.checkBoxVisible);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "MapLayerVisibilityControl";
			this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		public override void Setup(object obj)
		{
			// Anything that is not an IMapLayer, including null, disables the whole control and
			// unbinds it, so the change handlers stop writing to any layer.
			if (obj != null && obj is IMapLayer)
			{
				_layer = (IMapLayer)obj;
				this.Enabled = true;
			}
			else
			{
				_layer = null;
				this.Enabled = false;
				return;
			}

			// Only MapLayer and GroupLayer have their values copied; any other IMapLayer is bound
			// and enabled, but the child controls keep their previous values.
			if (obj is MapLayer)
			{
				// Assigning Checked and the range values raises the child controls' change events.
				// With bApplyChanges false, those handlers skip writing the same values back and
				// skip raising SettingChanged.
				bApplyChanges = false;
				MapLayer _objMapLayer = (MapLayer)obj;
				checkBoxVisible.Checked = _objMapLayer.Enabled;
				visibleRangeControl.VisibleRange = _objMapLayer.VisibleRange;
				visibleRangeControl.VisibleRangeEnabled = _objMapLayer.VisibleRangeEnabled;
				// Pass through current zoom unit
				visibleRangeControl.DistanceUnit = Map.Zoom.Unit;
				bApplyChanges = true;
			}
			else if (obj is GroupLayer)
				{
					bApplyChanges = false;
					GroupLayer _objGroupLayer = (GroupLayer)obj;
					checkBoxVisible.Checked = _objGroupLayer.Enabled;
					visibleRangeControl.VisibleRange = _objGroupLayer.VisibleRange;
					visibleRangeControl.VisibleRangeEnabled = _objGroupLayer.VisibleRangeEnabled;
				// Pass through current zoom unit
				visibleRangeControl.DistanceUnit = Map.Zoom.Unit;
				bApplyChanges = true;
			}
			labelParentWarning.Visible = false;
			object parent = _layer.Parent;
			GroupLayer parentGroup = null;
			// Walks up while the parent is a GroupLayer, so parentGroup ends as the outermost
			// group in the chain. For a layer in group A inside group B inside a non-group parent,
			// A is seen first, then B, and B's overrides are used.
			while (parent is GroupLayer)
			{
				parentGroup = (GroupLayer)parent;
				parent = parentGroup.Parent;
			}
			if (parentGroup != null)
			{
				if (parentGroup.OverriddenLayerProperties
					!= OverriddenLayerProperties.None)
					labelParentWarning.Visible = true;
				// Each overridden flag gives its matching control the warning label's colour; any
				// non-zero flag set also shows the label.
				if ((parentGroup.OverriddenLayerProperties
					& OverriddenLayerProperties.Enabled) > 0)
					checkBoxVisible.ForeColor = labelParentWarning.ForeColor;
				else
					checkBoxVisible.ForeColor = this.normalColor;
				if ((parentGroup.OverriddenLayerProperties
					& OverriddenLayerProperties.VisibleRange) > 0)
					visibleRangeControl.ForeColor = labelParentWarning.ForeColor;
				else
					visibleRangeControl.ForeColor = this.normalColor;
			}
			else
			{
				checkBoxVisible.ForeColor = this.normalColor;
				visibleRangeControl.ForeColor = this.normalColor;
			}
		}

		private void checkBoxVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			// _layer is null after Setup with an unsupported object, in which case the edit stays
			// in the control only.
			if (this.bApplyChanges && _layer != null)
			{
				_layer.Enabled = checkBoxVisible.Checked;
				OnSettingChanged(EventArgs.Empty);
			}
		}

		private void visibleRangeControl_VisibleRangeChanged(object sender, System.EventArgs e)
		{
			if (this.bApplyChanges && _layer != null)
			{
				_layer.VisibleRange = visibleRangeControl.VisibleRange;
				OnSettingChanged(EventArgs.Empty);
			}
		}

		private void visibleRangeControl_VisibleRangeEnabledChanged(object sender, System.EventArgs e)
		{
			if (this.bApplyChanges && _layer != null)
			{
				_layer.VisibleRangeEnabled = visibleRangeControl.VisibleRangeEnabled;
				OnSettingChanged(EventArgs.Empty);
			}
		}
	}
}
