namespace TeltaTro.Windows.Dialogs
{
    public partial class PreferencesDlg : TeltaTro.Windows.StandardDialog

    {
        /// <summary>
        /// Values come from localized resources; layout resumes last, without an immediate pass.
        /// </summary>
        private void InitializeComponentPart10()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PreferencesDlg));
			//
			// buttonSelectedObjectsRegion
			//
			this.buttonSelectedObjectsRegion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelectedObjectsRegion.TextAlign")));
			this.buttonSelectedObjectsRegion.Visible = ((bool)(resources.GetObject("buttonSelectedObjectsRegion.Visible")));
			//
			// buttonTargetObjectsLine
			//
			this.buttonTargetObjectsLine.AccessibleDescription = ((string)(resources.GetObject("buttonTargetObjectsLine.AccessibleDescription")));
			this.buttonTargetObjectsLine.AccessibleName = ((string)(resources.GetObject("buttonTargetObjectsLine.AccessibleName")));
			this.buttonTargetObjectsLine.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonTargetObjectsLine.Anchor")));
			this.buttonTargetObjectsLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTargetObjectsLine.BackgroundImage")));
			this.buttonTargetObjectsLine.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonTargetObjectsLine.Dock")));
			this.buttonTargetObjectsLine.Enabled = ((bool)(resources.GetObject("buttonTargetObjectsLine.Enabled")));
			this.buttonTargetObjectsLine.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonTargetObjectsLine.FlatStyle")));
			this.buttonTargetObjectsLine.Font = ((System.Drawing.Font)(resources.GetObject("buttonTargetObjectsLine.Font")));
			this.buttonTargetObjectsLine.Image = ((System.Drawing.Image)(resources.GetObject("buttonTargetObjectsLine.Image")));
			this.buttonTargetObjectsLine.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonTargetObjectsLine.ImageAlign")));
			this.buttonTargetObjectsLine.ImageIndex = ((int)(resources.GetObject("buttonTargetObjectsLine.ImageIndex")));
			this.buttonTargetObjectsLine.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonTargetObjectsLine.ImeMode")));
			this.buttonTargetObjectsLine.Location = ((System.Drawing.Point)(resources.GetObject("buttonTargetObjectsLine.Location")));
			this.buttonTargetObjectsLine.Name = "buttonTargetObjectsLine";
			this.buttonTargetObjectsLine.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonTargetObjectsLine.RightToLeft")));
			this.buttonTargetObjectsLine.Size = ((System.Drawing.Size)(resources.GetObject("buttonTargetObjectsLine.Size")));
			this.buttonTargetObjectsLine.TabIndex = ((int)(resources.GetObject("buttonTargetObjectsLine.TabIndex")));
			this.buttonTargetObjectsLine.Text = resources.GetString("buttonTargetObjectsLine.Text");
			this.buttonTargetObjectsLine.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonTargetObjectsLine.TextAlign")));
			this.buttonTargetObjectsLine.Visible = ((bool)(resources.GetObject("buttonTargetObjectsLine.Visible")));
			//
			// labelTargetObjects
			//
			this.labelTargetObjects.AccessibleDescription = ((string)(resources.GetObject("labelTargetObjects.AccessibleDescription")));
			this.labelTargetObjects.AccessibleName = ((string)(resources.GetObject("labelTargetObjects.AccessibleName")));
			this.labelTargetObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTargetObjects.Anchor")));
			this.labelTargetObjects.AutoSize = ((bool)(resources.GetObject("labelTargetObjects.AutoSize")));
			this.labelTargetObjects.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTargetObjects.Dock")));
			this.labelTargetObjects.Enabled = ((bool)(resources.GetObject("labelTargetObjects.Enabled")));
			this.labelTargetObjects.Font = ((System.Drawing.Font)(resources.GetObject("labelTargetObjects.Font")));
			this.labelTargetObjects.Image = ((System.Drawing.Image)(resources.GetObject("labelTargetObjects.Image")));
			this.labelTargetObjects.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTargetObjects.ImageAlign")));
			this.labelTargetObjects.ImageIndex = ((int)(resources.GetObject("labelTargetObjects.ImageIndex")));
			this.labelTargetObjects.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTargetObjects.ImeMode")));
			this.labelTargetObjects.Location = ((System.Drawing.Point)(resources.GetObject("labelTargetObjects.Location")));
			this.labelTargetObjects.Name = "labelTargetObjects";
			this.labelTargetObjects.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTargetObjects.RightToLeft")));
			this.labelTargetObjects.Size = ((System.Drawing.Size)(resources.GetObject("labelTargetObjects.Size")));
			this.labelTargetObjects.TabIndex = ((int)(resources.GetObject("labelTargetObjects.TabIndex")));
			this.labelTargetObjects.Text = resources.GetString("labelTargetObjects.Text");
			this.labelTargetObjects.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTargetObjects.TextAlign")));
			this.labelTargetObjects.Visible = ((bool)(resources.GetObject("labelTargetObjects.Visible")));
			//
			// labelSelectedObjects
			//
			this.labelSelectedObjects.AccessibleDescription = ((string)(resources.GetObject("labelSelectedObjects.AccessibleDescription")));
			this.labelSelectedObjects.AccessibleName = ((string)(resources.GetObject("labelSelectedObjects.AccessibleName")));
			this.labelSelectedObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSelectedObjects.Anchor")));
			this.labelSelectedObjects.AutoSize = ((bool)(resources.GetObject("labelSelectedObjects.AutoSize")));
			this.labelSelectedObjects.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSelectedObjects.Dock")));
			this.labelSelectedObjects.Enabled = ((bool)(resources.GetObject("labelSelectedObjects.Enabled")));
			this.labelSelectedObjects.Font = ((System.Drawing.Font)(resources.GetObject("labelSelectedObjects.Font")));
			this.labelSelectedObjects.Image = ((System.Drawing.Image)(resources.GetObject("labelSelectedObjects.Image")));
			this.labelSelectedObjects.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSelectedObjects.ImageAlign")));
			this.labelSelectedObjects.ImageIndex = ((int)(resources.GetObject("labelSelectedObjects.ImageIndex")));
			this.labelSelectedObjects.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSelectedObjects.ImeMode")));
			this.labelSelectedObjects.Location = ((System.Drawing.Point)(resources.GetObject("labelSelectedObjects.Location")));
			this.labelSelectedObjects.Name = "labelSelectedObjects";
			this.labelSelectedObjects.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSelectedObjects.RightToLeft")));
			this.labelSelectedObjects.Size = ((System.Drawing.Size)(resources.GetObject("labelSelectedObjects.Size")));
			this.labelSelectedObjects.TabIndex = ((int)(resources.GetObject("labelSelectedObjects.TabIndex")));
			this.labelSelectedObjects.Text = resources.GetString("labelSelectedObjects.Text");
			this.labelSelectedObjects.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSelectedObjects.TextAlign")));
			this.labelSelectedObjects.Visible = ((bool)(resources.GetObject("labelSelectedObjects.Visible")));
			//
			// labelMultipoint
			//
			this.labelMultipoint.AccessibleDescription = ((string)(resources.GetObject("labelMultipoint.AccessibleDescription")));
			this.labelMultipoint.AccessibleName = ((string)(resources.GetObject("labelMultipoint.AccessibleName")));
			this.labelMultipoint.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMultipoint.Anchor")));
			this.labelMultipoint.AutoSize = ((bool)(resources.GetObject("labelMultipoint.AutoSize")));
			this.labelMultipoint.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMultipoint.Dock")));
			this.labelMultipoint.Enabled = ((bool)(resources.GetObject("labelMultipoint.Enabled")));
			this.labelMultipoint.Font = ((System.Drawing.Font)(resources.GetObject("labelMultipoint.Font")));
			this.labelMultipoint.Image = ((System.Drawing.Image)(resources.GetObject("labelMultipoint.Image")));
			this.labelMultipoint.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMultipoint.ImageAlign")));
			this.labelMultipoint.ImageIndex = ((int)(resources.GetObject("labelMultipoint.ImageIndex")));
			this.labelMultipoint.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMultipoint.ImeMode")));
			this.labelMultipoint.Location = ((System.Drawing.Point)(resources.GetObject("labelMultipoint.Location")));
			this.labelMultipoint.Name = "labelMultipoint";
			this.labelMultipoint.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMultipoint.RightToLeft")));
			this.labelMultipoint.Size = ((System.Drawing.Size)(resources.GetObject("labelMultipoint.Size")));
			this.labelMultipoint.TabIndex = ((int)(resources.GetObject("labelMultipoint.TabIndex")));
			this.labelMultipoint.Text = resources.GetString("labelMultipoint.Text");
			this.labelMultipoint.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMultipoint.TextAlign")));
			this.labelMultipoint.Visible = ((bool)(resources.GetObject("labelMultipoint.Visible")));
			//
			// labelHighLightControlRegion
			//
			this.labelHighLightControlRegion.AccessibleDescription = ((string)(resources.GetObject("labelHighLightControlRegion.AccessibleDescription")));
			this.labelHighLightControlRegion.AccessibleName = ((string)(resources.GetObject("labelHighLightControlRegion.AccessibleName")));
			this.labelHighLightControlRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelHighLightControlRegion.Anchor")));
			this.labelHighLightControlRegion.AutoSize = ((bool)(resources.GetObject("labelHighLightControlRegion.AutoSize")));
			this.labelHighLightControlRegion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelHighLightControlRegion.Dock")));
			this.labelHighLightControlRegion.Enabled = ((bool)(resources.GetObject("labelHighLightControlRegion.Enabled")));
			this.labelHighLightControlRegion.Font = ((System.Drawing.Font)(resources.GetObject("labelHighLightControlRegion.Font")));
			this.labelHighLightControlRegion.Image = ((System.Drawing.Image)(resources.GetObject("labelHighLightControlRegion.Image")));
			this.labelHighLightControlRegion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHighLightControlRegion.ImageAlign")));
			this.labelHighLightControlRegion.ImageIndex = ((int)(resources.GetObject("labelHighLightControlRegion.ImageIndex")));
			this.labelHighLightControlRegion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelHighLightControlRegion.ImeMode")));
			this.labelHighLightControlRegion.Location = ((System.Drawing.Point)(resources.GetObject("labelHighLightControlRegion.Location")));
			this.labelHighLightControlRegion.Name = "labelHighLightControlRegion";
			this.labelHighLightControlRegion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelHighLightControlRegion.RightToLeft")));
			this.labelHighLightControlRegion.Size = ((System.Drawing.Size)(resources.GetObject("labelHighLightControlRegion.Size")));
			this.labelHighLightControlRegion.TabIndex = ((int)(resources.GetObject("labelHighLightControlRegion.TabIndex")));
			this.labelHighLightControlRegion.Text = resources.GetString("labelHighLightControlRegion.Text");
			this.labelHighLightControlRegion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHighLightControlRegion.TextAlign")));
			this.labelHighLightControlRegion.Visible = ((bool)(resources.GetObject("labelHighLightControlRegion.Visible")));
			//
			// labelHighlightControlLine
			//
			this.labelHighlightControlLine.AccessibleDescription = ((string)(resources.GetObject("labelHighlightControlLine.AccessibleDescription")));
			this.labelHighlightControlLine.AccessibleName = ((string)(resources.GetObject("labelHighlightControlLine.AccessibleName")));
			this.labelHighlightControlLine.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelHighlightControlLine.Anchor")));
			this.labelHighlightControlLine.AutoSize = ((bool)(resources.GetObject("labelHighlightControlLine.AutoSize")));
			this.labelHighlightControlLine.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelHighlightControlLine.Dock")));
			this.labelHighlightControlLine.Enabled = ((bool)(resources.GetObject("labelHighlightControlLine.Enabled")));
			this.labelHighlightControlLine.Font = ((System.Drawing.Font)(resources.GetObject("labelHighlightControlLine.Font")));
			this.labelHighlightControlLine.Image = ((System.Drawing.Image)(resources.GetObject("labelHighlightControlLine.Image")));
			this.labelHighlightControlLine.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHighlightControlLine.ImageAlign")));
			this.labelHighlightControlLine.ImageIndex = ((int)(resources.GetObject("labelHighlightControlLine.ImageIndex")));
			this.labelHighlightControlLine.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelHighlightControlLine.ImeMode")));
			this.labelHighlightControlLine.Location = ((System.Drawing.Point)(resources.GetObject("labelHighlightControlLine.Location")));
			this.labelHighlightControlLine.Name = "labelHighlightControlLine";
			this.labelHighlightControlLine.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelHighlightControlLine.RightToLeft")));
			this.labelHighlightControlLine.Size = ((System.Drawing.Size)(resources.GetObject("labelHighlightControlLine.Size")));
			this.labelHighlightControlLine.TabIndex = ((int)(resources.GetObject("labelHighlightControlLine.TabIndex")));
			this.labelHighlightControlLine.Text = resources.GetString("labelHighlightControlLine.Text");
			this.labelHighlightControlLine.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHighlightControlLine.TextAlign")));
			this.labelHighlightControlLine.Visible = ((bool)(resources.GetObject("labelHighlightControlLine.Visible")));
			//
			// buttonSelectedObjectsLine
			//
			this.buttonSelectedObjectsLine.AccessibleDescription = ((string)(resources.GetObject("buttonSelectedObjectsLine.AccessibleDescription")));
			this.buttonSelectedObjectsLine.AccessibleName = ((string)(resources.GetObject("buttonSelectedObjectsLine.AccessibleName")));
			this.buttonSelectedObjectsLine.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSelectedObjectsLine.Anchor")));
			this.buttonSelectedObjectsLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSelectedObjectsLine.BackgroundImage")));
			this.buttonSelectedObjectsLine.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSelectedObjectsLine.Dock")));
			this.buttonSelectedObjectsLine.Enabled = ((bool)(resources.GetObject("buttonSelectedObjectsLine.Enabled")));
			this.buttonSelectedObjectsLine.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSelectedObjectsLine.FlatStyle")));
			this.buttonSelectedObjectsLine.Font = ((System.Drawing.Font)(resources.GetObject("buttonSelectedObjectsLine.Font")));
			this.buttonSelectedObjectsLine.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectedObjectsLine.Image")));
			this.buttonSelectedObjectsLine.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelectedObjectsLine.ImageAlign")));
			this.buttonSelectedObjectsLine.ImageIndex = ((int)(resources.GetObject("buttonSelectedObjectsLine.ImageIndex")));
			this.buttonSelectedObjectsLine.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSelectedObjectsLine.ImeMode")));
			this.buttonSelectedObjectsLine.Location = ((System.Drawing.Point)(resources.GetObject("buttonSelectedObjectsLine.Location")));
			this.buttonSelectedObjectsLine.Name = "buttonSelectedObjectsLine";
			this.buttonSelectedObjectsLine.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSelectedObjectsLine.RightToLeft")));
			this.buttonSelectedObjectsLine.Size = ((System.Drawing.Size)(resources.GetObject("buttonSelectedObjectsLine.Size")));
			this.buttonSelectedObjectsLine.TabIndex = ((int)(resources.GetObject("buttonSelectedObjectsLine.TabIndex")));
			this.buttonSelectedObjectsLine.Text = resources.GetString("buttonSelectedObjectsLine.Text");
			this.buttonSelectedObjectsLine.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelectedObjectsLine.TextAlign")));
			this.buttonSelectedObjectsLine.Visible = ((bool)(resources.GetObject("buttonSelectedObjectsLine.Visible")));
			//
			// groupBoxDefaultObjectStyles
			//
			this.groupBoxDefaultObjectStyles.AccessibleDescription = ((string)(resources.GetObject("groupBoxDefaultObjectStyles.AccessibleDescription")));
			this.groupBoxDefaultObjectStyles.AccessibleName = ((string)(resources.GetObject("groupBoxDefaultObjectStyles.AccessibleName")));
			this.groupBoxDefaultObjectStyles.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDefaultObjectStyles.Anchor")));
			this.groupBoxDefaultObjectStyles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDefaultObjectStyles.BackgroundImage")));
			this.groupBoxDefaultObjectStyles.Controls.AddRange(new System.Windows.Forms.Control[] {
																									  this.buttonText,
																									  this.labelText,
																									  this.buttonLine,
																									  this.labelLine,
																									  this.buttonSymbol,
																									  this.labelSymbol,
																									  this.buttonRegion,
																									  this.labelRegion});
			this.groupBoxDefaultObjectStyles.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxDefaultObjectStyles.Dock")));
			this.groupBoxDefaultObjectStyles.Enabled = ((bool)(resources.GetObject("groupBoxDefaultObjectStyles.Enabled")));
			this.groupBoxDefaultObjectStyles.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxDefaultObjectStyles.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxDefaultObjectStyles.Font")));
			this.groupBoxDefaultObjectStyles.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxDefaultObjectStyles.ImeMode")));
			this.groupBoxDefaultObjectStyles.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxDefaultObjectStyles.Location")));
			this.groupBoxDefaultObjectStyles.Name = "groupBoxDefaultObjectStyles";
			this.groupBoxDefaultObjectStyles.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxDefaultObjectStyles.RightToLeft")));
			this.groupBoxDefaultObjectStyles.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxDefaultObjectStyles.Size")));
			this.groupBoxDefaultObjectStyles.TabIndex = ((int)(resources.GetObject("groupBoxDefaultObjectStyles.TabIndex")));
			this.groupBoxDefaultObjectStyles.TabStop = false;
			this.groupBoxDefaultObjectStyles.Text = resources.GetString("groupBoxDefaultObjectStyles.Text");
			this.groupBoxDefaultObjectStyles.Visible = ((bool)(resources.GetObject("groupBoxDefaultObjectStyles.Visible")));
			//
			// buttonText
			//
			this.buttonText.AccessibleDescription = ((string)(resources.GetObject("buttonText.AccessibleDescription")));
			this.buttonText.AccessibleName = ((string)(resources.GetObject("buttonText.AccessibleName")));
			this.buttonText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonText.Anchor")));
			this.buttonText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonText.BackgroundImage")));
			this.buttonText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonText.Dock")));
			this.buttonText.Enabled = ((bool)(resources.GetObject("buttonText.Enabled")));
			this.buttonText.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonText.FlatStyle")));
			this.buttonText.Font = ((System.Drawing.Font)(resources.GetObject("buttonText.Font")));
			this.buttonText.Image = ((System.Drawing.Image)(resources.GetObject("buttonText.Image")));
			this.buttonText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonText.ImageAlign")));
			this.buttonText.ImageIndex = ((int)(resources.GetObject("buttonText.ImageIndex")));
			this.buttonText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonText.ImeMode")));
			this.buttonText.Location = ((System.Drawing.Point)(resources.GetObject("buttonText.Location")));
			this.buttonText.Name = "buttonText";
			this.buttonText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonText.RightToLeft")));
			this.buttonText.Size = ((System.Drawing.Size)(resources.GetObject("buttonText.Size")));
			this.buttonText.TabIndex = ((int)(resources.GetObject("buttonText.TabIndex")));
			this.buttonText.Text = resources.GetString("buttonText.Text");
			this.buttonText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonText.TextAlign")));
			this.buttonText.Visible = ((bool)(resources.GetObject("buttonText.Visible")));
			//
			// labelText
			//
			this.labelText.AccessibleDescription = ((string)(resources.GetObject("labelText.AccessibleDescription")));
			this.labelText.AccessibleName = ((string)(resources.GetObject("labelText.AccessibleName")));
			this.labelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelText.Anchor")));
			this.labelText.AutoSize = ((bool)(resources.GetObject("labelText.AutoSize")));
			this.labelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelText.Dock")));
			this.labelText.Enabled = ((bool)(resources.GetObject("labelText.Enabled")));
			this.labelText.Font = ((System.Drawing.Font)(resources.GetObject("labelText.Font")));
			this.labelText.Image = ((System.Drawing.Image)(resources.GetObject("labelText.Image")));
			this.labelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelText.ImageAlign")));
			this.labelText.ImageIndex = ((int)(resources.GetObject("labelText.ImageIndex")));
			this.labelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelText.ImeMode")));
			this.labelText.Location = ((System.Drawing.Point)(resources.GetObject("labelText.Location")));
			this.labelText.Name = "labelText";
			this.labelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelText.RightToLeft")));
			this.labelText.Size = ((System.Drawing.Size)(resources.GetObject("labelText.Size")));
			this.labelText.TabIndex = ((int)(resources.GetObject("labelText.TabIndex")));
			this.labelText.Text = resources.GetString("labelText.Text");
			this.labelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelText.TextAlign")));
			this.labelText.Visible = ((bool)(resources.GetObject("labelText.Visible")));
			//
			// buttonLine
			//
			this.buttonLine.AccessibleDescription = ((string)(resources.GetObject("buttonLine.AccessibleDescription")));
			this.buttonLine.AccessibleName = ((string)(resources.GetObject("buttonLine.AccessibleName")));
			this.buttonLine.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonLine.Anchor")));
			this.buttonLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonLine.BackgroundImage")));
			this.buttonLine.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonLine.Dock")));
			this.buttonLine.Enabled = ((bool)(resources.GetObject("buttonLine.Enabled")));
			this.buttonLine.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonLine.FlatStyle")));
			this.buttonLine.Font = ((System.Drawing.Font)(resources.GetObject("buttonLine.Font")));
			this.buttonLine.Image = ((System.Drawing.Image)(resources.GetObject("buttonLine.Image")));
			this.buttonLine.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonLine.ImageAlign")));
			this.buttonLine.ImageIndex = ((int)(resources.GetObject("buttonLine.ImageIndex")));
			this.buttonLine.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonLine.ImeMode")));
			this.buttonLine.Location = ((System.Drawing.Point)(resources.GetObject("buttonLine.Location")));
			this.buttonLine.Name = "buttonLine";
			this.buttonLine.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonLine.RightToLeft")));
			this.buttonLine.Size = ((System.Drawing.Size)(resources.GetObject("buttonLine.Size")));
			this.buttonLine.TabIndex = ((int)(resources.GetObject("buttonLine.TabIndex")));
			this.buttonLine.Text = resources.GetString("buttonLine.Text");
			this.buttonLine.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonLine.TextAlign")));
			this.buttonLine.Visible = ((bool)(resources.GetObject("buttonLine.Visible")));
			//
			// labelLine
			//
			this.labelLine.AccessibleDescription = ((string)(resources.GetObject("labelLine.AccessibleDescription")));
			this.labelLine.AccessibleName = ((string)(resources.GetObject("labelLine.AccessibleName")));
			this.labelLine.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLine.Anchor")));
			this.labelLine.AutoSize = ((bool)(resources.GetObject("labelLine.AutoSize")));
			this.labelLine.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLine.Dock")));
			this.labelLine.Enabled = ((bool)(resources.GetObject("labelLine.Enabled")));
			this.labelLine.Font = ((System.Drawing.Font)(resources.GetObject("labelLine.Font")));
			this.labelLine.Image = ((System.Drawing.Image)(resources.GetObject("labelLine.Image")));
			this.labelLine.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLine.ImageAlign")));
			this.labelLine.ImageIndex = ((int)(resources.GetObject("labelLine.ImageIndex")));
			this.labelLine.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLine.ImeMode")));
			this.labelLine.Location = ((System.Drawing.Point)(resources.GetObject("labelLine.Location")));
			this.labelLine.Name = "labelLine";
			this.labelLine.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLine.RightToLeft")));
			this.labelLine.Size = ((System.Drawing.Size)(resources.GetObject("labelLine.Size")));
			this.labelLine.TabIndex = ((int)(resources.GetObject("labelLine.TabIndex")));
			this.labelLine.Text = resources.GetString("labelLine.Text");
			this.labelLine.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLine.TextAlign")));
			this.labelLine.Visible = ((bool)(resources.GetObject("labelLine.Visible")));
			//
			// buttonSymbol
			//
			this.buttonSymbol.AccessibleDescription = ((string)(resources.GetObject("buttonSymbol.AccessibleDescription")));
			this.buttonSymbol.AccessibleName = ((string)(resources.GetObject("buttonSymbol.AccessibleName")));
			this.buttonSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSymbol.Anchor")));
			this.buttonSymbol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSymbol.BackgroundImage")));
			this.buttonSymbol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSymbol.Dock")));
			this.buttonSymbol.Enabled = ((bool)(resources.GetObject("buttonSymbol.Enabled")));
			this.buttonSymbol.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSymbol.FlatStyle")));
			this.buttonSymbol.Font = ((System.Drawing.Font)(resources.GetObject("buttonSymbol.Font")));
			this.buttonSymbol.Image = ((System.Drawing.Image)(resources.GetObject("buttonSymbol.Image")));
			this.buttonSymbol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSymbol.ImageAlign")));
			this.buttonSymbol.ImageIndex = ((int)(resources.GetObject("buttonSymbol.ImageIndex")));
			this.buttonSymbol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSymbol.ImeMode")));
			this.buttonSymbol.Location = ((System.Drawing.Point)(resources.GetObject("buttonSymbol.Location")));
			this.buttonSymbol.Name = "buttonSymbol";
			this.buttonSymbol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSymbol.RightToLeft")));
			this.buttonSymbol.Size = ((System.Drawing.Size)(resources.GetObject("buttonSymbol.Size")));
			this.buttonSymbol.TabIndex = ((int)(resources.GetObject("buttonSymbol.TabIndex")));
			this.buttonSymbol.Text = resources.GetString("buttonSymbol.Text");
			this.buttonSymbol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSymbol.TextAlign")));
			this.buttonSymbol.Visible = ((bool)(resources.GetObject("buttonSymbol.Visible")));
			//
			// labelSymbol
			//
			this.labelSymbol.AccessibleDescription = ((string)(resources.GetObject("labelSymbol.AccessibleDescription")));
			this.labelSymbol.AccessibleName = ((string)(resources.GetObject("labelSymbol.AccessibleName")));
			this.labelSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSymbol.Anchor")));
			this.labelSymbol.AutoSize = ((bool)(resources.GetObject("labelSymbol.AutoSize")));
			this.labelSymbol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSymbol.Dock")));
			this.labelSymbol.Enabled = ((bool)(resources.GetObject("labelSymbol.Enabled")));
			this.labelSymbol.Font = ((System.Drawing.Font)(resources.GetObject("labelSymbol.Font")));
			this.labelSymbol.Image = ((System.Drawing.Image)(resources.GetObject("labelSymbol.Image")));
			this.labelSymbol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSymbol.ImageAlign")));
			this.labelSymbol.ImageIndex = ((int)(resources.GetObject("labelSymbol.ImageIndex")));
			this.labelSymbol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSymbol.ImeMode")));
			this.labelSymbol.Location = ((System.Drawing.Point)(resources.GetObject("labelSymbol.Location")));
			this.labelSymbol.Name = "labelSymbol";
			this.labelSymbol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSymbol.RightToLeft")));
			this.labelSymbol.Size = ((System.Drawing.Size)(resources.GetObject("labelSymbol.Size")));
			this.labelSymbol.TabIndex = ((int)(resources.GetObject("labelSymbol.TabIndex")));
			this.labelSymbol.Text = resources.GetString("labelSymbol.Text");
			this.labelSymbol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSymbol.TextAlign")));
			this.labelSymbol.Visible = ((bool)(resources.GetObject("labelSymbol.Visible")));
			//
			// buttonRegion
			//
			this.buttonRegion.AccessibleDescription = ((string)(resources.GetObject("buttonRegion.AccessibleDescription")));
			this.buttonRegion.AccessibleName = ((string)(resources.GetObject("buttonRegion.AccessibleName")));
			this.buttonRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonRegion.Anchor")));
			this.buttonRegion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonRegion.BackgroundImage")));
			this.buttonRegion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonRegion.Dock")));
			this.buttonRegion.Enabled = ((bool)(resources.GetObject("buttonRegion.Enabled")));
			this.buttonRegion.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonRegion.FlatStyle")));
			this.buttonRegion.Font = ((System.Drawing.Font)(resources.GetObject("buttonRegion.Font")));
			this.buttonRegion.Image = ((System.Drawing.Image)(resources.GetObject("buttonRegion.Image")));
			this.buttonRegion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRegion.ImageAlign")));
			this.buttonRegion.ImageIndex = ((int)(resources.GetObject("buttonRegion.ImageIndex")));
			this.buttonRegion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonRegion.ImeMode")));
			this.buttonRegion.Location = ((System.Drawing.Point)(resources.GetObject("buttonRegion.Location")));
			this.buttonRegion.Name = "buttonRegion";
			this.buttonRegion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonRegion.RightToLeft")));
			this.buttonRegion.Size = ((System.Drawing.Size)(resources.GetObject("buttonRegion.Size")));
			this.buttonRegion.TabIndex = ((int)(resources.GetObject("buttonRegion.TabIndex")));
			this.buttonRegion.Text = resources.GetString("buttonRegion.Text");
			this.buttonRegion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRegion.TextAlign")));
			this.buttonRegion.Visible = ((bool)(resources.GetObject("buttonRegion.Visible")));
			//
			// labelRegion
			//
			this.labelRegion.AccessibleDescription = ((string)(resources.GetObject("labelRegion.AccessibleDescription")));
			this.labelRegion.AccessibleName = ((string)(resources.GetObject("labelRegion.AccessibleName")));
			this.labelRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelRegion.Anchor")));
			this.labelRegion.AutoSize = ((bool)(resources.GetObject("labelRegion.AutoSize")));
			this.labelRegion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelRegion.Dock")));
			this.labelRegion.Enabled = ((bool)(resources.GetObject("labelRegion.Enabled")));
			this.labelRegion.Font = ((System.Drawing.Font)(resources.GetObject("labelRegion.Font")));
			this.labelRegion.Image = ((System.Drawing.Image)(resources.GetObject("labelRegion.Image")));
			this.labelRegion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRegion.ImageAlign")));
			this.labelRegion.ImageIndex = ((int)(resources.GetObject("labelRegion.ImageIndex")));
			this.labelRegion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelRegion.ImeMode")));
			this.labelRegion.Location = ((System.Drawing.Point)(resources.GetObject("labelRegion.Location")));
			this.labelRegion.Name = "labelRegion";
			this.labelRegion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelRegion.RightToLeft")));
			this.labelRegion.Size = ((System.Drawing.Size)(resources.GetObject("labelRegion.Size")));
			this.labelRegion.TabIndex = ((int)(resources.GetObject("labelRegion.TabIndex")));
			this.labelRegion.Text = resources.GetString("labelRegion.Text");
			this.labelRegion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRegion.TextAlign")));
			this.labelRegion.Visible = ((bool)(resources.GetObject("labelRegion.Visible")));
			//
			// listBoxInitialDirectoriesForFileDialogs
			//
			this.listBoxInitialDirectoriesForFileDialogs.AccessibleDescription = ((string)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.AccessibleDescription")));
			this.listBoxInitialDirectoriesForFileDialogs.AccessibleName = ((string)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.AccessibleName")));
			this.listBoxInitialDirectoriesForFileDialogs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.Anchor")));
			this.listBoxInitialDirectoriesForFileDialogs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.BackgroundImage")));
			this.listBoxInitialDirectoriesForFileDialogs.ColumnWidth = ((int)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.ColumnWidth")));
			this.listBoxInitialDirectoriesForFileDialogs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.Dock")));
			this.listBoxInitialDirectoriesForFileDialogs.Enabled = ((bool)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.Enabled")));
			this.listBoxInitialDirectoriesForFileDialogs.Font = ((System.Drawing.Font)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.Font")));
			this.listBoxInitialDirectoriesForFileDialogs.HorizontalExtent = ((int)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.HorizontalExtent")));
			this.listBoxInitialDirectoriesForFileDialogs.HorizontalScrollbar = ((bool)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.HorizontalScrollbar")));
			this.listBoxInitialDirectoriesForFileDialogs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.ImeMode")));
			this.listBoxInitialDirectoriesForFileDialogs.IntegralHeight = ((bool)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.IntegralHeight")));
			this.listBoxInitialDirectoriesForFileDialogs.ItemHeight = ((int)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.ItemHeight")));
			this.listBoxInitialDirectoriesForFileDialogs.Location = ((System.Drawing.Point)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.Location")));
			this.listBoxInitialDirectoriesForFileDialogs.Name = "listBoxInitialDirectoriesForFileDialogs";
			this.listBoxInitialDirectoriesForFileDialogs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.RightToLeft")));
			this.listBoxInitialDirectoriesForFileDialogs.ScrollAlwaysVisible = ((bool)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.ScrollAlwaysVisible")));
			this.listBoxInitialDirectoriesForFileDialogs.Size = ((System.Drawing.Size)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.Size")));
			this.listBoxInitialDirectoriesForFileDialogs.TabIndex = ((int)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.TabIndex")));
			this.listBoxInitialDirectoriesForFileDialogs.Visible = ((bool)(resources.GetObject("listBoxInitialDirectoriesForFileDialogs.Visible")));
			//
			// PreferencesDlg
			//
			this.AcceptButton = this.buttonAccept;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControlPreferences,
																		  this.buttonHelp,
																		  this.buttonCancel,
																		  this.buttonAccept});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PreferencesDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Load += new System.EventHandler(this.PreferencesDlg_Load);
			this.tabControlPreferences.ResumeLayout(false);
			this.tabPageSystem.ResumeLayout(false);
			this.groupBoxAddressMatching.ResumeLayout(false);
			this.groupBoxDefaultProjections.ResumeLayout(false);
			this.groupBoxDateWindowFor2DigitYears.ResumeLayout(false);
			this.groupBoxPreVersion4Symbols.ResumeLayout(false);
			this.groupBoxCopyToClipboard.ResumeLayout(false);
			this.tabStartup.ResumeLayout(false);
			this.groupBoxDefaultDBMSConnection.ResumeLayout(false);
			this.groupBoxWorkspaceOptions.ResumeLayout(false);
			this.tabPageMap.ResumeLayout(false);
			this.tabControlMapMap.ResumeLayout(false);
			this.tabPageMapMap.ResumeLayout(false);
			this.groupBoxMoveDuplicateNodesIn.ResumeLayout(false);
			this.groupBoxMouseWheel.ResumeLayout(false);
			this.groupBoxDistanceArea.ResumeLayout(false);
			this.groupBoxClipRegion.ResumeLayout(false);
			this.groupBoxWhenResizing.ResumeLayout(false);
			this.tabPageMapCoordinatesUnits.ResumeLayout(false);
			this.groupBoxDisplayCoordinates.ResumeLayout(false);
			this.groupBoxMapUnits.ResumeLayout(false);
			this.tabPageMapWindow.ResumeLayout(false);
			this.groupBoxWarnPriorToLossOf.ResumeLayout(false);
			this.groupBoxDisplayInStatusBar.ResumeLayout(false);
			this.tabLegend.ResumeLayout(false);
			this.groupBoxLegendFrameDefaults.ResumeLayout(false);
			this.tabDirectories.ResumeLayout(false);
			this.groupBoxSearchDirectoriesForTables.ResumeLayout(false);
			this.groupBoxInitialDirectoriesForFileDialogs.ResumeLayout(false);
			this.tabOutput.ResumeLayout(false);
			this.groupBoxWindowExport.ResumeLayout(false);
			this.groupBoxPrinting.ResumeLayout(false);
			this.groupBoxOutputMethod.ResumeLayout(false);
			this.groupBoxDisplay.ResumeLayout(false);
			this.tabPrinter.ResumeLayout(false);
			this.groupBoxTeltaTroPreferredPrinterSetup.ResumeLayout(false);
			this.groupBoxOrientation.ResumeLayout(false);
			this.tabStyles.ResumeLayout(false);
			this.groupBoxHighlightControl.ResumeLayout(false);
			this.groupBoxDefaultObjectStyles.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
	}
}
