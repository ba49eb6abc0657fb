/*
 * A Windows Forms user control that offers three radio buttons for picking a graduation method,
 * stores the choice and reports it to listeners. Checking a button, whether by the user or through
 * Setup, runs that button's CheckedChanged handler. The handler copies the matching GraduateSizeBy
 * value into one private field and raises GraduationMethodChanged. The read-only GraduationMethod
 * property returns that field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TeltaTro.Mapping.Thematics;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
    /// Lets the user choose a graduation method.
    /// Exposes the method via GraduationMethod property and the GraduationMethodChanged event.
	/// </summary>
	public class GraduationMethodControl : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.GroupBox groupBoxGradMethod;
		private System.Windows.Forms.RadioButton radioButtonSquareRoot;
		private System.Windows.Forms.RadioButton radioButtonLog;
        private System.Windows.Forms.RadioButton radioButtonConstant;

		private System.ComponentModel.Container components = null; 
        /// <summary>
        /// Written only by the three CheckedChanged handlers. After the parameterless constructor
        /// no button is checked, so until one is, this holds default(GraduateSizeBy).
        /// </summary>
        private GraduateSizeBy _graduateSizeMethod;    

        public GraduationMethodControl()
        {
            InitializeComponent();
        }

        public GraduationMethodControl(GraduateSizeBy graduateSizeBy)
        {
            InitializeComponent();
            // Setup must follow InitializeComponent, because the CheckedChanged handlers are wired
            // there. The event it raises here fires before any caller can subscribe, but the field
            // is still set.
            this.Setup(graduateSizeBy);
        }

        /// <summary>
        /// Setup the control
        /// </summary>
        /// <param name="graduateSizeBy">The graduation method</param>
        public void Setup(GraduateSizeBy graduateSizeBy)
        {
            // A value outside the three cases changes nothing. Passing the value that is already
            // checked raises no event, because Checked does not change.
            switch (graduateSizeBy)
            {
                case GraduateSizeBy.SquareRoot:
                    this.radioButtonSquareRoot.Checked = true;
                    break;
                case GraduateSizeBy.Constant:
                    this.radioButtonConstant.Checked = true;
                    break;
                case GraduateSizeBy.Log:
                    this.radioButtonLog.Checked = true;
                    break;
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) {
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GraduationMethodControl));
			this.groupBoxGradMethod = new System.Windows.Forms.GroupBox();
			this.radioButtonConstant = new System.Windows.Forms.RadioButton();
			this.radioButtonLog = new System.Windows.Forms.RadioButton();
			this.radioButtonSquareRoot = new System.Windows.Forms.RadioButton();
			this.groupBoxGradMethod.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxGradMethod
			// 
			this.groupBoxGradMethod.AccessibleDescription = resources.GetString("groupBoxGradMethod.AccessibleDescription");
			this.groupBoxGradMethod.AccessibleName = resources.GetString("groupBoxGradMethod.AccessibleName");
			this.groupBoxGradMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxGradMethod.Anchor")));
			this.groupBoxGradMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxGradMethod.BackgroundImage")));
			this.groupBoxGradMethod.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.radioButtonConstant,
																							 this.radioButtonLog,
																							 this.radioButtonSquareRoot});
			this.groupBoxGradMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxGradMethod.Dock")));
			this.groupBoxGradMethod.Enabled = ((bool)(resources.GetObject("groupBoxGradMethod.Enabled")));
			this.groupBoxGradMethod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxGradMethod.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxGradMethod.Font")));
			this.groupBoxGradMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxGradMethod.ImeMode")));
			this.groupBoxGradMethod.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxGradMethod.Location")));
			this.groupBoxGradMethod.Name = "groupBoxGradMethod";
			this.groupBoxGradMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxGradMethod.RightToLeft")));
			this.groupBoxGradMethod.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxGradMethod.Size")));
			this.groupBoxGradMethod.TabIndex = ((int)(resources.GetObject("groupBoxGradMethod.TabIndex")));
			this.groupBoxGradMethod.TabStop = false;
			this.groupBoxGradMethod.Text = resources.GetString("groupBoxGradMethod.Text");
			this.groupBoxGradMethod.Visible = ((bool)(resources.GetObject("groupBoxGradMethod.Visible")));
			// 
			// radioButtonConstant
			// 
			this.radioButtonConstant.AccessibleDescription = resources.GetString("radioButtonConstant.AccessibleDescription");
			this.radioButtonConstant.AccessibleName = resources.GetString("radioButtonConstant.AccessibleName");
			this.radioButtonConstant.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonConstant.Anchor")));
			this.radioButtonConstant.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonConstant.Appearance")));
			this.radioButtonConstant.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonConstant.BackgroundImage")));
			this.radioButtonConstant.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonConstant.CheckAlign")));
			this.radioButtonConstant.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonConstant.Dock")));
			this.radioButtonConstant.Enabled = ((bool)(resources.GetObject("radioButtonConstant.Enabled")));
			this.radioButtonConstant.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonConstant.FlatStyle")));
			this.radioButtonConstant.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonConstant.Font")));
			this.radioButtonConstant.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonConstant.Image")));
			this.radioButtonConstant.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonConstant.ImageAlign")));
			this.radioButtonConstant.ImageIndex = ((int)(resources.GetObject("radioButtonConstant.ImageIndex")));
			this.radioButtonConstant.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonConstant.ImeMode")));
			this.radioButtonConstant.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonConstant.Location")));
			this.radioButtonConstant.Name = "radioButtonConstant";
			this.radioButtonConstant.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonConstant.RightToLeft")));
			this.radioButtonConstant.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonConstant.Size")));
			this.radioButtonConstant.TabIndex = ((int)(resources.GetObject("radioButtonConstant.TabIndex")));
			this.radioButtonConstant.Text = resources.GetString("radioButtonConstant.Text");
			this.radioButtonConstant.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonConstant.TextAlign")));
			this.radioButtonConstant.Visible = ((bool)(resources.GetObject("radioButtonConstant.Visible")));
			this.radioButtonConstant.CheckedChanged += new System.EventHandler(this.radioButtonConstant_CheckedChanged);
			// 
			// radioButtonLog
			// 
			this.radioButtonLog.AccessibleDescription = resources.GetString("radioButtonLog.AccessibleDescription");
			this.radioButtonLog.AccessibleName = resources.GetString("radioButtonLog.AccessibleName");
			this.radioButtonLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonLog.Anchor")));
			this.radioButtonLog.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonLog.Appearance")));
			this.radioButtonLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonLog.BackgroundImage")));
			this.radioButtonLog.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLog.CheckAlign")));
			this.radioButtonLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonLog.Dock")));
			this.radioButtonLog.Enabled = ((bool)(resources.GetObject("radioButtonLog.Enabled")));
			this.radioButtonLog.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonLog.FlatStyle")));
			this.radioButtonLog.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonLog.Font")));
			this.radioButtonLog.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonLog.Image")));
			this.radioButtonLog.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLog.ImageAlign")));
			this.radioButtonLog.ImageIndex = ((int)(resources.GetObject("radioButtonLog.ImageIndex")));
			this.radioButtonLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonLog.ImeMode")));
			this.radioButtonLog.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonLog.Location")));
			this.radioButtonLog.Name = "radioButtonLog";
			this.radioButtonLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonLog.RightToLeft")));
			this.radioButtonLog.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonLog.Size")));
			this.radioButtonLog.TabIndex = ((int)(resources.GetObject("radioButtonLog.TabIndex")));
			this.radioButtonLog.Text = resources.GetString("radioButtonLog.Text");
			this.radioButtonLog.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLog.TextAlign")));
			this.radioButtonLog.Visible = ((bool)(resources.GetObject("radioButtonLog.Visible")));
			this.radioButtonLog.CheckedChanged += new System.EventHandler(this.radioButtonLog_CheckedChanged);
			// 
			// radioButtonSquareRoot
			// 
			this.radioButtonSquareRoot.AccessibleDescription = resources.GetString("radioButtonSquareRoot.AccessibleDescription");
			this.radioButtonSquareRoot.AccessibleName = resources.GetString("radioButtonSquareRoot.AccessibleName");
			this.radioButtonSquareRoot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSquareRoot.Anchor")));
			this.radioButtonSquareRoot.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSquareRoot.Appearance")));
			this.radioButtonSquareRoot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSquareRoot.BackgroundImage")));
			this.radioButtonSquareRoot.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSquareRoot.CheckAlign")));
			this.radioButtonSquareRoot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSquareRoot.Dock")));
			this.radioButtonSquareRoot.Enabled = ((bool)(resources.GetObject("radioButtonSquareRoot.Enabled")));
			this.radioButtonSquareRoot.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSquareRoot.FlatStyle")));
			this.radioButtonSquareRoot.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSquareRoot.Font")));
			this.radioButtonSquareRoot.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSquareRoot.Image")));
			this.radioButtonSquareRoot.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSquareRoot.ImageAlign")));
			this.radioButtonSquareRoot.ImageIndex = ((int)(resources.GetObject("radioButtonSquareRoot.ImageIndex")));
			this.radioButtonSquareRoot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSquareRoot.ImeMode")));
			this.radioButtonSquareRoot.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSquareRoot.Location")));
			this.radioButtonSquareRoot.Name = "radioButtonSquareRoot";
			this.radioButtonSquareRoot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSquareRoot.RightToLeft")));
			this.radioButtonSquareRoot.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSquareRoot.Size")));
			this.radioButtonSquareRoot.TabIndex = ((int)(resources.GetObject("radioButtonSquareRoot.TabIndex")));
			this.radioButtonSquareRoot.Text = resources.GetString("radioButtonSquareRoot.Text");
			this.radioButtonSquareRoot.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSquareRoot.TextAlign")));
			this.radioButtonSquareRoot.Visible = ((bool)(resources.GetObject("radioButtonSquareRoot.Visible")));
			this.radioButtonSquareRoot.CheckedChanged += new System.EventHandler(this.radioButtonSquareRoot_CheckedChanged);
			// 
			// GraduationMethodControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.groupBoxGradMethod);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "GraduationMethodControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBoxGradMethod.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// CheckedChanged fires both on the button being cleared and on the one being checked. The
		/// Checked test lets only the newly checked button act, so one switch raises one event.
		/// </summary>
		private void radioButtonSquareRoot_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioButtonSquareRoot.Checked)
			{
				_graduateSizeMethod = GraduateSizeBy.SquareRoot;
				OnGraduationMethodChanged(e);
			}
		}

		private void radioButtonConstant_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioButtonConstant.Checked)
			{
				_graduateSizeMethod = GraduateSizeBy.Constant;
				OnGraduationMethodChanged(e);
			}
		}

		private void radioButtonLog_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioButtonLog.Checked)
			{
				_graduateSizeMethod = GraduateSizeBy.Log;
				OnGraduationMethodChanged(e);
			}
		}

        /// <summary>
		/// Returns the graduate by method.
        /// </summary>
        [ 
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Browsable(false)
        ]
        public GraduateSizeBy GraduationMethod
        {
            get
            {
                return _graduateSizeMethod;
            }
        }
            
		/// <summary>
		/// GraduationMethodChanged event. Use this event to respond to a graduate
        /// method change event.
		/// </summary>
		public event System.EventHandler GraduationMethodChanged;

		/// <summary>
		/// Generates GraduationMethodChanged event
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnGraduationMethodChanged(EventArgs e)
		{
			// With no subscribers the delegate is null, and invoking it would throw.
			if (GraduationMethodChanged != null)
			{
				GraduationMethodChanged(this, e);
			}
		}
	}
}
