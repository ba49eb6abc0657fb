/*
 * Edits a LabelSource's own Enabled flag and visible range, and raises OnSettingChanged after each
 * value that really changes. Setup loads the controls while bApplyChanges is false. It then walks
 * up from the source's LabelLayer through nested GroupLayers to decide whether a parent controls
 * visibility, showing a warning and recolouring the checkbox if so. Each handler compares against
 * the source before writing, so unchanged values neither write nor raise the event. The clear
 * button empties the properties of the selection modifiers.
 */
using System;
using System.Windows.Forms;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for LabelSourceVisibilityControl.
	/// </summary>
	public class LabelSourceVisibilityControl : PropertiesUserControl
	{
		private TeltaTro.Mapping.LabelSource _source = null;
		private System.Windows.Forms.CheckBox checkBoxVisible;
		private TeltaTro.Windows.Controls.VisibleRangeControl rangeControl;
		protected System.Windows.Forms.Label labelParentWarning;
		/// <summary>
		/// This holds those controls are that added at design time.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Whether control changes are applied to the label source.
		/// </summary>
		protected bool bApplyChanges = true;
		private System.Windows.Forms.Button buttonClear;
		/// <summary>
		/// Holds the checkbox's normal text colour so it can be restored once no parent override
		/// applies.
		/// </summary>
		private System.Drawing.Color normalColor = System.Drawing.Color.Black;

		/// <summary>
		/// Constructor
		/// </summary>
		public LabelSourceVisibilityControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			Category = PropertiesCategory.Visibility;
			// Read after InitializeComponent, so it holds the colour the designer resources gave
			// the checkbox rather than the Black initializer.
			normalColor = checkBoxVisible.ForeColor;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if disposing.</param>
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

		/// <summary>
		/// Called by the PropertiesForm before showing.  Use this method to
		/// setup your control content.
		/// </summary>
		/// <param name="obj"></param>
		public override void Setup(object obj)
		{
			// Returns before the parent check, so the warning label and checkbox colour keep
			// whatever the previous Setup left.
			if (obj == null)
			{
				_source = null;
				return;
			}
			if (obj is LabelSource)
			{
				bApplyChanges = false;   // to prevent handlers from firing and decorating object
				_source = (LabelSource)obj;
				checkBoxVisible.Checked = _source.Enabled;
				rangeControl.VisibleRangeEnabled = _source.VisibleRangeEnabled;
				rangeControl.VisibleRange = _source.VisibleRange;
				rangeControl.DistanceUnit = Map.Zoom.Unit;
				bApplyChanges = true;
			}
			else
			{
				_source = null;
				return;
			}

			// With no parent layer, the warning and colour are also left as they were.
			TeltaTro.Mapping.LabelLayer theLabelLayer = _source.Parent;
			if (theLabelLayer != null)
			{
				bool bOverridden = false;	// Highlight with asterisk if hidden by parents or layer
				bool bVisibilityForcedByGroup = false;

				// Check parents
				TeltaTro.Mapping.MapLayer theMapLayer = theLabelLayer;
				object parent = theMapLayer.Parent;
				TeltaTro.Mapping.GroupLayer group = null;
				// The loop keeps going while parents are groups, so it ends holding the outermost
				// group, or null if the label layer's parent is not a group; for a layer in group
				// A inside group B, group ends as B.
				while (parent is TeltaTro.Mapping.GroupLayer)
				{
					group = (TeltaTro.Mapping.GroupLayer)parent;
					parent = group.Parent;
				}
				// Only the outermost group's override flag is read. An enabled overriding group
				// forces the labels visible, and a disabled one hides them.
				if (group != null && ((group.OverriddenLayerProperties & TeltaTro.Mapping.OverriddenLayerProperties.Enabled) != 0))	// Visibility enabled is part of "Style"
				{
					if (group.Enabled)
					{
						bVisibilityForcedByGroup = true;
					}
					else
					{
						bOverridden = true;
					}
				}
				// A disabled label layer counts as overridden unless the outermost group forces
				// visibility; for example, a disabled layer under an enabled group that overrides
				// Enabled shows no warning.
				if (!bOverridden && (!theMapLayer.Enabled) && !bVisibilityForcedByGroup)	// if disabled and not already accounted for
				{
					bOverridden = true;
				}
				labelParentWarning.Visible = bOverridden;	// Display warning if overridden
				if (bOverridden)	// Make foreground lighter if label visibility is locked by parent group
					checkBoxVisible.ForeColor = labelParentWarning.ForeColor;
				else
					checkBoxVisible.ForeColor = normalColor;
			}
		}

		#region Designer stuff
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LabelSourceVisibilityControl));
			this.checkBoxVisible = new System.Windows.Forms.CheckBox();
			this.rangeControl = new TeltaTro.Windows.Controls.VisibleRangeControl();
			this.labelParentWarning = new System.Windows.Forms.Label();
			this.buttonClear = new System.Windows.Forms.Button();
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
			// rangeControl
			// 
			this.rangeControl.AccessibleDescription = resources.GetString("rangeControl.AccessibleDescription");
			this.rangeControl.AccessibleName = resources.GetString("rangeControl.AccessibleName");
			this.rangeControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rangeControl.Anchor")));
			this.rangeControl.AutoScroll = ((bool)(resources.GetObject("rangeControl.AutoScroll")));
			this.rangeControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rangeControl.AutoScrollMargin")));
			this.rangeControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rangeControl.AutoScrollMinSize")));
			this.rangeControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rangeControl.BackgroundImage")));
			this.rangeControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rangeControl.Dock")));
			this.rangeControl.Enabled = ((bool)(resources.GetObject("rangeControl.Enabled")));
			this.rangeControl.Font = ((System.Drawing.Font)(resources.GetObject("rangeControl.Font")));
			this.rangeControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rangeControl.ImeMode")));
			this.rangeControl.Location = ((System.Drawing.Point)(resources.GetObject("rangeControl.Location")));
			this.rangeControl.Name = "rangeControl";
			this.rangeControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rangeControl.RightToLeft")));
			this.rangeControl.Size = ((System.Drawing.Size)(resources.GetObject("rangeControl.Size")));
			this.rangeControl.TabIndex = ((int)(resources.GetObject("rangeControl.TabIndex")));
			this.rangeControl.Visible = ((bool)(resources.GetObject("rangeControl.Visible")));
			this.rangeControl.VisibleRangeEnabled = false;
			this.rangeControl.VisibleRangeEnabledChanged += new System.EventHandler(this.rangeControl_VisibleRangeEnabledChanged);
			this.rangeControl.VisibleRangeChanged += new System.EventHandler(this.rangeControl_VisibleRangeChanged);
			// 
			// labelParentWarning
			// 
			this.labelParentWarning.AccessibleDescription = resources.GetString("labelParentWarning.AccessibleDescription");
			this.labelParentWarning.AccessibleName = resources.GetString("labelParentWarning.AccessibleName");
			this.labelParentWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelParentWarning.Anchor")));
			this.labelParentWarning.AutoSize = ((bool)(resources.GetObject("labelParentWarning.AutoSize")));
			this.labelParentWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelParentWarning.Dock")));
			this.labelParentWarning.Enabled = ((bool)(resources.GetObject("labelParentWarning.Enabled")));
			this.labelParentWarning.Font = ((System.Drawing.Font)(resources.GetObject("labelParentWarning.Font")));
			this.labelParentWarning.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelParentWarning.Image = ((System.Drawing.Image)(resources.GetObject("labelParentWarning.Image")));
			this.labelParentWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelParentWarning.ImageAlign")));
			this.labelParentWarning.ImageIndex = ((int)(resources.GetObject("labelParentWarning.ImageIndex")));
			this.labelParentWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelParentWarning.ImeMode")));
			this.labelParentWarning.Location = ((System.Drawing.Point)(resources.GetObject("labelParentWarning.Location")));
			this.labelParentWarning.Name = "labelParentWarning";
			this.labelParentWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelParentWarning.RightToLeft")));
			this.labelParentWarning.Size = ((System.Drawing.Size)(resources.GetObject("labelParentWarning.Size")));
			this.labelParentWarning.TabIndex = ((int)(resources.GetObject("labelParentWarning.TabIndex")));
			this.labelParentWarning.Text = resources.GetString("labelParentWarning.Text");
			this.labelParentWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelParentWarning.TextAlign")));
			this.labelParentWarning.Visible = ((bool)(resources.GetObject("labelParentWarning.Visible")));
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
			// LabelSourceVisibilityControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.buttonClear);
			this.Controls.Add(this.labelParentWarning);
			this.Controls.Add(this.rangeControl);
			this.Controls.Add(this.checkBoxVisible);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LabelSourceVisibilityControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}

		private void checkBoxVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			// Comparing first means that re-applying the same value raises no OnSettingChanged.
			if (bApplyChanges && _source != null && _source.Enabled != checkBoxVisible.Checked)
			{
				_source.Enabled = checkBoxVisible.Checked;
				OnSettingChanged(EventArgs.Empty);
			}
		}

		private void rangeControl_VisibleRangeChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges && _source != null)
			{
				// The ranges are compared field by field, so a different range object with equal
				// bounds and inclusiveness counts as unchanged.
				if ((_source.VisibleRange.RangeStart == rangeControl.VisibleRange.RangeStart)
					&& (_source.VisibleRange.RangeEnd == rangeControl.VisibleRange.RangeEnd)
					&& (_source.VisibleRange.RangeStartInclusive == rangeControl.VisibleRange.RangeStartInclusive)
					&& (_source.VisibleRange.RangeEndInclusive == rangeControl.VisibleRange.RangeEndInclusive))
				{
					return; // nothing to do.  This can cause a loop.
				}
				_source.VisibleRange = rangeControl.VisibleRange;
				OnSettingChanged(EventArgs.Empty);
			}
		}

		private void rangeControl_VisibleRangeEnabledChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges && _source != null && _source.VisibleRangeEnabled != rangeControl.VisibleRangeEnabled)
			{
				_source.VisibleRangeEnabled = rangeControl.VisibleRangeEnabled;
				OnSettingChanged(EventArgs.Empty);
			}
		}
		#endregion

		/// <summary>
		/// Clears Properties on each SelectionLabelModifier in the source's Modifiers, leaves other
		/// modifier types alone, raises no OnSettingChanged, and does nothing before a LabelSource
		/// is set up.
		/// </summary>
		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			if (_source != null)
			{
				foreach (LabelModifier mod in _source.Modifiers)
				{
					if (mod is SelectionLabelModifier)
						((SelectionLabelModifier)mod).Properties.Clear();
				}
			}
		}
	}
}
