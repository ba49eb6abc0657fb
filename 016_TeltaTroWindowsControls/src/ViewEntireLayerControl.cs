/*
 * Properties panel that shows a feature layer's bounding rectangle in the map's displayed
 * coordinates and offers buttons to zoom the map to the whole layer or to the layer's default
 * bounds. Setup receives the selected object and keeps it in _layer, which both click handlers
 * then use together with the inherited Map. Bounds are transformed from the layer's coordinate
 * system into the displayed one, or into a long/lat system when a degree unit is stored in the
 * map's custom properties, and written to four labels with a unit suffix. Both buttons do nothing
 * until Setup has been given a FeatureLayer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;


namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Summary description for ViewEntireLayerControl.
    /// </summary>
    public class ViewEntireLayerControl : PropertiesUserControl
    {
        /// <summary>
        /// Layer last passed to Setup; null when that object was not a FeatureLayer, which makes
        /// both click handlers return without acting.
        /// </summary>
        private TeltaTro.Mapping.FeatureLayer _layer;
        /// <summary>
        /// Only stores the flag; the default-extents button's visibility changes at the next Setup
        /// call with a layer, not when this is set.
        /// </summary>
        public bool ShowDefaultViewButton
        {
            get { return this._bShowDefaultViewButton; }
            set { this._bShowDefaultViewButton = value; }
        }

        /// <summary>
        /// Unlike ShowDefaultViewButton, this reads and writes the button's visibility directly, so
        /// it takes effect at once.
        /// </summary>
        public bool ShowViewEntireLayerButton
        {
            get { return this.buttonViewEntireLayer.Visible; }
            set { this.buttonViewEntireLayer.Visible = value; }
        }
        #region WinForms
        private System.Windows.Forms.Button buttonViewEntireLayer;
        private System.ComponentModel.IContainer components;
        #endregion

        public ViewEntireLayerControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.Category = PropertiesCategory.Extents;
        }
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

        private System.Windows.Forms.Label labelExtents;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Label textX1;
        private System.Windows.Forms.Label labelY1;
        private System.Windows.Forms.Label labelY2;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.Label textY1;
        private System.Windows.Forms.Label textY2;
        private System.Windows.Forms.Label textX2;
        private System.Windows.Forms.Button buttonViewDefaultExtents;
        private bool _bShowDefaultViewButton = true;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewEntireLayerControl));
            this.buttonViewEntireLayer = new System.Windows.Forms.Button();
            this.labelExtents = new System.Windows.Forms.Label();
            this.labelX1 = new System.Windows.Forms.Label();
            this.textX1 = new System.Windows.Forms.Label();
            this.textY1 = new System.Windows.Forms.Label();
            this.labelY1 = new System.Windows.Forms.Label();
            this.textY2 = new System.Windows.Forms.Label();
            this.labelY2 = new System.Windows.Forms.Label();
            this.textX2 = new System.Windows.Forms.Label();
            this.labelX2 = new System.Windows.Forms.Label();
            this.buttonViewDefaultExtents = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonViewEntireLayer
            // 
            this.buttonViewEntireLayer.AccessibleDescription = resources.GetString("buttonViewEntireLayer.AccessibleDescription");
            this.buttonViewEntireLayer.AccessibleName = resources.GetString("buttonViewEntireLayer.AccessibleName");
            this.buttonViewEntireLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonViewEntireLayer.Anchor")));
            this.buttonViewEntireLayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonViewEntireLayer.BackgroundImage")));
            this.buttonViewEntireLayer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonViewEntireLayer.Dock")));
            this.buttonViewEntireLayer.Enabled = ((bool)(resources.GetObject("buttonViewEntireLayer.Enabled")));
            this.buttonViewEntireLayer.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonViewEntireLayer.FlatStyle")));
            this.buttonViewEntireLayer.Font = ((System.Drawing.Font)(resources.GetObject("buttonViewEntireLayer.Font")));
            this.buttonViewEntireLayer.Image = ((System.Drawing.Image)(resources.GetObject("buttonViewEntireLayer.Image")));
            this.buttonViewEntireLayer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonViewEntireLayer.ImageAlign")));
            this.buttonViewEntireLayer.ImageIndex = ((int)(resources.GetObject("buttonViewEntireLayer.ImageIndex")));
            this.buttonViewEntireLayer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonViewEntireLayer.ImeMode")));
            this.buttonViewEntireLayer.Location = ((System.Drawing.Point)(resources.GetObject("buttonViewEntireLayer.Location")));
            this.buttonViewEntireLayer.Name = "buttonViewEntireLayer";
            this.buttonViewEntireLayer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonViewEntireLayer.RightToLeft")));
            this.buttonViewEntireLayer.Size = ((System.Drawing.Size)(resources.GetObject("buttonViewEntireLayer.Size")));
            this.buttonViewEntireLayer.TabIndex = ((int)(resources.GetObject("buttonViewEntireLayer.TabIndex")));
            this.buttonViewEntireLayer.Text = resources.GetString("buttonViewEntireLayer.Text");
            this.buttonViewEntireLayer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonViewEntireLayer.TextAlign")));
            this.buttonViewEntireLayer.Visible = ((bool)(resources.GetObject("buttonViewEntireLayer.Visible")));
            this.buttonViewEntireLayer.Click += new System.EventHandler(this.buttonViewEntireLayer_Click);
            // 
            // labelExtents
            // 
            this.labelExtents.AccessibleDescription = resources.GetString("labelExtents.AccessibleDescription");
            this.labelExtents.AccessibleName = resources.GetString("labelExtents.AccessibleName");
            this.labelExtents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelExtents.Anchor")));
            this.labelExtents.AutoSize = ((bool)(resources.GetObject("labelExtents.AutoSize")));
            this.labelExtents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelExtents.Dock")));
            this.labelExtents.Enabled = ((bool)(resources.GetObject("labelExtents.Enabled")));
            this.labelExtents.Font = ((System.Drawing.Font)(resources.GetObject("labelExtents.Font")));
            this.labelExtents.Image = ((System.Drawing.Image)(resources.GetObject("labelExtents.Image")));
            this.labelExtents.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelExtents.ImageAlign")));
            this.labelExtents.ImageIndex = ((int)(resources.GetObject("labelExtents.ImageIndex")));
            this.labelExtents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelExtents.ImeMode")));
            this.labelExtents.Location = ((System.Drawing.Point)(resources.GetObject("labelExtents.Location")));
            this.labelExtents.Name = "labelExtents";
            this.labelExtents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelExtents.RightToLeft")));
            this.labelExtents.Size = ((System.Drawing.Size)(resources.GetObject("labelExtents.Size")));
            this.labelExtents.TabIndex = ((int)(resources.GetObject("labelExtents.TabIndex")));
            this.labelExtents.Text = resources.GetString("labelExtents.Text");
            this.labelExtents.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelExtents.TextAlign")));
            this.labelExtents.Visible = ((bool)(resources.GetObject("labelExtents.Visible")));
            // 
            // labelX1
            // 
            this.labelX1.AccessibleDescription = resources.GetString("labelX1.AccessibleDescription");
            this.labelX1.AccessibleName = resources.GetString("labelX1.AccessibleName");
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelX1.Anchor")));
            this.labelX1.AutoSize = ((bool)(resources.GetObject("labelX1.AutoSize")));
            this.labelX1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelX1.Dock")));
            this.labelX1.Enabled = ((bool)(resources.GetObject("labelX1.Enabled")));
            this.labelX1.Font = ((System.Drawing.Font)(resources.GetObject("labelX1.Font")));
            this.labelX1.Image = ((System.Drawing.Image)(resources.GetObject("labelX1.Image")));
            this.labelX1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelX1.ImageAlign")));
            this.labelX1.ImageIndex = ((int)(resources.GetObject("labelX1.ImageIndex")));
            this.labelX1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelX1.ImeMode")));
            this.labelX1.Location = ((System.Drawing.Point)(resources.GetObject("labelX1.Location")));
            this.labelX1.Name = "labelX1";
            this.labelX1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelX1.RightToLeft")));
            this.labelX1.Size = ((System.Drawing.Size)(resources.GetObject("labelX1.Size")));
            this.labelX1.TabIndex = ((int)(resources.GetObject("labelX1.TabIndex")));
            this.labelX1.Text = resources.GetString("labelX1.Text");
            this.labelX1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelX1.TextAlign")));
            this.labelX1.Visible = ((bool)(resources.GetObject("labelX1.Visible")));
            // 
            // textX1
            // 
            this.textX1.AccessibleDescription = resources.GetString("textX1.AccessibleDescription");
            this.textX1.AccessibleName = resources.GetString("textX1.AccessibleName");
            this.textX1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textX1.Anchor")));
            this.textX1.AutoSize = ((bool)(resources.GetObject("textX1.AutoSize")));
            this.textX1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textX1.Dock")));
            this.textX1.Enabled = ((bool)(resources.GetObject("textX1.Enabled")));
            this.textX1.Font = ((System.Drawing.Font)(resources.GetObject("textX1.Font")));
            this.textX1.Image = ((System.Drawing.Image)(resources.GetObject("textX1.Image")));
            this.textX1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textX1.ImageAlign")));
            this.textX1.ImageIndex = ((int)(resources.GetObject("textX1.ImageIndex")));
            this.textX1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textX1.ImeMode")));
            this.textX1.Location = ((System.Drawing.Point)(resources.GetObject("textX1.Location")));
            this.textX1.Name = "textX1";
            this.textX1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textX1.RightToLeft")));
            this.textX1.Size = ((System.Drawing.Size)(resources.GetObject("textX1.Size")));
            this.textX1.TabIndex = ((int)(resources.GetObject("textX1.TabIndex")));
            this.textX1.Text = resources.GetString("textX1.Text");
            this.textX1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textX1.TextAlign")));
            this.textX1.Visible = ((bool)(resources.GetObject("textX1.Visible")));
            // 
            // textY1
            // 
            this.textY1.AccessibleDescription = resources.GetString("textY1.AccessibleDescription");
            this.textY1.AccessibleName = resources.GetString("textY1.AccessibleName");
            this.textY1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textY1.Anchor")));
            this.textY1.AutoSize = ((bool)(resources.GetObject("textY1.AutoSize")));
            this.textY1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textY1.Dock")));
            this.textY1.Enabled = ((bool)(resources.GetObject("textY1.Enabled")));
            this.textY1.Font = ((System.Drawing.Font)(resources.GetObject("textY1.Font")));
            this.textY1.Image = ((System.Drawing.Image)(resources.GetObject("textY1.Image")));
            this.textY1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textY1.ImageAlign")));
            this.textY1.ImageIndex = ((int)(resources.GetObject("textY1.ImageIndex")));
            this.textY1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textY1.ImeMode")));
            this.textY1.Location = ((System.Drawing.Point)(resources.GetObject("textY1.Location")));
            this.textY1.Name = "textY1";
            this.textY1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textY1.RightToLeft")));
            this.textY1.Size = ((System.Drawing.Size)(resources.GetObject("textY1.Size")));
            this.textY1.TabIndex = ((int)(resources.GetObject("textY1.TabIndex")));
            this.textY1.Text = resources.GetString("textY1.Text");
            this.textY1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textY1.TextAlign")));
            this.textY1.Visible = ((bool)(resources.GetObject("textY1.Visible")));
            // 
            // labelY1
            // 
            this.labelY1.AccessibleDescription = resources.GetString("labelY1.AccessibleDescription");
            this.labelY1.AccessibleName = resources.GetString("labelY1.AccessibleName");
            this.labelY1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelY1.Anchor")));
            this.labelY1.AutoSize = ((bool)(resources.GetObject("labelY1.AutoSize")));
            this.labelY1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelY1.Dock")));
            this.labelY1.Enabled = ((bool)(resources.GetObject("labelY1.Enabled")));
            this.labelY1.Font = ((System.Drawing.Font)(resources.GetObject("labelY1.Font")));
            this.labelY1.Image = ((System.Drawing.Image)(resources.GetObject("labelY1.Image")));
            this.labelY1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelY1.ImageAlign")));
            this.labelY1.ImageIndex = ((int)(resources.GetObject("labelY1.ImageIndex")));
            this.labelY1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelY1.ImeMode")));
            this.labelY1.Location = ((System.Drawing.Point)(resources.GetObject("labelY1.Location")));
            this.labelY1.Name = "labelY1";
            this.labelY1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelY1.RightToLeft")));
            this.labelY1.Size = ((System.Drawing.Size)(resources.GetObject("labelY1.Size")));
            this.labelY1.TabIndex = ((int)(resources.GetObject("labelY1.TabIndex")));
            this.labelY1.Text = resources.GetString("labelY1.Text");
            this.labelY1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelY1.TextAlign")));
            this.labelY1.Visible = ((bool)(resources.GetObject("labelY1.Visible")));
            // 
            // textY2
            // 
            this.textY2.AccessibleDescription = resources.GetString("textY2.AccessibleDescription");
            this.textY2.AccessibleName = resources.GetString("textY2.AccessibleName");
            this.textY2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textY2.Anchor")));
            this.textY2.AutoSize = ((bool)(resources.GetObject("textY2.AutoSize")));
            this.textY2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textY2.Dock")));
            this.textY2.Enabled = ((bool)(resources.GetObject("textY2.Enabled")));
            this.textY2.Font = ((System.Drawing.Font)(resources.GetObject("textY2.Font")));
            this.textY2.Image = ((System.Drawing.Image)(resources.GetObject("textY2.Image")));
            this.textY2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textY2.ImageAlign")));
            this.textY2.ImageIndex = ((int)(resources.GetObject("textY2.ImageIndex")));
            this.textY2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textY2.ImeMode")));
            this.textY2.Location = ((System.Drawing.Point)(resources.GetObject("textY2.Location")));
            this.textY2.Name = "textY2";
            this.textY2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textY2.RightToLeft")));
            this.textY2.Size = ((System.Drawing.Size)(resources.GetObject("textY2.Size")));
            this.textY2.TabIndex = ((int)(resources.GetObject("textY2.TabIndex")));
            this.textY2.Text = resources.GetString("textY2.Text");
            this.textY2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textY2.TextAlign")));
            this.textY2.Visible = ((bool)(resources.GetObject("textY2.Visible")));
            // 
            // labelY2
            // 
            this.labelY2.AccessibleDescription = resources.GetString("labelY2.AccessibleDescription");
            this.labelY2.AccessibleName = resources.GetString("labelY2.AccessibleName");
            this.labelY2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelY2.Anchor")));
            this.labelY2.AutoSize = ((bool)(resources.GetObject("labelY2.AutoSize")));
            this.labelY2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelY2.Dock")));
            this.labelY2.Enabled = ((bool)(resources.GetObject("labelY2.Enabled")));
            this.labelY2.Font = ((System.Drawing.Font)(resources.GetObject("labelY2.Font")));
            this.labelY2.Image = ((System.Drawing.Image)(resources.GetObject("labelY2.Image")));
            this.labelY2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelY2.ImageAlign")));
            this.labelY2.ImageIndex = ((int)(resources.GetObject("labelY2.ImageIndex")));
            this.labelY2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelY2.ImeMode")));
            this.labelY2.Location = ((System.Drawing.Point)(resources.GetObject("labelY2.Location")));
            this.labelY2.Name = "labelY2";
            this.labelY2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelY2.RightToLeft")));
            this.labelY2.Size = ((System.Drawing.Size)(resources.GetObject("labelY2.Size")));
            this.labelY2.TabIndex = ((int)(resources.GetObject("labelY2.TabIndex")));
            this.labelY2.Text = resources.GetString("labelY2.Text");
            this.labelY2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelY2.TextAlign")));
            this.labelY2.Visible = ((bool)(resources.GetObject("labelY2.Visible")));
            // 
            // textX2
            // 
            this.textX2.AccessibleDescription = resources.GetString("textX2.AccessibleDescription");
            this.textX2.AccessibleName = resources.GetString("textX2.AccessibleName");
            this.textX2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textX2.Anchor")));
            this.textX2.AutoSize = ((bool)(resources.GetObject("textX2.AutoSize")));
            this.textX2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textX2.Dock")));
            this.textX2.Enabled = ((bool)(resources.GetObject("textX2.Enabled")));
            this.textX2.Font = ((System.Drawing.Font)(resources.GetObject("textX2.Font")));
            this.textX2.Image = ((System.Drawing.Image)(resources.GetObject("textX2.Image")));
            this.textX2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textX2.ImageAlign")));
            this.textX2.ImageIndex = ((int)(resources.GetObject("textX2.ImageIndex")));
            this.textX2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textX2.ImeMode")));
            this.textX2.Location = ((System.Drawing.Point)(resources.GetObject("textX2.Location")));
            this.textX2.Name = "textX2";
            this.textX2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textX2.RightToLeft")));
            this.textX2.Size = ((System.Drawing.Size)(resources.GetObject("textX2.Size")));
            this.textX2.TabIndex = ((int)(resources.GetObject("textX2.TabIndex")));
            this.textX2.Text = resources.GetString("textX2.Text");
            this.textX2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textX2.TextAlign")));
            this.textX2.Visible = ((bool)(resources.GetObject("textX2.Visible")));
            // 
            // labelX2
            // 
            this.labelX2.AccessibleDescription = resources.GetString("labelX2.AccessibleDescription");
            this.labelX2.AccessibleName = resources.GetString("labelX2.AccessibleName");
            this.labelX2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelX2.Anchor")));
            this.labelX2.AutoSize = ((bool)(resources.GetObject("labelX2.AutoSize")));
            this.labelX2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelX2.Dock")));
            this.labelX2.Enabled = ((bool)(resources.GetObject("labelX2.Enabled")));
            this.labelX2.Font = ((System.Drawing.Font)(resources.GetObject("labelX2.Font")));
            this.labelX2.Image = ((System.Drawing.Image)(resources.GetObject("labelX2.Image")));
            this.labelX2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelX2.ImageAlign")));
            this.labelX2.ImageIndex = ((int)(resources.GetObject("labelX2.ImageIndex")));
            this.labelX2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelX2.ImeMode")));
            this.labelX2.Location = ((System.Drawing.Point)(resources.GetObject("labelX2.Location")));
            this.labelX2.Name = "labelX2";
            this.labelX2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelX2.RightToLeft")));
            this.labelX2.Size = ((System.Drawing.Size)(resources.GetObject("labelX2.Size")));
            this.labelX2.TabIndex = ((int)(resources.GetObject("labelX2.TabIndex")));
            this.labelX2.Text = resources.GetString("labelX2.Text");
            this.labelX2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelX2.TextAlign")));
            this.labelX2.Visible = ((bool)(resources.GetObject("labelX2.Visible")));
            // 
            // buttonViewDefaultExtents
            // 
            this.buttonViewDefaultExtents.AccessibleDescription = resources.GetString("buttonViewDefaultExtents.AccessibleDescription");
            this.buttonViewDefaultExtents.AccessibleName = resources.GetString("buttonViewDefaultExtents.AccessibleName");
            this.buttonViewDefaultExtents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonViewDefaultExtents.Anchor")));
            this.buttonViewDefaultExtents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonViewDefaultExtents.BackgroundImage")));
            this.buttonViewDefaultExtents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonViewDefaultExtents.Dock")));
            this.buttonViewDefaultExtents.Enabled = ((bool)(resources.GetObject("buttonViewDefaultExtents.Enabled")));
            this.buttonViewDefaultExtents.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonViewDefaultExtents.FlatStyle")));
            this.buttonViewDefaultExtents.Font = ((System.Drawing.Font)(resources.GetObject("buttonViewDefaultExtents.Font")));
            this.buttonViewDefaultExtents.Image = ((System.Drawing.Image)(resources.GetObject("buttonViewDefaultExtents.Image")));
            this.buttonViewDefaultExtents.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonViewDefaultExtents.ImageAlign")));
            this.buttonViewDefaultExtents.ImageIndex = ((int)(resources.GetObject("buttonViewDefaultExtents.ImageIndex")));
            this.buttonViewDefaultExtents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonViewDefaultExtents.ImeMode")));
            this.buttonViewDefaultExtents.Location = ((System.Drawing.Point)(resources.GetObject("buttonViewDefaultExtents.Location")));
            this.buttonViewDefaultExtents.Name = "buttonViewDefaultExtents";
            this.buttonViewDefaultExtents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonViewDefaultExtents.RightToLeft")));
            this.buttonViewDefaultExtents.Size = ((System.Drawing.Size)(resources.GetObject("buttonViewDefaultExtents.Size")));
            this.buttonViewDefaultExtents.TabIndex = ((int)(resources.GetObject("buttonViewDefaultExtents.TabIndex")));
            this.buttonViewDefaultExtents.Text = resources.GetString("buttonViewDefaultExtents.Text");
            this.buttonViewDefaultExtents.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonViewDefaultExtents.TextAlign")));
            this.buttonViewDefaultExtents.Visible = ((bool)(resources.GetObject("buttonViewDefaultExtents.Visible")));
            this.buttonViewDefaultExtents.Click += new System.EventHandler(this.buttonViewDefaultExtents_Click);
            // 
            // ViewEntireLayerControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.buttonViewDefaultExtents);
            this.Controls.Add(this.textY2);
            this.Controls.Add(this.labelY2);
            this.Controls.Add(this.textX2);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.textY1);
            this.Controls.Add(this.labelY1);
            this.Controls.Add(this.textX1);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelExtents);
            this.Controls.Add(this.buttonViewEntireLayer);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ViewEntireLayerControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

        public override void Setup(object obj)
        {
            if (obj != null && obj is FeatureLayer)
            {
                DRect drectBounds = new DRect(0, 0, 0, 0);

                string strSuffix = "";

                if (obj is FeatureLayer)
                {
                    this.buttonViewDefaultExtents.Visible = this._bShowDefaultViewButton;
                    _layer = (FeatureLayer)obj;
                    drectBounds = _layer.Bounds;
                }

                // An all-zero rectangle is treated as having no bounds, so the labels are blanked
                // instead of showing 0.00 values.
                if (!(drectBounds.x1 == 0 && drectBounds.x2 == 0 && drectBounds.y1 == 0 && drectBounds.y2 == 0))
                {
                    CoordSys csysDisplayed = Map.GetDisplayCoordSys();
                    DistanceUnit unit = csysDisplayed.Units;

                    // This copy is replaced by the transform's output below.
                    DRect drect = new DRect(drectBounds.x1, drectBounds.y1, drectBounds.x2, drectBounds.y2);

                    // An optional map-level override: only DistanceUnit.Degree is acted on, and
                    // only when the display system is not long/lat; a long/lat system built from a
                    // fixed description string then replaces the displayed one, and any other unit
                    // leaves both untouched.
                    if (Map.CustomProperties.ContainsKey("TeltaTro.Windows.Controls.CoordUnit"))
                    {
                        try
                        {

                            DistanceUnit unt = (DistanceUnit)Map.CustomProperties["TeltaTro.Windows.Controls.CoordUnit"];

                            if (unt == DistanceUnit.Degree)
                            {
                                if (Map.GetDisplayCoordSys().Type != CoordSysType.LongLat)
                                {
                                    unit = unt;
                                    csysDisplayed = new CoordSysFactory().CreateCoordSys("teltatro:coordsys 1,62");
                                }

                            }
                        }
                        catch (InvalidCastException)
                        {
                            // Ignore a stored value that is not a distance unit
                        }
                    }

                    // The display system is the first system and the layer's the second, so
                    // CoordSys2ToCoordSys1 carries the layer's bounds into display coordinates.
                    CoordinateTransform xform = new CoordinateTransform(csysDisplayed, _layer.CoordSys);
                    xform.CoordSys2ToCoordSys1(drectBounds, out drect);
                    strSuffix = " " + CoordSys.DistanceUnitAbbreviation(unit);
                    // N2 gives two decimals with group separators, e.g. 1234.5 becomes "1,234.50"
                    // under an English culture, followed by a space and the unit abbreviation.
                    this.textX1.Text = drect.x1.ToString("N2") + strSuffix;
                    this.textY1.Text = drect.y1.ToString("N2") + strSuffix;
                    this.textX2.Text = drect.x2.ToString("N2") + strSuffix;
                    this.textY2.Text = drect.y2.ToString("N2") + strSuffix;
                }
                else
                { 
                    this.textX1.Text = this.textY1.Text = this.textX2.Text = this.textY2.Text = "";
                }
            }
            else
            {
                // The labels keep their previous text; only the buttons are disabled in effect.
                _layer = null;
            }
        }

        /// <summary>
        /// Zooms Map to the layer, then copies its centre, display system and zoom to OriginalMap
        /// when that is a different map, so both show the same view; an InvalidOperationException
        /// from either call produces a warning message instead.
        /// </summary>
        private void buttonViewEntireLayer_Click(object sender, System.EventArgs e)
        {
            if (Map != null && _layer != null)
            {
                try
                {
                    this.Map.SetView(_layer);
                    if (this.OriginalMap != null && this.OriginalMap != this.Map)
                        this.OriginalMap.SetView(Map.Center, Map.GetDisplayCoordSys(), Map.Zoom);
                }
                catch (InvalidOperationException)
                {
                    TeltaTro.Windows.MessageBox.Show(this.GetResources().GetString("ViewEntireLayerDlg.MessageBox1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Converts the layer's default bounds into display coordinates and assigns them as the
        /// map's bounds; OriginalMap is not updated here and exceptions are not caught.
        /// </summary>
        private void buttonViewDefaultExtents_Click(object sender, EventArgs e)
        {
            if (this.Map != null && this._layer != null)
            {
                CoordinateTransform ct = new CoordinateTransform(Map.GetDisplayCoordSys(), _layer.CoordSys);
                DRect target =  _layer.DefaultBounds;
                // Initial value is overwritten by the transform's output on the next line.
                DRect drectBounds = _layer.DefaultBounds;
                ct.CoordSys2ToCoordSys1(target, out drectBounds);
                Map.Bounds = drectBounds;
            }
        }

    }
}
