using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
namespace TeltaTro.Windows.Dialogs
{
		public partial class PreferencesDlg : StandardDialog
		{
			/// <summary>
			/// Required method for Designer support
			/// </summary>
			private void InitializeComponentPart9()
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (PreferencesDlg));
				//
				// radioButtonLandscape
				//
				this.radioButtonLandscape.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLandscape.CheckAlign")));
				this.radioButtonLandscape.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonLandscape.Dock")));
				this.radioButtonLandscape.Enabled = ((bool)(resources.GetObject("radioButtonLandscape.Enabled")));
				this.radioButtonLandscape.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonLandscape.FlatStyle")));
				this.radioButtonLandscape.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonLandscape.Font")));
				this.radioButtonLandscape.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonLandscape.Image")));
				this.radioButtonLandscape.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLandscape.ImageAlign")));
				this.radioButtonLandscape.ImageIndex = ((int)(resources.GetObject("radioButtonLandscape.ImageIndex")));
				this.radioButtonLandscape.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonLandscape.ImeMode")));
				this.radioButtonLandscape.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonLandscape.Location")));
				this.radioButtonLandscape.Name = "radioButtonLandscape";
				this.radioButtonLandscape.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonLandscape.RightToLeft")));
				this.radioButtonLandscape.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonLandscape.Size")));
				this.radioButtonLandscape.TabIndex = ((int)(resources.GetObject("radioButtonLandscape.TabIndex")));
				this.radioButtonLandscape.Text = resources.GetString("radioButtonLandscape.Text");
				this.radioButtonLandscape.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLandscape.TextAlign")));
				this.radioButtonLandscape.Visible = ((bool)(resources.GetObject("radioButtonLandscape.Visible")));
				//
				// radioButtonPortrait
				//
				this.radioButtonPortrait.AccessibleDescription = ((string)(resources.GetObject("radioButtonPortrait.AccessibleDescription")));
				this.radioButtonPortrait.AccessibleName = ((string)(resources.GetObject("radioButtonPortrait.AccessibleName")));
				this.radioButtonPortrait.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonPortrait.Anchor")));
				this.radioButtonPortrait.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonPortrait.Appearance")));
				this.radioButtonPortrait.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonPortrait.BackgroundImage")));
				this.radioButtonPortrait.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPortrait.CheckAlign")));
				this.radioButtonPortrait.Checked = true;
				this.radioButtonPortrait.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonPortrait.Dock")));
				this.radioButtonPortrait.Enabled = ((bool)(resources.GetObject("radioButtonPortrait.Enabled")));
				this.radioButtonPortrait.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonPortrait.FlatStyle")));
				this.radioButtonPortrait.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonPortrait.Font")));
				this.radioButtonPortrait.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonPortrait.Image")));
				this.radioButtonPortrait.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPortrait.ImageAlign")));
				this.radioButtonPortrait.ImageIndex = ((int)(resources.GetObject("radioButtonPortrait.ImageIndex")));
				this.radioButtonPortrait.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonPortrait.ImeMode")));
				this.radioButtonPortrait.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonPortrait.Location")));
				this.radioButtonPortrait.Name = "radioButtonPortrait";
				this.radioButtonPortrait.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonPortrait.RightToLeft")));
				this.radioButtonPortrait.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonPortrait.Size")));
				this.radioButtonPortrait.TabIndex = ((int)(resources.GetObject("radioButtonPortrait.TabIndex")));
				this.radioButtonPortrait.TabStop = true;
				this.radioButtonPortrait.Text = resources.GetString("radioButtonPortrait.Text");
				this.radioButtonPortrait.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPortrait.TextAlign")));
				this.radioButtonPortrait.Visible = ((bool)(resources.GetObject("radioButtonPortrait.Visible")));
				//
				// comboBoxSize
				//
				this.comboBoxSize.AccessibleDescription = ((string)(resources.GetObject("comboBoxSize.AccessibleDescription")));
				this.comboBoxSize.AccessibleName = ((string)(resources.GetObject("comboBoxSize.AccessibleName")));
				this.comboBoxSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxSize.Anchor")));
				this.comboBoxSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxSize.BackgroundImage")));
				this.comboBoxSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxSize.Dock")));
				this.comboBoxSize.Enabled = ((bool)(resources.GetObject("comboBoxSize.Enabled")));
				this.comboBoxSize.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxSize.Font")));
				this.comboBoxSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxSize.ImeMode")));
				this.comboBoxSize.IntegralHeight = ((bool)(resources.GetObject("comboBoxSize.IntegralHeight")));
				this.comboBoxSize.ItemHeight = ((int)(resources.GetObject("comboBoxSize.ItemHeight")));
				this.comboBoxSize.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxSize.Location")));
				this.comboBoxSize.MaxDropDownItems = ((int)(resources.GetObject("comboBoxSize.MaxDropDownItems")));
				this.comboBoxSize.MaxLength = ((int)(resources.GetObject("comboBoxSize.MaxLength")));
				this.comboBoxSize.Name = "comboBoxSize";
				this.comboBoxSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxSize.RightToLeft")));
				this.comboBoxSize.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxSize.Size")));
				this.comboBoxSize.TabIndex = ((int)(resources.GetObject("comboBoxSize.TabIndex")));
				this.comboBoxSize.Text = resources.GetString("comboBoxSize.Text");
				this.comboBoxSize.Visible = ((bool)(resources.GetObject("comboBoxSize.Visible")));
				//
				// labelSize
				//
				this.labelSize.AccessibleDescription = ((string)(resources.GetObject("labelSize.AccessibleDescription")));
				this.labelSize.AccessibleName = ((string)(resources.GetObject("labelSize.AccessibleName")));
				this.labelSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSize.Anchor")));
				this.labelSize.AutoSize = ((bool)(resources.GetObject("labelSize.AutoSize")));
				this.labelSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSize.Dock")));
				this.labelSize.Enabled = ((bool)(resources.GetObject("labelSize.Enabled")));
				this.labelSize.Font = ((System.Drawing.Font)(resources.GetObject("labelSize.Font")));
				this.labelSize.Image = ((System.Drawing.Image)(resources.GetObject("labelSize.Image")));
				this.labelSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSize.ImageAlign")));
				this.labelSize.ImageIndex = ((int)(resources.GetObject("labelSize.ImageIndex")));
				this.labelSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSize.ImeMode")));
				this.labelSize.Location = ((System.Drawing.Point)(resources.GetObject("labelSize.Location")));
				this.labelSize.Name = "labelSize";
				this.labelSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSize.RightToLeft")));
				this.labelSize.Size = ((System.Drawing.Size)(resources.GetObject("labelSize.Size")));
				this.labelSize.TabIndex = ((int)(resources.GetObject("labelSize.TabIndex")));
				this.labelSize.Text = resources.GetString("labelSize.Text");
				this.labelSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSize.TextAlign")));
				this.labelSize.Visible = ((bool)(resources.GetObject("labelSize.Visible")));
				//
				// labelWhereValue
				//
				this.labelWhereValue.AccessibleDescription = ((string)(resources.GetObject("labelWhereValue.AccessibleDescription")));
				this.labelWhereValue.AccessibleName = ((string)(resources.GetObject("labelWhereValue.AccessibleName")));
				this.labelWhereValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelWhereValue.Anchor")));
				this.labelWhereValue.AutoSize = ((bool)(resources.GetObject("labelWhereValue.AutoSize")));
				this.labelWhereValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelWhereValue.Dock")));
				this.labelWhereValue.Enabled = ((bool)(resources.GetObject("labelWhereValue.Enabled")));
				this.labelWhereValue.Font = ((System.Drawing.Font)(resources.GetObject("labelWhereValue.Font")));
				this.labelWhereValue.Image = ((System.Drawing.Image)(resources.GetObject("labelWhereValue.Image")));
				this.labelWhereValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWhereValue.ImageAlign")));
				this.labelWhereValue.ImageIndex = ((int)(resources.GetObject("labelWhereValue.ImageIndex")));
				this.labelWhereValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelWhereValue.ImeMode")));
				this.labelWhereValue.Location = ((System.Drawing.Point)(resources.GetObject("labelWhereValue.Location")));
				this.labelWhereValue.Name = "labelWhereValue";
				this.labelWhereValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelWhereValue.RightToLeft")));
				this.labelWhereValue.Size = ((System.Drawing.Size)(resources.GetObject("labelWhereValue.Size")));
				this.labelWhereValue.TabIndex = ((int)(resources.GetObject("labelWhereValue.TabIndex")));
				this.labelWhereValue.Text = resources.GetString("labelWhereValue.Text");
				this.labelWhereValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWhereValue.TextAlign")));
				this.labelWhereValue.Visible = ((bool)(resources.GetObject("labelWhereValue.Visible")));
				//
				// labelWhere
				//
				this.labelWhere.AccessibleDescription = ((string)(resources.GetObject("labelWhere.AccessibleDescription")));
				this.labelWhere.AccessibleName = ((string)(resources.GetObject("labelWhere.AccessibleName")));
				this.labelWhere.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelWhere.Anchor")));
				this.labelWhere.AutoSize = ((bool)(resources.GetObject("labelWhere.AutoSize")));
				this.labelWhere.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelWhere.Dock")));
				this.labelWhere.Enabled = ((bool)(resources.GetObject("labelWhere.Enabled")));
				this.labelWhere.Font = ((System.Drawing.Font)(resources.GetObject("labelWhere.Font")));
				this.labelWhere.Image = ((System.Drawing.Image)(resources.GetObject("labelWhere.Image")));
				this.labelWhere.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWhere.ImageAlign")));
				this.labelWhere.ImageIndex = ((int)(resources.GetObject("labelWhere.ImageIndex")));
				this.labelWhere.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelWhere.ImeMode")));
				this.labelWhere.Location = ((System.Drawing.Point)(resources.GetObject("labelWhere.Location")));
				this.labelWhere.Name = "labelWhere";
				this.labelWhere.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelWhere.RightToLeft")));
				this.labelWhere.Size = ((System.Drawing.Size)(resources.GetObject("labelWhere.Size")));
				this.labelWhere.TabIndex = ((int)(resources.GetObject("labelWhere.TabIndex")));
				this.labelWhere.Text = resources.GetString("labelWhere.Text");
				this.labelWhere.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWhere.TextAlign")));
				this.labelWhere.Visible = ((bool)(resources.GetObject("labelWhere.Visible")));
				//
				// labelTypeValue
				//
				this.labelTypeValue.AccessibleDescription = ((string)(resources.GetObject("labelTypeValue.AccessibleDescription")));
				this.labelTypeValue.AccessibleName = ((string)(resources.GetObject("labelTypeValue.AccessibleName")));
				this.labelTypeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTypeValue.Anchor")));
				this.labelTypeValue.AutoSize = ((bool)(resources.GetObject("labelTypeValue.AutoSize")));
				this.labelTypeValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTypeValue.Dock")));
				this.labelTypeValue.Enabled = ((bool)(resources.GetObject("labelTypeValue.Enabled")));
				this.labelTypeValue.Font = ((System.Drawing.Font)(resources.GetObject("labelTypeValue.Font")));
				this.labelTypeValue.Image = ((System.Drawing.Image)(resources.GetObject("labelTypeValue.Image")));
				this.labelTypeValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTypeValue.ImageAlign")));
				this.labelTypeValue.ImageIndex = ((int)(resources.GetObject("labelTypeValue.ImageIndex")));
				this.labelTypeValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTypeValue.ImeMode")));
				this.labelTypeValue.Location = ((System.Drawing.Point)(resources.GetObject("labelTypeValue.Location")));
				this.labelTypeValue.Name = "labelTypeValue";
				this.labelTypeValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTypeValue.RightToLeft")));
				this.labelTypeValue.Size = ((System.Drawing.Size)(resources.GetObject("labelTypeValue.Size")));
				this.labelTypeValue.TabIndex = ((int)(resources.GetObject("labelTypeValue.TabIndex")));
				this.labelTypeValue.Text = resources.GetString("labelTypeValue.Text");
				this.labelTypeValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTypeValue.TextAlign")));
				this.labelTypeValue.Visible = ((bool)(resources.GetObject("labelTypeValue.Visible")));
				//
				// labelType
				//
				this.labelType.AccessibleDescription = ((string)(resources.GetObject("labelType.AccessibleDescription")));
				this.labelType.AccessibleName = ((string)(resources.GetObject("labelType.AccessibleName")));
				this.labelType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelType.Anchor")));
				this.labelType.AutoSize = ((bool)(resources.GetObject("labelType.AutoSize")));
				this.labelType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelType.Dock")));
				this.labelType.Enabled = ((bool)(resources.GetObject("labelType.Enabled")));
				this.labelType.Font = ((System.Drawing.Font)(resources.GetObject("labelType.Font")));
				this.labelType.Image = ((System.Drawing.Image)(resources.GetObject("labelType.Image")));
				this.labelType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelType.ImageAlign")));
				this.labelType.ImageIndex = ((int)(resources.GetObject("labelType.ImageIndex")));
				this.labelType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelType.ImeMode")));
				this.labelType.Location = ((System.Drawing.Point)(resources.GetObject("labelType.Location")));
				this.labelType.Name = "labelType";
				this.labelType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelType.RightToLeft")));
				this.labelType.Size = ((System.Drawing.Size)(resources.GetObject("labelType.Size")));
				this.labelType.TabIndex = ((int)(resources.GetObject("labelType.TabIndex")));
				this.labelType.Text = resources.GetString("labelType.Text");
				this.labelType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelType.TextAlign")));
				this.labelType.Visible = ((bool)(resources.GetObject("labelType.Visible")));
				//
				// labelStatusValue
				//
				this.labelStatusValue.AccessibleDescription = ((string)(resources.GetObject("labelStatusValue.AccessibleDescription")));
				this.labelStatusValue.AccessibleName = ((string)(resources.GetObject("labelStatusValue.AccessibleName")));
				this.labelStatusValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelStatusValue.Anchor")));
				this.labelStatusValue.AutoSize = ((bool)(resources.GetObject("labelStatusValue.AutoSize")));
				this.labelStatusValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelStatusValue.Dock")));
				this.labelStatusValue.Enabled = ((bool)(resources.GetObject("labelStatusValue.Enabled")));
				this.labelStatusValue.Font = ((System.Drawing.Font)(resources.GetObject("labelStatusValue.Font")));
				this.labelStatusValue.Image = ((System.Drawing.Image)(resources.GetObject("labelStatusValue.Image")));
				this.labelStatusValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatusValue.ImageAlign")));
				this.labelStatusValue.ImageIndex = ((int)(resources.GetObject("labelStatusValue.ImageIndex")));
				this.labelStatusValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelStatusValue.ImeMode")));
				this.labelStatusValue.Location = ((System.Drawing.Point)(resources.GetObject("labelStatusValue.Location")));
				this.labelStatusValue.Name = "labelStatusValue";
				this.labelStatusValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelStatusValue.RightToLeft")));
				this.labelStatusValue.Size = ((System.Drawing.Size)(resources.GetObject("labelStatusValue.Size")));
				this.labelStatusValue.TabIndex = ((int)(resources.GetObject("labelStatusValue.TabIndex")));
				this.labelStatusValue.Text = resources.GetString("labelStatusValue.Text");
				this.labelStatusValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatusValue.TextAlign")));
				this.labelStatusValue.Visible = ((bool)(resources.GetObject("labelStatusValue.Visible")));
				//
				// labelStatus
				//
				this.labelStatus.AccessibleDescription = ((string)(resources.GetObject("labelStatus.AccessibleDescription")));
				this.labelStatus.AccessibleName = ((string)(resources.GetObject("labelStatus.AccessibleName")));
				this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelStatus.Anchor")));
				this.labelStatus.AutoSize = ((bool)(resources.GetObject("labelStatus.AutoSize")));
				this.labelStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelStatus.Dock")));
				this.labelStatus.Enabled = ((bool)(resources.GetObject("labelStatus.Enabled")));
				this.labelStatus.Font = ((System.Drawing.Font)(resources.GetObject("labelStatus.Font")));
				this.labelStatus.Image = ((System.Drawing.Image)(resources.GetObject("labelStatus.Image")));
				this.labelStatus.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatus.ImageAlign")));
				this.labelStatus.ImageIndex = ((int)(resources.GetObject("labelStatus.ImageIndex")));
				this.labelStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelStatus.ImeMode")));
				this.labelStatus.Location = ((System.Drawing.Point)(resources.GetObject("labelStatus.Location")));
				this.labelStatus.Name = "labelStatus";
				this.labelStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelStatus.RightToLeft")));
				this.labelStatus.Size = ((System.Drawing.Size)(resources.GetObject("labelStatus.Size")));
				this.labelStatus.TabIndex = ((int)(resources.GetObject("labelStatus.TabIndex")));
				this.labelStatus.Text = resources.GetString("labelStatus.Text");
				this.labelStatus.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatus.TextAlign")));
				this.labelStatus.Visible = ((bool)(resources.GetObject("labelStatus.Visible")));
				//
				// comboBoxName
				//
				this.comboBoxName.AccessibleDescription = ((string)(resources.GetObject("comboBoxName.AccessibleDescription")));
				this.comboBoxName.AccessibleName = ((string)(resources.GetObject("comboBoxName.AccessibleName")));
				this.comboBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxName.Anchor")));
				this.comboBoxName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxName.BackgroundImage")));
				this.comboBoxName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxName.Dock")));
				this.comboBoxName.Enabled = ((bool)(resources.GetObject("comboBoxName.Enabled")));
				this.comboBoxName.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxName.Font")));
				this.comboBoxName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxName.ImeMode")));
				this.comboBoxName.IntegralHeight = ((bool)(resources.GetObject("comboBoxName.IntegralHeight")));
				this.comboBoxName.ItemHeight = ((int)(resources.GetObject("comboBoxName.ItemHeight")));
				this.comboBoxName.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxName.Location")));
				this.comboBoxName.MaxDropDownItems = ((int)(resources.GetObject("comboBoxName.MaxDropDownItems")));
				this.comboBoxName.MaxLength = ((int)(resources.GetObject("comboBoxName.MaxLength")));
				this.comboBoxName.Name = "comboBoxName";
				this.comboBoxName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxName.RightToLeft")));
				this.comboBoxName.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxName.Size")));
				this.comboBoxName.TabIndex = ((int)(resources.GetObject("comboBoxName.TabIndex")));
				this.comboBoxName.Text = resources.GetString("comboBoxName.Text");
				this.comboBoxName.Visible = ((bool)(resources.GetObject("comboBoxName.Visible")));
                //
                // labelName
                //
                this.labelName.AccessibleDescription = ((string)(resources.GetObject("labelName.AccessibleDescription")));
                this.labelName.AccessibleName = ((string)(resources.GetObject("labelName.AccessibleName")));
                this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelName.Anchor")));
                this.labelName.AutoSize = ((bool)(resources.GetObject("labelName.AutoSize")));
                this.labelName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelName.Dock")));
                this.labelName.Enabled = ((bool)(resources.GetObject("labelName.Enabled")));
                this.labelName.Font = ((System.Drawing.Font)(resources.GetObject("labelName.Font")));
                this.labelName.Image = ((System.Drawing.Image)(resources.GetObject("labelName.Image")));
                this.labelName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelName.ImageAlign")));
                this.labelName.ImageIndex = ((int)(resources.GetObject("labelName.ImageIndex")));
                this.labelName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelName.ImeMode")));
                this.labelName.Location = ((System.Drawing.Point)(resources.GetObject("labelName.Location")));
                this.labelName.Name = "labelName";
                this.labelName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelName.RightToLeft")));
                this.labelName.Size = ((System.Drawing.Size)(resources.GetObject("labelName.Size")));
                this.labelName.TabIndex = ((int)(resources.GetObject("labelName.TabIndex")));
                this.labelName.Text = resources.GetString("labelName.Text");
                this.labelName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelName.TextAlign")));
                this.labelName.Visible = ((bool)(resources.GetObject("labelName.Visible")));
				//
				// radioButtonTeltaTroPreferred
				//
				this.radioButtonTeltaTroPreferred.AccessibleDescription = ((string)(resources.GetObject("radioButtonTeltaTroPreferred.AccessibleDescription")));
				this.radioButtonTeltaTroPreferred.AccessibleName = ((string)(resources.GetObject("radioButtonTeltaTroPreferred.AccessibleName")));
				this.radioButtonTeltaTroPreferred.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonTeltaTroPreferred.Anchor")));
				this.radioButtonTeltaTroPreferred.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonTeltaTroPreferred.Appearance")));
				this.radioButtonTeltaTroPreferred.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonTeltaTroPreferred.BackgroundImage")));
				this.radioButtonTeltaTroPreferred.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTeltaTroPreferred.CheckAlign")));
				this.radioButtonTeltaTroPreferred.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonTeltaTroPreferred.Dock")));
				this.radioButtonTeltaTroPreferred.Enabled = ((bool)(resources.GetObject("radioButtonTeltaTroPreferred.Enabled")));
				this.radioButtonTeltaTroPreferred.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonTeltaTroPreferred.FlatStyle")));
				this.radioButtonTeltaTroPreferred.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonTeltaTroPreferred.Font")));
				this.radioButtonTeltaTroPreferred.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonTeltaTroPreferred.Image")));
				this.radioButtonTeltaTroPreferred.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTeltaTroPreferred.ImageAlign")));
				this.radioButtonTeltaTroPreferred.ImageIndex = ((int)(resources.GetObject("radioButtonTeltaTroPreferred.ImageIndex")));
				this.radioButtonTeltaTroPreferred.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonTeltaTroPreferred.ImeMode")));
				this.radioButtonTeltaTroPreferred.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonTeltaTroPreferred.Location")));
				this.radioButtonTeltaTroPreferred.Name = "radioButtonTeltaTroPreferred";
				this.radioButtonTeltaTroPreferred.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonTeltaTroPreferred.RightToLeft")));
				this.radioButtonTeltaTroPreferred.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonTeltaTroPreferred.Size")));
				this.radioButtonTeltaTroPreferred.TabIndex = ((int)(resources.GetObject("radioButtonTeltaTroPreferred.TabIndex")));
				this.radioButtonTeltaTroPreferred.Text = resources.GetString("radioButtonTeltaTroPreferred.Text");
				this.radioButtonTeltaTroPreferred.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTeltaTroPreferred.TextAlign")));
				this.radioButtonTeltaTroPreferred.Visible = ((bool)(resources.GetObject("radioButtonTeltaTroPreferred.Visible")));
				//
				// labelCurrentlyValue
				//
				this.labelCurrentlyValue.AccessibleDescription = ((string)(resources.GetObject("labelCurrentlyValue.AccessibleDescription")));
				this.labelCurrentlyValue.AccessibleName = ((string)(resources.GetObject("labelCurrentlyValue.AccessibleName")));
				this.labelCurrentlyValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCurrentlyValue.Anchor")));
				this.labelCurrentlyValue.AutoSize = ((bool)(resources.GetObject("labelCurrentlyValue.AutoSize")));
				this.labelCurrentlyValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCurrentlyValue.Dock")));
				this.labelCurrentlyValue.Enabled = ((bool)(resources.GetObject("labelCurrentlyValue.Enabled")));
				this.labelCurrentlyValue.Font = ((System.Drawing.Font)(resources.GetObject("labelCurrentlyValue.Font")));
				this.labelCurrentlyValue.Image = ((System.Drawing.Image)(resources.GetObject("labelCurrentlyValue.Image")));
				this.labelCurrentlyValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCurrentlyValue.ImageAlign")));
				this.labelCurrentlyValue.ImageIndex = ((int)(resources.GetObject("labelCurrentlyValue.ImageIndex")));
				this.labelCurrentlyValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCurrentlyValue.ImeMode")));
				this.labelCurrentlyValue.Location = ((System.Drawing.Point)(resources.GetObject("labelCurrentlyValue.Location")));
				this.labelCurrentlyValue.Name = "labelCurrentlyValue";
				this.labelCurrentlyValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCurrentlyValue.RightToLeft")));
				this.labelCurrentlyValue.Size = ((System.Drawing.Size)(resources.GetObject("labelCurrentlyValue.Size")));
				this.labelCurrentlyValue.TabIndex = ((int)(resources.GetObject("labelCurrentlyValue.TabIndex")));
				this.labelCurrentlyValue.Text = resources.GetString("labelCurrentlyValue.Text");
				this.labelCurrentlyValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCurrentlyValue.TextAlign")));
				this.labelCurrentlyValue.Visible = ((bool)(resources.GetObject("labelCurrentlyValue.Visible")));
				//
				// labelCurrently
				//
				this.labelCurrently.AccessibleDescription = ((string)(resources.GetObject("labelCurrently.AccessibleDescription")));
				this.labelCurrently.AccessibleName = ((string)(resources.GetObject("labelCurrently.AccessibleName")));
				this.labelCurrently.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCurrently.Anchor")));
				this.labelCurrently.AutoSize = ((bool)(resources.GetObject("labelCurrently.AutoSize")));
				this.labelCurrently.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCurrently.Dock")));
				this.labelCurrently.Enabled = ((bool)(resources.GetObject("labelCurrently.Enabled")));
				this.labelCurrently.Font = ((System.Drawing.Font)(resources.GetObject("labelCurrently.Font")));
				this.labelCurrently.Image = ((System.Drawing.Image)(resources.GetObject("labelCurrently.Image")));
				this.labelCurrently.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCurrently.ImageAlign")));
				this.labelCurrently.ImageIndex = ((int)(resources.GetObject("labelCurrently.ImageIndex")));
				this.labelCurrently.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCurrently.ImeMode")));
				this.labelCurrently.Location = ((System.Drawing.Point)(resources.GetObject("labelCurrently.Location")));
				this.labelCurrently.Name = "labelCurrently";
				this.labelCurrently.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCurrently.RightToLeft")));
				this.labelCurrently.Size = ((System.Drawing.Size)(resources.GetObject("labelCurrently.Size")));
				this.labelCurrently.TabIndex = ((int)(resources.GetObject("labelCurrently.TabIndex")));
				this.labelCurrently.Text = resources.GetString("labelCurrently.Text");
				this.labelCurrently.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCurrently.TextAlign")));
				this.labelCurrently.Visible = ((bool)(resources.GetObject("labelCurrently.Visible")));
				//
				// radioButtonWindowsDefault
				//
				this.radioButtonWindowsDefault.AccessibleDescription = ((string)(resources.GetObject("radioButtonWindowsDefault.AccessibleDescription")));
				this.radioButtonWindowsDefault.AccessibleName = ((string)(resources.GetObject("radioButtonWindowsDefault.AccessibleName")));
				this.radioButtonWindowsDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonWindowsDefault.Anchor")));
				this.radioButtonWindowsDefault.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonWindowsDefault.Appearance")));
				this.radioButtonWindowsDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonWindowsDefault.BackgroundImage")));
				this.radioButtonWindowsDefault.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonWindowsDefault.CheckAlign")));
				this.radioButtonWindowsDefault.Checked = true;
				this.radioButtonWindowsDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonWindowsDefault.Dock")));
				this.radioButtonWindowsDefault.Enabled = ((bool)(resources.GetObject("radioButtonWindowsDefault.Enabled")));
				this.radioButtonWindowsDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonWindowsDefault.FlatStyle")));
				this.radioButtonWindowsDefault.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonWindowsDefault.Font")));
				this.radioButtonWindowsDefault.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonWindowsDefault.Image")));
				this.radioButtonWindowsDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonWindowsDefault.ImageAlign")));
				this.radioButtonWindowsDefault.ImageIndex = ((int)(resources.GetObject("radioButtonWindowsDefault.ImageIndex")));
				this.radioButtonWindowsDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonWindowsDefault.ImeMode")));
				this.radioButtonWindowsDefault.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonWindowsDefault.Location")));
				this.radioButtonWindowsDefault.Name = "radioButtonWindowsDefault";
				this.radioButtonWindowsDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonWindowsDefault.RightToLeft")));
				this.radioButtonWindowsDefault.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonWindowsDefault.Size")));
				this.radioButtonWindowsDefault.TabIndex = ((int)(resources.GetObject("radioButtonWindowsDefault.TabIndex")));
				this.radioButtonWindowsDefault.TabStop = true;
				this.radioButtonWindowsDefault.Text = resources.GetString("radioButtonWindowsDefault.Text");
				this.radioButtonWindowsDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonWindowsDefault.TextAlign")));
				this.radioButtonWindowsDefault.Visible = ((bool)(resources.GetObject("radioButtonWindowsDefault.Visible")));
				//
				// tabStyles
				//
				this.tabStyles.AccessibleDescription = ((string)(resources.GetObject("tabStyles.AccessibleDescription")));
				this.tabStyles.AccessibleName = ((string)(resources.GetObject("tabStyles.AccessibleName")));
				this.tabStyles.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabStyles.Anchor")));
				this.tabStyles.AutoScroll = ((bool)(resources.GetObject("tabStyles.AutoScroll")));
				this.tabStyles.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabStyles.AutoScrollMargin")));
				this.tabStyles.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabStyles.AutoScrollMinSize")));
				this.tabStyles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabStyles.BackgroundImage")));
				this.tabStyles.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.groupBoxHighlightControl,
					this.groupBoxDefaultObjectStyles});
				this.tabStyles.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabStyles.Dock")));
				this.tabStyles.Enabled = ((bool)(resources.GetObject("tabStyles.Enabled")));
				this.tabStyles.Font = ((System.Drawing.Font)(resources.GetObject("tabStyles.Font")));
				this.tabStyles.ImageIndex = ((int)(resources.GetObject("tabStyles.ImageIndex")));
				this.tabStyles.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabStyles.ImeMode")));
				this.tabStyles.Location = ((System.Drawing.Point)(resources.GetObject("tabStyles.Location")));
				this.tabStyles.Name = "tabStyles";
				this.tabStyles.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabStyles.RightToLeft")));
				this.tabStyles.Size = ((System.Drawing.Size)(resources.GetObject("tabStyles.Size")));
				this.tabStyles.TabIndex = ((int)(resources.GetObject("tabStyles.TabIndex")));
				this.tabStyles.Text = resources.GetString("tabStyles.Text");
				this.tabStyles.ToolTipText = resources.GetString("tabStyles.ToolTipText");
				this.tabStyles.Visible = ((bool)(resources.GetObject("tabStyles.Visible")));
				//
				// groupBoxHighlightControl
				//
				this.groupBoxHighlightControl.AccessibleDescription = ((string)(resources.GetObject("groupBoxHighlightControl.AccessibleDescription")));
				this.groupBoxHighlightControl.AccessibleName = ((string)(resources.GetObject("groupBoxHighlightControl.AccessibleName")));
				this.groupBoxHighlightControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxHighlightControl.Anchor")));
				this.groupBoxHighlightControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxHighlightControl.BackgroundImage")));
				this.groupBoxHighlightControl.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.buttonTargetObjectsMultipoint,
					this.buttonSelectedObjectsMultipoint,
					this.buttonTargetObjectsRegion,
					this.buttonSelectedObjectsRegion,
					this.buttonTargetObjectsLine,
					this.labelTargetObjects,
					this.labelSelectedObjects,
					this.labelMultipoint,
					this.labelHighLightControlRegion,
					this.labelHighlightControlLine,
					this.buttonSelectedObjectsLine});
				this.groupBoxHighlightControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxHighlightControl.Dock")));
				this.groupBoxHighlightControl.Enabled = ((bool)(resources.GetObject("groupBoxHighlightControl.Enabled")));
				this.groupBoxHighlightControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.groupBoxHighlightControl.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxHighlightControl.Font")));
				this.groupBoxHighlightControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxHighlightControl.ImeMode")));
				this.groupBoxHighlightControl.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxHighlightControl.Location")));
				this.groupBoxHighlightControl.Name = "groupBoxHighlightControl";
				this.groupBoxHighlightControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxHighlightControl.RightToLeft")));
				this.groupBoxHighlightControl.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxHighlightControl.Size")));
				this.groupBoxHighlightControl.TabIndex = ((int)(resources.GetObject("groupBoxHighlightControl.TabIndex")));
				this.groupBoxHighlightControl.TabStop = false;
				this.groupBoxHighlightControl.Text = resources.GetString("groupBoxHighlightControl.Text");
				this.groupBoxHighlightControl.Visible = ((bool)(resources.GetObject("groupBoxHighlightControl.Visible")));
				//
				// buttonTargetObjectsMultipoint
				//
				this.buttonTargetObjectsMultipoint.AccessibleDescription = ((string)(resources.GetObject("buttonTargetObjectsMultipoint.AccessibleDescription")));
				this.buttonTargetObjectsMultipoint.AccessibleName = ((string)(resources.GetObject("buttonTargetObjectsMultipoint.AccessibleName")));
				this.buttonTargetObjectsMultipoint.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonTargetObjectsMultipoint.Anchor")));
				this.buttonTargetObjectsMultipoint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTargetObjectsMultipoint.BackgroundImage")));
				this.buttonTargetObjectsMultipoint.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonTargetObjectsMultipoint.Dock")));
				this.buttonTargetObjectsMultipoint.Enabled = ((bool)(resources.GetObject("buttonTargetObjectsMultipoint.Enabled")));
				this.buttonTargetObjectsMultipoint.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonTargetObjectsMultipoint.FlatStyle")));
				this.buttonTargetObjectsMultipoint.Font = ((System.Drawing.Font)(resources.GetObject("buttonTargetObjectsMultipoint.Font")));
				this.buttonTargetObjectsMultipoint.Image = ((System.Drawing.Image)(resources.GetObject("buttonTargetObjectsMultipoint.Image")));
				this.buttonTargetObjectsMultipoint.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonTargetObjectsMultipoint.ImageAlign")));
				this.buttonTargetObjectsMultipoint.ImageIndex = ((int)(resources.GetObject("buttonTargetObjectsMultipoint.ImageIndex")));
				this.buttonTargetObjectsMultipoint.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonTargetObjectsMultipoint.ImeMode")));
				this.buttonTargetObjectsMultipoint.Location = ((System.Drawing.Point)(resources.GetObject("buttonTargetObjectsMultipoint.Location")));
				this.buttonTargetObjectsMultipoint.Name = "buttonTargetObjectsMultipoint";
				this.buttonTargetObjectsMultipoint.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonTargetObjectsMultipoint.RightToLeft")));
				this.buttonTargetObjectsMultipoint.Size = ((System.Drawing.Size)(resources.GetObject("buttonTargetObjectsMultipoint.Size")));
				this.buttonTargetObjectsMultipoint.TabIndex = ((int)(resources.GetObject("buttonTargetObjectsMultipoint.TabIndex")));
				this.buttonTargetObjectsMultipoint.Text = resources.GetString("buttonTargetObjectsMultipoint.Text");
				this.buttonTargetObjectsMultipoint.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonTargetObjectsMultipoint.TextAlign")));
				this.buttonTargetObjectsMultipoint.Visible = ((bool)(resources.GetObject("buttonTargetObjectsMultipoint.Visible")));
				//
				// buttonSelectedObjectsMultipoint
				//
				this.buttonSelectedObjectsMultipoint.AccessibleDescription = ((string)(resources.GetObject("buttonSelectedObjectsMultipoint.AccessibleDescription")));
				this.buttonSelectedObjectsMultipoint.AccessibleName = ((string)(resources.GetObject("buttonSelectedObjectsMultipoint.AccessibleName")));
				this.buttonSelectedObjectsMultipoint.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSelectedObjectsMultipoint.Anchor")));
				this.buttonSelectedObjectsMultipoint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSelectedObjectsMultipoint.BackgroundImage")));
				this.buttonSelectedObjectsMultipoint.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSelectedObjectsMultipoint.Dock")));
				this.buttonSelectedObjectsMultipoint.Enabled = ((bool)(resources.GetObject("buttonSelectedObjectsMultipoint.Enabled")));
				this.buttonSelectedObjectsMultipoint.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSelectedObjectsMultipoint.FlatStyle")));
				this.buttonSelectedObjectsMultipoint.Font = ((System.Drawing.Font)(resources.GetObject("buttonSelectedObjectsMultipoint.Font")));
				this.buttonSelectedObjectsMultipoint.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectedObjectsMultipoint.Image")));
				this.buttonSelectedObjectsMultipoint.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelectedObjectsMultipoint.ImageAlign")));
				this.buttonSelectedObjectsMultipoint.ImageIndex = ((int)(resources.GetObject("buttonSelectedObjectsMultipoint.ImageIndex")));
				this.buttonSelectedObjectsMultipoint.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSelectedObjectsMultipoint.ImeMode")));
				this.buttonSelectedObjectsMultipoint.Location = ((System.Drawing.Point)(resources.GetObject("buttonSelectedObjectsMultipoint.Location")));
				this.buttonSelectedObjectsMultipoint.Name = "buttonSelectedObjectsMultipoint";
				this.buttonSelectedObjectsMultipoint.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSelectedObjectsMultipoint.RightToLeft")));
				this.buttonSelectedObjectsMultipoint.Size = ((System.Drawing.Size)(resources.GetObject("buttonSelectedObjectsMultipoint.Size")));
				this.buttonSelectedObjectsMultipoint.TabIndex = ((int)(resources.GetObject("buttonSelectedObjectsMultipoint.TabIndex")));
				this.buttonSelectedObjectsMultipoint.Text = resources.GetString("buttonSelectedObjectsMultipoint.Text");
				this.buttonSelectedObjectsMultipoint.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelectedObjectsMultipoint.TextAlign")));
				this.buttonSelectedObjectsMultipoint.Visible = ((bool)(resources.GetObject("buttonSelectedObjectsMultipoint.Visible")));
				//
				// buttonTargetObjectsRegion
				//
				this.buttonTargetObjectsRegion.AccessibleDescription = ((string)(resources.GetObject("buttonTargetObjectsRegion.AccessibleDescription")));
				this.buttonTargetObjectsRegion.AccessibleName = ((string)(resources.GetObject("buttonTargetObjectsRegion.AccessibleName")));
				this.buttonTargetObjectsRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonTargetObjectsRegion.Anchor")));
				this.buttonTargetObjectsRegion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTargetObjectsRegion.BackgroundImage")));
				this.buttonTargetObjectsRegion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonTargetObjectsRegion.Dock")));
				this.buttonTargetObjectsRegion.Enabled = ((bool)(resources.GetObject("buttonTargetObjectsRegion.Enabled")));
				this.buttonTargetObjectsRegion.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonTargetObjectsRegion.FlatStyle")));
				this.buttonTargetObjectsRegion.Font = ((System.Drawing.Font)(resources.GetObject("buttonTargetObjectsRegion.Font")));
				this.buttonTargetObjectsRegion.Image = ((System.Drawing.Image)(resources.GetObject("buttonTargetObjectsRegion.Image")));
				this.buttonTargetObjectsRegion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonTargetObjectsRegion.ImageAlign")));
				this.buttonTargetObjectsRegion.ImageIndex = ((int)(resources.GetObject("buttonTargetObjectsRegion.ImageIndex")));
				this.buttonTargetObjectsRegion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonTargetObjectsRegion.ImeMode")));
				this.buttonTargetObjectsRegion.Location = ((System.Drawing.Point)(resources.GetObject("buttonTargetObjectsRegion.Location")));
				this.buttonTargetObjectsRegion.Name = "buttonTargetObjectsRegion";
				this.buttonTargetObjectsRegion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonTargetObjectsRegion.RightToLeft")));
				this.buttonTargetObjectsRegion.Size = ((System.Drawing.Size)(resources.GetObject("buttonTargetObjectsRegion.Size")));
				this.buttonTargetObjectsRegion.TabIndex = ((int)(resources.GetObject("buttonTargetObjectsRegion.TabIndex")));
				this.buttonTargetObjectsRegion.Text = resources.GetString("buttonTargetObjectsRegion.Text");
				this.buttonTargetObjectsRegion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonTargetObjectsRegion.TextAlign")));
				this.buttonTargetObjectsRegion.Visible = ((bool)(resources.GetObject("buttonTargetObjectsRegion.Visible")));
				//
				// buttonSelectedObjectsRegion
				//
				this.buttonSelectedObjectsRegion.AccessibleDescription = ((string)(resources.GetObject("buttonSelectedObjectsRegion.AccessibleDescription")));
				this.buttonSelectedObjectsRegion.AccessibleName = ((string)(resources.GetObject("buttonSelectedObjectsRegion.AccessibleName")));
				this.buttonSelectedObjectsRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSelectedObjectsRegion.Anchor")));
				this.buttonSelectedObjectsRegion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSelectedObjectsRegion.BackgroundImage")));
				this.buttonSelectedObjectsRegion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSelectedObjectsRegion.Dock")));
				this.buttonSelectedObjectsRegion.Enabled = ((bool)(resources.GetObject("buttonSelectedObjectsRegion.Enabled")));
				this.buttonSelectedObjectsRegion.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSelectedObjectsRegion.FlatStyle")));
				this.buttonSelectedObjectsRegion.Font = ((System.Drawing.Font)(resources.GetObject("buttonSelectedObjectsRegion.Font")));
				this.buttonSelectedObjectsRegion.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectedObjectsRegion.Image")));
				this.buttonSelectedObjectsRegion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelectedObjectsRegion.ImageAlign")));
				this.buttonSelectedObjectsRegion.ImageIndex = ((int)(resources.GetObject("buttonSelectedObjectsRegion.ImageIndex")));
				this.buttonSelectedObjectsRegion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSelectedObjectsRegion.ImeMode")));
				this.buttonSelectedObjectsRegion.Location = ((System.Drawing.Point)(resources.GetObject("buttonSelectedObjectsRegion.Location")));
				this.buttonSelectedObjectsRegion.Name = "buttonSelectedObjectsRegion";
				this.buttonSelectedObjectsRegion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSelectedObjectsRegion.RightToLeft")));
				this.buttonSelectedObjectsRegion.Size = ((System.Drawing.Size)(resources.GetObject("buttonSelectedObjectsRegion.Size")));
				this.buttonSelectedObjectsRegion.TabIndex = ((int)(resources.GetObject("buttonSelectedObjectsRegion.TabIndex")));
				this.buttonSelectedObjectsRegion.Text = resources.GetString("buttonSelectedObjectsRegion.Text");
			}
		}
}
