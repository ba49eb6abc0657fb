namespace TeltaTro.Windows.Dialogs
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using TeltaTro.Data;

	public partial class PreferencesDlg : StandardDialog
	{

        #region Windows Form Designer generated code
        /// <summary>
        /// Each value-type cast throws if its resource key is missing or mistyped.
        /// </summary>
        private void InitializeComponentPart3()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PreferencesDlg));
			// 
			// buttonSet
			// 
			this.buttonSet.Font = ((System.Drawing.Font)(resources.GetObject("buttonSet.Font")));
			this.buttonSet.Image = ((System.Drawing.Image)(resources.GetObject("buttonSet.Image")));
			this.buttonSet.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSet.ImageAlign")));
			this.buttonSet.ImageIndex = ((int)(resources.GetObject("buttonSet.ImageIndex")));
			this.buttonSet.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSet.ImeMode")));
			this.buttonSet.Location = ((System.Drawing.Point)(resources.GetObject("buttonSet.Location")));
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSet.RightToLeft")));
			this.buttonSet.Size = ((System.Drawing.Size)(resources.GetObject("buttonSet.Size")));
			this.buttonSet.TabIndex = ((int)(resources.GetObject("buttonSet.TabIndex")));
			this.buttonSet.Text = resources.GetString("buttonSet.Text");
			this.buttonSet.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSet.TextAlign")));
			this.buttonSet.Visible = ((bool)(resources.GetObject("buttonSet.Visible")));
			// 
			// textBoxDefaultDBMSConnection
			// 
			this.textBoxDefaultDBMSConnection.AccessibleDescription = ((string)(resources.GetObject("textBoxDefaultDBMSConnection.AccessibleDescription")));
			this.textBoxDefaultDBMSConnection.AccessibleName = ((string)(resources.GetObject("textBoxDefaultDBMSConnection.AccessibleName")));
			this.textBoxDefaultDBMSConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxDefaultDBMSConnection.Anchor")));
			this.textBoxDefaultDBMSConnection.AutoSize = ((bool)(resources.GetObject("textBoxDefaultDBMSConnection.AutoSize")));
			this.textBoxDefaultDBMSConnection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxDefaultDBMSConnection.BackgroundImage")));
			this.textBoxDefaultDBMSConnection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxDefaultDBMSConnection.Dock")));
			this.textBoxDefaultDBMSConnection.Enabled = ((bool)(resources.GetObject("textBoxDefaultDBMSConnection.Enabled")));
			this.textBoxDefaultDBMSConnection.Font = ((System.Drawing.Font)(resources.GetObject("textBoxDefaultDBMSConnection.Font")));
			this.textBoxDefaultDBMSConnection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxDefaultDBMSConnection.ImeMode")));
			this.textBoxDefaultDBMSConnection.Location = ((System.Drawing.Point)(resources.GetObject("textBoxDefaultDBMSConnection.Location")));
			this.textBoxDefaultDBMSConnection.MaxLength = ((int)(resources.GetObject("textBoxDefaultDBMSConnection.MaxLength")));
			this.textBoxDefaultDBMSConnection.Multiline = ((bool)(resources.GetObject("textBoxDefaultDBMSConnection.Multiline")));
			this.textBoxDefaultDBMSConnection.Name = "textBoxDefaultDBMSConnection";
			this.textBoxDefaultDBMSConnection.PasswordChar = ((char)(resources.GetObject("textBoxDefaultDBMSConnection.PasswordChar")));
			this.textBoxDefaultDBMSConnection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxDefaultDBMSConnection.RightToLeft")));
			this.textBoxDefaultDBMSConnection.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxDefaultDBMSConnection.ScrollBars")));
			this.textBoxDefaultDBMSConnection.Size = ((System.Drawing.Size)(resources.GetObject("textBoxDefaultDBMSConnection.Size")));
			this.textBoxDefaultDBMSConnection.TabIndex = ((int)(resources.GetObject("textBoxDefaultDBMSConnection.TabIndex")));
			this.textBoxDefaultDBMSConnection.Text = resources.GetString("textBoxDefaultDBMSConnection.Text");
			this.textBoxDefaultDBMSConnection.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxDefaultDBMSConnection.TextAlign")));
			this.textBoxDefaultDBMSConnection.Visible = ((bool)(resources.GetObject("textBoxDefaultDBMSConnection.Visible")));
			this.textBoxDefaultDBMSConnection.WordWrap = ((bool)(resources.GetObject("textBoxDefaultDBMSConnection.WordWrap")));
			// 
			// groupBoxWorkspaceOptions
			// 
			this.groupBoxWorkspaceOptions.AccessibleDescription = ((string)(resources.GetObject("groupBoxWorkspaceOptions.AccessibleDescription")));
			this.groupBoxWorkspaceOptions.AccessibleName = ((string)(resources.GetObject("groupBoxWorkspaceOptions.AccessibleName")));
			this.groupBoxWorkspaceOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxWorkspaceOptions.Anchor")));
			this.groupBoxWorkspaceOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxWorkspaceOptions.BackgroundImage")));
			this.groupBoxWorkspaceOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.checkBoxRestorePrinterInfo,
																								   this.checkBoxSavePrinterInfo,
																								   this.checkBoxSaveQueries,
																								   this.checkBoxLoadTeltaTrowWor,
																								   this.checkBoxSaveTeltaTrowWor});
			this.groupBoxWorkspaceOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxWorkspaceOptions.Dock")));
			this.groupBoxWorkspaceOptions.Enabled = ((bool)(resources.GetObject("groupBoxWorkspaceOptions.Enabled")));
			this.groupBoxWorkspaceOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxWorkspaceOptions.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxWorkspaceOptions.Font")));
			this.groupBoxWorkspaceOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxWorkspaceOptions.ImeMode")));
			this.groupBoxWorkspaceOptions.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxWorkspaceOptions.Location")));
			this.groupBoxWorkspaceOptions.Name = "groupBoxWorkspaceOptions";
			this.groupBoxWorkspaceOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxWorkspaceOptions.RightToLeft")));
			this.groupBoxWorkspaceOptions.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxWorkspaceOptions.Size")));
			this.groupBoxWorkspaceOptions.TabIndex = ((int)(resources.GetObject("groupBoxWorkspaceOptions.TabIndex")));
			this.groupBoxWorkspaceOptions.TabStop = false;
			this.groupBoxWorkspaceOptions.Text = resources.GetString("groupBoxWorkspaceOptions.Text");
			this.groupBoxWorkspaceOptions.Visible = ((bool)(resources.GetObject("groupBoxWorkspaceOptions.Visible")));
			// 
			// checkBoxRestorePrinterInfo
			// 
			this.checkBoxRestorePrinterInfo.AccessibleDescription = ((string)(resources.GetObject("checkBoxRestorePrinterInfo.AccessibleDescription")));
			this.checkBoxRestorePrinterInfo.AccessibleName = ((string)(resources.GetObject("checkBoxRestorePrinterInfo.AccessibleName")));
			this.checkBoxRestorePrinterInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxRestorePrinterInfo.Anchor")));
			this.checkBoxRestorePrinterInfo.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxRestorePrinterInfo.Appearance")));
			this.checkBoxRestorePrinterInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxRestorePrinterInfo.BackgroundImage")));
			this.checkBoxRestorePrinterInfo.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRestorePrinterInfo.CheckAlign")));
			this.checkBoxRestorePrinterInfo.Checked = true;
			this.checkBoxRestorePrinterInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxRestorePrinterInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxRestorePrinterInfo.Dock")));
			this.checkBoxRestorePrinterInfo.Enabled = ((bool)(resources.GetObject("checkBoxRestorePrinterInfo.Enabled")));
			this.checkBoxRestorePrinterInfo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxRestorePrinterInfo.FlatStyle")));
			this.checkBoxRestorePrinterInfo.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxRestorePrinterInfo.Font")));
			this.checkBoxRestorePrinterInfo.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxRestorePrinterInfo.Image")));
			this.checkBoxRestorePrinterInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRestorePrinterInfo.ImageAlign")));
			this.checkBoxRestorePrinterInfo.ImageIndex = ((int)(resources.GetObject("checkBoxRestorePrinterInfo.ImageIndex")));
			this.checkBoxRestorePrinterInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxRestorePrinterInfo.ImeMode")));
			this.checkBoxRestorePrinterInfo.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxRestorePrinterInfo.Location")));
			this.checkBoxRestorePrinterInfo.Name = "checkBoxRestorePrinterInfo";
			this.checkBoxRestorePrinterInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxRestorePrinterInfo.RightToLeft")));
			this.checkBoxRestorePrinterInfo.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxRestorePrinterInfo.Size")));
			this.checkBoxRestorePrinterInfo.TabIndex = ((int)(resources.GetObject("checkBoxRestorePrinterInfo.TabIndex")));
			this.checkBoxRestorePrinterInfo.Text = resources.GetString("checkBoxRestorePrinterInfo.Text");
			this.checkBoxRestorePrinterInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRestorePrinterInfo.TextAlign")));
			this.checkBoxRestorePrinterInfo.Visible = ((bool)(resources.GetObject("checkBoxRestorePrinterInfo.Visible")));
			// 
			// checkBoxSavePrinterInfo
			// 
			this.checkBoxSavePrinterInfo.AccessibleDescription = ((string)(resources.GetObject("checkBoxSavePrinterInfo.AccessibleDescription")));
			this.checkBoxSavePrinterInfo.AccessibleName = ((string)(resources.GetObject("checkBoxSavePrinterInfo.AccessibleName")));
			this.checkBoxSavePrinterInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxSavePrinterInfo.Anchor")));
			this.checkBoxSavePrinterInfo.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxSavePrinterInfo.Appearance")));
			this.checkBoxSavePrinterInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSavePrinterInfo.BackgroundImage")));
			this.checkBoxSavePrinterInfo.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSavePrinterInfo.CheckAlign")));
			this.checkBoxSavePrinterInfo.Checked = true;
			this.checkBoxSavePrinterInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSavePrinterInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxSavePrinterInfo.Dock")));
			this.checkBoxSavePrinterInfo.Enabled = ((bool)(resources.GetObject("checkBoxSavePrinterInfo.Enabled")));
			this.checkBoxSavePrinterInfo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxSavePrinterInfo.FlatStyle")));
			this.checkBoxSavePrinterInfo.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxSavePrinterInfo.Font")));
			this.checkBoxSavePrinterInfo.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSavePrinterInfo.Image")));
			this.checkBoxSavePrinterInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSavePrinterInfo.ImageAlign")));
			this.checkBoxSavePrinterInfo.ImageIndex = ((int)(resources.GetObject("checkBoxSavePrinterInfo.ImageIndex")));
			this.checkBoxSavePrinterInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxSavePrinterInfo.ImeMode")));
			this.checkBoxSavePrinterInfo.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxSavePrinterInfo.Location")));
			this.checkBoxSavePrinterInfo.Name = "checkBoxSavePrinterInfo";
			this.checkBoxSavePrinterInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxSavePrinterInfo.RightToLeft")));
			this.checkBoxSavePrinterInfo.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxSavePrinterInfo.Size")));
			this.checkBoxSavePrinterInfo.TabIndex = ((int)(resources.GetObject("checkBoxSavePrinterInfo.TabIndex")));
			this.checkBoxSavePrinterInfo.Text = resources.GetString("checkBoxSavePrinterInfo.Text");
			this.checkBoxSavePrinterInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSavePrinterInfo.TextAlign")));
			this.checkBoxSavePrinterInfo.Visible = ((bool)(resources.GetObject("checkBoxSavePrinterInfo.Visible")));
			// 
			// checkBoxSaveQueries
			// 
			this.checkBoxSaveQueries.AccessibleDescription = ((string)(resources.GetObject("checkBoxSaveQueries.AccessibleDescription")));
			this.checkBoxSaveQueries.AccessibleName = ((string)(resources.GetObject("checkBoxSaveQueries.AccessibleName")));
			this.checkBoxSaveQueries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxSaveQueries.Anchor")));
			this.checkBoxSaveQueries.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxSaveQueries.Appearance")));
			this.checkBoxSaveQueries.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSaveQueries.BackgroundImage")));
			this.checkBoxSaveQueries.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSaveQueries.CheckAlign")));
			this.checkBoxSaveQueries.Checked = true;
			this.checkBoxSaveQueries.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSaveQueries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxSaveQueries.Dock")));
			this.checkBoxSaveQueries.Enabled = ((bool)(resources.GetObject("checkBoxSaveQueries.Enabled")));
			this.checkBoxSaveQueries.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxSaveQueries.FlatStyle")));
			this.checkBoxSaveQueries.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxSaveQueries.Font")));
			this.checkBoxSaveQueries.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSaveQueries.Image")));
			this.checkBoxSaveQueries.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSaveQueries.ImageAlign")));
			this.checkBoxSaveQueries.ImageIndex = ((int)(resources.GetObject("checkBoxSaveQueries.ImageIndex")));
			this.checkBoxSaveQueries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxSaveQueries.ImeMode")));
			this.checkBoxSaveQueries.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxSaveQueries.Location")));
			this.checkBoxSaveQueries.Name = "checkBoxSaveQueries";
			this.checkBoxSaveQueries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxSaveQueries.RightToLeft")));
			this.checkBoxSaveQueries.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxSaveQueries.Size")));
			this.checkBoxSaveQueries.TabIndex = ((int)(resources.GetObject("checkBoxSaveQueries.TabIndex")));
			this.checkBoxSaveQueries.Text = resources.GetString("checkBoxSaveQueries.Text");
			this.checkBoxSaveQueries.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSaveQueries.TextAlign")));
			this.checkBoxSaveQueries.Visible = ((bool)(resources.GetObject("checkBoxSaveQueries.Visible")));
			// 
			// checkBoxLoadTeltaTrowWor
			// 
			this.checkBoxLoadTeltaTrowWor.AccessibleDescription = ((string)(resources.GetObject("checkBoxLoadTeltaTrowWor.AccessibleDescription")));
			this.checkBoxLoadTeltaTrowWor.AccessibleName = ((string)(resources.GetObject("checkBoxLoadTeltaTrowWor.AccessibleName")));
			this.checkBoxLoadTeltaTrowWor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxLoadTeltaTrowWor.Anchor")));
			this.checkBoxLoadTeltaTrowWor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxLoadTeltaTrowWor.Appearance")));
			this.checkBoxLoadTeltaTrowWor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxLoadTeltaTrowWor.BackgroundImage")));
			this.checkBoxLoadTeltaTrowWor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLoadTeltaTrowWor.CheckAlign")));
			this.checkBoxLoadTeltaTrowWor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxLoadTeltaTrowWor.Dock")));
			this.checkBoxLoadTeltaTrowWor.Enabled = ((bool)(resources.GetObject("checkBoxLoadTeltaTrowWor.Enabled")));
			this.checkBoxLoadTeltaTrowWor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxLoadTeltaTrowWor.FlatStyle")));
			this.checkBoxLoadTeltaTrowWor.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxLoadTeltaTrowWor.Font")));
			this.checkBoxLoadTeltaTrowWor.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxLoadTeltaTrowWor.Image")));
			this.checkBoxLoadTeltaTrowWor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLoadTeltaTrowWor.ImageAlign")));
			this.checkBoxLoadTeltaTrowWor.ImageIndex = ((int)(resources.GetObject("checkBoxLoadTeltaTrowWor.ImageIndex")));
			this.checkBoxLoadTeltaTrowWor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxLoadTeltaTrowWor.ImeMode")));
			this.checkBoxLoadTeltaTrowWor.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxLoadTeltaTrowWor.Location")));
			this.checkBoxLoadTeltaTrowWor.Name = "checkBoxLoadTeltaTrowWor";
			this.checkBoxLoadTeltaTrowWor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxLoadTeltaTrowWor.RightToLeft")));
			this.checkBoxLoadTeltaTrowWor.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxLoadTeltaTrowWor.Size")));
			this.checkBoxLoadTeltaTrowWor.TabIndex = ((int)(resources.GetObject("checkBoxLoadTeltaTrowWor.TabIndex")));
			this.checkBoxLoadTeltaTrowWor.Text = resources.GetString("checkBoxLoadTeltaTrowWor.Text");
			this.checkBoxLoadTeltaTrowWor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLoadTeltaTrowWor.TextAlign")));
			this.checkBoxLoadTeltaTrowWor.Visible = ((bool)(resources.GetObject("checkBoxLoadTeltaTrowWor.Visible")));
			// 
			// checkBoxSaveTeltaTrowWor
			// 
			this.checkBoxSaveTeltaTrowWor.AccessibleDescription = ((string)(resources.GetObject("checkBoxSaveTeltaTrowWor.AccessibleDescription")));
			this.checkBoxSaveTeltaTrowWor.AccessibleName = ((string)(resources.GetObject("checkBoxSaveTeltaTrowWor.AccessibleName")));
			this.checkBoxSaveTeltaTrowWor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxSaveTeltaTrowWor.Anchor")));
			this.checkBoxSaveTeltaTrowWor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxSaveTeltaTrowWor.Appearance")));
			this.checkBoxSaveTeltaTrowWor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSaveTeltaTrowWor.BackgroundImage")));
			this.checkBoxSaveTeltaTrowWor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSaveTeltaTrowWor.CheckAlign")));
			this.checkBoxSaveTeltaTrowWor.Checked = true;
			this.checkBoxSaveTeltaTrowWor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSaveTeltaTrowWor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxSaveTeltaTrowWor.Dock")));
			this.checkBoxSaveTeltaTrowWor.Enabled = ((bool)(resources.GetObject("checkBoxSaveTeltaTrowWor.Enabled")));
			this.checkBoxSaveTeltaTrowWor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxSaveTeltaTrowWor.FlatStyle")));
			this.checkBoxSaveTeltaTrowWor.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxSaveTeltaTrowWor.Font")));
			this.checkBoxSaveTeltaTrowWor.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSaveTeltaTrowWor.Image")));
			this.checkBoxSaveTeltaTrowWor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSaveTeltaTrowWor.ImageAlign")));
			this.checkBoxSaveTeltaTrowWor.ImageIndex = ((int)(resources.GetObject("checkBoxSaveTeltaTrowWor.ImageIndex")));
			this.checkBoxSaveTeltaTrowWor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxSaveTeltaTrowWor.ImeMode")));
			this.checkBoxSaveTeltaTrowWor.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxSaveTeltaTrowWor.Location")));
			this.checkBoxSaveTeltaTrowWor.Name = "checkBoxSaveTeltaTrowWor";
			this.checkBoxSaveTeltaTrowWor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxSaveTeltaTrowWor.RightToLeft")));
			this.checkBoxSaveTeltaTrowWor.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxSaveTeltaTrowWor.Size")));
			this.checkBoxSaveTeltaTrowWor.TabIndex = ((int)(resources.GetObject("checkBoxSaveTeltaTrowWor.TabIndex")));
			this.checkBoxSaveTeltaTrowWor.Text = resources.GetString("checkBoxSaveTeltaTrowWor.Text");
			this.checkBoxSaveTeltaTrowWor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSaveTeltaTrowWor.TextAlign")));
			this.checkBoxSaveTeltaTrowWor.Visible = ((bool)(resources.GetObject("checkBoxSaveTeltaTrowWor.Visible")));
			// 
			// tabPageMap
			// 
			this.tabPageMap.AccessibleDescription = ((string)(resources.GetObject("tabPageMap.AccessibleDescription")));
			this.tabPageMap.AccessibleName = ((string)(resources.GetObject("tabPageMap.AccessibleName")));
			this.tabPageMap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageMap.Anchor")));
			this.tabPageMap.AutoScroll = ((bool)(resources.GetObject("tabPageMap.AutoScroll")));
			this.tabPageMap.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageMap.AutoScrollMargin")));
			this.tabPageMap.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageMap.AutoScrollMinSize")));
			this.tabPageMap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageMap.BackgroundImage")));
			this.tabPageMap.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.tabControlMapMap});
			this.tabPageMap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageMap.Dock")));
			this.tabPageMap.Enabled = ((bool)(resources.GetObject("tabPageMap.Enabled")));
			this.tabPageMap.Font = ((System.Drawing.Font)(resources.GetObject("tabPageMap.Font")));
			this.tabPageMap.ImageIndex = ((int)(resources.GetObject("tabPageMap.ImageIndex")));
			this.tabPageMap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageMap.ImeMode")));
			this.tabPageMap.Location = ((System.Drawing.Point)(resources.GetObject("tabPageMap.Location")));
			this.tabPageMap.Name = "tabPageMap";
			this.tabPageMap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageMap.RightToLeft")));
			this.tabPageMap.Size = ((System.Drawing.Size)(resources.GetObject("tabPageMap.Size")));
			this.tabPageMap.TabIndex = ((int)(resources.GetObject("tabPageMap.TabIndex")));
			this.tabPageMap.Text = resources.GetString("tabPageMap.Text");
			this.tabPageMap.ToolTipText = resources.GetString("tabPageMap.ToolTipText");
			this.tabPageMap.Visible = ((bool)(resources.GetObject("tabPageMap.Visible")));
			// 
			// tabControlMapMap
			// 
			this.tabControlMapMap.AccessibleDescription = ((string)(resources.GetObject("tabControlMapMap.AccessibleDescription")));
			this.tabControlMapMap.AccessibleName = ((string)(resources.GetObject("tabControlMapMap.AccessibleName")));
			this.tabControlMapMap.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControlMapMap.Alignment")));
			this.tabControlMapMap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControlMapMap.Anchor")));
			this.tabControlMapMap.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControlMapMap.Appearance")));
			this.tabControlMapMap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControlMapMap.BackgroundImage")));
			this.tabControlMapMap.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.tabPageMapMap,
																						   this.tabPageMapCoordinatesUnits,
																						   this.tabPageMapWindow});
			this.tabControlMapMap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControlMapMap.Dock")));
			this.tabControlMapMap.Enabled = ((bool)(resources.GetObject("tabControlMapMap.Enabled")));
			this.tabControlMapMap.Font = ((System.Drawing.Font)(resources.GetObject("tabControlMapMap.Font")));
			this.tabControlMapMap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControlMapMap.ImeMode")));
			this.tabControlMapMap.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControlMapMap.ItemSize")));
			this.tabControlMapMap.Location = ((System.Drawing.Point)(resources.GetObject("tabControlMapMap.Location")));
			this.tabControlMapMap.Name = "tabControlMapMap";
			this.tabControlMapMap.Padding = ((System.Drawing.Point)(resources.GetObject("tabControlMapMap.Padding")));
			this.tabControlMapMap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControlMapMap.RightToLeft")));
			this.tabControlMapMap.SelectedIndex = 0;
			this.tabControlMapMap.ShowToolTips = ((bool)(resources.GetObject("tabControlMapMap.ShowToolTips")));
			this.tabControlMapMap.Size = ((System.Drawing.Size)(resources.GetObject("tabControlMapMap.Size")));
			this.tabControlMapMap.TabIndex = ((int)(resources.GetObject("tabControlMapMap.TabIndex")));
			this.tabControlMapMap.Text = resources.GetString("tabControlMapMap.Text");
			this.tabControlMapMap.Visible = ((bool)(resources.GetObject("tabControlMapMap.Visible")));
			// 
			// tabPageMapMap
			// 
			this.tabPageMapMap.AccessibleDescription = ((string)(resources.GetObject("tabPageMapMap.AccessibleDescription")));
			this.tabPageMapMap.AccessibleName = ((string)(resources.GetObject("tabPageMapMap.AccessibleName")));
			this.tabPageMapMap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageMapMap.Anchor")));
			this.tabPageMapMap.AutoScroll = ((bool)(resources.GetObject("tabPageMapMap.AutoScroll")));
			this.tabPageMapMap.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageMapMap.AutoScrollMargin")));
			this.tabPageMapMap.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageMapMap.AutoScrollMinSize")));
			this.tabPageMapMap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageMapMap.BackgroundImage")));
			this.tabPageMapMap.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.groupBoxMoveDuplicateNodesIn,
																						this.comboBoxHandlerForNewGrids,
																						this.labelHandlerForNewGrids,
																						this.checkBoxAutomaticeGridZoomLayering,
																						this.checkBoxAutomaticRasterZoomLayering,
																						this.labelDeg,
																						this.comboBoxRotation,
																						this.labelRotation,
																						this.checkBoxAutoscroll,
																						this.groupBoxMouseWheel,
																						this.groupBoxDistanceArea,
																						this.groupBoxClipRegion,
																						this.groupBoxWhenResizing});
			this.tabPageMapMap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageMapMap.Dock")));
			this.tabPageMapMap.Enabled = ((bool)(resources.GetObject("tabPageMapMap.Enabled")));
			this.tabPageMapMap.Font = ((System.Drawing.Font)(resources.GetObject("tabPageMapMap.Font")));
			this.tabPageMapMap.ImageIndex = ((int)(resources.GetObject("tabPageMapMap.ImageIndex")));
			this.tabPageMapMap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageMapMap.ImeMode")));
			this.tabPageMapMap.Location = ((System.Drawing.Point)(resources.GetObject("tabPageMapMap.Location")));
			this.tabPageMapMap.Name = "tabPageMapMap";
			this.tabPageMapMap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageMapMap.RightToLeft")));
			this.tabPageMapMap.Size = ((System.Drawing.Size)(resources.GetObject("tabPageMapMap.Size")));
			this.tabPageMapMap.TabIndex = ((int)(resources.GetObject("tabPageMapMap.TabIndex")));
			this.tabPageMapMap.Text = resources.GetString("tabPageMapMap.Text");
			this.tabPageMapMap.ToolTipText = resources.GetString("tabPageMapMap.ToolTipText");
			this.tabPageMapMap.Visible = ((bool)(resources.GetObject("tabPageMapMap.Visible")));
			// 
			// groupBoxMoveDuplicateNodesIn
			// 
			this.groupBoxMoveDuplicateNodesIn.AccessibleDescription = ((string)(resources.GetObject("groupBoxMoveDuplicateNodesIn.AccessibleDescription")));
			this.groupBoxMoveDuplicateNodesIn.AccessibleName = ((string)(resources.GetObject("groupBoxMoveDuplicateNodesIn.AccessibleName")));
			this.groupBoxMoveDuplicateNodesIn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxMoveDuplicateNodesIn.Anchor")));
			this.groupBoxMoveDuplicateNodesIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxMoveDuplicateNodesIn.BackgroundImage")));
			this.groupBoxMoveDuplicateNodesIn.Controls.AddRange(new System.Windows.Forms.Control[] {
																									   this.radioButtonTheSameLayer,
																									   this.radioButtonNoneOfTheLayers});
			this.groupBoxMoveDuplicateNodesIn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxMoveDuplicateNodesIn.Dock")));
			this.groupBoxMoveDuplicateNodesIn.Enabled = ((bool)(resources.GetObject("groupBoxMoveDuplicateNodesIn.Enabled")));
			this.groupBoxMoveDuplicateNodesIn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxMoveDuplicateNodesIn.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxMoveDuplicateNodesIn.Font")));
			this.groupBoxMoveDuplicateNodesIn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxMoveDuplicateNodesIn.ImeMode")));
			this.groupBoxMoveDuplicateNodesIn.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxMoveDuplicateNodesIn.Location")));
			this.groupBoxMoveDuplicateNodesIn.Name = "groupBoxMoveDuplicateNodesIn";
			this.groupBoxMoveDuplicateNodesIn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxMoveDuplicateNodesIn.RightToLeft")));
			this.groupBoxMoveDuplicateNodesIn.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxMoveDuplicateNodesIn.Size")));
			this.groupBoxMoveDuplicateNodesIn.TabIndex = ((int)(resources.GetObject("groupBoxMoveDuplicateNodesIn.TabIndex")));
			this.groupBoxMoveDuplicateNodesIn.TabStop = false;
			this.groupBoxMoveDuplicateNodesIn.Text = resources.GetString("groupBoxMoveDuplicateNodesIn.Text");
			this.groupBoxMoveDuplicateNodesIn.Visible = ((bool)(resources.GetObject("groupBoxMoveDuplicateNodesIn.Visible")));
			// 
			// radioButtonTheSameLayer
			// 
			this.radioButtonTheSameLayer.AccessibleDescription = ((string)(resources.GetObject("radioButtonTheSameLayer.AccessibleDescription")));
			this.radioButtonTheSameLayer.AccessibleName = ((string)(resources.GetObject("radioButtonTheSameLayer.AccessibleName")));
			this.radioButtonTheSameLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonTheSameLayer.Anchor")));
			this.radioButtonTheSameLayer.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonTheSameLayer.Appearance")));
			this.radioButtonTheSameLayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonTheSameLayer.BackgroundImage")));
			this.radioButtonTheSameLayer.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTheSameLayer.CheckAlign")));
			this.radioButtonTheSameLayer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonTheSameLayer.Dock")));
			this.radioButtonTheSameLayer.Enabled = ((bool)(resources.GetObject("radioButtonTheSameLayer.Enabled")));
			this.radioButtonTheSameLayer.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonTheSameLayer.FlatStyle")));
			this.radioButtonTheSameLayer.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonTheSameLayer.Font")));
			this.radioButtonTheSameLayer.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonTheSameLayer.Image")));
			this.radioButtonTheSameLayer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTheSameLayer.ImageAlign")));
			this.radioButtonTheSameLayer.ImageIndex = ((int)(resources.GetObject("radioButtonTheSameLayer.ImageIndex")));
			this.radioButtonTheSameLayer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonTheSameLayer.ImeMode")));
			this.radioButtonTheSameLayer.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonTheSameLayer.Location")));
			this.radioButtonTheSameLayer.Name = "radioButtonTheSameLayer";
			this.radioButtonTheSameLayer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonTheSameLayer.RightToLeft")));
			this.radioButtonTheSameLayer.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonTheSameLayer.Size")));
			this.radioButtonTheSameLayer.TabIndex = ((int)(resources.GetObject("radioButtonTheSameLayer.TabIndex")));
			this.radioButtonTheSameLayer.Text = resources.GetString("radioButtonTheSameLayer.Text");
			this.radioButtonTheSameLayer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTheSameLayer.TextAlign")));
			this.radioButtonTheSameLayer.Visible = ((bool)(resources.GetObject("radioButtonTheSameLayer.Visible")));
			// 
			// radioButtonNoneOfTheLayers
			// 
			this.radioButtonNoneOfTheLayers.AccessibleDescription = ((string)(resources.GetObject("radioButtonNoneOfTheLayers.AccessibleDescription")));
			this.radioButtonNoneOfTheLayers.AccessibleName = ((string)(resources.GetObject("radioButtonNoneOfTheLayers.AccessibleName")));
			this.radioButtonNoneOfTheLayers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonNoneOfTheLayers.Anchor")));
			this.radioButtonNoneOfTheLayers.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonNoneOfTheLayers.Appearance")));
			this.radioButtonNoneOfTheLayers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonNoneOfTheLayers.BackgroundImage")));
			this.radioButtonNoneOfTheLayers.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNoneOfTheLayers.CheckAlign")));
			this.radioButtonNoneOfTheLayers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonNoneOfTheLayers.Dock")));
			this.radioButtonNoneOfTheLayers.Enabled = ((bool)(resources.GetObject("radioButtonNoneOfTheLayers.Enabled")));
			this.radioButtonNoneOfTheLayers.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonNoneOfTheLayers.FlatStyle")));
			this.radioButtonNoneOfTheLayers.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonNoneOfTheLayers.Font")));
			this.radioButtonNoneOfTheLayers.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonNoneOfTheLayers.Image")));
			this.radioButtonNoneOfTheLayers.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNoneOfTheLayers.ImageAlign")));
			this.radioButtonNoneOfTheLayers.ImageIndex = ((int)(resources.GetObject("radioButtonNoneOfTheLayers.ImageIndex")));
			this.radioButtonNoneOfTheLayers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonNoneOfTheLayers.ImeMode")));
			this.radioButtonNoneOfTheLayers.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonNoneOfTheLayers.Location")));
			this.radioButtonNoneOfTheLayers.Name = "radioButtonNoneOfTheLayers";
			this.radioButtonNoneOfTheLayers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonNoneOfTheLayers.RightToLeft")));
			this.radioButtonNoneOfTheLayers.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonNoneOfTheLayers.Size")));
			this.radioButtonNoneOfTheLayers.TabIndex = ((int)(resources.GetObject("radioButtonNoneOfTheLayers.TabIndex")));
			this.radioButtonNoneOfTheLayers.Text = resources.GetString("radioButtonNoneOfTheLayers.Text");
			this.radioButtonNoneOfTheLayers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNoneOfTheLayers.TextAlign")));
			this.radioButtonNoneOfTheLayers.Visible = ((bool)(resources.GetObject("radioButtonNoneOfTheLayers.Visible")));
			// 
			// comboBoxHandlerForNewGrids
			// 
			this.comboBoxHandlerForNewGrids.AccessibleDescription = ((string)(resources.GetObject("comboBoxHandlerForNewGrids.AccessibleDescription")));
			this.comboBoxHandlerForNewGrids.AccessibleName = ((string)(resources.GetObject("comboBoxHandlerForNewGrids.AccessibleName")));
			this.comboBoxHandlerForNewGrids.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxHandlerForNewGrids.Anchor")));
			this.comboBoxHandlerForNewGrids.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxHandlerForNewGrids.BackgroundImage")));
			this.comboBoxHandlerForNewGrids.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxHandlerForNewGrids.Dock")));
			this.comboBoxHandlerForNewGrids.Enabled = ((bool)(resources.GetObject("comboBoxHandlerForNewGrids.Enabled")));
			this.comboBoxHandlerForNewGrids.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxHandlerForNewGrids.Font")));
			this.comboBoxHandlerForNewGrids.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxHandlerForNewGrids.ImeMode")));
			this.comboBoxHandlerForNewGrids.IntegralHeight = ((bool)(resources.GetObject("comboBoxHandlerForNewGrids.IntegralHeight")));
			this.comboBoxHandlerForNewGrids.ItemHeight = ((int)(resources.GetObject("comboBoxHandlerForNewGrids.ItemHeight")));
			this.comboBoxHandlerForNewGrids.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxHandlerForNewGrids.Location")));
			this.comboBoxHandlerForNewGrids.MaxDropDownItems = ((int)(resources.GetObject("comboBoxHandlerForNewGrids.MaxDropDownItems")));
			this.comboBoxHandlerForNewGrids.MaxLength = ((int)(resources.GetObject("comboBoxHandlerForNewGrids.MaxLength")));
			this.comboBoxHandlerForNewGrids.Name = "comboBoxHandlerForNewGrids";
			this.comboBoxHandlerForNewGrids.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxHandlerForNewGrids.RightToLeft")));
			this.comboBoxHandlerForNewGrids.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxHandlerForNewGrids.Size")));
			this.comboBoxHandlerForNewGrids.TabIndex = ((int)(resources.GetObject("comboBoxHandlerForNewGrids.TabIndex")));
			this.comboBoxHandlerForNewGrids.Text = resources.GetString("comboBoxHandlerForNewGrids.Text");
			this.comboBoxHandlerForNewGrids.Visible = ((bool)(resources.GetObject("comboBoxHandlerForNewGrids.Visible")));
			// 
			// labelHandlerForNewGrids
			// 
			this.labelHandlerForNewGrids.AccessibleDescription = ((string)(resources.GetObject("labelHandlerForNewGrids.AccessibleDescription")));
			this.labelHandlerForNewGrids.AccessibleName = ((string)(resources.GetObject("labelHandlerForNewGrids.AccessibleName")));
			this.labelHandlerForNewGrids.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelHandlerForNewGrids.Anchor")));
			this.labelHandlerForNewGrids.AutoSize = ((bool)(resources.GetObject("labelHandlerForNewGrids.AutoSize")));
			this.labelHandlerForNewGrids.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelHandlerForNewGrids.Dock")));
			this.labelHandlerForNewGrids.Enabled = ((bool)(resources.GetObject("labelHandlerForNewGrids.Enabled")));
			this.labelHandlerForNewGrids.Font = ((System.Drawing.Font)(resources.GetObject("labelHandlerForNewGrids.Font")));
			this.labelHandlerForNewGrids.Image = ((System.Drawing.Image)(resources.GetObject("labelHandlerForNewGrids.Image")));
			this.labelHandlerForNewGrids.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHandlerForNewGrids.ImageAlign")));
			this.labelHandlerForNewGrids.ImageIndex = ((int)(resources.GetObject("labelHandlerForNewGrids.ImageIndex")));
			this.labelHandlerForNewGrids.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelHandlerForNewGrids.ImeMode")));
			this.labelHandlerForNewGrids.Location = ((System.Drawing.Point)(resources.GetObject("labelHandlerForNewGrids.Location")));
			this.labelHandlerForNewGrids.Name = "labelHandlerForNewGrids";
			this.labelHandlerForNewGrids.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelHandlerForNewGrids.RightToLeft")));
			this.labelHandlerForNewGrids.Size = ((System.Drawing.Size)(resources.GetObject("labelHandlerForNewGrids.Size")));
			this.labelHandlerForNewGrids.TabIndex = ((int)(resources.GetObject("labelHandlerForNewGrids.TabIndex")));
			this.labelHandlerForNewGrids.Text = resources.GetString("labelHandlerForNewGrids.Text");
			this.labelHandlerForNewGrids.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHandlerForNewGrids.TextAlign")));
			this.labelHandlerForNewGrids.Visible = ((bool)(resources.GetObject("labelHandlerForNewGrids.Visible")));
			// 
			// checkBoxAutomaticeGridZoomLayering
			// 
			this.checkBoxAutomaticeGridZoomLayering.AccessibleDescription = ((string)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.AccessibleDescription")));
			this.checkBoxAutomaticeGridZoomLayering.AccessibleName = ((string)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.AccessibleName")));
			this.checkBoxAutomaticeGridZoomLayering.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.Anchor")));
			this.checkBoxAutomaticeGridZoomLayering.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.Appearance")));
			this.checkBoxAutomaticeGridZoomLayering.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.BackgroundImage")));
			this.checkBoxAutomaticeGridZoomLayering.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.CheckAlign")));
			this.checkBoxAutomaticeGridZoomLayering.Checked = true;
			this.checkBoxAutomaticeGridZoomLayering.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutomaticeGridZoomLayering.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.Dock")));
			this.checkBoxAutomaticeGridZoomLayering.Enabled = ((bool)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.Enabled")));
			this.checkBoxAutomaticeGridZoomLayering.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.FlatStyle")));
			this.checkBoxAutomaticeGridZoomLayering.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.Font")));
			this.checkBoxAutomaticeGridZoomLayering.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.Image")));
			this.checkBoxAutomaticeGridZoomLayering.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.ImageAlign")));
			this.checkBoxAutomaticeGridZoomLayering.ImageIndex = ((int)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.ImageIndex")));
			this.checkBoxAutomaticeGridZoomLayering.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.ImeMode")));
			this.checkBoxAutomaticeGridZoomLayering.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.Location")));
			this.checkBoxAutomaticeGridZoomLayering.Name = "checkBoxAutomaticeGridZoomLayering";
			this.checkBoxAutomaticeGridZoomLayering.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.RightToLeft")));
			this.checkBoxAutomaticeGridZoomLayering.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.Size")));
			this.checkBoxAutomaticeGridZoomLayering.TabIndex = ((int)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.TabIndex")));
			this.checkBoxAutomaticeGridZoomLayering.Text = resources.GetString("checkBoxAutomaticeGridZoomLayering.Text");
			this.checkBoxAutomaticeGridZoomLayering.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.TextAlign")));
			this.checkBoxAutomaticeGridZoomLayering.Visible = ((bool)(resources.GetObject("checkBoxAutomaticeGridZoomLayering.Visible")));
			// 
			// checkBoxAutomaticRasterZoomLayering
			// 
			this.checkBoxAutomaticRasterZoomLayering.AccessibleDescription = ((string)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.AccessibleDescription")));
			this.checkBoxAutomaticRasterZoomLayering.AccessibleName = ((string)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.AccessibleName")));
			this.checkBoxAutomaticRasterZoomLayering.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.Anchor")));
			this.checkBoxAutomaticRasterZoomLayering.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.Appearance")));
			this.checkBoxAutomaticRasterZoomLayering.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.BackgroundImage")));
			this.checkBoxAutomaticRasterZoomLayering.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.CheckAlign")));
			this.checkBoxAutomaticRasterZoomLayering.Checked = true;
			this.checkBoxAutomaticRasterZoomLayering.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutomaticRasterZoomLayering.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.Dock")));
			this.checkBoxAutomaticRasterZoomLayering.Enabled = ((bool)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.Enabled")));
			this.checkBoxAutomaticRasterZoomLayering.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.FlatStyle")));
			this.checkBoxAutomaticRasterZoomLayering.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.Font")));
			this.checkBoxAutomaticRasterZoomLayering.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.Image")));
			this.checkBoxAutomaticRasterZoomLayering.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.ImageAlign")));
			this.checkBoxAutomaticRasterZoomLayering.ImageIndex = ((int)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.ImageIndex")));
			this.checkBoxAutomaticRasterZoomLayering.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.ImeMode")));
			this.checkBoxAutomaticRasterZoomLayering.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.Location")));
			this.checkBoxAutomaticRasterZoomLayering.Name = "checkBoxAutomaticRasterZoomLayering";
			this.checkBoxAutomaticRasterZoomLayering.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.RightToLeft")));
			this.checkBoxAutomaticRasterZoomLayering.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.Size")));
			this.checkBoxAutomaticRasterZoomLayering.TabIndex = ((int)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.TabIndex")));
			this.checkBoxAutomaticRasterZoomLayering.Text = resources.GetString("checkBoxAutomaticRasterZoomLayering.Text");
			this.checkBoxAutomaticRasterZoomLayering.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.TextAlign")));
			this.checkBoxAutomaticRasterZoomLayering.Visible = ((bool)(resources.GetObject("checkBoxAutomaticRasterZoomLayering.Visible")));
			// 
			// labelDeg
			// 
			this.labelDeg.AccessibleDescription = ((string)(resources.GetObject("labelDeg.AccessibleDescription")));
			this.labelDeg.AccessibleName = ((string)(resources.GetObject("labelDeg.AccessibleName")));
			this.labelDeg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDeg.Anchor")));
			this.labelDeg.AutoSize = ((bool)(resources.GetObject("labelDeg.AutoSize")));
			this.labelDeg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDeg.Dock")));
			this.labelDeg.Enabled = ((bool)(resources.GetObject("labelDeg.Enabled")));
			this.labelDeg.Font = ((System.Drawing.Font)(resources.GetObject("labelDeg.Font")));
			this.labelDeg.Image = ((System.Drawing.Image)(resources.GetObject("labelDeg.Image")));
			this.labelDeg.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDeg.ImageAlign")));
			this.labelDeg.ImageIndex = ((int)(resources.GetObject("labelDeg.ImageIndex")));
			this.labelDeg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDeg.ImeMode")));
			this.labelDeg.Location = ((System.Drawing.Point)(resources.GetObject("labelDeg.Location")));
			this.labelDeg.Name = "labelDeg";
			this.labelDeg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDeg.RightToLeft")));
			this.labelDeg.Size = ((System.Drawing.Size)(resources.GetObject("labelDeg.Size")));
			this.labelDeg.TabIndex = ((int)(resources.GetObject("labelDeg.TabIndex")));
		}
        #endregion
    }
}
