/*
 * Edits the auto-label visibility settings held in a LabelSource's
 * DefaultLabelProperties.Visibility, using a checkbox and a VisibleRangeControl. Setup fills the
 * controls from the source while _bApplyChanges is false. The change handlers wired in
 * InitializeComponent then write each user edit straight back to the source. The checkbox and
 * range-enabled handlers also refresh the description text, which is chosen from three resource
 * strings.
 */
using System;
using System.Windows.Forms;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A control allowing users to modify the AutoLabel properties of a LabelSource.
	/// </summary>
	public class LabelSourceAutolabelControl : PropertiesUserControl
	{
		#region Properties
		/// <summary>
		/// Should help text be shown
		/// </summary>
		public bool ShowHelpText
		{
			get
			{
				return groupBoxDescription.Visible;
			}
			set
			{
				groupBoxDescription.Visible = value;
			}
		}

		/// <summary>
		/// AutomaticCheckBox.
		/// </summary>
		public System.Windows.Forms.CheckBox AutomaticCheckBox
		{
			get
			{
				return checkBoxAutomatic;
			}
		}
		#endregion

		#region Fields

		/// <summary>
		/// Stays null until Setup receives a LabelSource, and every handler does nothing while it
		/// is null.
		/// </summary>
		private TeltaTro.Mapping.LabelSource _source = null;
		private System.Windows.Forms.CheckBox checkBoxAutomatic;
		private TeltaTro.Windows.Controls.VisibleRangeControl visibleRangeControl1;
		private System.Windows.Forms.GroupBox groupBoxDescription;
		private System.Windows.Forms.Label labelDescription;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// False only while Setup copies source values into the controls, so the change events
		/// those assignments raise are ignored.
		/// </summary>
		bool _bApplyChanges = true;

		#endregion

		#region Constructors and destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public LabelSourceAutolabelControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			Category = PropertiesCategory.AutoLabel;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if disposing.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Region One

		/// <summary>
		/// Called by the PropertiesForm before showing.  Use this method to
		/// setup your control content.
		/// </summary>
		/// <param name="obj"></param>
		public override void Setup(object obj)
		{
			// Any other input clears the source and the description text, so later control edits
			// are not written anywhere.
			if (obj != null && obj is LabelSource)
			{
				_source = obj as LabelSource;

				// Setting Checked and the range properties below raises the handlers, and this
				// flag stops them from writing back or refreshing the description while the load
				// is only half done.
				_bApplyChanges = false;
				LabelProperties props = _source.DefaultLabelProperties;
				checkBoxAutomatic.Checked = props.Visibility.Enabled;
				// Uses the same rule as the checkbox handler: the range can only be edited while
				// automatic labelling is on.
				visibleRangeControl1.Enabled = checkBoxAutomatic.Checked; // disable/enable range control based on checkbox setting
				visibleRangeControl1.VisibleRange = props.Visibility.VisibleRange;
				visibleRangeControl1.VisibleRangeEnabled = props.Visibility.VisibleRangeEnabled;
				visibleRangeControl1.DistanceUnit = Map.Zoom.Unit;
				_bApplyChanges = true;

				// Called once here because the muted handlers did not refresh the description
				// during loading.
				SetDescription();
			}
			else
			{
				_source = null;
				labelDescription.Text = "";
			}
		}

		/// <summary>
		/// Set up the description
		/// </summary>
		private void SetDescription()
		{
			// Unchecked gives the Manual text whatever the range says; checked with the range
			// enabled gives WithinRange; checked with the range disabled gives Any.
			if (!checkBoxAutomatic.Checked)
			{
				labelDescription.Text = GetResources().GetString("LayerControl.AutoLabel.Manual");
			}
			else
			{
				if (visibleRangeControl1.VisibleRangeEnabled)
				{
					labelDescription.Text = GetResources().GetString("LayerControl.AutoLabel.WithinRange");
				}
				else
				{
					labelDescription.Text = GetResources().GetString("LayerControl.AutoLabel.Any");
				}
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LabelSourceAutolabelControl));
			this.checkBoxAutomatic = new System.Windows.Forms.CheckBox();
			this.visibleRangeControl1 = new TeltaTro.Windows.Controls.VisibleRangeControl();
			this.groupBoxDescription = new System.Windows.Forms.GroupBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.groupBoxDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxAutomatic
			// 
			this.checkBoxAutomatic.AccessibleDescription = resources.GetString("checkBoxAutomatic.AccessibleDescription");
			this.checkBoxAutomatic.AccessibleName = resources.GetString("checkBoxAutomatic.AccessibleName");
			this.checkBoxAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxAutomatic.Anchor")));
			this.checkBoxAutomatic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxAutomatic.Appearance")));
			this.checkBoxAutomatic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAutomatic.BackgroundImage")));
			this.checkBoxAutomatic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutomatic.CheckAlign")));
			this.checkBoxAutomatic.Checked = true;
			this.checkBoxAutomatic.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutomatic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxAutomatic.Dock")));
			this.checkBoxAutomatic.Enabled = ((bool)(resources.GetObject("checkBoxAutomatic.Enabled")));
			this.checkBoxAutomatic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxAutomatic.FlatStyle")));
			this.checkBoxAutomatic.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxAutomatic.Font")));
			this.checkBoxAutomatic.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxAutomatic.Image")));
			this.checkBoxAutomatic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutomatic.ImageAlign")));
			this.checkBoxAutomatic.ImageIndex = ((int)(resources.GetObject("checkBoxAutomatic.ImageIndex")));
			this.checkBoxAutomatic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxAutomatic.ImeMode")));
			this.checkBoxAutomatic.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxAutomatic.Location")));
			this.checkBoxAutomatic.Name = "checkBoxAutomatic";
			this.checkBoxAutomatic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxAutomatic.RightToLeft")));
			this.checkBoxAutomatic.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxAutomatic.Size")));
			this.checkBoxAutomatic.TabIndex = ((int)(resources.GetObject("checkBoxAutomatic.TabIndex")));
			this.checkBoxAutomatic.Text = resources.GetString("checkBoxAutomatic.Text");
			this.checkBoxAutomatic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutomatic.TextAlign")));
			this.checkBoxAutomatic.Visible = ((bool)(resources.GetObject("checkBoxAutomatic.Visible")));
			this.checkBoxAutomatic.CheckedChanged += new System.EventHandler(this.checkBoxAutomatic_CheckedChanged);
			// 
			// visibleRangeControl1
			// 
			this.visibleRangeControl1.AccessibleDescription = resources.GetString("visibleRangeControl1.AccessibleDescription");
			this.visibleRangeControl1.AccessibleName = resources.GetString("visibleRangeControl1.AccessibleName");
			this.visibleRangeControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("visibleRangeControl1.Anchor")));
			this.visibleRangeControl1.AutoScroll = ((bool)(resources.GetObject("visibleRangeControl1.AutoScroll")));
			this.visibleRangeControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("visibleRangeControl1.AutoScrollMargin")));
			this.visibleRangeControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("visibleRangeControl1.AutoScrollMinSize")));
			this.visibleRangeControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("visibleRangeControl1.BackgroundImage")));
			this.visibleRangeControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("visibleRangeControl1.Dock")));
			this.visibleRangeControl1.Enabled = ((bool)(resources.GetObject("visibleRangeControl1.Enabled")));
			this.visibleRangeControl1.Font = ((System.Drawing.Font)(resources.GetObject("visibleRangeControl1.Font")));
			this.visibleRangeControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("visibleRangeControl1.ImeMode")));
			this.visibleRangeControl1.Location = ((System.Drawing.Point)(resources.GetObject("visibleRangeControl1.Location")));
			this.visibleRangeControl1.Name = "visibleRangeControl1";
			this.visibleRangeControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("visibleRangeControl1.RightToLeft")));
			this.visibleRangeControl1.Size = ((System.Drawing.Size)(resources.GetObject("visibleRangeControl1.Size")));
			this.visibleRangeControl1.TabIndex = ((int)(resources.GetObject("visibleRangeControl1.TabIndex")));
			this.visibleRangeControl1.Visible = ((bool)(resources.GetObject("visibleRangeControl1.Visible")));
			this.visibleRangeControl1.VisibleRangeEnabled = false;
			this.visibleRangeControl1.VisibleRangeEnabledChanged += new System.EventHandler(this.visibleRangeControl1_VisibleRangeEnabledChanged);
			this.visibleRangeControl1.VisibleRangeChanged += new System.EventHandler(this.visibleRangeControl1_VisibleRangeChanged);
			// 
			// groupBoxDescription
			// 
			this.groupBoxDescription.AccessibleDescription = resources.GetString("groupBoxDescription.AccessibleDescription");
			this.groupBoxDescription.AccessibleName = resources.GetString("groupBoxDescription.AccessibleName");
			this.groupBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDescription.Anchor")));
			this.groupBoxDescription.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDescription.BackgroundImage")));
			this.groupBoxDescription.Controls.Add(this.labelDescription);
			this.groupBoxDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxDescription.Dock")));
			this.groupBoxDescription.Enabled = ((bool)(resources.GetObject("groupBoxDescription.Enabled")));
			this.groupBoxDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxDescription.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxDescription.Font")));
			this.groupBoxDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxDescription.ImeMode")));
			this.groupBoxDescription.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxDescription.Location")));
			this.groupBoxDescription.Name = "groupBoxDescription";
			this.groupBoxDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxDescription.RightToLeft")));
			this.groupBoxDescription.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxDescription.Size")));
			this.groupBoxDescription.TabIndex = ((int)(resources.GetObject("groupBoxDescription.TabIndex")));
			this.groupBoxDescription.TabStop = false;
			this.groupBoxDescription.Text = resources.GetString("groupBoxDescription.Text");
			this.groupBoxDescription.Visible = ((bool)(resources.GetObject("groupBoxDescription.Visible")));
			// 
			// labelDescription
			// 
			this.labelDescription.AccessibleDescription = resources.GetString("labelDescription.AccessibleDescription");
			this.labelDescription.AccessibleName = resources.GetString("labelDescription.AccessibleName");
			this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDescription.Anchor")));
			this.labelDescription.AutoSize = ((bool)(resources.GetObject("labelDescription.AutoSize")));
			this.labelDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDescription.Dock")));
			this.labelDescription.Enabled = ((bool)(resources.GetObject("labelDescription.Enabled")));
			this.labelDescription.Font = ((System.Drawing.Font)(resources.GetObject("labelDescription.Font")));
			this.labelDescription.Image = ((System.Drawing.Image)(resources.GetObject("labelDescription.Image")));
			this.labelDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescription.ImageAlign")));
			this.labelDescription.ImageIndex = ((int)(resources.GetObject("labelDescription.ImageIndex")));
			this.labelDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDescription.ImeMode")));
			this.labelDescription.Location = ((System.Drawing.Point)(resources.GetObject("labelDescription.Location")));
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDescription.RightToLeft")));
			this.labelDescription.Size = ((System.Drawing.Size)(resources.GetObject("labelDescription.Size")));
			this.labelDescription.TabIndex = ((int)(resources.GetObject("labelDescription.TabIndex")));
			this.labelDescription.Text = resources.GetString("labelDescription.Text");
			this.labelDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescription.TextAlign")));
			this.labelDescription.Visible = ((bool)(resources.GetObject("labelDescription.Visible")));
			// 
			// LabelSourceAutolabelControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.groupBoxDescription);
			this.Controls.Add(this.visibleRangeControl1);
			this.Controls.Add(this.checkBoxAutomatic);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LabelSourceAutolabelControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBoxDescription.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#region Region Two

		private void checkBoxAutomatic_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bApplyChanges && _source != null)
			{
				// Writes the new value, keeps the range control's enabled state in step with the
				// checkbox and refreshes the description, which depends on this flag.
				_source.DefaultLabelProperties.Visibility.Enabled = checkBoxAutomatic.Checked;
				visibleRangeControl1.Enabled = checkBoxAutomatic.Checked; // disable/enable range control based on checkbox setting
				SetDescription();
			}
		}

		private void visibleRangeControl1_VisibleRangeEnabledChanged(object sender, System.EventArgs e)
		{
			if (_bApplyChanges && _source != null)
			{
				// The description is refreshed because this flag decides between the WithinRange
				// and Any texts.
				_source.DefaultLabelProperties.Visibility.VisibleRangeEnabled = visibleRangeControl1.VisibleRangeEnabled;
				SetDescription();
			}
		}

		private void visibleRangeControl1_VisibleRangeChanged(object sender, System.EventArgs e)
		{
			// No description refresh, because the text depends only on the two enabled flags and
			// not on the range bounds.
			if (_bApplyChanges && _source != null)
				_source.DefaultLabelProperties.Visibility.VisibleRange = visibleRangeControl1.VisibleRange;
		}

		#endregion

	}
}
