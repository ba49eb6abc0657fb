/*
 * Edits a label modifier's visibility through an enabled checkbox, a visible range control and a
 * clear button that is shown only for selection label modifiers. Setup copies the modifier's
 * enabled state, range, range switch and the viewer's distance unit into the controls while
 * _bApplyChanges is false. Each handler then pushes its one edited value into the modifier and
 * raises OnSettingChanged so listeners learn of the change. The constructor sets the Visibility
 * category after InitializeComponent has built the child controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for LabelModifierVisibilityControl.
	/// </summary>
	public class LabelModifierVisibilityControl : PropertiesUserControl
	{
		private TeltaTro.Mapping.LabelModifier _modifier;
		private System.Windows.Forms.CheckBox checkBoxVisible;
		private TeltaTro.Windows.Controls.VisibleRangeControl visibleRangeControl;
		private Button buttonClear;
		private bool _bApplyChanges=true;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  Constructor for this class.
		/// </summary>
		public LabelModifierVisibilityControl()
		{
			InitializeComponent();
			Category = PropertiesCategory.Visibility;
		}

		protected override void Dispose(bool disposing) 
		{
			if(disposing && components != null) 	
				components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets up the dialog to configure the properties of the 
		/// modifier
		/// </summary>
		/// <param name="obj">modifier whose properties are to be configured</param>
		public override void Setup(object obj)
		{
			if (obj == null)
			{
				_modifier = null;
			}
			else if(obj is LabelModifier)
			{
				// Cleared while loading, because the assignments below fire CheckedChanged and
				// range events whose handlers would write the same values straight back and raise
				// change notices.
				_bApplyChanges = false;
				_modifier = (LabelModifier)obj;
				checkBoxVisible.Checked = _modifier.Enabled;
				visibleRangeControl.VisibleRange = _modifier.VisibleRange;
				visibleRangeControl.VisibleRangeEnabled = _modifier.VisibleRangeEnabled;		
				// Map must be a FeatureViewer here; the cast throws for any other type.
				visibleRangeControl.DistanceUnit =((FeatureViewer)Map).Zoom.Unit;
				buttonClear.Visible=(_modifier is SelectionLabelModifier);
				_bApplyChanges = true;
			}
			else
			{
				// Any other type detaches the modifier so the handlers do nothing, though the
				// controls keep their earlier values.
				_modifier = null;
			}
		}//end Setup

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LabelModifierVisibilityControl));
			this.checkBoxVisible = new System.Windows.Forms.CheckBox();
			this.visibleRangeControl = new TeltaTro.Windows.Controls.VisibleRangeControl();
			this.buttonClear = new Button();
			this.SuspendLayout();
			// 
			// checkBoxVisible
			// 
			this.checkBoxVisible.AccessibleDescription = resources.GetString("checkBoxVisible.AccessibleDescription");
			this.checkBoxVisible.AccessibleName = resources.GetString("checkBoxVisible.AccessibleName");
			this.checkBoxVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxVisible.Anchor")));
			this.checkBoxVisible.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxVisible.Appearance")));
			this.checkBoxVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxVisible.BackgroundImage")));
			this.checkBoxVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisible.CheckAlign")));
			this.checkBoxVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxVisible.Dock")));
			this.checkBoxVisible.Enabled = ((bool)(resources.GetObject("checkBoxVisible.Enabled")));
			this.checkBoxVisible.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxVisible.FlatStyle")));
			this.checkBoxVisible.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxVisible.Font")));
			this.checkBoxVisible.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxVisible.Image")));
			this.checkBoxVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisible.ImageAlign")));
			this.checkBoxVisible.ImageIndex = ((int)(resources.GetObject("checkBoxVisible.ImageIndex")));
			this.checkBoxVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxVisible.ImeMode")));
			this.checkBoxVisible.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxVisible.Location")));
			this.checkBoxVisible.Name = "checkBoxVisible";
			this.checkBoxVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxVisible.RightToLeft")));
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
			this.visibleRangeControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("visibleRangeControl.Anchor")));
			this.visibleRangeControl.AutoScroll = ((bool)(resources.GetObject("visibleRangeControl.AutoScroll")));
			this.visibleRangeControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("visibleRangeControl.AutoScrollMargin")));
			this.visibleRangeControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("visibleRangeControl.AutoScrollMinSize")));
			this.visibleRangeControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("visibleRangeControl.BackgroundImage")));
			this.visibleRangeControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("visibleRangeControl.Dock")));
			this.visibleRangeControl.Enabled = ((bool)(resources.GetObject("visibleRangeControl.Enabled")));
			this.visibleRangeControl.Font = ((System.Drawing.Font)(resources.GetObject("visibleRangeControl.Font")));
			this.visibleRangeControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("visibleRangeControl.ImeMode")));
			this.visibleRangeControl.Location = ((System.Drawing.Point)(resources.GetObject("visibleRangeControl.Location")));
			this.visibleRangeControl.Name = "visibleRangeControl";
			this.visibleRangeControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("visibleRangeControl.RightToLeft")));
			this.visibleRangeControl.Size = ((System.Drawing.Size)(resources.GetObject("visibleRangeControl.Size")));
			this.visibleRangeControl.TabIndex = ((int)(resources.GetObject("visibleRangeControl.TabIndex")));
			this.visibleRangeControl.Visible = ((bool)(resources.GetObject("visibleRangeControl.Visible")));
			this.visibleRangeControl.VisibleRangeEnabled = false;
			this.visibleRangeControl.VisibleRangeEnabledChanged += new System.EventHandler(this.visibleRangeControl_VisibleRangeEnabledChanged);
			this.visibleRangeControl.VisibleRangeChanged += new System.EventHandler(this.visibleRangeControl_VisibleRangeChanged);
			// 
			// buttonClear
			// 
			this.buttonClear.AccessibleDescription = resources.GetString("buttonClear.AccessibleDescription");
			this.buttonClear.AccessibleName = resources.GetString("buttonClear.AccessibleName");
			this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonClear.Anchor")));
			this.buttonClear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonClear.BackgroundImage")));
			this.buttonClear.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonClear.Dock")));
			this.buttonClear.Enabled = ((bool)(resources.GetObject("buttonClear.Enabled")));
			this.buttonClear.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonClear.FlatStyle")));
			this.buttonClear.Font = ((System.Drawing.Font)(resources.GetObject("buttonClear.Font")));
			this.buttonClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonClear.Image")));
			this.buttonClear.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonClear.ImageAlign")));
			this.buttonClear.ImageIndex = ((int)(resources.GetObject("buttonClear.ImageIndex")));
			this.buttonClear.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonClear.ImeMode")));
			this.buttonClear.Location = ((System.Drawing.Point)(resources.GetObject("buttonClear.Location")));
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonClear.RightToLeft")));
			this.buttonClear.Size = ((System.Drawing.Size)(resources.GetObject("buttonClear.Size")));
			this.buttonClear.TabIndex = ((int)(resources.GetObject("buttonClear.TabIndex")));
			this.buttonClear.Text = resources.GetString("buttonClear.Text");
			this.buttonClear.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonClear.TextAlign")));
			this.buttonClear.Visible = ((bool)(resources.GetObject("buttonClear.Visible")));
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// LabelModifierVisibilityControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.buttonClear);
			this.Controls.Add(this.visibleRangeControl);
			this.Controls.Add(this.checkBoxVisible);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LabelModifierVisibilityControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
		
		private void checkBoxVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_bApplyChanges&&_modifier!=null)
			{
				_modifier.Enabled = checkBoxVisible.Checked;
				OnSettingChanged(EventArgs.Empty);
			}//end if
		}//end checkBoxVisible_CheckedChanged

		private void visibleRangeControl_VisibleRangeChanged(object sender, System.EventArgs e)
		{			
			if(_bApplyChanges&&_modifier!=null)
			{
				_modifier.VisibleRange= visibleRangeControl.VisibleRange;
				OnSettingChanged(EventArgs.Empty);
			}//end if
		}

		private void visibleRangeControl_VisibleRangeEnabledChanged(object sender, System.EventArgs e)	
		{
			if(_bApplyChanges&&_modifier!=null)
			{
				_modifier.VisibleRangeEnabled = visibleRangeControl.VisibleRangeEnabled;
				OnSettingChanged(EventArgs.Empty);
			}//end if
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			// For a plain LabelModifier the as-cast yields null and the click does nothing.
			SelectionLabelModifier lm=_modifier as SelectionLabelModifier;
			if(lm!=null)
			{
				lm.Properties.Clear();
				OnSettingChanged(EventArgs.Empty);
			}
		}//end buttonClear_Click
	}
}
