/*
 * Extends the base layer visibility panel with two checkboxes that choose which properties a group
 * layer overrides: its enabled state and its visible range. Setup loads the group's
 * OverriddenLayerProperties flags into the checkboxes with bApplyChanges cleared, so the
 * CheckedChanged handler does not write them back while loading. After loading, and after each
 * toggle, the base visible checkbox and range control are enabled only while their override box is
 * checked. An object that is neither null nor a GroupLayer disables the whole control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for GroupLayerVisibilityControl.
	/// </summary>
	public class GroupLayerVisibilityControl : MapLayerVisibilityControl
	{
		private TeltaTro.Mapping.GroupLayer _group;
		private System.Windows.Forms.CheckBox checkBoxVisibleOverride;
		private System.Windows.Forms.CheckBox checkBoxRangeOverride;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  Constructor for this class.
		/// </summary>
		public GroupLayerVisibilityControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			
			if(disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up the dialog to configure the properties of the 
		/// Layer. 
		/// </summary>
		/// <param name="obj">Layer whose properties are to be configured</param>
		public override void Setup(object obj)
		{
			base.Setup(obj); 
			// With null, _group becomes null so the override handler stops writing, while the
			// checkboxes keep their last state.
			if (obj == null)
			{
				_group = null;
			}
			else if(obj is GroupLayer)
			{
				bApplyChanges = false;
				_group = (GroupLayer)obj;
				// A flag counts as set when the mask leaves a nonzero value; with Enabled and
				// VisibleRange both set, both boxes become checked.
				checkBoxVisibleOverride.Checked = (_group.OverriddenLayerProperties & OverriddenLayerProperties.Enabled) > 0;
				checkBoxRangeOverride.Checked = (_group.OverriddenLayerProperties & OverriddenLayerProperties.VisibleRange) > 0;
				bApplyChanges = true;
			
				checkBoxVisible.Enabled =checkBoxVisibleOverride.Checked;
				visibleRangeControl.Enabled = checkBoxRangeOverride.Checked;
			}
			else
			{
				this.Enabled = false;
			}//end else
		}//end Setup
		

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GroupLayerVisibilityControl));
			this.checkBoxVisibleOverride = new System.Windows.Forms.CheckBox();
			this.checkBoxRangeOverride = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBoxVisible
			// 
			this.checkBoxVisible.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxVisible.Location")));
			this.checkBoxVisible.Name = "checkBoxVisible";
			// 
			// visibleRangeControl
			// 
			this.visibleRangeControl.Location = ((System.Drawing.Point)(resources.GetObject("visibleRangeControl.Location")));
			this.visibleRangeControl.Name = "visibleRangeControl";
			// 
			// labelParentWarning
			// 
			this.labelParentWarning.Location = ((System.Drawing.Point)(resources.GetObject("labelParentWarning.Location")));
			this.labelParentWarning.Name = "labelParentWarning";
			// 
			// checkBoxVisibleOverride
			// 
			this.checkBoxVisibleOverride.AccessibleDescription = resources.GetString("checkBoxVisibleOverride.AccessibleDescription");
			this.checkBoxVisibleOverride.AccessibleName = resources.GetString("checkBoxVisibleOverride.AccessibleName");
			this.checkBoxVisibleOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxVisibleOverride.Anchor")));
			this.checkBoxVisibleOverride.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxVisibleOverride.Appearance")));
			this.checkBoxVisibleOverride.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxVisibleOverride.BackgroundImage")));
			this.checkBoxVisibleOverride.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisibleOverride.CheckAlign")));
			this.checkBoxVisibleOverride.Checked = true;
			this.checkBoxVisibleOverride.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxVisibleOverride.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxVisibleOverride.Dock")));
			this.checkBoxVisibleOverride.Enabled = ((bool)(resources.GetObject("checkBoxVisibleOverride.Enabled")));
			this.checkBoxVisibleOverride.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxVisibleOverride.FlatStyle")));
			this.checkBoxVisibleOverride.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxVisibleOverride.Font")));
			this.checkBoxVisibleOverride.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxVisibleOverride.Image")));
			this.checkBoxVisibleOverride.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisibleOverride.ImageAlign")));
			this.checkBoxVisibleOverride.ImageIndex = ((int)(resources.GetObject("checkBoxVisibleOverride.ImageIndex")));
			this.checkBoxVisibleOverride.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxVisibleOverride.ImeMode")));
			this.checkBoxVisibleOverride.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxVisibleOverride.Location")));
			this.checkBoxVisibleOverride.Name = "checkBoxVisibleOverride";
			this.checkBoxVisibleOverride.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxVisibleOverride.RightToLeft")));
			this.checkBoxVisibleOverride.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxVisibleOverride.Size")));
			this.checkBoxVisibleOverride.TabIndex = ((int)(resources.GetObject("checkBoxVisibleOverride.TabIndex")));
			this.checkBoxVisibleOverride.Text = resources.GetString("checkBoxVisibleOverride.Text");
			this.checkBoxVisibleOverride.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisibleOverride.TextAlign")));
			this.checkBoxVisibleOverride.Visible = ((bool)(resources.GetObject("checkBoxVisibleOverride.Visible")));
			this.checkBoxVisibleOverride.CheckedChanged += new System.EventHandler(this.checkBoxOverride_CheckedChanged);
			// 
			// checkBoxRangeOverride
			// 
			this.checkBoxRangeOverride.AccessibleDescription = resources.GetString("checkBoxRangeOverride.AccessibleDescription");
			this.checkBoxRangeOverride.AccessibleName = resources.GetString("checkBoxRangeOverride.AccessibleName");
			this.checkBoxRangeOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxRangeOverride.Anchor")));
			this.checkBoxRangeOverride.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxRangeOverride.Appearance")));
			this.checkBoxRangeOverride.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxRangeOverride.BackgroundImage")));
			this.checkBoxRangeOverride.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRangeOverride.CheckAlign")));
			this.checkBoxRangeOverride.Checked = true;
			this.checkBoxRangeOverride.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxRangeOverride.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxRangeOverride.Dock")));
			this.checkBoxRangeOverride.Enabled = ((bool)(resources.GetObject("checkBoxRangeOverride.Enabled")));
			this.checkBoxRangeOverride.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxRangeOverride.FlatStyle")));
			this.checkBoxRangeOverride.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxRangeOverride.Font")));
			this.checkBoxRangeOverride.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxRangeOverride.Image")));
			this.checkBoxRangeOverride.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRangeOverride.ImageAlign")));
			this.checkBoxRangeOverride.ImageIndex = ((int)(resources.GetObject("checkBoxRangeOverride.ImageIndex")));
			this.checkBoxRangeOverride.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxRangeOverride.ImeMode")));
			this.checkBoxRangeOverride.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxRangeOverride.Location")));
			this.checkBoxRangeOverride.Name = "checkBoxRangeOverride";
			this.checkBoxRangeOverride.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxRangeOverride.RightToLeft")));
			this.checkBoxRangeOverride.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxRangeOverride.Size")));
			this.checkBoxRangeOverride.TabIndex = ((int)(resources.GetObject("checkBoxRangeOverride.TabIndex")));
			this.checkBoxRangeOverride.Text = resources.GetString("checkBoxRangeOverride.Text");
			this.checkBoxRangeOverride.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRangeOverride.TextAlign")));
			this.checkBoxRangeOverride.Visible = ((bool)(resources.GetObject("checkBoxRangeOverride.Visible")));
			this.checkBoxRangeOverride.CheckedChanged += new EventHandler(this.checkBoxOverride_CheckedChanged);
			// 
			// GroupLayerVisibilityControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.checkBoxRangeOverride);
			this.Controls.Add(this.checkBoxVisibleOverride);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "GroupLayerVisibilityControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.labelParentWarning, 0);
			this.Controls.SetChildIndex(this.checkBoxVisible, 0);
			this.Controls.SetChildIndex(this.visibleRangeControl, 0);
			this.Controls.SetChildIndex(this.checkBoxVisibleOverride, 0);
			this.Controls.SetChildIndex(this.checkBoxRangeOverride, 0);
			this.ResumeLayout(false);

		}
		#endregion
		
		private void checkBoxOverride_CheckedChanged(object sender, System.EventArgs e)
		{
			if(bApplyChanges && _group != null)
			{
				OverriddenLayerProperties newProp = GetPropertiesFlag();
				// Assigns only when the recomputed flags differ from the group's current value.
				if(newProp != _group.OverriddenLayerProperties)
					_group.OverriddenLayerProperties = newProp;
				checkBoxVisible.Enabled =checkBoxVisibleOverride.Checked;
				visibleRangeControl.Enabled = checkBoxRangeOverride.Checked;
			}
		}
		private OverriddenLayerProperties GetPropertiesFlag()
		{
			// Rebuilt from None each time, so an unchecked box clears its bit; with only the range
			// box checked the result is VisibleRange alone.
			OverriddenLayerProperties flag = OverriddenLayerProperties.None;
			if(checkBoxVisibleOverride.Checked)
				flag |= OverriddenLayerProperties.Enabled;
			if(checkBoxRangeOverride.Checked)
				flag |= OverriddenLayerProperties.VisibleRange;

			return flag;
		}
	}
}
