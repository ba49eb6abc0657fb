/*
 * Shows a label source's default caption expression in a read-only text box, which can only be
 * changed through an expression dialog. Setup loads the caption from the source and records it as
 * the latest applied value. The Set button opens the dialog over the source's table, copies its
 * result into the text box and calls ApplyNewExpression, which writes the result to the source's
 * default label properties. If assigning the caption throws, a message is shown and the old
 * caption is restored in both the source and the text box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using TeltaTro.Mapping;
using TeltaTro.Data;
using TeltaTro.L10N;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A properties control that lets the user edit the caption
	/// expression of a label source.
	/// </summary>
	public class LabelSourceExpressionControl : PropertiesUserControl
	{
		private TeltaTro.Mapping.LabelSource _source;
		private TeltaTro.Windows.Controls.TextBox textBoxExpression;
		private System.Windows.Forms.Label labelExpression;
		private System.Windows.Forms.GroupBox groupBoxExample;
		private TeltaTro.Windows.Controls.Label labelExample;
		private TeltaTro.Windows.Controls.Button buttonSet;
		/// <summary>
		/// Cleared while Setup fills the text box, so ApplyNewExpression treats that load as no
		/// user change.
		/// </summary>
		private bool bApplyChanges = true;
		/// <summary>
		/// Last caption read from or written to the source; ApplyNewExpression skips text equal to
		/// it, so choosing the same expression again does not reassign the caption.
		/// </summary>
		private string _latestExpression = "";
		private System.ComponentModel.Container components = null;
	
		public LabelSourceExpressionControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.Category=PropertiesCategory.Advanced;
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

		public override void Setup(Object obj)
		{
			// A null object clears the source, while an object of another type leaves the previous
			// source in place.
			if(obj == null)
			{
				_source = null;
				return;
			}

			if(obj is TeltaTro.Mapping.LabelSource)
			{
				this._source = (TeltaTro.Mapping.LabelSource) obj;
				
				bApplyChanges = false;
				textBoxExpression.Text = _source.DefaultLabelProperties.Caption;
				_latestExpression = textBoxExpression.Text;
				bApplyChanges = true;
			}
		}

		private void ApplyNewExpression()
		{
			if(bApplyChanges && !textBoxExpression.Text.Equals(_latestExpression))
			{
				// Kept so a rejected expression can be put back.
				string oldExpr = _source.DefaultLabelProperties.Caption;
				try
				{
					_latestExpression = textBoxExpression.Text;
					_source.DefaultLabelProperties.Caption = _latestExpression;
				}
				catch (Exception)
				{					
					TeltaTro.Windows.MessageBox.Show(GetResources().GetString("LayerControl.InvalidExpression"));

					// restore the old value
					_source.DefaultLabelProperties.Caption = oldExpr;
					this.textBoxExpression.Text = _latestExpression = oldExpr;
				}
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LabelSourceExpressionControl));
			this.textBoxExpression = new TeltaTro.Windows.Controls.TextBox();
			this.labelExpression = new System.Windows.Forms.Label();
			this.groupBoxExample = new System.Windows.Forms.GroupBox();
			this.labelExample = new TeltaTro.Windows.Controls.Label();
			this.buttonSet = new TeltaTro.Windows.Controls.Button();
			this.groupBoxExample.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxExpression
			// 
			this.textBoxExpression.AccessibleDescription = resources.GetString("textBoxExpression.AccessibleDescription");
			this.textBoxExpression.AccessibleName = resources.GetString("textBoxExpression.AccessibleName");
			this.textBoxExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxExpression.Anchor")));
			this.textBoxExpression.AutoSize = ((bool)(resources.GetObject("textBoxExpression.AutoSize")));
			this.textBoxExpression.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxExpression.BackgroundImage")));
			this.textBoxExpression.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxExpression.Dock")));
			this.textBoxExpression.Enabled = ((bool)(resources.GetObject("textBoxExpression.Enabled")));
			this.textBoxExpression.Font = ((System.Drawing.Font)(resources.GetObject("textBoxExpression.Font")));
			this.textBoxExpression.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxExpression.ImeMode")));
			this.textBoxExpression.Location = ((System.Drawing.Point)(resources.GetObject("textBoxExpression.Location")));
			this.textBoxExpression.MaxLength = ((int)(resources.GetObject("textBoxExpression.MaxLength")));
			this.textBoxExpression.Multiline = ((bool)(resources.GetObject("textBoxExpression.Multiline")));
			this.textBoxExpression.Name = "textBoxExpression";
			this.textBoxExpression.PasswordChar = ((char)(resources.GetObject("textBoxExpression.PasswordChar")));
			this.textBoxExpression.ReadOnly = true;
			this.textBoxExpression.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxExpression.RightToLeft")));
			this.textBoxExpression.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxExpression.ScrollBars")));
			this.textBoxExpression.Size = ((System.Drawing.Size)(resources.GetObject("textBoxExpression.Size")));
			this.textBoxExpression.TabIndex = ((int)(resources.GetObject("textBoxExpression.TabIndex")));
			this.textBoxExpression.Text = resources.GetString("textBoxExpression.Text");
			this.textBoxExpression.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxExpression.TextAlign")));
			this.textBoxExpression.Visible = ((bool)(resources.GetObject("textBoxExpression.Visible")));
			this.textBoxExpression.WordWrap = ((bool)(resources.GetObject("textBoxExpression.WordWrap")));
			// 
			// labelExpression
			// 
			this.labelExpression.AccessibleDescription = resources.GetString("labelExpression.AccessibleDescription");
			this.labelExpression.AccessibleName = resources.GetString("labelExpression.AccessibleName");
			this.labelExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelExpression.Anchor")));
			this.labelExpression.AutoSize = ((bool)(resources.GetObject("labelExpression.AutoSize")));
			this.labelExpression.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelExpression.Dock")));
			this.labelExpression.Enabled = ((bool)(resources.GetObject("labelExpression.Enabled")));
			this.labelExpression.Font = ((System.Drawing.Font)(resources.GetObject("labelExpression.Font")));
			this.labelExpression.Image = ((System.Drawing.Image)(resources.GetObject("labelExpression.Image")));
			this.labelExpression.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelExpression.ImageAlign")));
			this.labelExpression.ImageIndex = ((int)(resources.GetObject("labelExpression.ImageIndex")));
			this.labelExpression.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelExpression.ImeMode")));
			this.labelExpression.Location = ((System.Drawing.Point)(resources.GetObject("labelExpression.Location")));
			this.labelExpression.Name = "labelExpression";
			this.labelExpression.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelExpression.RightToLeft")));
			this.labelExpression.Size = ((System.Drawing.Size)(resources.GetObject("labelExpression.Size")));
			this.labelExpression.TabIndex = ((int)(resources.GetObject("labelExpression.TabIndex")));
			this.labelExpression.Text = resources.GetString("labelExpression.Text");
			this.labelExpression.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelExpression.TextAlign")));
			this.labelExpression.Visible = ((bool)(resources.GetObject("labelExpression.Visible")));
			// 
			// groupBoxExample
			// 
			this.groupBoxExample.AccessibleDescription = resources.GetString("groupBoxExample.AccessibleDescription");
			this.groupBoxExample.AccessibleName = resources.GetString("groupBoxExample.AccessibleName");
			this.groupBoxExample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxExample.Anchor")));
			this.groupBoxExample.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxExample.BackgroundImage")));
			this.groupBoxExample.Controls.Add(this.labelExample);
			this.groupBoxExample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxExample.Dock")));
			this.groupBoxExample.Enabled = ((bool)(resources.GetObject("groupBoxExample.Enabled")));
			this.groupBoxExample.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxExample.Font")));
			this.groupBoxExample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxExample.ImeMode")));
			this.groupBoxExample.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxExample.Location")));
			this.groupBoxExample.Name = "groupBoxExample";
			this.groupBoxExample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxExample.RightToLeft")));
			this.groupBoxExample.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxExample.Size")));
			this.groupBoxExample.TabIndex = ((int)(resources.GetObject("groupBoxExample.TabIndex")));
			this.groupBoxExample.TabStop = false;
			this.groupBoxExample.Text = resources.GetString("groupBoxExample.Text");
			this.groupBoxExample.Visible = ((bool)(resources.GetObject("groupBoxExample.Visible")));
			// 
			// labelExample
			// 
			this.labelExample.AccessibleDescription = resources.GetString("labelExample.AccessibleDescription");
			this.labelExample.AccessibleName = resources.GetString("labelExample.AccessibleName");
			this.labelExample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelExample.Anchor")));
			this.labelExample.AutoSize = ((bool)(resources.GetObject("labelExample.AutoSize")));
			this.labelExample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelExample.Dock")));
			this.labelExample.Enabled = ((bool)(resources.GetObject("labelExample.Enabled")));
			this.labelExample.Font = ((System.Drawing.Font)(resources.GetObject("labelExample.Font")));
			this.labelExample.Image = ((System.Drawing.Image)(resources.GetObject("labelExample.Image")));
			this.labelExample.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelExample.ImageAlign")));
			this.labelExample.ImageIndex = ((int)(resources.GetObject("labelExample.ImageIndex")));
			this.labelExample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelExample.ImeMode")));
			this.labelExample.Location = ((System.Drawing.Point)(resources.GetObject("labelExample.Location")));
			this.labelExample.Name = "labelExample";
			this.labelExample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelExample.RightToLeft")));
			this.labelExample.Size = ((System.Drawing.Size)(resources.GetObject("labelExample.Size")));
			this.labelExample.TabIndex = ((int)(resources.GetObject("labelExample.TabIndex")));
			this.labelExample.Text = resources.GetString("labelExample.Text");
			this.labelExample.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelExample.TextAlign")));
			this.labelExample.Visible = ((bool)(resources.GetObject("labelExample.Visible")));
			// 
			// buttonSet
			// 
			this.buttonSet.AccessibleDescription = resources.GetString("buttonSet.AccessibleDescription");
			this.buttonSet.AccessibleName = resources.GetString("buttonSet.AccessibleName");
			this.buttonSet.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSet.Anchor")));
			this.buttonSet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSet.BackgroundImage")));
			this.buttonSet.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSet.Dock")));
			this.buttonSet.Enabled = ((bool)(resources.GetObject("buttonSet.Enabled")));
			this.buttonSet.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSet.FlatStyle")));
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
			this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
			// 
			// LabelSourceExpressionControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.buttonSet);
			this.Controls.Add(this.groupBoxExample);
			this.Controls.Add(this.labelExpression);
			this.Controls.Add(this.textBoxExpression);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LabelSourceExpressionControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBoxExample.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonSet_Click(object sender, System.EventArgs e)
		{
			// The dialog works over the current source's table and starts from the text shown now.
			TeltaTro.Windows.Dialogs.ExpressionDlg dlg = new TeltaTro.Windows.Dialogs.ExpressionDlg(_source.Table);

			dlg.Expression = this.textBoxExpression.Text;
			
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				this.textBoxExpression.Text = dlg.Expression;
				ApplyNewExpression();
			}
		}

	}
}
