/*
 * A WinForms properties page that edits the default labeling rules of a
 * TeltaTro.Mapping.LabelSource. Setup copies the source's values into the controls, and the
 * change, leave, key and click handlers write edits back to that same source. The priority and
 * tie-breaker boxes are read-only, so their expressions change only through ExpressionDlg. The
 * dialog result is stored in a pending-text field and then applied by one of the two
 * ApplyNew...Expression methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TeltaTro.Windows;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
	public class LabelSourceRulesControl : PropertiesUserControl
	{
		private TeltaTro.Mapping.LabelSource _source;
		private Label labelTextHelp;
		private TextBox textBoxPriority;
		private System.Windows.Forms.Label labelExpression;
        private TextBox textBoxMaximum;
		private Label labelMaximum;
		private CheckBox checkBoxLabelPartial;
		private CheckBox checkBoxAllowDuplicate;
		private CheckBox checkBoxAllowOverlap;
		/// <summary>
		/// Pending text from the dialogs, compared against the _latest... fields so that an
		/// unchanged expression is not written back.
		/// </summary>
		private string _textBoxPriorityText;
		private string _textBoxTieBreakerText;
		/// <summary>
		/// Cleared while Setup fills the controls, because setting Checked raises CheckedChanged;
		/// without it, loading a source would write its own values back to it.
		/// </summary>
		private bool bApplyChanges = true;
		private TextBox textBoxTieBreaker;
		private System.Windows.Forms.ToolTip toolTip1;
		private Button buttonSet1;
		private Button buttonSet2;
		private System.ComponentModel.IContainer components;
		private string _latestPriorityExpression = "";
		private string _latestTieBreakerExpression = "";

		public LabelSourceRulesControl()
		{
			InitializeComponent();
			this.Category = PropertiesCategory.Labeling;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// A null argument only clears _source, and an object of another type leaves the control
		/// unchanged. Setup must run before the handlers below, which read _source.
		/// </summary>
		public override void Setup(object obj)
		{
			if (obj == null)
			{
				_source = null;
				return;
			}

			if (obj is TeltaTro.Mapping.LabelSource)
			{
				_source = (TeltaTro.Mapping.LabelSource)obj;
				bApplyChanges = false;
				this.textBoxPriority.Text = _source.DefaultLabelProperties.Priority.Major;
				this.textBoxTieBreaker.Text = _source.DefaultLabelProperties.Priority.Minor;
				_latestPriorityExpression = this.textBoxPriority.Text;
				_latestTieBreakerExpression = this.textBoxTieBreaker.Text;
				this.checkBoxAllowOverlap.Checked = _source.DefaultLabelProperties.Visibility.AllowOverlap;
				// The box shows checked only when both settings agree. For example, with
				// AllowOutOfView true and Recalculate not Always, it shows unchecked.
				this.checkBoxLabelPartial.Checked = _source.DefaultLabelProperties.Visibility.AllowOutOfView && (_source.DefaultLabelProperties.ReferencePosition.Recalculate == TeltaTro.Text.RecalculateReferencePosition.Always);
				this.checkBoxAllowDuplicate.Checked = _source.DefaultLabelProperties.Visibility.AllowDuplicates;
				this.textBoxMaximum.Text = GetMaximumString();
				bApplyChanges = true;
			}
		}

		/// <summary>
		/// The expression is applied only when the dialog text differs from the last applied one. A
		/// blank or whitespace-only entry is stored as null. If the setter throws, the previous
		/// Major value is restored and shown in the box, and focus returns to it.
		/// </summary>
		private void ApplyNewPriorityExpression()
		{
			if (bApplyChanges && _textBoxPriorityText != null && !_textBoxPriorityText.Equals(_latestPriorityExpression))
			{
				//Save the existing expression in case the new one is invalid
				string exp = _source.DefaultLabelProperties.Priority.Major;
				try
				{
					// _latestPriorityExpression is updated before the setter runs, so the catch
					// block must reset it to the saved value.
					_latestPriorityExpression = _textBoxPriorityText;
					//Setting the label expression to an empty string will throw an exception
					if (_latestPriorityExpression.Trim().Length == 0)
						_latestPriorityExpression = null;
					_source.DefaultLabelProperties.Priority.Major = _latestPriorityExpression;
				}
				catch( System.Exception )
				{
                    MessageBox.Show(this.GetResources().GetString( "LayerControl.InvalidExpression" ));
					_source.DefaultLabelProperties.Priority.Major = exp;
					this.textBoxPriority.Text = _latestPriorityExpression = exp;
					this.textBoxPriority.Focus();
				}
			}
		}


		/// <summary>
		/// Mirrors ApplyNewPriorityExpression for Priority.Minor and the tie-breaker box.
		/// </summary>
		private void ApplyNewTieBreakerExpression()
		{
			if (bApplyChanges && _textBoxTieBreakerText != null && !_textBoxTieBreakerText.Equals(_latestTieBreakerExpression))
			{
				//Save the existing expression in case the new one is invalid
				string exp = _source.DefaultLabelProperties.Priority.Minor;
				try
				{
					_latestTieBreakerExpression = _textBoxTieBreakerText;
					//Setting the label expression to an empty string will throw an exception
					if (_latestTieBreakerExpression.Trim().Length == 0)
						_latestTieBreakerExpression = null;
					_source.DefaultLabelProperties.Priority.Minor = _latestTieBreakerExpression;
				}
				catch( System.Exception )
				{
                    MessageBox.Show(this.GetResources().GetString("LayerControl.InvalidExpression"));
					_source.DefaultLabelProperties.Priority.Minor = exp;
					this.textBoxTieBreaker.Text = _latestTieBreakerExpression = exp;
					this.textBoxTieBreaker.Focus();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LabelSourceRulesControl));
			this.labelTextHelp = new Label();
			this.textBoxPriority = new TextBox();
			this.labelExpression = new System.Windows.Forms.Label();
			this.textBoxMaximum = new TextBox();
			this.labelMaximum = new Label();
			this.checkBoxLabelPartial = new CheckBox();
			this.checkBoxAllowDuplicate = new CheckBox();
			this.checkBoxAllowOverlap = new CheckBox();
			this.textBoxTieBreaker = new TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonSet1 = new Button();
			this.buttonSet2 = new Button();
			this.SuspendLayout();
			// 
			// labelTextHelp
			// 
			this.labelTextHelp.AccessibleDescription = resources.GetString("labelTextHelp.AccessibleDescription");
			this.labelTextHelp.AccessibleName = resources.GetString("labelTextHelp.AccessibleName");
			this.labelTextHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTextHelp.Anchor")));
			this.labelTextHelp.AutoSize = ((bool)(resources.GetObject("labelTextHelp.AutoSize")));
			this.labelTextHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTextHelp.Dock")));
			this.labelTextHelp.Enabled = ((bool)(resources.GetObject("labelTextHelp.Enabled")));
			this.labelTextHelp.Font = ((System.Drawing.Font)(resources.GetObject("labelTextHelp.Font")));
			this.labelTextHelp.Image = ((System.Drawing.Image)(resources.GetObject("labelTextHelp.Image")));
			this.labelTextHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTextHelp.ImageAlign")));
			this.labelTextHelp.ImageIndex = ((int)(resources.GetObject("labelTextHelp.ImageIndex")));
			this.labelTextHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTextHelp.ImeMode")));
			this.labelTextHelp.Location = ((System.Drawing.Point)(resources.GetObject("labelTextHelp.Location")));
			this.labelTextHelp.Name = "labelTextHelp";
			this.labelTextHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTextHelp.RightToLeft")));
			this.labelTextHelp.Size = ((System.Drawing.Size)(resources.GetObject("labelTextHelp.Size")));
			this.labelTextHelp.TabIndex = ((int)(resources.GetObject("labelTextHelp.TabIndex")));
			this.labelTextHelp.Text = resources.GetString("labelTextHelp.Text");
			this.labelTextHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTextHelp.TextAlign")));
			this.toolTip1.SetToolTip(this.labelTextHelp, resources.GetString("labelTextHelp.ToolTip"));
			this.labelTextHelp.Visible = ((bool)(resources.GetObject("labelTextHelp.Visible")));
			// 
			// textBoxPriority
			// 
			this.textBoxPriority.AccessibleDescription = resources.GetString("textBoxPriority.AccessibleDescription");
			this.textBoxPriority.AccessibleName = resources.GetString("textBoxPriority.AccessibleName");
			this.textBoxPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxPriority.Anchor")));
			this.textBoxPriority.AutoSize = ((bool)(resources.GetObject("textBoxPriority.AutoSize")));
			this.textBoxPriority.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxPriority.BackgroundImage")));
			this.textBoxPriority.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxPriority.Dock")));
			this.textBoxPriority.Enabled = ((bool)(resources.GetObject("textBoxPriority.Enabled")));
			this.textBoxPriority.Font = ((System.Drawing.Font)(resources.GetObject("textBoxPriority.Font")));
			this.textBoxPriority.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxPriority.ImeMode")));
			this.textBoxPriority.Location = ((System.Drawing.Point)(resources.GetObject("textBoxPriority.Location")));
			this.textBoxPriority.MaxLength = ((int)(resources.GetObject("textBoxPriority.MaxLength")));
			this.textBoxPriority.Multiline = ((bool)(resources.GetObject("textBoxPriority.Multiline")));
			this.textBoxPriority.Name = "textBoxPriority";
			this.textBoxPriority.PasswordChar = ((char)(resources.GetObject("textBoxPriority.PasswordChar")));
			this.textBoxPriority.ReadOnly = true;
			this.textBoxPriority.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxPriority.RightToLeft")));
			this.textBoxPriority.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxPriority.ScrollBars")));
			this.textBoxPriority.Size = ((System.Drawing.Size)(resources.GetObject("textBoxPriority.Size")));
			this.textBoxPriority.TabIndex = ((int)(resources.GetObject("textBoxPriority.TabIndex")));
			this.textBoxPriority.Text = resources.GetString("textBoxPriority.Text");
			this.textBoxPriority.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxPriority.TextAlign")));
			this.toolTip1.SetToolTip(this.textBoxPriority, resources.GetString("textBoxPriority.ToolTip"));
			this.textBoxPriority.Visible = ((bool)(resources.GetObject("textBoxPriority.Visible")));
			this.textBoxPriority.WordWrap = ((bool)(resources.GetObject("textBoxPriority.WordWrap")));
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
			this.toolTip1.SetToolTip(this.labelExpression, resources.GetString("labelExpression.ToolTip"));
			this.labelExpression.Visible = ((bool)(resources.GetObject("labelExpression.Visible")));
			// 
			// textBoxMaximum
			// 
			this.textBoxMaximum.AccessibleDescription = resources.GetString("textBoxMaximum.AccessibleDescription");
			this.textBoxMaximum.AccessibleName = resources.GetString("textBoxMaximum.AccessibleName");
			this.textBoxMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxMaximum.Anchor")));
			this.textBoxMaximum.AutoSize = ((bool)(resources.GetObject("textBoxMaximum.AutoSize")));
			this.textBoxMaximum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxMaximum.BackgroundImage")));
			this.textBoxMaximum.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxMaximum.Dock")));
			this.textBoxMaximum.Enabled = ((bool)(resources.GetObject("textBoxMaximum.Enabled")));
			this.textBoxMaximum.Font = ((System.Drawing.Font)(resources.GetObject("textBoxMaximum.Font")));
			this.textBoxMaximum.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxMaximum.ImeMode")));
			this.textBoxMaximum.Location = ((System.Drawing.Point)(resources.GetObject("textBoxMaximum.Location")));
			this.textBoxMaximum.MaxLength = ((int)(resources.GetObject("textBoxMaximum.MaxLength")));
			this.textBoxMaximum.Multiline = ((bool)(resources.GetObject("textBoxMaximum.Multiline")));
			this.textBoxMaximum.Name = "textBoxMaximum";
			this.textBoxMaximum.PasswordChar = ((char)(resources.GetObject("textBoxMaximum.PasswordChar")));
			this.textBoxMaximum.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxMaximum.RightToLeft")));
			this.textBoxMaximum.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxMaximum.ScrollBars")));
			this.textBoxMaximum.Size = ((System.Drawing.Size)(resources.GetObject("textBoxMaximum.Size")));
			this.textBoxMaximum.TabIndex = ((int)(resources.GetObject("textBoxMaximum.TabIndex")));
			this.textBoxMaximum.Text = resources.GetString("textBoxMaximum.Text");
			this.textBoxMaximum.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxMaximum.TextAlign")));
			this.toolTip1.SetToolTip(this.textBoxMaximum, resources.GetString("textBoxMaximum.ToolTip"));
			this.textBoxMaximum.Visible = ((bool)(resources.GetObject("textBoxMaximum.Visible")));
			this.textBoxMaximum.WordWrap = ((bool)(resources.GetObject("textBoxMaximum.WordWrap")));
			this.textBoxMaximum.Leave += new System.EventHandler(this.textBoxMaximum_Leave);
			this.textBoxMaximum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMaximum_KeyPress);
			// 
			// labelMaximum
			// 
			this.labelMaximum.AccessibleDescription = resources.GetString("labelMaximum.AccessibleDescription");
			this.labelMaximum.AccessibleName = resources.GetString("labelMaximum.AccessibleName");
			this.labelMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMaximum.Anchor")));
			this.labelMaximum.AutoSize = ((bool)(resources.GetObject("labelMaximum.AutoSize")));
			this.labelMaximum.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMaximum.Dock")));
			this.labelMaximum.Enabled = ((bool)(resources.GetObject("labelMaximum.Enabled")));
			this.labelMaximum.Font = ((System.Drawing.Font)(resources.GetObject("labelMaximum.Font")));
			this.labelMaximum.Image = ((System.Drawing.Image)(resources.GetObject("labelMaximum.Image")));
			this.labelMaximum.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaximum.ImageAlign")));
			this.labelMaximum.ImageIndex = ((int)(resources.GetObject("labelMaximum.ImageIndex")));
			this.labelMaximum.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMaximum.ImeMode")));
			this.labelMaximum.Location = ((System.Drawing.Point)(resources.GetObject("labelMaximum.Location")));
			this.labelMaximum.Name = "labelMaximum";
			this.labelMaximum.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMaximum.RightToLeft")));
			this.labelMaximum.Size = ((System.Drawing.Size)(resources.GetObject("labelMaximum.Size")));
			this.labelMaximum.TabIndex = ((int)(resources.GetObject("labelMaximum.TabIndex")));
			this.labelMaximum.Text = resources.GetString("labelMaximum.Text");
			this.labelMaximum.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaximum.TextAlign")));
			this.toolTip1.SetToolTip(this.labelMaximum, resources.GetString("labelMaximum.ToolTip"));
			this.labelMaximum.Visible = ((bool)(resources.GetObject("labelMaximum.Visible")));
			// 
			// checkBoxLabelPartial
			// 
			this.checkBoxLabelPartial.AccessibleDescription = resources.GetString("checkBoxLabelPartial.AccessibleDescription");
			this.checkBoxLabelPartial.AccessibleName = resources.GetString("checkBoxLabelPartial.AccessibleName");
			this.checkBoxLabelPartial.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxLabelPartial.Anchor")));
			this.checkBoxLabelPartial.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxLabelPartial.Appearance")));
			this.checkBoxLabelPartial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxLabelPartial.BackgroundImage")));
			this.checkBoxLabelPartial.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLabelPartial.CheckAlign")));
			this.checkBoxLabelPartial.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxLabelPartial.Dock")));
			this.checkBoxLabelPartial.Enabled = ((bool)(resources.GetObject("checkBoxLabelPartial.Enabled")));
			this.checkBoxLabelPartial.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxLabelPartial.FlatStyle")));
			this.checkBoxLabelPartial.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxLabelPartial.Font")));
			this.checkBoxLabelPartial.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxLabelPartial.Image")));
			this.checkBoxLabelPartial.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLabelPartial.ImageAlign")));
			this.checkBoxLabelPartial.ImageIndex = ((int)(resources.GetObject("checkBoxLabelPartial.ImageIndex")));
			this.checkBoxLabelPartial.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxLabelPartial.ImeMode")));
			this.checkBoxLabelPartial.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxLabelPartial.Location")));
			this.checkBoxLabelPartial.Name = "checkBoxLabelPartial";
			this.checkBoxLabelPartial.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxLabelPartial.RightToLeft")));
			this.checkBoxLabelPartial.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxLabelPartial.Size")));
			this.checkBoxLabelPartial.TabIndex = ((int)(resources.GetObject("checkBoxLabelPartial.TabIndex")));
			this.checkBoxLabelPartial.Text = resources.GetString("checkBoxLabelPartial.Text");
			this.checkBoxLabelPartial.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLabelPartial.TextAlign")));
			this.toolTip1.SetToolTip(this.checkBoxLabelPartial, resources.GetString("checkBoxLabelPartial.ToolTip"));
			this.checkBoxLabelPartial.Visible = ((bool)(resources.GetObject("checkBoxLabelPartial.Visible")));
			this.checkBoxLabelPartial.CheckedChanged += new System.EventHandler(this.checkBoxLabelPartial_CheckedChanged);
			// 
			// checkBoxAllowDuplicate
			// 
			this.checkBoxAllowDuplicate.AccessibleDescription = resources.GetString("checkBoxAllowDuplicate.AccessibleDescription");
			this.checkBoxAllowDuplicate.AccessibleName = resources.GetString("checkBoxAllowDuplicate.AccessibleName");
			this.checkBoxAllowDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxAllowDuplicate.Anchor")));
			this.checkBoxAllowDuplicate.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxAllowDuplicate.Appearance")));
			this.checkBoxAllowDuplicate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAllowDuplicate.BackgroundImage")));
			this.checkBoxAllowDuplicate.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAllowDuplicate.CheckAlign")));
			this.checkBoxAllowDuplicate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxAllowDuplicate.Dock")));
			this.checkBoxAllowDuplicate.Enabled = ((bool)(resources.GetObject("checkBoxAllowDuplicate.Enabled")));
			this.checkBoxAllowDuplicate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxAllowDuplicate.FlatStyle")));
			this.checkBoxAllowDuplicate.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxAllowDuplicate.Font")));
			this.checkBoxAllowDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxAllowDuplicate.Image")));
			this.checkBoxAllowDuplicate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAllowDuplicate.ImageAlign")));
			this.checkBoxAllowDuplicate.ImageIndex = ((int)(resources.GetObject("checkBoxAllowDuplicate.ImageIndex")));
			this.checkBoxAllowDuplicate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxAllowDuplicate.ImeMode")));
			this.checkBoxAllowDuplicate.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxAllowDuplicate.Location")));
			this.checkBoxAllowDuplicate.Name = "checkBoxAllowDuplicate";
			this.checkBoxAllowDuplicate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxAllowDuplicate.RightToLeft")));
			this.checkBoxAllowDuplicate.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxAllowDuplicate.Size")));
			this.checkBoxAllowDuplicate.TabIndex = ((int)(resources.GetObject("checkBoxAllowDuplicate.TabIndex")));
			this.checkBoxAllowDuplicate.Text = resources.GetString("checkBoxAllowDuplicate.Text");
			this.checkBoxAllowDuplicate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAllowDuplicate.TextAlign")));
			this.toolTip1.SetToolTip(this.checkBoxAllowDuplicate, resources.GetString("checkBoxAllowDuplicate.ToolTip"));
			this.checkBoxAllowDuplicate.Visible = ((bool)(resources.GetObject("checkBoxAllowDuplicate.Visible")));
			this.checkBoxAllowDuplicate.CheckedChanged += new System.EventHandler(this.checkBoxAllowDuplicate_CheckedChanged);
			// 
			// checkBoxAllowOverlap
			// 
			this.checkBoxAllowOverlap.AccessibleDescription = resources.GetString("checkBoxAllowOverlap.AccessibleDescription");
			this.checkBoxAllowOverlap.AccessibleName = resources.GetString("checkBoxAllowOverlap.AccessibleName");
			this.checkBoxAllowOverlap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxAllowOverlap.Anchor")));
			this.checkBoxAllowOverlap.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxAllowOverlap.Appearance")));
			this.checkBoxAllowOverlap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAllowOverlap.BackgroundImage")));
			this.checkBoxAllowOverlap.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAllowOverlap.CheckAlign")));
			this.checkBoxAllowOverlap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxAllowOverlap.Dock")));
			this.checkBoxAllowOverlap.Enabled = ((bool)(resources.GetObject("checkBoxAllowOverlap.Enabled")));
			this.checkBoxAllowOverlap.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxAllowOverlap.FlatStyle")));
			this.checkBoxAllowOverlap.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxAllowOverlap.Font")));
			this.checkBoxAllowOverlap.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxAllowOverlap.Image")));
			this.checkBoxAllowOverlap.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAllowOverlap.ImageAlign")));
			this.checkBoxAllowOverlap.ImageIndex = ((int)(resources.GetObject("checkBoxAllowOverlap.ImageIndex")));
			this.checkBoxAllowOverlap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxAllowOverlap.ImeMode")));
			this.checkBoxAllowOverlap.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxAllowOverlap.Location")));
			this.checkBoxAllowOverlap.Name = "checkBoxAllowOverlap";
			this.checkBoxAllowOverlap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxAllowOverlap.RightToLeft")));
			this.checkBoxAllowOverlap.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxAllowOverlap.Size")));
			this.checkBoxAllowOverlap.TabIndex = ((int)(resources.GetObject("checkBoxAllowOverlap.TabIndex")));
			this.checkBoxAllowOverlap.Text = resources.GetString("checkBoxAllowOverlap.Text");
			this.checkBoxAllowOverlap.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAllowOverlap.TextAlign")));
			this.toolTip1.SetToolTip(this.checkBoxAllowOverlap, resources.GetString("checkBoxAllowOverlap.ToolTip"));
			this.checkBoxAllowOverlap.Visible = ((bool)(resources.GetObject("checkBoxAllowOverlap.Visible")));
			this.checkBoxAllowOverlap.CheckedChanged += new System.EventHandler(this.checkBoxAllowOverlap_CheckedChanged);
			// 
			// textBoxTieBreaker
			// 
			this.textBoxTieBreaker.AccessibleDescription = resources.GetString("textBoxTieBreaker.AccessibleDescription");
			this.textBoxTieBreaker.AccessibleName = resources.GetString("textBoxTieBreaker.AccessibleName");
			this.textBoxTieBreaker.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxTieBreaker.Anchor")));
			this.textBoxTieBreaker.AutoSize = ((bool)(resources.GetObject("textBoxTieBreaker.AutoSize")));
			this.textBoxTieBreaker.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxTieBreaker.BackgroundImage")));
			this.textBoxTieBreaker.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxTieBreaker.Dock")));
			this.textBoxTieBreaker.Enabled = ((bool)(resources.GetObject("textBoxTieBreaker.Enabled")));
			this.textBoxTieBreaker.Font = ((System.Drawing.Font)(resources.GetObject("textBoxTieBreaker.Font")));
			this.textBoxTieBreaker.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxTieBreaker.ImeMode")));
			this.textBoxTieBreaker.Location = ((System.Drawing.Point)(resources.GetObject("textBoxTieBreaker.Location")));
			this.textBoxTieBreaker.MaxLength = ((int)(resources.GetObject("textBoxTieBreaker.MaxLength")));
			this.textBoxTieBreaker.Multiline = ((bool)(resources.GetObject("textBoxTieBreaker.Multiline")));
			this.textBoxTieBreaker.Name = "textBoxTieBreaker";
			this.textBoxTieBreaker.PasswordChar = ((char)(resources.GetObject("textBoxTieBreaker.PasswordChar")));
			this.textBoxTieBreaker.ReadOnly = true;
			this.textBoxTieBreaker.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxTieBreaker.RightToLeft")));
			this.textBoxTieBreaker.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxTieBreaker.ScrollBars")));
			this.textBoxTieBreaker.Size = ((System.Drawing.Size)(resources.GetObject("textBoxTieBreaker.Size")));
			this.textBoxTieBreaker.TabIndex = ((int)(resources.GetObject("textBoxTieBreaker.TabIndex")));
			this.textBoxTieBreaker.Text = resources.GetString("textBoxTieBreaker.Text");
			this.textBoxTieBreaker.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxTieBreaker.TextAlign")));
			this.toolTip1.SetToolTip(this.textBoxTieBreaker, resources.GetString("textBoxTieBreaker.ToolTip"));
			this.textBoxTieBreaker.Visible = ((bool)(resources.GetObject("textBoxTieBreaker.Visible")));
			this.textBoxTieBreaker.WordWrap = ((bool)(resources.GetObject("textBoxTieBreaker.WordWrap")));
			// 
			// buttonSet1
			// 
			this.buttonSet1.AccessibleDescription = resources.GetString("buttonSet1.AccessibleDescription");
			this.buttonSet1.AccessibleName = resources.GetString("buttonSet1.AccessibleName");
			this.buttonSet1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSet1.Anchor")));
			this.buttonSet1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSet1.BackgroundImage")));
			this.buttonSet1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSet1.Dock")));
			this.buttonSet1.Enabled = ((bool)(resources.GetObject("buttonSet1.Enabled")));
			this.buttonSet1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSet1.FlatStyle")));
			this.buttonSet1.Font = ((System.Drawing.Font)(resources.GetObject("buttonSet1.Font")));
			this.buttonSet1.Image = ((System.Drawing.Image)(resources.GetObject("buttonSet1.Image")));
			this.buttonSet1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSet1.ImageAlign")));
			this.buttonSet1.ImageIndex = ((int)(resources.GetObject("buttonSet1.ImageIndex")));
			this.buttonSet1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSet1.ImeMode")));
			this.buttonSet1.Location = ((System.Drawing.Point)(resources.GetObject("buttonSet1.Location")));
			this.buttonSet1.Name = "buttonSet1";
			this.buttonSet1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSet1.RightToLeft")));
			this.buttonSet1.Size = ((System.Drawing.Size)(resources.GetObject("buttonSet1.Size")));
			this.buttonSet1.TabIndex = ((int)(resources.GetObject("buttonSet1.TabIndex")));
			this.buttonSet1.Text = resources.GetString("buttonSet1.Text");
			this.buttonSet1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSet1.TextAlign")));
			this.toolTip1.SetToolTip(this.buttonSet1, resources.GetString("buttonSet1.ToolTip"));
			this.buttonSet1.Visible = ((bool)(resources.GetObject("buttonSet1.Visible")));
			this.buttonSet1.Click += new System.EventHandler(this.buttonSet1_Click);
			// 
			// buttonSet2
			// 
			this.buttonSet2.AccessibleDescription = resources.GetString("buttonSet2.AccessibleDescription");
			this.buttonSet2.AccessibleName = resources.GetString("buttonSet2.AccessibleName");
			this.buttonSet2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSet2.Anchor")));
			this.buttonSet2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSet2.BackgroundImage")));
			this.buttonSet2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSet2.Dock")));
			this.buttonSet2.Enabled = ((bool)(resources.GetObject("buttonSet2.Enabled")));
			this.buttonSet2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSet2.FlatStyle")));
			this.buttonSet2.Font = ((System.Drawing.Font)(resources.GetObject("buttonSet2.Font")));
			this.buttonSet2.Image = ((System.Drawing.Image)(resources.GetObject("buttonSet2.Image")));
			this.buttonSet2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSet2.ImageAlign")));
			this.buttonSet2.ImageIndex = ((int)(resources.GetObject("buttonSet2.ImageIndex")));
			this.buttonSet2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSet2.ImeMode")));
			this.buttonSet2.Location = ((System.Drawing.Point)(resources.GetObject("buttonSet2.Location")));
			this.buttonSet2.Name = "buttonSet2";
			this.buttonSet2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSet2.RightToLeft")));
			this.buttonSet2.Size = ((System.Drawing.Size)(resources.GetObject("buttonSet2.Size")));
			this.buttonSet2.TabIndex = ((int)(resources.GetObject("buttonSet2.TabIndex")));
			this.buttonSet2.Text = resources.GetString("buttonSet2.Text");
			this.buttonSet2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSet2.TextAlign")));
			this.toolTip1.SetToolTip(this.buttonSet2, resources.GetString("buttonSet2.ToolTip"));
			this.buttonSet2.Visible = ((bool)(resources.GetObject("buttonSet2.Visible")));
			this.buttonSet2.Click += new System.EventHandler(this.buttonSet2_Click);
			// 
			// LabelSourceRulesControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.buttonSet2);
			this.Controls.Add(this.buttonSet1);
			this.Controls.Add(this.textBoxTieBreaker);
			this.Controls.Add(this.textBoxMaximum);
			this.Controls.Add(this.labelMaximum);
			this.Controls.Add(this.checkBoxLabelPartial);
			this.Controls.Add(this.checkBoxAllowDuplicate);
			this.Controls.Add(this.checkBoxAllowOverlap);
			this.Controls.Add(this.labelExpression);
			this.Controls.Add(this.labelTextHelp);
			this.Controls.Add(this.textBoxPriority);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LabelSourceRulesControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);

		}
		#endregion

		private void checkBoxAllowOverlap_CheckedChanged(object sender, System.EventArgs e)
		{
			// The value is written only when it actually differs from the source.
			if( bApplyChanges && _source != null && _source.DefaultLabelProperties.Visibility.AllowOverlap != checkBoxAllowOverlap.Checked )
				_source.DefaultLabelProperties.Visibility.AllowOverlap = checkBoxAllowOverlap.Checked;
		}

		private void checkBoxAllowDuplicate_CheckedChanged(object sender, System.EventArgs e)
		{
			if( bApplyChanges && _source != null && _source.DefaultLabelProperties.Visibility.AllowDuplicates != checkBoxAllowDuplicate.Checked )
				_source.DefaultLabelProperties.Visibility.AllowDuplicates = checkBoxAllowDuplicate.Checked;	
		}

		private void checkBoxLabelPartial_CheckedChanged(object sender, System.EventArgs e)
		{
			// An edit here writes AllowOutOfView and also forces Recalculate to Always, even when
			// the box is being unchecked. The next Setup will therefore show exactly the checked
			// state.
			if( bApplyChanges && _source != null )
				if((_source.DefaultLabelProperties.Visibility.AllowOutOfView && (_source.DefaultLabelProperties.ReferencePosition.Recalculate == TeltaTro.Text.RecalculateReferencePosition.Always)) != checkBoxLabelPartial.Checked)
				{
					_source.DefaultLabelProperties.Visibility.AllowOutOfView = checkBoxLabelPartial.Checked;
					_source.DefaultLabelProperties.ReferencePosition.Recalculate = TeltaTro.Text.RecalculateReferencePosition.Always; //Cant have checkBoxLabelPartial.Checked otherwise.
				}
		}

		private void textBoxMaximum_Leave(object sender, System.EventArgs e)
		{
			ApplyNewMaximum();
		}

		private void textBoxMaximum_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter commits the value at once instead of waiting for focus to leave.
			if( e.KeyChar == '\r' )
				ApplyNewMaximum();
		}

		/// <summary>
		/// A blank box means no limit and is stored as Int32.MaxValue. Text that fails to parse
		/// leaves maximum at -1, so it is rejected like a negative number. A rejected or unchanged
		/// value rewrites the box from the source, so "abc" or "-3" reverts and "007" is shown as
		/// "7".
		/// </summary>
		private void ApplyNewMaximum()
		{
			int maximum = -1;

			try
			{
				if( this.textBoxMaximum.Text.Trim().Length == 0 )
					maximum = System.Int32.MaxValue;
				else
                    maximum = int.Parse(this.textBoxMaximum.Text);
			}
			catch( System.Exception ){}
			if( maximum >= 0 && maximum != _source.Maximum )
			{				
				_source.Maximum = maximum;
                return;
			}
            
            this.textBoxMaximum.Text = GetMaximumString();
		}

		/// <summary>
		/// This is the inverse of the blank rule in ApplyNewMaximum: Int32.MaxValue is displayed as
		/// an empty box.
		/// </summary>
		private string GetMaximumString()
		{
			if( _source.Maximum == System.Int32.MaxValue )
				return string.Empty;
			else
				return _source.Maximum.ToString();
		}

		/// <summary>
		/// Edits the tie-breaker, not the priority. The dialog asks for a numeric expression over
		/// the source's table and accepts a blank one. Cancelling leaves everything unchanged.
		/// </summary>
		private void buttonSet1_Click(object sender, System.EventArgs e)
		{
			TeltaTro.Windows.Dialogs.ExpressionDlg dlg = new TeltaTro.Windows.Dialogs.ExpressionDlg(_source.Table);
			dlg.Expression = this.textBoxTieBreaker.Text;
			dlg.RequiredType = TeltaTro.Windows.Dialogs.ExpressionType.Numeric;		
			dlg.AllowBlank = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				this.textBoxTieBreaker.Text = _textBoxTieBreakerText = dlg.Expression;
				ApplyNewTieBreakerExpression();
			}
		}

		/// <summary>
		/// Edits the priority expression with the same dialog settings as buttonSet1_Click.
		/// </summary>
		private void buttonSet2_Click(object sender, System.EventArgs e)
		{
			TeltaTro.Windows.Dialogs.ExpressionDlg dlg = new TeltaTro.Windows.Dialogs.ExpressionDlg(_source.Table);
			dlg.Expression = this.textBoxPriority.Text;
			dlg.RequiredType = TeltaTro.Windows.Dialogs.ExpressionType.Numeric;		
			dlg.AllowBlank = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				this.textBoxPriority.Text = _textBoxPriorityText = dlg.Expression;
				ApplyNewPriorityExpression();
			}
		}
	}
}
