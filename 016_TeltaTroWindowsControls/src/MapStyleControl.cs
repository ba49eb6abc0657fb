/*
 * Shows two map drawing options, anti-aliasing and translucency, as check boxes and writes user
 * changes back to the inherited Map's DrawingAttributes. Setup copies the current values into the
 * boxes with bSuppressChanges raised, so the CheckedChanged handlers ignore those programmatic
 * changes. Each handler that does act writes the new value and then calls Setup again to reload
 * the boxes from Map.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Summary description for MapStyleControl.
    /// </summary>
    public class MapStyleControl : PropertiesUserControl
    {
        private System.Windows.Forms.CheckBox chkAntiAlias;
        private System.Windows.Forms.CheckBox chkTranslucency;
        /// <summary>
        /// True while Setup is assigning check box values; the handlers test it so loading never
        /// writes back to Map.
        /// </summary>
        bool bSuppressChanges = false;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor which is used to instantiate an instance of MapStyleControl.
        /// </summary>
        public MapStyleControl()
        {
            InitializeComponent();

            Category = PropertiesCategory.Style;
        }

        /// <summary>
        /// Method to populate Style Control.
        /// </summary>
        /// <param name="obj">Object for populating Style Control.</param>
        public override void Setup(object obj)
        {
            if(null == obj)
            {
                return;
            }

            if(obj is TeltaTro.Mapping.Map)
            {
                bSuppressChanges = true;
                // Only SmoothingMode.AntiAlias shows as checked; any other mode appears unchecked.
                chkAntiAlias.Checked = Map.DrawingAttributes.SmoothingMode == TeltaTro.Mapping.SmoothingMode.AntiAlias;
                chkTranslucency.Checked = Map.DrawingAttributes.EnableTranslucency;
                // Cleared after both assignments so later clicks by the user reach the handlers
                // again.
                bSuppressChanges = false;
            }
        }

        /// <summary>
        /// Dispose Method for clean resource clean up.
        /// </summary>
        /// <param name="disposing">flag indicating whether to dispose managed resources or not.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapStyleControl));
      this.chkAntiAlias = new System.Windows.Forms.CheckBox();
      this.chkTranslucency = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // chkAntiAlias
      // 
      this.chkAntiAlias.AccessibleDescription = resources.GetString("chkAntiAlias.AccessibleDescription");
      this.chkAntiAlias.AccessibleName = resources.GetString("chkAntiAlias.AccessibleName");
      this.chkAntiAlias.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAntiAlias.Anchor")));
      this.chkAntiAlias.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAntiAlias.Appearance")));
      this.chkAntiAlias.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAntiAlias.BackgroundImage")));
      this.chkAntiAlias.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAntiAlias.CheckAlign")));
      this.chkAntiAlias.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAntiAlias.Dock")));
      this.chkAntiAlias.Enabled = ((bool)(resources.GetObject("chkAntiAlias.Enabled")));
      this.chkAntiAlias.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAntiAlias.FlatStyle")));
      this.chkAntiAlias.Font = ((System.Drawing.Font)(resources.GetObject("chkAntiAlias.Font")));
      this.chkAntiAlias.Image = ((System.Drawing.Image)(resources.GetObject("chkAntiAlias.Image")));
      this.chkAntiAlias.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAntiAlias.ImageAlign")));
      this.chkAntiAlias.ImageIndex = ((int)(resources.GetObject("chkAntiAlias.ImageIndex")));
      this.chkAntiAlias.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAntiAlias.ImeMode")));
      this.chkAntiAlias.Location = ((System.Drawing.Point)(resources.GetObject("chkAntiAlias.Location")));
      this.chkAntiAlias.Name = "chkAntiAlias";
      this.chkAntiAlias.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAntiAlias.RightToLeft")));
      this.chkAntiAlias.Size = ((System.Drawing.Size)(resources.GetObject("chkAntiAlias.Size")));
      this.chkAntiAlias.TabIndex = ((int)(resources.GetObject("chkAntiAlias.TabIndex")));
      this.chkAntiAlias.Text = resources.GetString("chkAntiAlias.Text");
      this.chkAntiAlias.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAntiAlias.TextAlign")));
      this.chkAntiAlias.Visible = ((bool)(resources.GetObject("chkAntiAlias.Visible")));
      this.chkAntiAlias.CheckedChanged += new System.EventHandler(this.chkAntiAlias_CheckedChanged);
      // 
      // chkTranslucency
      // 
      this.chkTranslucency.AccessibleDescription = resources.GetString("chkTranslucency.AccessibleDescription");
      this.chkTranslucency.AccessibleName = resources.GetString("chkTranslucency.AccessibleName");
      this.chkTranslucency.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkTranslucency.Anchor")));
      this.chkTranslucency.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkTranslucency.Appearance")));
      this.chkTranslucency.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkTranslucency.BackgroundImage")));
      this.chkTranslucency.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTranslucency.CheckAlign")));
      this.chkTranslucency.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkTranslucency.Dock")));
      this.chkTranslucency.Enabled = ((bool)(resources.GetObject("chkTranslucency.Enabled")));
      this.chkTranslucency.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkTranslucency.FlatStyle")));
      this.chkTranslucency.Font = ((System.Drawing.Font)(resources.GetObject("chkTranslucency.Font")));
      this.chkTranslucency.Image = ((System.Drawing.Image)(resources.GetObject("chkTranslucency.Image")));
      this.chkTranslucency.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTranslucency.ImageAlign")));
      this.chkTranslucency.ImageIndex = ((int)(resources.GetObject("chkTranslucency.ImageIndex")));
      this.chkTranslucency.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkTranslucency.ImeMode")));
      this.chkTranslucency.Location = ((System.Drawing.Point)(resources.GetObject("chkTranslucency.Location")));
      this.chkTranslucency.Name = "chkTranslucency";
      this.chkTranslucency.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkTranslucency.RightToLeft")));
      this.chkTranslucency.Size = ((System.Drawing.Size)(resources.GetObject("chkTranslucency.Size")));
      this.chkTranslucency.TabIndex = ((int)(resources.GetObject("chkTranslucency.TabIndex")));
      this.chkTranslucency.Text = resources.GetString("chkTranslucency.Text");
      this.chkTranslucency.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTranslucency.TextAlign")));
      this.chkTranslucency.Visible = ((bool)(resources.GetObject("chkTranslucency.Visible")));
      this.chkTranslucency.CheckedChanged += new System.EventHandler(this.chkTranslucency_CheckedChanged);
      // 
      // MapStyleControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.chkTranslucency);
      this.Controls.Add(this.chkAntiAlias);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "MapStyleControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.ResumeLayout(false);

        }
        #endregion

        private void chkAntiAlias_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bSuppressChanges)
            {
                // Checked maps to AntiAlias and unchecked to None, so unchecking replaces any
                // other smoothing mode with None.
                if (chkAntiAlias.Checked)
                    Map.DrawingAttributes.SmoothingMode = TeltaTro.Mapping.SmoothingMode.AntiAlias; 
                else
                    Map.DrawingAttributes.SmoothingMode = TeltaTro.Mapping.SmoothingMode.None;

                // Reloads both boxes from Map under suppression, so what is shown matches what Map
                // now holds.
                Setup(Map);
            }
        }

        private void chkTranslucency_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bSuppressChanges)
            {
                // The box state is copied as it stands; no other drawing attribute is touched
                // before the reload.
                Map.DrawingAttributes.EnableTranslucency = chkTranslucency.Checked;

                Setup(Map);
            }
        }
    }
}
