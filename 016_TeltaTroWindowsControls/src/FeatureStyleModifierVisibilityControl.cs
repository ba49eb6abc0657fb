/*
 * Edits a FeatureStyleModifier's enabled state and its visible scale range. Setup loads the
 * modifier's values into a check box and a VisibleRangeControl. It then climbs the modifier's
 * parent chain to find an enclosing group layer that overrides layer properties. Each change
 * handler writes the new value back to the modifier and raises OnSettingChanged, so the hosting
 * panel learns of the edit. _bApplyChanges is false while Setup fills the controls, so the events
 * raised by loading are not written back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;   // needed for color
using TeltaTro;
using TeltaTro.Mapping;


namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Visibility settings control for a FeatureStyleModifier.
    /// </summary>
    public class FeatureStyleModifierVisibilityControl : PropertiesUserControl
    {
        private CheckBox checkBoxVisible;
        private FeatureStyleModifier _modifier;
        protected System.Windows.Forms.Label labelParentWarning;
        private VisibleRangeControl visibleRangeControl;
        /// <summary>
        /// Stays false only inside Setup, so the handlers ignore the changes that loading makes.
        /// </summary>
        private bool _bApplyChanges = true;
        /// <summary>
        /// Default check box text color, restored when no enclosing group overrides the Enabled
        /// property.
        /// </summary>
        private Color normalColor = Color.Black;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public FeatureStyleModifierVisibilityControl()
        {
            InitializeComponent();
            this.Category = PropertiesCategory.Visibility;
            // Read after InitializeComponent, so it holds the designer's color rather than the
            // Black placeholder.
            this.normalColor = this.checkBoxVisible.ForeColor;
        }

        /// <summary>
        /// Component Designer generated code
        /// </summary>
        /// <remarks>
        /// Required designer variable.
        /// </remarks>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FeatureStyleModifierVisibilityControl));
            this.checkBoxVisible = new CheckBox();
            this.labelParentWarning = new System.Windows.Forms.Label();
            this.visibleRangeControl = new VisibleRangeControl();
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
            // FeatureStyleModifierVisibilityControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.visibleRangeControl);
            this.Controls.Add(this.labelParentWarning);
            this.Controls.Add(this.checkBoxVisible);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FeatureStyleModifierVisibilityControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

        private void checkBoxVisible_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_bApplyChanges && _modifier != null)
            {
                _modifier.Enabled = checkBoxVisible.Checked ;
                // Raised only for user edits, because the guard skips changes made during Setup.
                OnSettingChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Setup Control, pass a FeatureStyleModifier object.
        /// </summary>
        /// <param name="obj">The FeatureStyleModifier to edit</param>
        public override void Setup(object obj)
        {
            // A null argument detaches the editor. An argument of another type leaves the current
            // modifier and all controls as they are.
            if (obj == null)
            {
                _modifier = null;
            }
            else if (obj is FeatureStyleModifier)
            {
                _bApplyChanges = false;
                _modifier = (FeatureStyleModifier)obj;

                checkBoxVisible.Checked = _modifier.Enabled;
                visibleRangeControl.VisibleRange = _modifier.VisibleRange;
                visibleRangeControl.VisibleRangeEnabled = _modifier.VisibleRangeEnabled;
                // The explicit cast throws if Map is not a FeatureViewer, so Map must be set
                // before Setup is called.
                visibleRangeControl.DistanceUnit = ((FeatureViewer)this.Map).Zoom.Unit;
                _bApplyChanges = true;

                // Check to see if one of the styles collections parent layers, has 
                // visibility overriden by a parent.
                this.labelParentWarning.Visible = false;
                // If the modifier has no parent collection, or that collection's parent is not a
                // FeatureLayer, the color steps are skipped. The check box then keeps the color
                // from any earlier Setup.
                FeatureLayer featureLayer = null;
                FeatureStyleModifiers modifiers = this._modifier.Parent;
                if (modifiers != null)
                    featureLayer = modifiers.Parent as FeatureLayer;
                if (featureLayer != null)
                {
                    GroupLayer groupLayer = null;
                    object layer = featureLayer.Parent;
                    // Climbs while the parent is a group, so groupLayer ends as the outermost
                    // group in the chain. For example, if the layer sits in group A and A sits in
                    // group B, B is the group checked.
                    while (layer is GroupLayer)
                    {
                        groupLayer = (GroupLayer)layer;
                        layer = groupLayer.Parent;
                    }
                    if (groupLayer != null)
                    {
                        // Any overridden property shows the warning, not only Enabled.
                        if (groupLayer.OverriddenLayerProperties != OverriddenLayerProperties.None)
                            this.labelParentWarning.Visible = true;
                        // The bit test isolates the Enabled flag. When that flag is set, the check
                        // box takes the warning label's ActiveCaption color, showing that the
                        // group controls visibility.
                        if ((groupLayer.OverriddenLayerProperties & OverriddenLayerProperties.Enabled) == OverriddenLayerProperties.None)
                            this.checkBoxVisible.ForeColor = this.normalColor;
                        else
                            this.checkBoxVisible.ForeColor = this.labelParentWarning.ForeColor;
                    }
                    else
                        this.checkBoxVisible.ForeColor = this.normalColor;
                }
            }
        }

        /// <summary>
        /// Pushes the range edited in VisibleRangeControl to the modifier, but only for user edits.
        /// </summary>
        private void visibleRangeControl_VisibleRangeChanged(object sender, System.EventArgs e)
        {
            if (_bApplyChanges && _modifier != null)
            {
                _modifier.VisibleRange = visibleRangeControl.VisibleRange;
                OnSettingChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Toggles whether the modifier applies its visible range at all. The range values
        /// themselves are kept when it is turned off.
        /// </summary>
        private void visibleRangeControl_VisibleRangeEnabledChanged(object sender, System.EventArgs e)
        {
            if (_bApplyChanges && _modifier != null)
            {
                _modifier.VisibleRangeEnabled = visibleRangeControl.VisibleRangeEnabled;
                OnSettingChanged(EventArgs.Empty);
            }
        }
    }
}
