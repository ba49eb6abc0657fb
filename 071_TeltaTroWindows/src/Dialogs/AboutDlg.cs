/*
 * Shows an about dialog. The designer code builds each control from localized resources. The
 * constructor then appends the running assembly's version to the name text, centers the form and
 * loads rich text into the extra-info box. Clicking a link in that box, or the support button,
 * hands a target to the shell to open. Accepting the dialog sets OK and disposes the form.
 */
namespace TeltaTro.Windows.Dialogs
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    using System.Reflection;
	using TeltaTro.L10N;
	using TeltaTro.Windows.Controls;

	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class AboutDlg : StandardDialog
	{
	    private TeltaTro.Windows.Controls.Button buttonAccept;
	    private TeltaTro.Windows.Controls.Button buttonTechSupport;
	    private TeltaTro.Windows.Controls.RichTextBox richCopyright;
	    private TeltaTro.Windows.Controls.RichTextBox richExtraInfo;
	    private TeltaTro.Windows.Controls.Panel panelProductImage;
	    private TeltaTro.Windows.Controls.GroupBox groupUserInfo;
	    private TeltaTro.Windows.Controls.RichTextBox richNameAndVersion;
		private TeltaTro.Windows.Controls.Label labelUserName;
		private TeltaTro.Windows.Controls.Label labelUserCompany;
		private TeltaTro.Windows.Controls.Label labelUserSerialNumber;

        private System.ComponentModel.Container components = null;

        public AboutDlg()
		{
			InitializeComponent();

          // The version comes from the executing assembly, so it reflects whichever assembly holds
          // this dialog.
          Assembly CoreEngineAssembly = Assembly.GetExecutingAssembly();
          string VersionNumber = CoreEngineAssembly.GetName().Version.ToString();

          richNameAndVersion.Text = richNameAndVersion.Text + VersionNumber;
	        // Set after InitializeComponent, so this replaces the start position read from
	        // resources.
	        StartPosition = FormStartPosition.CenterScreen;

	        richExtraInfo.LoadFile(Resources.GetFile("AboutExtraInfo"), RichTextBoxStreamType.RichText); 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutDlg));
			this.buttonAccept = new TeltaTro.Windows.Controls.Button();
			this.richExtraInfo = new TeltaTro.Windows.Controls.RichTextBox();
			this.panelProductImage = new TeltaTro.Windows.Controls.Panel();
			this.buttonTechSupport = new TeltaTro.Windows.Controls.Button();
			this.richCopyright = new TeltaTro.Windows.Controls.RichTextBox();
			this.groupUserInfo = new TeltaTro.Windows.Controls.GroupBox();
			this.labelUserSerialNumber = new TeltaTro.Windows.Controls.Label();
			this.labelUserCompany = new TeltaTro.Windows.Controls.Label();
			this.labelUserName = new TeltaTro.Windows.Controls.Label();
            this.richNameAndVersion = new TeltaTro.Windows.Controls.RichTextBox();
            this.groupUserInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAccept
            // 
            this.buttonAccept.AccessibleDescription = ((string)(resources.GetObject("buttonAccept.AccessibleDescription")));
            this.buttonAccept.AccessibleName = ((string)(resources.GetObject("buttonAccept.AccessibleName")));
            this.buttonAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAccept.Anchor")));
            this.buttonAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAccept.BackgroundImage")));
            this.buttonAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAccept.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAccept.Dock")));
            this.buttonAccept.Enabled = ((bool)(resources.GetObject("buttonAccept.Enabled")));
            this.buttonAccept.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAccept.FlatStyle")));
            this.buttonAccept.Font = ((System.Drawing.Font)(resources.GetObject("buttonAccept.Font")));
            this.buttonAccept.Image = ((System.Drawing.Image)(resources.GetObject("buttonAccept.Image")));
            this.buttonAccept.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.ImageAlign")));
            this.buttonAccept.ImageIndex = ((int)(resources.GetObject("buttonAccept.ImageIndex")));
            this.buttonAccept.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAccept.ImeMode")));
            this.buttonAccept.Location = ((System.Drawing.Point)(resources.GetObject("buttonAccept.Location")));
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAccept.RightToLeft")));
            this.buttonAccept.Size = ((System.Drawing.Size)(resources.GetObject("buttonAccept.Size")));
            this.buttonAccept.TabIndex = ((int)(resources.GetObject("buttonAccept.TabIndex")));
            this.buttonAccept.Text = resources.GetString("buttonAccept.Text");
            this.buttonAccept.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.TextAlign")));
            this.buttonAccept.Visible = ((bool)(resources.GetObject("buttonAccept.Visible")));
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // richExtraInfo
            // 
            this.richExtraInfo.AccessibleDescription = ((string)(resources.GetObject("richExtraInfo.AccessibleDescription")));
            this.richExtraInfo.AccessibleName = ((string)(resources.GetObject("richExtraInfo.AccessibleName")));
            this.richExtraInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("richExtraInfo.Anchor")));
            this.richExtraInfo.AutoSize = ((bool)(resources.GetObject("richExtraInfo.AutoSize")));
            this.richExtraInfo.BackColor = System.Drawing.SystemColors.Control;
            this.richExtraInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("richExtraInfo.BackgroundImage")));
            this.richExtraInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richExtraInfo.BulletIndent = ((int)(resources.GetObject("richExtraInfo.BulletIndent")));
            this.richExtraInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.richExtraInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("richExtraInfo.Dock")));
            this.richExtraInfo.Enabled = ((bool)(resources.GetObject("richExtraInfo.Enabled")));
            this.richExtraInfo.Font = ((System.Drawing.Font)(resources.GetObject("richExtraInfo.Font")));
            this.richExtraInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.richExtraInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("richExtraInfo.ImeMode")));
            this.richExtraInfo.Location = ((System.Drawing.Point)(resources.GetObject("richExtraInfo.Location")));
            this.richExtraInfo.MaxLength = ((int)(resources.GetObject("richExtraInfo.MaxLength")));
            this.richExtraInfo.Multiline = ((bool)(resources.GetObject("richExtraInfo.Multiline")));
            this.richExtraInfo.Name = "richExtraInfo";
            this.richExtraInfo.ReadOnly = true;
            this.richExtraInfo.RightMargin = ((int)(resources.GetObject("richExtraInfo.RightMargin")));
            this.richExtraInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("richExtraInfo.RightToLeft")));
            this.richExtraInfo.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("richExtraInfo.ScrollBars")));
            this.richExtraInfo.Size = ((System.Drawing.Size)(resources.GetObject("richExtraInfo.Size")));
            this.richExtraInfo.TabIndex = ((int)(resources.GetObject("richExtraInfo.TabIndex")));
            this.richExtraInfo.TabStop = false;
            this.richExtraInfo.Text = resources.GetString("richExtraInfo.Text");
            this.richExtraInfo.Visible = ((bool)(resources.GetObject("richExtraInfo.Visible")));
            this.richExtraInfo.WordWrap = ((bool)(resources.GetObject("richExtraInfo.WordWrap")));
            this.richExtraInfo.ZoomFactor = ((float)(resources.GetObject("richExtraInfo.ZoomFactor")));
            this.richExtraInfo.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richExtraInfo_LinkClicked);
            // 
            // panelProductImage
            // 
            this.panelProductImage.AccessibleDescription = ((string)(resources.GetObject("panelProductImage.AccessibleDescription")));
            this.panelProductImage.AccessibleName = ((string)(resources.GetObject("panelProductImage.AccessibleName")));
            this.panelProductImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelProductImage.Anchor")));
            this.panelProductImage.AutoScroll = ((bool)(resources.GetObject("panelProductImage.AutoScroll")));
            this.panelProductImage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelProductImage.AutoScrollMargin")));
            this.panelProductImage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelProductImage.AutoScrollMinSize")));
            this.panelProductImage.BackColor = System.Drawing.Color.Transparent;
            this.panelProductImage.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("panelProductImage.BackgroundImage")));
            this.panelProductImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelProductImage.Dock")));
            this.panelProductImage.Enabled = ((bool)(resources.GetObject("panelProductImage.Enabled")));
            this.panelProductImage.Font = ((System.Drawing.Font)(resources.GetObject("panelProductImage.Font")));
            this.panelProductImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelProductImage.ImeMode")));
            this.panelProductImage.Location = ((System.Drawing.Point)(resources.GetObject("panelProductImage.Location")));
            this.panelProductImage.Name = "panelProductImage";
            this.panelProductImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelProductImage.RightToLeft")));
            this.panelProductImage.Size = ((System.Drawing.Size)(resources.GetObject("panelProductImage.Size")));
            this.panelProductImage.TabIndex = ((int)(resources.GetObject("panelProductImage.TabIndex")));
            this.panelProductImage.Text = resources.GetString("panelProductImage.Text");
            this.panelProductImage.Visible = ((bool)(resources.GetObject("panelProductImage.Visible")));
            // 
            // buttonTechSupport
            // 
            this.buttonTechSupport.AccessibleDescription = ((string)(resources.GetObject("buttonTechSupport.AccessibleDescription")));
            this.buttonTechSupport.AccessibleName = ((string)(resources.GetObject("buttonTechSupport.AccessibleName")));
            this.buttonTechSupport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonTechSupport.Anchor")));
            this.buttonTechSupport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTechSupport.BackgroundImage")));
            this.buttonTechSupport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonTechSupport.Dock")));
            this.buttonTechSupport.Enabled = ((bool)(resources.GetObject("buttonTechSupport.Enabled")));
            this.buttonTechSupport.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonTechSupport.FlatStyle")));
            this.buttonTechSupport.Font = ((System.Drawing.Font)(resources.GetObject("buttonTechSupport.Font")));
            this.buttonTechSupport.Image = ((System.Drawing.Image)(resources.GetObject("buttonTechSupport.Image")));
            this.buttonTechSupport.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonTechSupport.ImageAlign")));
            this.buttonTechSupport.ImageIndex = ((int)(resources.GetObject("buttonTechSupport.ImageIndex")));
            this.buttonTechSupport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonTechSupport.ImeMode")));
            this.buttonTechSupport.Location = ((System.Drawing.Point)(resources.GetObject("buttonTechSupport.Location")));
            this.buttonTechSupport.Name = "buttonTechSupport";
            this.buttonTechSupport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonTechSupport.RightToLeft")));
            this.buttonTechSupport.Size = ((System.Drawing.Size)(resources.GetObject("buttonTechSupport.Size")));
            this.buttonTechSupport.TabIndex = ((int)(resources.GetObject("buttonTechSupport.TabIndex")));
            this.buttonTechSupport.Text = resources.GetString("buttonTechSupport.Text");
            this.buttonTechSupport.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonTechSupport.TextAlign")));
            this.buttonTechSupport.Visible = ((bool)(resources.GetObject("buttonTechSupport.Visible")));
            this.buttonTechSupport.Click += new System.EventHandler(this.buttonTechSupport_Click);
            // 
            // richCopyright
            // 
            this.richCopyright.AccessibleDescription = ((string)(resources.GetObject("richCopyright.AccessibleDescription")));
            this.richCopyright.AccessibleName = ((string)(resources.GetObject("richCopyright.AccessibleName")));
            this.richCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("richCopyright.Anchor")));
            this.richCopyright.AutoSize = ((bool)(resources.GetObject("richCopyright.AutoSize")));
            this.richCopyright.BackColor = System.Drawing.SystemColors.Control;
            this.richCopyright.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("richCopyright.BackgroundImage")));
            this.richCopyright.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richCopyright.BulletIndent = ((int)(resources.GetObject("richCopyright.BulletIndent")));
            this.richCopyright.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("richCopyright.Dock")));
            this.richCopyright.Enabled = ((bool)(resources.GetObject("richCopyright.Enabled")));
            this.richCopyright.Font = ((System.Drawing.Font)(resources.GetObject("richCopyright.Font")));
            this.richCopyright.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("richCopyright.ImeMode")));
            this.richCopyright.Location = ((System.Drawing.Point)(resources.GetObject("richCopyright.Location")));
            this.richCopyright.MaxLength = ((int)(resources.GetObject("richCopyright.MaxLength")));
            this.richCopyright.Multiline = ((bool)(resources.GetObject("richCopyright.Multiline")));
            this.richCopyright.Name = "richCopyright";
            this.richCopyright.RightMargin = ((int)(resources.GetObject("richCopyright.RightMargin")));
            this.richCopyright.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("richCopyright.RightToLeft")));
            this.richCopyright.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("richCopyright.ScrollBars")));
            this.richCopyright.Size = ((System.Drawing.Size)(resources.GetObject("richCopyright.Size")));
            this.richCopyright.TabIndex = ((int)(resources.GetObject("richCopyright.TabIndex")));
            this.richCopyright.TabStop = false;
            this.richCopyright.Text = resources.GetString("richCopyright.Text");
            this.richCopyright.Visible = ((bool)(resources.GetObject("richCopyright.Visible")));
            this.richCopyright.WordWrap = ((bool)(resources.GetObject("richCopyright.WordWrap")));
            this.richCopyright.ZoomFactor = ((float)(resources.GetObject("richCopyright.ZoomFactor")));
            // 
            // groupUserInfo
            // 
            this.groupUserInfo.AccessibleDescription = ((string)(resources.GetObject("groupUserInfo.AccessibleDescription")));
            this.groupUserInfo.AccessibleName = ((string)(resources.GetObject("groupUserInfo.AccessibleName")));
            this.groupUserInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupUserInfo.Anchor")));
            this.groupUserInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupUserInfo.BackgroundImage")));
            this.groupUserInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.labelUserSerialNumber,
                                                                                        this.labelUserCompany,
                                                                                        this.labelUserName});
            this.groupUserInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupUserInfo.Dock")));
            this.groupUserInfo.Enabled = ((bool)(resources.GetObject("groupUserInfo.Enabled")));
            this.groupUserInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupUserInfo.Font = ((System.Drawing.Font)(resources.GetObject("groupUserInfo.Font")));
            this.groupUserInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupUserInfo.ImeMode")));
            this.groupUserInfo.Location = ((System.Drawing.Point)(resources.GetObject("groupUserInfo.Location")));
            this.groupUserInfo.Name = "groupUserInfo";
            this.groupUserInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupUserInfo.RightToLeft")));
            this.groupUserInfo.Size = ((System.Drawing.Size)(resources.GetObject("groupUserInfo.Size")));
            this.groupUserInfo.TabIndex = ((int)(resources.GetObject("groupUserInfo.TabIndex")));
            this.groupUserInfo.TabStop = false;
            this.groupUserInfo.Text = resources.GetString("groupUserInfo.Text");
            this.groupUserInfo.Visible = ((bool)(resources.GetObject("groupUserInfo.Visible")));
            // 
            // labelUserSerialNumber
            // 
            this.labelUserSerialNumber.AccessibleDescription = ((string)(resources.GetObject("labelUserSerialNumber.AccessibleDescription")));
            this.labelUserSerialNumber.AccessibleName = ((string)(resources.GetObject("labelUserSerialNumber.AccessibleName")));
            this.labelUserSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUserSerialNumber.Anchor")));
            this.labelUserSerialNumber.AutoSize = ((bool)(resources.GetObject("labelUserSerialNumber.AutoSize")));
            this.labelUserSerialNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUserSerialNumber.Dock")));
            this.labelUserSerialNumber.Enabled = ((bool)(resources.GetObject("labelUserSerialNumber.Enabled")));
            this.labelUserSerialNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelUserSerialNumber.Font = ((System.Drawing.Font)(resources.GetObject("labelUserSerialNumber.Font")));
            this.labelUserSerialNumber.Image = ((System.Drawing.Image)(resources.GetObject("labelUserSerialNumber.Image")));
            this.labelUserSerialNumber.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUserSerialNumber.ImageAlign")));
            this.labelUserSerialNumber.ImageIndex = ((int)(resources.GetObject("labelUserSerialNumber.ImageIndex")));
            this.labelUserSerialNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUserSerialNumber.ImeMode")));
            this.labelUserSerialNumber.Location = ((System.Drawing.Point)(resources.GetObject("labelUserSerialNumber.Location")));
            this.labelUserSerialNumber.Name = "labelUserSerialNumber";
            this.labelUserSerialNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUserSerialNumber.RightToLeft")));
            this.labelUserSerialNumber.Size = ((System.Drawing.Size)(resources.GetObject("labelUserSerialNumber.Size")));
            this.labelUserSerialNumber.TabIndex = ((int)(resources.GetObject("labelUserSerialNumber.TabIndex")));
            this.labelUserSerialNumber.Text = resources.GetString("labelUserSerialNumber.Text");
            this.labelUserSerialNumber.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUserSerialNumber.TextAlign")));
            this.labelUserSerialNumber.Visible = ((bool)(resources.GetObject("labelUserSerialNumber.Visible")));
            // 
            // labelUserCompany
            // 
            this.labelUserCompany.AccessibleDescription = ((string)(resources.GetObject("labelUserCompany.AccessibleDescription")));
            this.labelUserCompany.AccessibleName = ((string)(resources.GetObject("labelUserCompany.AccessibleName")));
            this.labelUserCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUserCompany.Anchor")));
            this.labelUserCompany.AutoSize = ((bool)(resources.GetObject("labelUserCompany.AutoSize")));
            this.labelUserCompany.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUserCompany.Dock")));
            this.labelUserCompany.Enabled = ((bool)(resources.GetObject("labelUserCompany.Enabled")));
            this.labelUserCompany.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelUserCompany.Font = ((System.Drawing.Font)(resources.GetObject("labelUserCompany.Font")));
            this.labelUserCompany.Image = ((System.Drawing.Image)(resources.GetObject("labelUserCompany.Image")));
            this.labelUserCompany.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUserCompany.ImageAlign")));
            this.labelUserCompany.ImageIndex = ((int)(resources.GetObject("labelUserCompany.ImageIndex")));
            this.labelUserCompany.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUserCompany.ImeMode")));
            this.labelUserCompany.Location = ((System.Drawing.Point)(resources.GetObject("labelUserCompany.Location")));
            this.labelUserCompany.Name = "labelUserCompany";
            this.labelUserCompany.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUserCompany.RightToLeft")));
            this.labelUserCompany.Size = ((System.Drawing.Size)(resources.GetObject("labelUserCompany.Size")));
            this.labelUserCompany.TabIndex = ((int)(resources.GetObject("labelUserCompany.TabIndex")));
            this.labelUserCompany.Text = resources.GetString("labelUserCompany.Text");
            this.labelUserCompany.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUserCompany.TextAlign")));
            this.labelUserCompany.Visible = ((bool)(resources.GetObject("labelUserCompany.Visible")));
            // 
            // labelUserName
            // 
            this.labelUserName.AccessibleDescription = ((string)(resources.GetObject("labelUserName.AccessibleDescription")));
            this.labelUserName.AccessibleName = ((string)(resources.GetObject("labelUserName.AccessibleName")));
            this.labelUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUserName.Anchor")));
            this.labelUserName.AutoSize = ((bool)(resources.GetObject("labelUserName.AutoSize")));
            this.labelUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUserName.Dock")));
            this.labelUserName.Enabled = ((bool)(resources.GetObject("labelUserName.Enabled")));
            this.labelUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelUserName.Font = ((System.Drawing.Font)(resources.GetObject("labelUserName.Font")));
            this.labelUserName.Image = ((System.Drawing.Image)(resources.GetObject("labelUserName.Image")));
            this.labelUserName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUserName.ImageAlign")));
            this.labelUserName.ImageIndex = ((int)(resources.GetObject("labelUserName.ImageIndex")));
            this.labelUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUserName.ImeMode")));
            this.labelUserName.Location = ((System.Drawing.Point)(resources.GetObject("labelUserName.Location")));
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUserName.RightToLeft")));
            this.labelUserName.Size = ((System.Drawing.Size)(resources.GetObject("labelUserName.Size")));
            this.labelUserName.TabIndex = ((int)(resources.GetObject("labelUserName.TabIndex")));
            this.labelUserName.Text = resources.GetString("labelUserName.Text");
            this.labelUserName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUserName.TextAlign")));
            this.labelUserName.Visible = ((bool)(resources.GetObject("labelUserName.Visible")));
            // 
            // richNameAndVersion
            // 
            this.richNameAndVersion.AccessibleDescription = ((string)(resources.GetObject("richNameAndVersion.AccessibleDescription")));
            this.richNameAndVersion.AccessibleName = ((string)(resources.GetObject("richNameAndVersion.AccessibleName")));
            this.richNameAndVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("richNameAndVersion.Anchor")));
            this.richNameAndVersion.AutoSize = ((bool)(resources.GetObject("richNameAndVersion.AutoSize")));
            this.richNameAndVersion.BackColor = System.Drawing.SystemColors.Control;
            this.richNameAndVersion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("richNameAndVersion.BackgroundImage")));
            this.richNameAndVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richNameAndVersion.BulletIndent = ((int)(resources.GetObject("richNameAndVersion.BulletIndent")));
            this.richNameAndVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("richNameAndVersion.Dock")));
            this.richNameAndVersion.Enabled = ((bool)(resources.GetObject("richNameAndVersion.Enabled")));
            this.richNameAndVersion.Font = ((System.Drawing.Font)(resources.GetObject("richNameAndVersion.Font")));
            this.richNameAndVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("richNameAndVersion.ImeMode")));
            this.richNameAndVersion.Location = ((System.Drawing.Point)(resources.GetObject("richNameAndVersion.Location")));
            this.richNameAndVersion.MaxLength = ((int)(resources.GetObject("richNameAndVersion.MaxLength")));
            this.richNameAndVersion.Multiline = ((bool)(resources.GetObject("richNameAndVersion.Multiline")));
            this.richNameAndVersion.Name = "richNameAndVersion";
            this.richNameAndVersion.RightMargin = ((int)(resources.GetObject("richNameAndVersion.RightMargin")));
            this.richNameAndVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("richNameAndVersion.RightToLeft")));
            this.richNameAndVersion.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("richNameAndVersion.ScrollBars")));
            this.richNameAndVersion.Size = ((System.Drawing.Size)(resources.GetObject("richNameAndVersion.Size")));
            this.richNameAndVersion.TabIndex = ((int)(resources.GetObject("richNameAndVersion.TabIndex")));
            this.richNameAndVersion.TabStop = false;
            this.richNameAndVersion.Text = resources.GetString("richNameAndVersion.Text");
            this.richNameAndVersion.Visible = ((bool)(resources.GetObject("richNameAndVersion.Visible")));
            this.richNameAndVersion.WordWrap = ((bool)(resources.GetObject("richNameAndVersion.WordWrap")));
            this.richNameAndVersion.ZoomFactor = ((float)(resources.GetObject("richNameAndVersion.ZoomFactor")));
            // 
            // AboutDlg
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
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.richNameAndVersion,
                                                                          this.groupUserInfo,
                                                                          this.richCopyright,
                                                                          this.panelProductImage,
                                                                          this.richExtraInfo,
                                                                          this.buttonAccept,
                                                                          this.buttonTechSupport});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "AboutDlg";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.groupUserInfo.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	    private void buttonAccept_Click(object sender, System.EventArgs e)
	    {
            DialogResult = DialogResult.OK;
            Dispose();	        
	    }

	    private void richExtraInfo_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
	    {
	        // The clicked link text is passed straight to the shell, which opens it with its
	        // default handler.
	        System.Diagnostics.Process.Start(e.LinkText);
	    }

	    private void buttonTechSupport_Click(object sender, System.EventArgs e)
	    {
            System.Diagnostics.Process.Start("http://www.vendor.example/support");
	    }
	}
}
