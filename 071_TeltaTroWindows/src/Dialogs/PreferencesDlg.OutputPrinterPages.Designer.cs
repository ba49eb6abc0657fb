namespace TeltaTro.Windows.Dialogs
{
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using TeltaTro.Engine;
	using TeltaTro.Geometry;
	using TeltaTro.Data;
	using TeltaTro.Mapping;
	using TeltaTro.Styles;
	using TeltaTro.Tools;
	using TeltaTro.CoreApi;

	using TeltaTro.Windows.Strings;
	using TeltaTro.Windows.Application;


	/// <summary>
	/// The <b>PreferencesDlg</b> dialog is used for setting printing, display and printer preferences.
	/// </summary>
	public partial class PreferencesDlg : StandardDialog
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Part of the designer initialization: sets up the printing, display and printer controls.
		/// </summary>
		private void InitializeComponentPart8()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PreferencesDlg));
			//
			// comboBoxWindowExportDisplayDitherMethod, labelWindowExportDisplayDitherMethod
			//
			comboBoxWindowExportDisplayDitherMethod.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.Size")));
			comboBoxWindowExportDisplayDitherMethod.TabIndex = ((int)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.TabIndex")));
			comboBoxWindowExportDisplayDitherMethod.Text = resources.GetString("comboBoxWindowExportDisplayDitherMethod.Text");
			comboBoxWindowExportDisplayDitherMethod.Visible = ((bool)(resources.GetObject("comboBoxWindowExportDisplayDitherMethod.Visible")));
			labelWindowExportDisplayDitherMethod.AccessibleDescription = ((string)(resources.GetObject("labelWindowExportDisplayDitherMethod.AccessibleDescription")));
			labelWindowExportDisplayDitherMethod.AccessibleName = ((string)(resources.GetObject("labelWindowExportDisplayDitherMethod.AccessibleName")));
			labelWindowExportDisplayDitherMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelWindowExportDisplayDitherMethod.Anchor")));
			labelWindowExportDisplayDitherMethod.AutoSize = ((bool)(resources.GetObject("labelWindowExportDisplayDitherMethod.AutoSize")));
			labelWindowExportDisplayDitherMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelWindowExportDisplayDitherMethod.Dock")));
			labelWindowExportDisplayDitherMethod.Enabled = ((bool)(resources.GetObject("labelWindowExportDisplayDitherMethod.Enabled")));
			labelWindowExportDisplayDitherMethod.Font = ((System.Drawing.Font)(resources.GetObject("labelWindowExportDisplayDitherMethod.Font")));
			labelWindowExportDisplayDitherMethod.Image = ((System.Drawing.Image)(resources.GetObject("labelWindowExportDisplayDitherMethod.Image")));
			labelWindowExportDisplayDitherMethod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWindowExportDisplayDitherMethod.ImageAlign")));
			labelWindowExportDisplayDitherMethod.ImageIndex = ((int)(resources.GetObject("labelWindowExportDisplayDitherMethod.ImageIndex")));
			labelWindowExportDisplayDitherMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelWindowExportDisplayDitherMethod.ImeMode")));
			labelWindowExportDisplayDitherMethod.Location = ((System.Drawing.Point)(resources.GetObject("labelWindowExportDisplayDitherMethod.Location")));
			labelWindowExportDisplayDitherMethod.Name = "labelWindowExportDisplayDitherMethod";
			labelWindowExportDisplayDitherMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelWindowExportDisplayDitherMethod.RightToLeft")));
			labelWindowExportDisplayDitherMethod.Size = ((System.Drawing.Size)(resources.GetObject("labelWindowExportDisplayDitherMethod.Size")));
			labelWindowExportDisplayDitherMethod.TabIndex = ((int)(resources.GetObject("labelWindowExportDisplayDitherMethod.TabIndex")));
			labelWindowExportDisplayDitherMethod.Text = resources.GetString("labelWindowExportDisplayDitherMethod.Text");
			labelWindowExportDisplayDitherMethod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWindowExportDisplayDitherMethod.TextAlign")));
			labelWindowExportDisplayDitherMethod.Visible = ((bool)(resources.GetObject("labelWindowExportDisplayDitherMethod.Visible")));

			//
			// groupBoxPrinting controls
			//
			groupBoxPrinting.AccessibleDescription = ((string)(resources.GetObject("groupBoxPrinting.AccessibleDescription")));
			groupBoxPrinting.AccessibleName = ((string)(resources.GetObject("groupBoxPrinting.AccessibleName")));
			groupBoxPrinting.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxPrinting.Anchor")));
			groupBoxPrinting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxPrinting.BackgroundImage")));
			groupBoxPrinting.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.checkBoxPrintRasterInTrueColor,
																					  this.checkBoxPrintingUseROP,
																					  this.checkBoxPrintingIntlHandling,
																					  this.checkBoxPrintBorderForMapWindow,
																					  this.groupBoxOutputMethod,
																					  this.comboBoxPrintingDisplayDitherMethod,
																					  this.labelPrintingDisplayDitherMethod});
			groupBoxPrinting.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxPrinting.Dock")));
			groupBoxPrinting.Enabled = ((bool)(resources.GetObject("groupBoxPrinting.Enabled")));
			groupBoxPrinting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			groupBoxPrinting.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxPrinting.Font")));
			groupBoxPrinting.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxPrinting.ImeMode")));
			groupBoxPrinting.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxPrinting.Location")));
			groupBoxPrinting.Name = "groupBoxPrinting";
			groupBoxPrinting.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxPrinting.RightToLeft")));
			groupBoxPrinting.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxPrinting.Size")));
			groupBoxPrinting.TabIndex = ((int)(resources.GetObject("groupBoxPrinting.TabIndex")));
			groupBoxPrinting.TabStop = false;
			groupBoxPrinting.Text = resources.GetString("groupBoxPrinting.Text");
			groupBoxPrinting.Visible = ((bool)(resources.GetObject("groupBoxPrinting.Visible")));

			//
			// checkBoxPrintRasterInTrueColor
			//
			checkBoxPrintRasterInTrueColor.AccessibleDescription = ((string)(resources.GetObject("checkBoxPrintRasterInTrueColor.AccessibleDescription")));
			checkBoxPrintRasterInTrueColor.AccessibleName = ((string)(resources.GetObject("checkBoxPrintRasterInTrueColor.AccessibleName")));
			checkBoxPrintRasterInTrueColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxPrintRasterInTrueColor.Anchor")));
			checkBoxPrintRasterInTrueColor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxPrintRasterInTrueColor.Appearance")));
			checkBoxPrintRasterInTrueColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxPrintRasterInTrueColor.BackgroundImage")));
			checkBoxPrintRasterInTrueColor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintRasterInTrueColor.CheckAlign")));
			checkBoxPrintRasterInTrueColor.Checked = true;
			checkBoxPrintRasterInTrueColor.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxPrintRasterInTrueColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxPrintRasterInTrueColor.Dock")));
			checkBoxPrintRasterInTrueColor.Enabled = ((bool)(resources.GetObject("checkBoxPrintRasterInTrueColor.Enabled")));
			checkBoxPrintRasterInTrueColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxPrintRasterInTrueColor.FlatStyle")));
			checkBoxPrintRasterInTrueColor.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxPrintRasterInTrueColor.Font")));
			checkBoxPrintRasterInTrueColor.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxPrintRasterInTrueColor.Image")));
			checkBoxPrintRasterInTrueColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintRasterInTrueColor.ImageAlign")));
			checkBoxPrintRasterInTrueColor.ImageIndex = ((int)(resources.GetObject("checkBoxPrintRasterInTrueColor.ImageIndex")));
			checkBoxPrintRasterInTrueColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxPrintRasterInTrueColor.ImeMode")));
			checkBoxPrintRasterInTrueColor.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxPrintRasterInTrueColor.Location")));
			checkBoxPrintRasterInTrueColor.Name = "checkBoxPrintRasterInTrueColor";
			checkBoxPrintRasterInTrueColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxPrintRasterInTrueColor.RightToLeft")));
			checkBoxPrintRasterInTrueColor.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxPrintRasterInTrueColor.Size")));
			checkBoxPrintRasterInTrueColor.TabIndex = ((int)(resources.GetObject("checkBoxPrintRasterInTrueColor.TabIndex")));
			checkBoxPrintRasterInTrueColor.Text = resources.GetString("checkBoxPrintRasterInTrueColor.Text");
			checkBoxPrintRasterInTrueColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintRasterInTrueColor.TextAlign")));
			checkBoxPrintRasterInTrueColor.Visible = ((bool)(resources.GetObject("checkBoxPrintRasterInTrueColor.Visible")));

			//
			// checkBoxPrintingUseROP
			//
			checkBoxPrintingUseROP.AccessibleDescription = ((string)(resources.GetObject("checkBoxPrintingUseROP.AccessibleDescription")));
			checkBoxPrintingUseROP.AccessibleName = ((string)(resources.GetObject("checkBoxPrintingUseROP.AccessibleName")));
			checkBoxPrintingUseROP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxPrintingUseROP.Anchor")));
			checkBoxPrintingUseROP.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxPrintingUseROP.Appearance")));
			checkBoxPrintingUseROP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxPrintingUseROP.BackgroundImage")));
			checkBoxPrintingUseROP.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintingUseROP.CheckAlign")));
			checkBoxPrintingUseROP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxPrintingUseROP.Dock")));
			checkBoxPrintingUseROP.Enabled = ((bool)(resources.GetObject("checkBoxPrintingUseROP.Enabled")));
			checkBoxPrintingUseROP.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxPrintingUseROP.FlatStyle")));
			checkBoxPrintingUseROP.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxPrintingUseROP.Font")));
			checkBoxPrintingUseROP.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxPrintingUseROP.Image")));
			checkBoxPrintingUseROP.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintingUseROP.ImageAlign")));
			checkBoxPrintingUseROP.ImageIndex = ((int)(resources.GetObject("checkBoxPrintingUseROP.ImageIndex")));
			checkBoxPrintingUseROP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxPrintingUseROP.ImeMode")));
			checkBoxPrintingUseROP.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxPrintingUseROP.Location")));
			checkBoxPrintingUseROP.Name = "checkBoxPrintingUseROP";
			checkBoxPrintingUseROP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxPrintingUseROP.RightToLeft")));
			checkBoxPrintingUseROP.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxPrintingUseROP.Size")));
			checkBoxPrintingUseROP.TabIndex = ((int)(resources.GetObject("checkBoxPrintingUseROP.TabIndex")));
			checkBoxPrintingUseROP.Text = resources.GetString("checkBoxPrintingUseROP.Text");
			checkBoxPrintingUseROP.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintingUseROP.TextAlign")));
			checkBoxPrintingUseROP.Visible = ((bool)(resources.GetObject("checkBoxPrintingUseROP.Visible")));

			//
			// checkBoxPrintingIntlHandling
			//
			checkBoxPrintingIntlHandling.AccessibleDescription = ((string)(resources.GetObject("checkBoxPrintingIntlHandling.AccessibleDescription")));
			checkBoxPrintingIntlHandling.AccessibleName = ((string)(resources.GetObject("checkBoxPrintingIntlHandling.AccessibleName")));
			checkBoxPrintingIntlHandling.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxPrintingIntlHandling.Anchor")));
			checkBoxPrintingIntlHandling.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxPrintingIntlHandling.Appearance")));
			checkBoxPrintingIntlHandling.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxPrintingIntlHandling.BackgroundImage")));
			checkBoxPrintingIntlHandling.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintingIntlHandling.CheckAlign")));
			checkBoxPrintingIntlHandling.Checked = true;
			checkBoxPrintingIntlHandling.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxPrintingIntlHandling.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxPrintingIntlHandling.Dock")));
			checkBoxPrintingIntlHandling.Enabled = ((bool)(resources.GetObject("checkBoxPrintingIntlHandling.Enabled")));
			checkBoxPrintingIntlHandling.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxPrintingIntlHandling.FlatStyle")));
			checkBoxPrintingIntlHandling.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxPrintingIntlHandling.Font")));
			checkBoxPrintingIntlHandling.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxPrintingIntlHandling.Image")));
			checkBoxPrintingIntlHandling.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintingIntlHandling.ImageAlign")));
			checkBoxPrintingIntlHandling.ImageIndex = ((int)(resources.GetObject("checkBoxPrintingIntlHandling.ImageIndex")));
			checkBoxPrintingIntlHandling.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxPrintingIntlHandling.ImeMode")));
			checkBoxPrintingIntlHandling.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxPrintingIntlHandling.Location")));
			checkBoxPrintingIntlHandling.Name = "checkBoxPrintingIntlHandling";
			checkBoxPrintingIntlHandling.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxPrintingIntlHandling.RightToLeft")));
			checkBoxPrintingIntlHandling.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxPrintingIntlHandling.Size")));
			checkBoxPrintingIntlHandling.TabIndex = ((int)(resources.GetObject("checkBoxPrintingIntlHandling.TabIndex")));
			checkBoxPrintingIntlHandling.Text = resources.GetString("checkBoxPrintingIntlHandling.Text");
			checkBoxPrintingIntlHandling.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintingIntlHandling.TextAlign")));
			checkBoxPrintingIntlHandling.Visible = ((bool)(resources.GetObject("checkBoxPrintingIntlHandling.Visible")));

			//
			// checkBoxPrintBorderForMapWindow
			//
			checkBoxPrintBorderForMapWindow.AccessibleDescription = ((string)(resources.GetObject("checkBoxPrintBorderForMapWindow.AccessibleDescription")));
			checkBoxPrintBorderForMapWindow.AccessibleName = ((string)(resources.GetObject("checkBoxPrintBorderForMapWindow.AccessibleName")));
			checkBoxPrintBorderForMapWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxPrintBorderForMapWindow.Anchor")));
			checkBoxPrintBorderForMapWindow.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxPrintBorderForMapWindow.Appearance")));
			checkBoxPrintBorderForMapWindow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxPrintBorderForMapWindow.BackgroundImage")));
			checkBoxPrintBorderForMapWindow.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintBorderForMapWindow.CheckAlign")));
			checkBoxPrintBorderForMapWindow.Checked = true;
			checkBoxPrintBorderForMapWindow.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxPrintBorderForMapWindow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxPrintBorderForMapWindow.Dock")));
			checkBoxPrintBorderForMapWindow.Enabled = ((bool)(resources.GetObject("checkBoxPrintBorderForMapWindow.Enabled")));
			checkBoxPrintBorderForMapWindow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxPrintBorderForMapWindow.FlatStyle")));
			checkBoxPrintBorderForMapWindow.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxPrintBorderForMapWindow.Font")));
			checkBoxPrintBorderForMapWindow.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxPrintBorderForMapWindow.Image")));
			checkBoxPrintBorderForMapWindow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintBorderForMapWindow.ImageAlign")));
			checkBoxPrintBorderForMapWindow.ImageIndex = ((int)(resources.GetObject("checkBoxPrintBorderForMapWindow.ImageIndex")));
			checkBoxPrintBorderForMapWindow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxPrintBorderForMapWindow.ImeMode")));
			checkBoxPrintBorderForMapWindow.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxPrintBorderForMapWindow.Location")));
			checkBoxPrintBorderForMapWindow.Name = "checkBoxPrintBorderForMapWindow";
			checkBoxPrintBorderForMapWindow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxPrintBorderForMapWindow.RightToLeft")));
			checkBoxPrintBorderForMapWindow.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxPrintBorderForMapWindow.Size")));
			checkBoxPrintBorderForMapWindow.TabIndex = ((int)(resources.GetObject("checkBoxPrintBorderForMapWindow.TabIndex")));
			checkBoxPrintBorderForMapWindow.Text = resources.GetString("checkBoxPrintBorderForMapWindow.Text");
			checkBoxPrintBorderForMapWindow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPrintBorderForMapWindow.TextAlign")));
			checkBoxPrintBorderForMapWindow.Visible = ((bool)(resources.GetObject("checkBoxPrintBorderForMapWindow.Visible")));

			//
			// groupBoxOutputMethod
			//
			groupBoxOutputMethod.AccessibleDescription = ((string)(resources.GetObject("groupBoxOutputMethod.AccessibleDescription")));
			groupBoxOutputMethod.AccessibleName = ((string)(resources.GetObject("groupBoxOutputMethod.AccessibleName")));
			groupBoxOutputMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxOutputMethod.Anchor")));
			groupBoxOutputMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxOutputMethod.BackgroundImage")));
			groupBoxOutputMethod.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.radioButtonPrintUsingEMF,
					this.radioButtonPrintDirectlyToDevice});
			groupBoxOutputMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxOutputMethod.Dock")));
			groupBoxOutputMethod.Enabled = ((bool)(resources.GetObject("groupBoxOutputMethod.Enabled")));
			groupBoxOutputMethod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			groupBoxOutputMethod.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxOutputMethod.Font")));
			groupBoxOutputMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxOutputMethod.ImeMode")));
			groupBoxOutputMethod.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxOutputMethod.Location")));
			groupBoxOutputMethod.Name = "groupBoxOutputMethod";
			groupBoxOutputMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxOutputMethod.RightToLeft")));
			groupBoxOutputMethod.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxOutputMethod.Size")));
			groupBoxOutputMethod.TabIndex = ((int)(resources.GetObject("groupBoxOutputMethod.TabIndex")));
			groupBoxOutputMethod.TabStop = false;
			groupBoxOutputMethod.Text = resources.GetString("groupBoxOutputMethod.Text");
			groupBoxOutputMethod.Visible = ((bool)(resources.GetObject("groupBoxOutputMethod.Visible")));

			//
			// radioButtonPrintUsingEMF
			//
			radioButtonPrintUsingEMF.AccessibleDescription = ((string)(resources.GetObject("radioButtonPrintUsingEMF.AccessibleDescription")));
			radioButtonPrintUsingEMF.AccessibleName = ((string)(resources.GetObject("radioButtonPrintUsingEMF.AccessibleName")));
			radioButtonPrintUsingEMF.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonPrintUsingEMF.Anchor")));
			radioButtonPrintUsingEMF.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonPrintUsingEMF.Appearance")));
			radioButtonPrintUsingEMF.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonPrintUsingEMF.BackgroundImage")));
			radioButtonPrintUsingEMF.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPrintUsingEMF.CheckAlign")));
			radioButtonPrintUsingEMF.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonPrintUsingEMF.Dock")));
			radioButtonPrintUsingEMF.Enabled = ((bool)(resources.GetObject("radioButtonPrintUsingEMF.Enabled")));
			radioButtonPrintUsingEMF.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonPrintUsingEMF.FlatStyle")));
			radioButtonPrintUsingEMF.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonPrintUsingEMF.Font")));
			radioButtonPrintUsingEMF.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonPrintUsingEMF.Image")));
			radioButtonPrintUsingEMF.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPrintUsingEMF.ImageAlign")));
			radioButtonPrintUsingEMF.ImageIndex = ((int)(resources.GetObject("radioButtonPrintUsingEMF.ImageIndex")));
			radioButtonPrintUsingEMF.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonPrintUsingEMF.ImeMode")));
			radioButtonPrintUsingEMF.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonPrintUsingEMF.Location")));
			radioButtonPrintUsingEMF.Name = "radioButtonPrintUsingEMF";
			radioButtonPrintUsingEMF.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonPrintUsingEMF.RightToLeft")));
			radioButtonPrintUsingEMF.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonPrintUsingEMF.Size")));
			radioButtonPrintUsingEMF.TabIndex = ((int)(resources.GetObject("radioButtonPrintUsingEMF.TabIndex")));
			radioButtonPrintUsingEMF.Text = resources.GetString("radioButtonPrintUsingEMF.Text");
			radioButtonPrintUsingEMF.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPrintUsingEMF.TextAlign")));
			radioButtonPrintUsingEMF.Visible = ((bool)(resources.GetObject("radioButtonPrintUsingEMF.Visible")));

			//
			// radioButtonPrintDirectlyToDevice
			//
			radioButtonPrintDirectlyToDevice.AccessibleDescription = ((string)(resources.GetObject("radioButtonPrintDirectlyToDevice.AccessibleDescription")));
			radioButtonPrintDirectlyToDevice.AccessibleName = ((string)(resources.GetObject("radioButtonPrintDirectlyToDevice.AccessibleName")));
			radioButtonPrintDirectlyToDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonPrintDirectlyToDevice.Anchor")));
			radioButtonPrintDirectlyToDevice.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonPrintDirectlyToDevice.Appearance")));
			radioButtonPrintDirectlyToDevice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonPrintDirectlyToDevice.BackgroundImage")));
			radioButtonPrintDirectlyToDevice.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPrintDirectlyToDevice.CheckAlign")));
			radioButtonPrintDirectlyToDevice.Checked = true;
			radioButtonPrintDirectlyToDevice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonPrintDirectlyToDevice.Dock")));
			radioButtonPrintDirectlyToDevice.Enabled = ((bool)(resources.GetObject("radioButtonPrintDirectlyToDevice.Enabled")));
			radioButtonPrintDirectlyToDevice.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonPrintDirectlyToDevice.FlatStyle")));
			radioButtonPrintDirectlyToDevice.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonPrintDirectlyToDevice.Font")));
			radioButtonPrintDirectlyToDevice.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonPrintDirectlyToDevice.Image")));
			radioButtonPrintDirectlyToDevice.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPrintDirectlyToDevice.ImageAlign")));
			radioButtonPrintDirectlyToDevice.ImageIndex = ((int)(resources.GetObject("radioButtonPrintDirectlyToDevice.ImageIndex")));
			radioButtonPrintDirectlyToDevice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonPrintDirectlyToDevice.ImeMode")));
			radioButtonPrintDirectlyToDevice.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonPrintDirectlyToDevice.Location")));
			radioButtonPrintDirectlyToDevice.Name = "radioButtonPrintDirectlyToDevice";
			radioButtonPrintDirectlyToDevice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonPrintDirectlyToDevice.RightToLeft")));
			radioButtonPrintDirectlyToDevice.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonPrintDirectlyToDevice.Size")));
			radioButtonPrintDirectlyToDevice.TabIndex = ((int)(resources.GetObject("radioButtonPrintDirectlyToDevice.TabIndex")));
			radioButtonPrintDirectlyToDevice.TabStop = true;
			radioButtonPrintDirectlyToDevice.Text = resources.GetString("radioButtonPrintDirectlyToDevice.Text");
			radioButtonPrintDirectlyToDevice.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPrintDirectlyToDevice.TextAlign")));
			radioButtonPrintDirectlyToDevice.Visible = ((bool)(resources.GetObject("radioButtonPrintDirectlyToDevice.Visible")));

			//
			// comboBoxPrintingDisplayDitherMethod
			//
			comboBoxPrintingDisplayDitherMethod.AccessibleDescription = ((string)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.AccessibleDescription")));
			comboBoxPrintingDisplayDitherMethod.AccessibleName = ((string)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.AccessibleName")));
			comboBoxPrintingDisplayDitherMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.Anchor")));
			comboBoxPrintingDisplayDitherMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.BackgroundImage")));
			comboBoxPrintingDisplayDitherMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.Dock")));
			comboBoxPrintingDisplayDitherMethod.Enabled = ((bool)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.Enabled")));
			comboBoxPrintingDisplayDitherMethod.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.Font")));
			comboBoxPrintingDisplayDitherMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.ImeMode")));
			comboBoxPrintingDisplayDitherMethod.IntegralHeight = ((bool)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.IntegralHeight")));
			comboBoxPrintingDisplayDitherMethod.ItemHeight = ((int)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.ItemHeight")));
			comboBoxPrintingDisplayDitherMethod.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.Location")));
			comboBoxPrintingDisplayDitherMethod.MaxDropDownItems = ((int)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.MaxDropDownItems")));
			comboBoxPrintingDisplayDitherMethod.MaxLength = ((int)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.MaxLength")));
			comboBoxPrintingDisplayDitherMethod.Name = "comboBoxPrintingDisplayDitherMethod";
			comboBoxPrintingDisplayDitherMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.RightToLeft")));
			comboBoxPrintingDisplayDitherMethod.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.Size")));
			comboBoxPrintingDisplayDitherMethod.TabIndex = ((int)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.TabIndex")));
			comboBoxPrintingDisplayDitherMethod.Text = resources.GetString("comboBoxPrintingDisplayDitherMethod.Text");
			comboBoxPrintingDisplayDitherMethod.Visible = ((bool)(resources.GetObject("comboBoxPrintingDisplayDitherMethod.Visible")));

			//
			// labelPrintingDisplayDitherMethod
			//
			labelPrintingDisplayDitherMethod.AccessibleDescription = ((string)(resources.GetObject("labelPrintingDisplayDitherMethod.AccessibleDescription")));
			labelPrintingDisplayDitherMethod.AccessibleName = ((string)(resources.GetObject("labelPrintingDisplayDitherMethod.AccessibleName")));
			labelPrintingDisplayDitherMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPrintingDisplayDitherMethod.Anchor")));
			labelPrintingDisplayDitherMethod.AutoSize = ((bool)(resources.GetObject("labelPrintingDisplayDitherMethod.AutoSize")));
			labelPrintingDisplayDitherMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPrintingDisplayDitherMethod.Dock")));
			labelPrintingDisplayDitherMethod.Enabled = ((bool)(resources.GetObject("labelPrintingDisplayDitherMethod.Enabled")));
			labelPrintingDisplayDitherMethod.Font = ((System.Drawing.Font)(resources.GetObject("labelPrintingDisplayDitherMethod.Font")));
			labelPrintingDisplayDitherMethod.Image = ((System.Drawing.Image)(resources.GetObject("labelPrintingDisplayDitherMethod.Image")));
			labelPrintingDisplayDitherMethod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPrintingDisplayDitherMethod.ImageAlign")));
			labelPrintingDisplayDitherMethod.ImageIndex = ((int)(resources.GetObject("labelPrintingDisplayDitherMethod.ImageIndex")));
			labelPrintingDisplayDitherMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPrintingDisplayDitherMethod.ImeMode")));
			labelPrintingDisplayDitherMethod.Location = ((System.Drawing.Point)(resources.GetObject("labelPrintingDisplayDitherMethod.Location")));
			labelPrintingDisplayDitherMethod.Name = "labelPrintingDisplayDitherMethod";
			labelPrintingDisplayDitherMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPrintingDisplayDitherMethod.RightToLeft")));
			labelPrintingDisplayDitherMethod.Size = ((System.Drawing.Size)(resources.GetObject("labelPrintingDisplayDitherMethod.Size")));
			labelPrintingDisplayDitherMethod.TabIndex = ((int)(resources.GetObject("labelPrintingDisplayDitherMethod.TabIndex")));
			labelPrintingDisplayDitherMethod.Text = resources.GetString("labelPrintingDisplayDitherMethod.Text");
			labelPrintingDisplayDitherMethod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPrintingDisplayDitherMethod.TextAlign")));
			labelPrintingDisplayDitherMethod.Visible = ((bool)(resources.GetObject("labelPrintingDisplayDitherMethod.Visible")));

			//
			// groupBoxDisplay controls
			//
			groupBoxDisplay.AccessibleDescription = ((string)(resources.GetObject("groupBoxDisplay.AccessibleDescription")));
			groupBoxDisplay.AccessibleName = ((string)(resources.GetObject("groupBoxDisplay.AccessibleName")));
			groupBoxDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDisplay.Anchor")));
			groupBoxDisplay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDisplay.BackgroundImage")));
			groupBoxDisplay.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  comboBoxDisplayDitherMethod,
																					  labelDisplayDitherMethod,
																					  checkBoxDisplayRasterInTrueColor});
			groupBoxDisplay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxDisplay.Dock")));
			groupBoxDisplay.Enabled = ((bool)(resources.GetObject("groupBoxDisplay.Enabled")));
			groupBoxDisplay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			groupBoxDisplay.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxDisplay.Font")));
			groupBoxDisplay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxDisplay.ImeMode")));
			groupBoxDisplay.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxDisplay.Location")));
			groupBoxDisplay.Name = "groupBoxDisplay";
			groupBoxDisplay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxDisplay.RightToLeft")));
			groupBoxDisplay.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxDisplay.Size")));
			groupBoxDisplay.TabIndex = ((int)(resources.GetObject("groupBoxDisplay.TabIndex")));
			groupBoxDisplay.TabStop = false;
			groupBoxDisplay.Text = resources.GetString("groupBoxDisplay.Text");
			groupBoxDisplay.Visible = ((bool)(resources.GetObject("groupBoxDisplay.Visible")));

			//
			// comboBoxDisplayDitherMethod
			//
			comboBoxDisplayDitherMethod.AccessibleDescription = ((string)(resources.GetObject("comboBoxDisplayDitherMethod.AccessibleDescription")));
			comboBoxDisplayDitherMethod.AccessibleName = ((string)(resources.GetObject("comboBoxDisplayDitherMethod.AccessibleName")));
			comboBoxDisplayDitherMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxDisplayDitherMethod.Anchor")));
			comboBoxDisplayDitherMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxDisplayDitherMethod.BackgroundImage")));
			comboBoxDisplayDitherMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxDisplayDitherMethod.Dock")));
			comboBoxDisplayDitherMethod.Enabled = ((bool)(resources.GetObject("comboBoxDisplayDitherMethod.Enabled")));
			comboBoxDisplayDitherMethod.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxDisplayDitherMethod.Font")));
			comboBoxDisplayDitherMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxDisplayDitherMethod.ImeMode")));
			comboBoxDisplayDitherMethod.IntegralHeight = ((bool)(resources.GetObject("comboBoxDisplayDitherMethod.IntegralHeight")));
			comboBoxDisplayDitherMethod.ItemHeight = ((int)(resources.GetObject("comboBoxDisplayDitherMethod.ItemHeight")));
			comboBoxDisplayDitherMethod.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxDisplayDitherMethod.Location")));
			comboBoxDisplayDitherMethod.MaxDropDownItems = ((int)(resources.GetObject("comboBoxDisplayDitherMethod.MaxDropDownItems")));
			comboBoxDisplayDitherMethod.MaxLength = ((int)(resources.GetObject("comboBoxDisplayDitherMethod.MaxLength")));
			comboBoxDisplayDitherMethod.Name = "comboBoxDisplayDitherMethod";
			comboBoxDisplayDitherMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxDisplayDitherMethod.RightToLeft")));
			comboBoxDisplayDitherMethod.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxDisplayDitherMethod.Size")));
			comboBoxDisplayDitherMethod.TabIndex = ((int)(resources.GetObject("comboBoxDisplayDitherMethod.TabIndex")));
			comboBoxDisplayDitherMethod.Text = resources.GetString("comboBoxDisplayDitherMethod.Text");
			comboBoxDisplayDitherMethod.Visible = ((bool)(resources.GetObject("comboBoxDisplayDitherMethod.Visible")));

			//
			// labelDisplayDitherMethod
			//
			labelDisplayDitherMethod.AccessibleDescription = ((string)(resources.GetObject("labelDisplayDitherMethod.AccessibleDescription")));
			labelDisplayDitherMethod.AccessibleName = ((string)(resources.GetObject("labelDisplayDitherMethod.AccessibleName")));
			labelDisplayDitherMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDisplayDitherMethod.Anchor")));
			labelDisplayDitherMethod.AutoSize = ((bool)(resources.GetObject("labelDisplayDitherMethod.AutoSize")));
			labelDisplayDitherMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDisplayDitherMethod.Dock")));
			labelDisplayDitherMethod.Enabled = ((bool)(resources.GetObject("labelDisplayDitherMethod.Enabled")));
			labelDisplayDitherMethod.Font = ((System.Drawing.Font)(resources.GetObject("labelDisplayDitherMethod.Font")));
			labelDisplayDitherMethod.Image = ((System.Drawing.Image)(resources.GetObject("labelDisplayDitherMethod.Image")));
			labelDisplayDitherMethod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDisplayDitherMethod.ImageAlign")));
			labelDisplayDitherMethod.ImageIndex = ((int)(resources.GetObject("labelDisplayDitherMethod.ImageIndex")));
			labelDisplayDitherMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDisplayDitherMethod.ImeMode")));
			labelDisplayDitherMethod.Location = ((System.Drawing.Point)(resources.GetObject("labelDisplayDitherMethod.Location")));
			labelDisplayDitherMethod.Name = "labelDisplayDitherMethod";
			labelDisplayDitherMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDisplayDitherMethod.RightToLeft")));
			labelDisplayDitherMethod.Size = ((System.Drawing.Size)(resources.GetObject("labelDisplayDitherMethod.Size")));
			labelDisplayDitherMethod.TabIndex = ((int)(resources.GetObject("labelDisplayDitherMethod.TabIndex")));
			labelDisplayDitherMethod.Text = resources.GetString("labelDisplayDitherMethod.Text");
			labelDisplayDitherMethod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDisplayDitherMethod.TextAlign")));
			labelDisplayDitherMethod.Visible = ((bool)(resources.GetObject("labelDisplayDitherMethod.Visible")));

			//
			// checkBoxDisplayRasterInTrueColor
			//
			checkBoxDisplayRasterInTrueColor.AccessibleDescription = ((string)(resources.GetObject("checkBoxDisplayRasterInTrueColor.AccessibleDescription")));
			checkBoxDisplayRasterInTrueColor.AccessibleName = ((string)(resources.GetObject("checkBoxDisplayRasterInTrueColor.AccessibleName")));
			checkBoxDisplayRasterInTrueColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxDisplayRasterInTrueColor.Anchor")));
			checkBoxDisplayRasterInTrueColor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxDisplayRasterInTrueColor.Appearance")));
			checkBoxDisplayRasterInTrueColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxDisplayRasterInTrueColor.BackgroundImage")));
			checkBoxDisplayRasterInTrueColor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDisplayRasterInTrueColor.CheckAlign")));
			checkBoxDisplayRasterInTrueColor.Checked = true;
			checkBoxDisplayRasterInTrueColor.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxDisplayRasterInTrueColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxDisplayRasterInTrueColor.Dock")));
			checkBoxDisplayRasterInTrueColor.Enabled = ((bool)(resources.GetObject("checkBoxDisplayRasterInTrueColor.Enabled")));
			checkBoxDisplayRasterInTrueColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxDisplayRasterInTrueColor.FlatStyle")));
			checkBoxDisplayRasterInTrueColor.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxDisplayRasterInTrueColor.Font")));
			checkBoxDisplayRasterInTrueColor.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxDisplayRasterInTrueColor.Image")));
			checkBoxDisplayRasterInTrueColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDisplayRasterInTrueColor.ImageAlign")));
			checkBoxDisplayRasterInTrueColor.ImageIndex = ((int)(resources.GetObject("checkBoxDisplayRasterInTrueColor.ImageIndex")));
			checkBoxDisplayRasterInTrueColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxDisplayRasterInTrueColor.ImeMode")));
			checkBoxDisplayRasterInTrueColor.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxDisplayRasterInTrueColor.Location")));
			checkBoxDisplayRasterInTrueColor.Name = "checkBoxDisplayRasterInTrueColor";
			checkBoxDisplayRasterInTrueColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxDisplayRasterInTrueColor.RightToLeft")));
			checkBoxDisplayRasterInTrueColor.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxDisplayRasterInTrueColor.Size")));
			checkBoxDisplayRasterInTrueColor.TabIndex = ((int)(resources.GetObject("checkBoxDisplayRasterInTrueColor.TabIndex")));
			checkBoxDisplayRasterInTrueColor.Text = resources.GetString("checkBoxDisplayRasterInTrueColor.Text");
			checkBoxDisplayRasterInTrueColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDisplayRasterInTrueColor.TextAlign")));
			checkBoxDisplayRasterInTrueColor.Visible = ((bool)(resources.GetObject("checkBoxDisplayRasterInTrueColor.Visible")));

			// 
			// tabPrinter
			// 
			tabPrinter.AccessibleDescription = ((string)(resources.GetObject("tabPrinter.AccessibleDescription")));
			tabPrinter.AccessibleName = ((string)(resources.GetObject("tabPrinter.AccessibleName")));
			tabPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPrinter.Anchor")));
			tabPrinter.AutoScroll = ((bool)(resources.GetObject("tabPrinter.AutoScroll")));
			tabPrinter.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPrinter.AutoScrollMargin")));
			tabPrinter.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPrinter.AutoScrollMinSize")));
			tabPrinter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPrinter.BackgroundImage")));
			tabPrinter.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.groupBoxTeltaTroPreferredPrinterSetup,
																				this.radioButtonTeltaTroPreferred,
																				this.labelCurrentlyValue,
																				this.labelCurrently,
																				this.radioButtonWindowsDefault});
			tabPrinter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPrinter.Dock")));
			tabPrinter.Enabled = ((bool)(resources.GetObject("tabPrinter.Enabled")));
			tabPrinter.Font = ((System.Drawing.Font)(resources.GetObject("tabPrinter.Font")));
			tabPrinter.ImageIndex = ((int)(resources.GetObject("tabPrinter.ImageIndex")));
			tabPrinter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPrinter.ImeMode")));
			tabPrinter.Location = ((System.Drawing.Point)(resources.GetObject("tabPrinter.Location")));
			tabPrinter.Name = "tabPrinter";
			tabPrinter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPrinter.RightToLeft")));
			tabPrinter.Size = ((System.Drawing.Size)(resources.GetObject("tabPrinter.Size")));
			tabPrinter.TabIndex = ((int)(resources.GetObject("tabPrinter.TabIndex")));
			tabPrinter.Text = resources.GetString("tabPrinter.Text");
			tabPrinter.ToolTipText = resources.GetString("tabPrinter.ToolTipText");
			tabPrinter.Visible = ((bool)(resources.GetObject("tabPrinter.Visible")));

			// 
			// groupBoxTeltaTroPreferredPrinterSetup
			// 
			groupBoxTeltaTroPreferredPrinterSetup.AccessibleDescription = ((string)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.AccessibleDescription")));
			groupBoxTeltaTroPreferredPrinterSetup.AccessibleName = ((string)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.AccessibleName")));
			groupBoxTeltaTroPreferredPrinterSetup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.Anchor")));
			groupBoxTeltaTroPreferredPrinterSetup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.BackgroundImage")));
			groupBoxTeltaTroPreferredPrinterSetup.Controls.AddRange(new System.Windows.Forms.Control[] {
																										  this.groupBoxOrientation,
																										  this.comboBoxSize,
																										  this.labelSize,
																										  this.labelWhereValue,
																										  this.labelWhere,
																										  this.labelTypeValue,
																										  this.labelType,
																										  this.labelStatusValue,
																										  this.labelStatus,
																										  this.comboBoxName,
																										  this.labelName});
			groupBoxTeltaTroPreferredPrinterSetup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.Dock")));
			groupBoxTeltaTroPreferredPrinterSetup.Enabled = ((bool)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.Enabled")));
			groupBoxTeltaTroPreferredPrinterSetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			groupBoxTeltaTroPreferredPrinterSetup.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.Font")));
			groupBoxTeltaTroPreferredPrinterSetup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.ImeMode")));
			groupBoxTeltaTroPreferredPrinterSetup.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.Location")));
			groupBoxTeltaTroPreferredPrinterSetup.Name = "groupBoxTeltaTroPreferredPrinterSetup";
			groupBoxTeltaTroPreferredPrinterSetup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.RightToLeft")));
			groupBoxTeltaTroPreferredPrinterSetup.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.Size")));
			groupBoxTeltaTroPreferredPrinterSetup.TabIndex = ((int)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.TabIndex")));
			groupBoxTeltaTroPreferredPrinterSetup.TabStop = false;
			groupBoxTeltaTroPreferredPrinterSetup.Text = resources.GetString("groupBoxTeltaTroPreferredPrinterSetup.Text");
			groupBoxTeltaTroPreferredPrinterSetup.Visible = ((bool)(resources.GetObject("groupBoxTeltaTroPreferredPrinterSetup.Visible")));

			// 
			// groupBoxOrientation
			// 
			groupBoxOrientation.AccessibleDescription = ((string)(resources.GetObject("groupBoxOrientation.AccessibleDescription")));
			groupBoxOrientation.AccessibleName = ((string)(resources.GetObject("groupBoxOrientation.AccessibleName")));
			groupBoxOrientation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxOrientation.Anchor")));
			groupBoxOrientation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxOrientation.BackgroundImage")));
			groupBoxOrientation.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.radioButtonLandscape,
																						 this.radioButtonPortrait});
			groupBoxOrientation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxOrientation.Dock")));
			groupBoxOrientation.Enabled = ((bool)(resources.GetObject("groupBoxOrientation.Enabled")));
			groupBoxOrientation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			groupBoxOrientation.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxOrientation.Font")));
			groupBoxOrientation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxOrientation.ImeMode")));
			groupBoxOrientation.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxOrientation.Location")));
			groupBoxOrientation.Name = "groupBoxOrientation";
			groupBoxOrientation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxOrientation.RightToLeft")));
			groupBoxOrientation.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxOrientation.Size")));
			groupBoxOrientation.TabIndex = ((int)(resources.GetObject("groupBoxOrientation.TabIndex")));
			groupBoxOrientation.TabStop = false;
			groupBoxOrientation.Text = resources.GetString("groupBoxOrientation.Text");
			groupBoxOrientation.Visible = ((bool)(resources.GetObject("groupBoxOrientation.Visible")));

			// 
			// radioButtonLandscape
			// 
			radioButtonLandscape.AccessibleDescription = ((string)(resources.GetObject("radioButtonLandscape.AccessibleDescription")));
			radioButtonLandscape.AccessibleName = ((string)(resources.GetObject("radioButtonLandscape.AccessibleName")));
			radioButtonLandscape.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonLandscape.Anchor")));
			radioButtonLandscape.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonLandscape.Appearance")));
			radioButtonLandscape.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonLandscape.BackgroundImage")));
		}

		#endregion
	}
}
