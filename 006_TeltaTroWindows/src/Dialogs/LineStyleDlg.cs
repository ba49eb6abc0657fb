/*
 * Hosts a line-style editing control and a preview sample, keeping the dialog's _lineStyle field
 * in step with the control. The LineStyle setter pushes a style into the control, and Load pushes
 * it again after the control's Setup, using a stock black line style when none was assigned. Each
 * LineStyleChanged event copies the control's style back into the field and redraws the preview,
 * but only once the form is visible. The preview is also redrawn after it finishes resizing, and
 * the Accept and Cancel buttons set DialogResult to OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Styles;
using static TeltaTro.Styles.StyleAttributes;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Displays a line style and allows it to be configured.
	/// </summary>
	public class LineStyleDlg : StandardDialog
	{
		private TeltaTro.Windows.Controls.Button buttonAccept;
		private TeltaTro.Windows.Controls.Button buttonCancel;
		private TeltaTro.Windows.Controls.GroupBox groupBoxSample;
		private TeltaTro.Windows.Controls.LineStyleControl lineStyleControl;
		private TeltaTro.Windows.Controls.StyleSample styleSample;
		private TeltaTro.Windows.Controls.CheckBox checkBoxInterleaved;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Written by the setter, by Load and by every LineStyleChanged event, so after editing it
		/// holds the control's latest style, which the getter returns.
		/// </summary>
		private BaseLineStyle _lineStyle;
		/// <summary>
		/// Gets or sets the line style to be displayed and configured.
		/// </summary>
		/// <value>The line style to be displayed and configured.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BaseLineStyle LineStyle
		{
			get{return _lineStyle;}
			set
			{
				_lineStyle = value;
				// A style set before the dialog is shown reaches the control here and again in
				// Load, after Setup has run.
				this.lineStyleControl.LineStyle = _lineStyle;
			}
		}

		/// <summary>
		/// Gets or sets whether the interleaved checkbox is shown.
		/// </summary>
		public bool ShowInterleaved
		{
			get{return this.lineStyleControl.ShowInterleaved;}
			set{this.lineStyleControl.ShowInterleaved = value;}
		}

		/// <summary>
		/// Gets or sets the attributes that mix when editing multiple line styles.
		/// </summary>
		/// <value>The attributes that mix when editing multiple line styles.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LineAttributes MixedAttributes
		{
			get{return this.lineStyleControl.MixedAttributes;}
			set{this.lineStyleControl.MixedAttributes = value;}
		}

		/// <summary>
		/// The default constructor.
		/// </summary>
		public LineStyleDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();	  
			
		    this.AutoScaleMode = AutoScaleMode.Font;
			// Uses the size left by InitializeComponent, replacing the resource MinimumSize, so
			// the sizable dialog cannot be shrunk below its designed layout.
			var size = this.Size;
			 this.MinimumSize = new Size(size.Width, size.Height);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LineStyleDlg));
			this.buttonAccept = new TeltaTro.Windows.Controls.Button();
			this.buttonCancel = new TeltaTro.Windows.Controls.Button();
			this.groupBoxSample = new TeltaTro.Windows.Controls.GroupBox();
			this.styleSample = new TeltaTro.Windows.Controls.StyleSample();
			this.lineStyleControl = new TeltaTro.Windows.Controls.LineStyleControl();
			this.checkBoxInterleaved = new TeltaTro.Windows.Controls.CheckBox();
			this.groupBoxSample.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAccept
			// 
			((System.Windows.Forms.Control)(this.buttonAccept)).AccessibleDescription = ((string)(resources.GetObject("buttonAccept.AccessibleDescription")));
			((System.Windows.Forms.Control)(this.buttonAccept)).AccessibleName = ((string)(resources.GetObject("buttonAccept.AccessibleName")));
			((System.Windows.Forms.Control)(this.buttonAccept)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAccept.Anchor")));
			((System.Windows.Forms.Control)(this.buttonAccept)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAccept.BackgroundImage")));
			((System.Windows.Forms.Control)(this.buttonAccept)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAccept.Dock")));
			((System.Windows.Forms.Control)(this.buttonAccept)).Enabled = ((bool)(resources.GetObject("buttonAccept.Enabled")));
			((System.Windows.Forms.ButtonBase)(this.buttonAccept)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAccept.FlatStyle")));
			((System.Windows.Forms.Control)(this.buttonAccept)).Font = ((System.Drawing.Font)(resources.GetObject("buttonAccept.Font")));
			((System.Windows.Forms.ButtonBase)(this.buttonAccept)).Image = ((System.Drawing.Image)(resources.GetObject("buttonAccept.Image")));
			((System.Windows.Forms.ButtonBase)(this.buttonAccept)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.ImageAlign")));
			((System.Windows.Forms.ButtonBase)(this.buttonAccept)).ImageIndex = ((int)(resources.GetObject("buttonAccept.ImageIndex")));
			((System.Windows.Forms.ButtonBase)(this.buttonAccept)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAccept.ImeMode")));
			((System.Windows.Forms.Control)(this.buttonAccept)).Location = ((System.Drawing.Point)(resources.GetObject("buttonAccept.Location")));
			((System.Windows.Forms.Control)(this.buttonAccept)).Name = "buttonAccept";
			((System.Windows.Forms.Control)(this.buttonAccept)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAccept.RightToLeft")));
			((System.Windows.Forms.Control)(this.buttonAccept)).Size = ((System.Drawing.Size)(resources.GetObject("buttonAccept.Size")));
			((System.Windows.Forms.Control)(this.buttonAccept)).TabIndex = ((int)(resources.GetObject("buttonAccept.TabIndex")));
			((System.Windows.Forms.Control)(this.buttonAccept)).Text = resources.GetString("buttonAccept.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonAccept)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.TextAlign")));
			((System.Windows.Forms.Control)(this.buttonAccept)).Visible = ((bool)(resources.GetObject("buttonAccept.Visible")));
			((System.Windows.Forms.Control)(this.buttonAccept)).Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// buttonCancel
			// 
			((System.Windows.Forms.Control)(this.buttonCancel)).AccessibleDescription = ((string)(resources.GetObject("buttonCancel.AccessibleDescription")));
			((System.Windows.Forms.Control)(this.buttonCancel)).AccessibleName = ((string)(resources.GetObject("buttonCancel.AccessibleName")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			((System.Windows.Forms.Control)(this.buttonCancel)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			((System.Windows.Forms.Button)(this.buttonCancel)).DialogResult = System.Windows.Forms.DialogResult.Cancel;
			((System.Windows.Forms.Control)(this.buttonCancel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Name = "buttonCancel";
			((System.Windows.Forms.Control)(this.buttonCancel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			((System.Windows.Forms.Control)(this.buttonCancel)).TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Text = resources.GetString("buttonCancel.Text");
			((System.Windows.Forms.ButtonBase)(this.buttonCancel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			((System.Windows.Forms.Control)(this.buttonCancel)).Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// groupBoxSample
			// 
			((System.Windows.Forms.Control)(this.groupBoxSample)).AccessibleDescription = ((string)(resources.GetObject("groupBoxSample.AccessibleDescription")));
			((System.Windows.Forms.Control)(this.groupBoxSample)).AccessibleName = ((string)(resources.GetObject("groupBoxSample.AccessibleName")));
			((System.Windows.Forms.Control)(this.groupBoxSample)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxSample.Anchor")));
			((System.Windows.Forms.Control)(this.groupBoxSample)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxSample.BackgroundImage")));
			((System.Windows.Forms.Control)(this.groupBoxSample)).Controls.Add(this.styleSample);
			((System.Windows.Forms.Control)(this.groupBoxSample)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxSample.Dock")));
			((System.Windows.Forms.Control)(this.groupBoxSample)).Enabled = ((bool)(resources.GetObject("groupBoxSample.Enabled")));
			((System.Windows.Forms.GroupBox)(this.groupBoxSample)).FlatStyle = System.Windows.Forms.FlatStyle.System;
			((System.Windows.Forms.Control)(this.groupBoxSample)).Font = ((System.Drawing.Font)(resources.GetObject("groupBoxSample.Font")));
			((System.Windows.Forms.Control)(this.groupBoxSample)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxSample.ImeMode")));
			((System.Windows.Forms.Control)(this.groupBoxSample)).Location = ((System.Drawing.Point)(resources.GetObject("groupBoxSample.Location")));
			((System.Windows.Forms.Control)(this.groupBoxSample)).Name = "groupBoxSample";
			((System.Windows.Forms.Control)(this.groupBoxSample)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxSample.RightToLeft")));
			((System.Windows.Forms.Control)(this.groupBoxSample)).Size = ((System.Drawing.Size)(resources.GetObject("groupBoxSample.Size")));
			((System.Windows.Forms.Control)(this.groupBoxSample)).TabIndex = ((int)(resources.GetObject("groupBoxSample.TabIndex")));
			((System.Windows.Forms.GroupBox)(this.groupBoxSample)).TabStop = false;
			((System.Windows.Forms.Control)(this.groupBoxSample)).Text = resources.GetString("groupBoxSample.Text");
			((System.Windows.Forms.Control)(this.groupBoxSample)).Visible = ((bool)(resources.GetObject("groupBoxSample.Visible")));
			// 
			// styleSample
			// 
			((System.Windows.Forms.Control)(this.styleSample)).AccessibleDescription = ((string)(resources.GetObject("styleSample.AccessibleDescription")));
			((System.Windows.Forms.Control)(this.styleSample)).AccessibleName = ((string)(resources.GetObject("styleSample.AccessibleName")));
			((System.Windows.Forms.Control)(this.styleSample)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSample.Anchor")));
			((System.Windows.Forms.Control)(this.styleSample)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSample.BackgroundImage")));
			((System.Windows.Forms.Control)(this.styleSample)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSample.Dock")));
			((System.Windows.Forms.Control)(this.styleSample)).Enabled = ((bool)(resources.GetObject("styleSample.Enabled")));
			((System.Windows.Forms.Control)(this.styleSample)).Font = ((System.Drawing.Font)(resources.GetObject("styleSample.Font")));
			((System.Windows.Forms.Control)(this.styleSample)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSample.ImeMode")));
			((System.Windows.Forms.Control)(this.styleSample)).Location = ((System.Drawing.Point)(resources.GetObject("styleSample.Location")));
			((System.Windows.Forms.Control)(this.styleSample)).Name = "styleSample";
			((System.Windows.Forms.Control)(this.styleSample)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSample.RightToLeft")));
			((System.Windows.Forms.Control)(this.styleSample)).Size = ((System.Drawing.Size)(resources.GetObject("styleSample.Size")));
			((System.Windows.Forms.Control)(this.styleSample)).TabIndex = ((int)(resources.GetObject("styleSample.TabIndex")));
			((System.Windows.Forms.Control)(this.styleSample)).Text = resources.GetString("styleSample.Text");
			((System.Windows.Forms.Control)(this.styleSample)).Visible = ((bool)(resources.GetObject("styleSample.Visible")));
			this.styleSample.SizeChangedComplete += new System.EventHandler(this.styleSample_SizeChangedComplete);
			// 
			// lineStyleControl
			// 
			((System.Windows.Forms.Control)(this.lineStyleControl)).AccessibleDescription = ((string)(resources.GetObject("lineStyleControl.AccessibleDescription")));
			((System.Windows.Forms.Control)(this.lineStyleControl)).AccessibleName = ((string)(resources.GetObject("lineStyleControl.AccessibleName")));
			((System.Windows.Forms.Control)(this.lineStyleControl)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lineStyleControl.Anchor")));
			((System.Windows.Forms.ScrollableControl)(this.lineStyleControl)).AutoScroll = ((bool)(resources.GetObject("lineStyleControl.AutoScroll")));
			((System.Windows.Forms.ScrollableControl)(this.lineStyleControl)).AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("lineStyleControl.AutoScrollMargin")));
			((System.Windows.Forms.ScrollableControl)(this.lineStyleControl)).AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("lineStyleControl.AutoScrollMinSize")));
			((System.Windows.Forms.Control)(this.lineStyleControl)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lineStyleControl.BackgroundImage")));
			((System.Windows.Forms.Control)(this.lineStyleControl)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lineStyleControl.Dock")));
			((System.Windows.Forms.Control)(this.lineStyleControl)).Enabled = ((bool)(resources.GetObject("lineStyleControl.Enabled")));
			((System.Windows.Forms.Control)(this.lineStyleControl)).Font = ((System.Drawing.Font)(resources.GetObject("lineStyleControl.Font")));
			((System.Windows.Forms.Control)(this.lineStyleControl)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lineStyleControl.ImeMode")));
			this.lineStyleControl.InterleavedCheckBox = this.checkBoxInterleaved;
			((System.Windows.Forms.Control)(this.lineStyleControl)).Location = ((System.Drawing.Point)(resources.GetObject("lineStyleControl.Location")));
			((System.Windows.Forms.Control)(this.lineStyleControl)).Name = "lineStyleControl";
			((System.Windows.Forms.Control)(this.lineStyleControl)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lineStyleControl.RightToLeft")));
			this.lineStyleControl.ShowInterleaved = true;
			((System.Windows.Forms.Control)(this.lineStyleControl)).Size = ((System.Drawing.Size)(resources.GetObject("lineStyleControl.Size")));
			((System.Windows.Forms.Control)(this.lineStyleControl)).TabIndex = ((int)(resources.GetObject("lineStyleControl.TabIndex")));
			((System.Windows.Forms.Control)(this.lineStyleControl)).Visible = ((bool)(resources.GetObject("lineStyleControl.Visible")));
			this.lineStyleControl.LineStyleChanged += new System.EventHandler(this.lineStyleControl_LineStyleChanged);
			// 
			// checkBoxInterleaved
			// 
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).AccessibleDescription = ((string)(resources.GetObject("checkBoxInterleaved.AccessibleDescription")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).AccessibleName = ((string)(resources.GetObject("checkBoxInterleaved.AccessibleName")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxInterleaved.Anchor")));
			((System.Windows.Forms.CheckBox)(this.checkBoxInterleaved)).Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxInterleaved.Appearance")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxInterleaved.BackgroundImage")));
			((System.Windows.Forms.CheckBox)(this.checkBoxInterleaved)).CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInterleaved.CheckAlign")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxInterleaved.Dock")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).Enabled = ((bool)(resources.GetObject("checkBoxInterleaved.Enabled")));
			((System.Windows.Forms.ButtonBase)(this.checkBoxInterleaved)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxInterleaved.FlatStyle")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).Font = ((System.Drawing.Font)(resources.GetObject("checkBoxInterleaved.Font")));
			((System.Windows.Forms.ButtonBase)(this.checkBoxInterleaved)).Image = ((System.Drawing.Image)(resources.GetObject("checkBoxInterleaved.Image")));
			((System.Windows.Forms.ButtonBase)(this.checkBoxInterleaved)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInterleaved.ImageAlign")));
			((System.Windows.Forms.ButtonBase)(this.checkBoxInterleaved)).ImageIndex = ((int)(resources.GetObject("checkBoxInterleaved.ImageIndex")));
			((System.Windows.Forms.ButtonBase)(this.checkBoxInterleaved)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxInterleaved.ImeMode")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).Location = ((System.Drawing.Point)(resources.GetObject("checkBoxInterleaved.Location")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).Name = "checkBoxInterleaved";
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxInterleaved.RightToLeft")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).Size = ((System.Drawing.Size)(resources.GetObject("checkBoxInterleaved.Size")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).TabIndex = ((int)(resources.GetObject("checkBoxInterleaved.TabIndex")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).Text = resources.GetString("checkBoxInterleaved.Text");
			((System.Windows.Forms.ButtonBase)(this.checkBoxInterleaved)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInterleaved.TextAlign")));
			((System.Windows.Forms.Control)(this.checkBoxInterleaved)).Visible = ((bool)(resources.GetObject("checkBoxInterleaved.Visible")));
			// 
			// LineStyleDlg
			// 
			this.AcceptButton = this.buttonAccept;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.checkBoxInterleaved);
			this.Controls.Add(this.lineStyleControl);
			this.Controls.Add(this.groupBoxSample);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAccept);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "LineStyleDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Sizable = true;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.LineStyleDlg_Load);
			this.Activated += new System.EventHandler(this.LineStyleDlg_Activated);
			this.groupBoxSample.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region event handlers

		private void buttonAccept_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void LineStyleDlg_Load(object sender, System.EventArgs e)
		{
			// Setup runs before any style is assigned to the control.
			this.lineStyleControl.Setup();				

			if(this._lineStyle == null)
				this._lineStyle = TeltaTro.Styles.StockStyles.BlackLineStyle();
			this.lineStyleControl.LineStyle = this._lineStyle;
		}

		private void lineStyleControl_LineStyleChanged(object sender, System.EventArgs e)
		{
			this._lineStyle = this.lineStyleControl.LineStyle;

			// Changes raised before the form is visible update the field but skip the preview.
			if(this.Visible)
				this.styleSample.ApplyLineStyle(this._lineStyle);
		}

		private void LineStyleDlg_Activated(object sender, System.EventArgs e)
		{
			// Assigns the control's current style back to itself, re-running its setter each time
			// the form is activated.
			this.lineStyleControl.LineStyle = this.lineStyleControl.LineStyle;
		}

		private void styleSample_SizeChangedComplete(object sender, System.EventArgs e)
		{
			// Skips the redraw while hidden or when the control has no style yet.
			if(this.Visible && this.lineStyleControl.LineStyle != null)
				this.styleSample.ApplyLineStyle(this.lineStyleControl.LineStyle);
		}

		#endregion
	}
}
