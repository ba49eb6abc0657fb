/*
 * Shows and edits a map's raster reprojection settings: a check box switches reprojection on or
 * off, one radio pair picks Always or Optimized, and another picks cubic convolution or
 * nearest-neighbor resampling. Setup reads the current values from the inherited Map property into
 * the controls. The CheckedChanged handlers wired in InitializeComponent write each user change
 * straight back to Map. Turning the check box off disables both group boxes and sets the method to
 * None, and turning it on re-enables them and restores whichever mode radio is checked. Setup sets
 * the Checked properties with no guard, so these handlers also run while it fills the controls.
 */
namespace TeltaTro.Windows.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Security.Permissions;

    /// <summary>
    /// Summary description for MapRasterReprojectionControl.
    /// </summary>
    public class MapRasterReprojectionControl : PropertiesUserControl
    {
        /// <summary>
        /// Group box to hold Resampling Options.
        /// </summary>
        private System.Windows.Forms.GroupBox groupResampling;
        /// <summary>
        /// Radio button to enable Nearest Neighor.
        /// </summary>
        private System.Windows.Forms.RadioButton radioNearestNeighbor;
        /// <summary>
        /// Radio button to enable Cubic Conv.
        /// </summary>
        private System.Windows.Forms.RadioButton radioCubicConv;
        /// <summary>
        /// Radio button to always resample for Raster Reprojection.
        /// </summary>
        private System.Windows.Forms.RadioButton radioAlways;
        /// <summary>
        /// Radio button to optimize reprojection.
        /// </summary>
        private System.Windows.Forms.RadioButton radioOptimized;
        /// <summary>
        /// Check box to enable raster reprojection.
        /// </summary>
        private System.Windows.Forms.CheckBox checkRasterReprojection;
        /// <summary>
        /// Group box to enable reprojection options.
        /// </summary>
        private System.Windows.Forms.GroupBox groupReprojection;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Default constructor to instantiate MapRasterReprojectionControl.
        /// </summary>
        public MapRasterReprojectionControl() : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The inherited Category is set to Reprojection for this page.
            Category = PropertiesCategory.Reprojection;
        }

        /// <summary>
        /// Dispose Method for clean resource clean up.
        /// </summary>
        /// <param name="disposing">flag indicating whether to dispose managed resources or not.</param>
        protected override void Dispose(bool disposing)
        {
            // Only Dispose(true) releases the designer container; the finalizer path skips managed
            // objects and goes straight to the base class.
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
        /// Method to populate Raster Reprojection Control
        /// </summary>
        /// <param name="obj">Object for populating Raster Reprojection Control</param>
        public override void Setup(object obj)
        {
            // Error checking
            if (obj == null)
            {
                // A null argument leaves every control unchanged.
                return;
            }
            // Initialize map resampling method
            if (obj is TeltaTro.Mapping.Map)
            {
                // The values are read from the inherited Map property, not from obj; obj only
                // decides whether anything is loaded.
                TeltaTro.Mapping.ReprojectionMethod repMethod = Map.RasterReprojectionMethod;

                // Any resampling method other than CubicConvolution is shown as nearest neighbor,
                // and because both radios share groupResampling, checking one unchecks the other.
                if (Map.DrawingAttributes.RasterReprojectionResamplingMethod == TeltaTro.Mapping.ReprojectionResamplingMethod.CubicConvolution)
                {
                    radioCubicConv.Checked = true;
                }
                else
                {
                    radioNearestNeighbor.Checked = true;
                }

                // Each known mode sets the enabled state, the check box and one mode radio
                // together so the three agree.
                switch (repMethod)
                {
                    case TeltaTro.Mapping.ReprojectionMethod.None:
                        {
                            EnableGroupBoxes(false);
                            // Preselecting Optimized means that ticking the check box later
                            // restores Optimized in checkBox1_CheckedChanged, instead of finding
                            // neither mode radio checked.
                            radioOptimized.Checked = true;
                            checkRasterReprojection.Checked = false;
                            Map.RasterReprojectionMethod = TeltaTro.Mapping.ReprojectionMethod.None;
                            break;
                        }
                    case TeltaTro.Mapping.ReprojectionMethod.Always:
                        {
                            EnableGroupBoxes(true);
                            checkRasterReprojection.Checked = true;
                            radioAlways.Checked = true;
                            break;
                        }
                    case TeltaTro.Mapping.ReprojectionMethod.Optimized:
                        {
                            EnableGroupBoxes(true);
                            checkRasterReprojection.Checked = true;
                            radioOptimized.Checked = true;
                            break;
                        }
                    // An unrecognized method leaves the check box, the radios and the enabled
                    // state as they were.
                    default:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Enables or disables both option groups at once; their child radio buttons follow the
        /// group's Enabled state.
        /// </summary>
        private void EnableGroupBoxes(bool bEnable)
        {
            groupResampling.Enabled = bEnable;
            groupReprojection.Enabled = bEnable;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapRasterReprojectionControl));
            this.groupResampling = new System.Windows.Forms.GroupBox();
            this.radioNearestNeighbor = new System.Windows.Forms.RadioButton();
            this.radioCubicConv = new System.Windows.Forms.RadioButton();
            this.groupReprojection = new System.Windows.Forms.GroupBox();
            this.radioAlways = new System.Windows.Forms.RadioButton();
            this.radioOptimized = new System.Windows.Forms.RadioButton();
            this.checkRasterReprojection = new System.Windows.Forms.CheckBox();
            this.groupResampling.SuspendLayout();
            this.groupReprojection.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupResampling
            // 
            this.groupResampling.AccessibleDescription = resources.GetString("groupResampling.AccessibleDescription");
            this.groupResampling.AccessibleName = resources.GetString("groupResampling.AccessibleName");
            this.groupResampling.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupResampling.Anchor")));
            this.groupResampling.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupResampling.BackgroundImage")));
            this.groupResampling.Controls.Add(this.radioNearestNeighbor);
            this.groupResampling.Controls.Add(this.radioCubicConv);
            this.groupResampling.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupResampling.Dock")));
            this.groupResampling.Enabled = ((bool)(resources.GetObject("groupResampling.Enabled")));
            this.groupResampling.Font = ((System.Drawing.Font)(resources.GetObject("groupResampling.Font")));
            this.groupResampling.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupResampling.ImeMode")));
            this.groupResampling.Location = ((System.Drawing.Point)(resources.GetObject("groupResampling.Location")));
            this.groupResampling.Name = "groupResampling";
            this.groupResampling.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupResampling.RightToLeft")));
            this.groupResampling.Size = ((System.Drawing.Size)(resources.GetObject("groupResampling.Size")));
            this.groupResampling.TabIndex = ((int)(resources.GetObject("groupResampling.TabIndex")));
            this.groupResampling.TabStop = false;
            this.groupResampling.Text = resources.GetString("groupResampling.Text");
            this.groupResampling.Visible = ((bool)(resources.GetObject("groupResampling.Visible")));
            // 
            // radioNearestNeighbor
            // 
            this.radioNearestNeighbor.AccessibleDescription = resources.GetString("radioNearestNeighbor.AccessibleDescription");
            this.radioNearestNeighbor.AccessibleName = resources.GetString("radioNearestNeighbor.AccessibleName");
            this.radioNearestNeighbor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioNearestNeighbor.Anchor")));
            this.radioNearestNeighbor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioNearestNeighbor.Appearance")));
            this.radioNearestNeighbor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioNearestNeighbor.BackgroundImage")));
            this.radioNearestNeighbor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNearestNeighbor.CheckAlign")));
            this.radioNearestNeighbor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioNearestNeighbor.Dock")));
            this.radioNearestNeighbor.Enabled = ((bool)(resources.GetObject("radioNearestNeighbor.Enabled")));
            this.radioNearestNeighbor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioNearestNeighbor.FlatStyle")));
            this.radioNearestNeighbor.Font = ((System.Drawing.Font)(resources.GetObject("radioNearestNeighbor.Font")));
            this.radioNearestNeighbor.Image = ((System.Drawing.Image)(resources.GetObject("radioNearestNeighbor.Image")));
            this.radioNearestNeighbor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNearestNeighbor.ImageAlign")));
            this.radioNearestNeighbor.ImageIndex = ((int)(resources.GetObject("radioNearestNeighbor.ImageIndex")));
            this.radioNearestNeighbor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioNearestNeighbor.ImeMode")));
            this.radioNearestNeighbor.Location = ((System.Drawing.Point)(resources.GetObject("radioNearestNeighbor.Location")));
            this.radioNearestNeighbor.Name = "radioNearestNeighbor";
            this.radioNearestNeighbor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioNearestNeighbor.RightToLeft")));
            this.radioNearestNeighbor.Size = ((System.Drawing.Size)(resources.GetObject("radioNearestNeighbor.Size")));
            this.radioNearestNeighbor.TabIndex = ((int)(resources.GetObject("radioNearestNeighbor.TabIndex")));
            this.radioNearestNeighbor.Text = resources.GetString("radioNearestNeighbor.Text");
            this.radioNearestNeighbor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioNearestNeighbor.TextAlign")));
            this.radioNearestNeighbor.Visible = ((bool)(resources.GetObject("radioNearestNeighbor.Visible")));
            this.radioNearestNeighbor.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioCubicConv
            // 
            this.radioCubicConv.AccessibleDescription = resources.GetString("radioCubicConv.AccessibleDescription");
            this.radioCubicConv.AccessibleName = resources.GetString("radioCubicConv.AccessibleName");
            this.radioCubicConv.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioCubicConv.Anchor")));
            this.radioCubicConv.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioCubicConv.Appearance")));
            this.radioCubicConv.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioCubicConv.BackgroundImage")));
            this.radioCubicConv.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCubicConv.CheckAlign")));
            this.radioCubicConv.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioCubicConv.Dock")));
            this.radioCubicConv.Enabled = ((bool)(resources.GetObject("radioCubicConv.Enabled")));
            this.radioCubicConv.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioCubicConv.FlatStyle")));
            this.radioCubicConv.Font = ((System.Drawing.Font)(resources.GetObject("radioCubicConv.Font")));
            this.radioCubicConv.Image = ((System.Drawing.Image)(resources.GetObject("radioCubicConv.Image")));
            this.radioCubicConv.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCubicConv.ImageAlign")));
            this.radioCubicConv.ImageIndex = ((int)(resources.GetObject("radioCubicConv.ImageIndex")));
            this.radioCubicConv.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioCubicConv.ImeMode")));
            this.radioCubicConv.Location = ((System.Drawing.Point)(resources.GetObject("radioCubicConv.Location")));
            this.radioCubicConv.Name = "radioCubicConv";
            this.radioCubicConv.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioCubicConv.RightToLeft")));
            this.radioCubicConv.Size = ((System.Drawing.Size)(resources.GetObject("radioCubicConv.Size")));
            this.radioCubicConv.TabIndex = ((int)(resources.GetObject("radioCubicConv.TabIndex")));
            this.radioCubicConv.Text = resources.GetString("radioCubicConv.Text");
            this.radioCubicConv.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCubicConv.TextAlign")));
            this.radioCubicConv.Visible = ((bool)(resources.GetObject("radioCubicConv.Visible")));
            this.radioCubicConv.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // groupReprojection
            // 
            this.groupReprojection.AccessibleDescription = resources.GetString("groupReprojection.AccessibleDescription");
            this.groupReprojection.AccessibleName = resources.GetString("groupReprojection.AccessibleName");
            this.groupReprojection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupReprojection.Anchor")));
            this.groupReprojection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupReprojection.BackgroundImage")));
            this.groupReprojection.Controls.Add(this.radioAlways);
            this.groupReprojection.Controls.Add(this.radioOptimized);
            this.groupReprojection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupReprojection.Dock")));
            this.groupReprojection.Enabled = ((bool)(resources.GetObject("groupReprojection.Enabled")));
            this.groupReprojection.Font = ((System.Drawing.Font)(resources.GetObject("groupReprojection.Font")));
            this.groupReprojection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupReprojection.ImeMode")));
            this.groupReprojection.Location = ((System.Drawing.Point)(resources.GetObject("groupReprojection.Location")));
            this.groupReprojection.Name = "groupReprojection";
            this.groupReprojection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupReprojection.RightToLeft")));
            this.groupReprojection.Size = ((System.Drawing.Size)(resources.GetObject("groupReprojection.Size")));
            this.groupReprojection.TabIndex = ((int)(resources.GetObject("groupReprojection.TabIndex")));
            this.groupReprojection.TabStop = false;
            this.groupReprojection.Text = resources.GetString("groupReprojection.Text");
            this.groupReprojection.Visible = ((bool)(resources.GetObject("groupReprojection.Visible")));
            // 
            // radioAlways
            // 
            this.radioAlways.AccessibleDescription = resources.GetString("radioAlways.AccessibleDescription");
            this.radioAlways.AccessibleName = resources.GetString("radioAlways.AccessibleName");
            this.radioAlways.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioAlways.Anchor")));
            this.radioAlways.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioAlways.Appearance")));
            this.radioAlways.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioAlways.BackgroundImage")));
            this.radioAlways.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAlways.CheckAlign")));
            this.radioAlways.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioAlways.Dock")));
            this.radioAlways.Enabled = ((bool)(resources.GetObject("radioAlways.Enabled")));
            this.radioAlways.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioAlways.FlatStyle")));
            this.radioAlways.Font = ((System.Drawing.Font)(resources.GetObject("radioAlways.Font")));
            this.radioAlways.Image = ((System.Drawing.Image)(resources.GetObject("radioAlways.Image")));
            this.radioAlways.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAlways.ImageAlign")));
            this.radioAlways.ImageIndex = ((int)(resources.GetObject("radioAlways.ImageIndex")));
            this.radioAlways.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioAlways.ImeMode")));
            this.radioAlways.Location = ((System.Drawing.Point)(resources.GetObject("radioAlways.Location")));
            this.radioAlways.Name = "radioAlways";
            this.radioAlways.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioAlways.RightToLeft")));
            this.radioAlways.Size = ((System.Drawing.Size)(resources.GetObject("radioAlways.Size")));
            this.radioAlways.TabIndex = ((int)(resources.GetObject("radioAlways.TabIndex")));
            this.radioAlways.Text = resources.GetString("radioAlways.Text");
            this.radioAlways.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAlways.TextAlign")));
            this.radioAlways.Visible = ((bool)(resources.GetObject("radioAlways.Visible")));
            this.radioAlways.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioOptimized
            // 
            this.radioOptimized.AccessibleDescription = resources.GetString("radioOptimized.AccessibleDescription");
            this.radioOptimized.AccessibleName = resources.GetString("radioOptimized.AccessibleName");
            this.radioOptimized.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioOptimized.Anchor")));
            this.radioOptimized.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioOptimized.Appearance")));
            this.radioOptimized.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioOptimized.BackgroundImage")));
            this.radioOptimized.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioOptimized.CheckAlign")));
            this.radioOptimized.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioOptimized.Dock")));
            this.radioOptimized.Enabled = ((bool)(resources.GetObject("radioOptimized.Enabled")));
            this.radioOptimized.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioOptimized.FlatStyle")));
            this.radioOptimized.Font = ((System.Drawing.Font)(resources.GetObject("radioOptimized.Font")));
            this.radioOptimized.Image = ((System.Drawing.Image)(resources.GetObject("radioOptimized.Image")));
            this.radioOptimized.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioOptimized.ImageAlign")));
            this.radioOptimized.ImageIndex = ((int)(resources.GetObject("radioOptimized.ImageIndex")));
            this.radioOptimized.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioOptimized.ImeMode")));
            this.radioOptimized.Location = ((System.Drawing.Point)(resources.GetObject("radioOptimized.Location")));
            this.radioOptimized.Name = "radioOptimized";
            this.radioOptimized.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioOptimized.RightToLeft")));
            this.radioOptimized.Size = ((System.Drawing.Size)(resources.GetObject("radioOptimized.Size")));
            this.radioOptimized.TabIndex = ((int)(resources.GetObject("radioOptimized.TabIndex")));
            this.radioOptimized.Text = resources.GetString("radioOptimized.Text");
            this.radioOptimized.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioOptimized.TextAlign")));
            this.radioOptimized.Visible = ((bool)(resources.GetObject("radioOptimized.Visible")));
            this.radioOptimized.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // checkRasterReprojection
            // 
            this.checkRasterReprojection.AccessibleDescription = resources.GetString("checkRasterReprojection.AccessibleDescription");
            this.checkRasterReprojection.AccessibleName = resources.GetString("checkRasterReprojection.AccessibleName");
            this.checkRasterReprojection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkRasterReprojection.Anchor")));
            this.checkRasterReprojection.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkRasterReprojection.Appearance")));
            this.checkRasterReprojection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkRasterReprojection.BackgroundImage")));
            this.checkRasterReprojection.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkRasterReprojection.CheckAlign")));
            this.checkRasterReprojection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkRasterReprojection.Dock")));
            this.checkRasterReprojection.Enabled = ((bool)(resources.GetObject("checkRasterReprojection.Enabled")));
            this.checkRasterReprojection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkRasterReprojection.FlatStyle")));
            this.checkRasterReprojection.Font = ((System.Drawing.Font)(resources.GetObject("checkRasterReprojection.Font")));
            this.checkRasterReprojection.Image = ((System.Drawing.Image)(resources.GetObject("checkRasterReprojection.Image")));
            this.checkRasterReprojection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkRasterReprojection.ImageAlign")));
            this.checkRasterReprojection.ImageIndex = ((int)(resources.GetObject("checkRasterReprojection.ImageIndex")));
            this.checkRasterReprojection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkRasterReprojection.ImeMode")));
            this.checkRasterReprojection.Location = ((System.Drawing.Point)(resources.GetObject("checkRasterReprojection.Location")));
            this.checkRasterReprojection.Name = "checkRasterReprojection";
            this.checkRasterReprojection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkRasterReprojection.RightToLeft")));
            this.checkRasterReprojection.Size = ((System.Drawing.Size)(resources.GetObject("checkRasterReprojection.Size")));
            this.checkRasterReprojection.TabIndex = ((int)(resources.GetObject("checkRasterReprojection.TabIndex")));
            this.checkRasterReprojection.Text = resources.GetString("checkRasterReprojection.Text");
            this.checkRasterReprojection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkRasterReprojection.TextAlign")));
            this.checkRasterReprojection.Visible = ((bool)(resources.GetObject("checkRasterReprojection.Visible")));
            this.checkRasterReprojection.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // MapRasterReprojectionControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.checkRasterReprojection);
            this.Controls.Add(this.groupReprojection);
            this.Controls.Add(this.groupResampling);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MapRasterReprojectionControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.groupResampling.ResumeLayout(false);
            this.groupReprojection.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs on every toggle of the check box, including the ones Setup makes. When it is off,
        /// the groups are disabled and the method becomes None. When it is on, the method comes
        /// from the checked mode radio, with Optimized tested first, and if neither radio is
        /// checked, Map keeps its current method.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableGroupBoxes(checkRasterReprojection.Checked);
            if (!checkRasterReprojection.Checked)
            {
                Map.RasterReprojectionMethod=TeltaTro.Mapping.ReprojectionMethod.None;
            }
            else
            {
                if (radioOptimized.Checked)
                {
                    Map.RasterReprojectionMethod=TeltaTro.Mapping.ReprojectionMethod.Optimized;
                }
                else
                    if (radioAlways.Checked)
                    {
                        Map.RasterReprojectionMethod=TeltaTro.Mapping.ReprojectionMethod.Always;
                    }
            }
        }

        /// <summary>
        /// Wired to radioOptimized; writes Optimized to Map without reading the radio's Checked
        /// value.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
        {
            Map.RasterReprojectionMethod=TeltaTro.Mapping.ReprojectionMethod.Optimized;
        }

        /// <summary>
        /// Wired to radioAlways; writes Always to Map without reading the radio's Checked value.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
        {
            Map.RasterReprojectionMethod=TeltaTro.Mapping.ReprojectionMethod.Always;
        }

        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Wired to radioCubicConv; the property is assigned only when it differs, so repeated
            // events leave DrawingAttributes untouched.
            if (Map.DrawingAttributes.RasterReprojectionResamplingMethod != TeltaTro.Mapping.ReprojectionResamplingMethod.CubicConvolution)
                Map.DrawingAttributes.RasterReprojectionResamplingMethod=TeltaTro.Mapping.ReprojectionResamplingMethod.CubicConvolution;
        }

        private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
        {
            // Wired to radioNearestNeighbor; like the cubic handler, it assigns only when the
            // stored method differs.
            if (Map.DrawingAttributes.RasterReprojectionResamplingMethod != TeltaTro.Mapping.ReprojectionResamplingMethod.NearestNeighbor)
                Map.DrawingAttributes.RasterReprojectionResamplingMethod=TeltaTro.Mapping.ReprojectionResamplingMethod.NearestNeighbor;
        }
    }
}
