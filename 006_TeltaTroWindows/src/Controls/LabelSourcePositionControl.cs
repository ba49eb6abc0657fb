/*
 * Edits the default label layout of a LabelSource: alignment through a nine-position picker,
 * rotation as either a fixed angle or parallel placement, and a pixel offset. Setup copies the
 * layout into the controls with bApplyChanges cleared, so the change events raised while filling
 * them do not write back. After that, each event handler writes its one setting straight into
 * _source.DefaultLabelProperties.Layout. The offset is the exception: it is committed only on
 * Enter or when a box loses focus, and then both boxes are reset to the stored value. Setup must
 * be given a LabelSource before the user edits anything, because the handlers use _source without
 * checking it.
 */
#region Using directives

using System;
using System.Windows.Forms;

using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Mapping.Legends;
using TeltaTro.Text;
using TeltaTro.Geometry;

using Orientation = TeltaTro.Mapping.Thematics.Orientation;

#endregion

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for LabelSourcePositionControl.
	/// </summary>
	public class LabelSourcePositionControl : PropertiesUserControl
	{
        /// <summary>
        /// The LabelSource being edited; every handler writes through its
        /// DefaultLabelProperties.Layout. It is set to null when Setup receives anything that is
        /// not a LabelSource.
        /// </summary>
        private LabelSource _source;
        private OrientationControl orientationControl;

        /// <summary>
        /// Cleared only while Setup fills the controls. Assigning Checked, Value, Text or an
        /// orientation raises the same events the user triggers, and this flag stops those events
        /// from writing the values back into the source.
        /// </summary>
        private bool bApplyChanges = true;
        private System.Windows.Forms.GroupBox groupBoxRotation;
        private System.Windows.Forms.RadioButton radioButtonParallelMultiple;
        private System.Windows.Forms.RadioButton radioButtonParallelOne;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.Label labelPixels;
        private System.Windows.Forms.Label labelDeg;
        private TeltaTro.Windows.Controls.NumericComboBox numericComboBox;
        private System.Windows.Forms.GroupBox groupBoxOffset;
        private System.Windows.Forms.TextBox textBoxOffsetX;
        private System.Windows.Forms.TextBox textBoxOffsetY;
        private System.Windows.Forms.Label labelPixelsY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelOffset;
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;


		/// <summary>
        /// Initializes a new instance of the <see cref="LabelSourcePositionControl"/> class.
		/// </summary>
        public LabelSourcePositionControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Set category
            base.Category = PropertiesCategory.Display;

            // Fills the angle drop-down with its preset angles before Setup assigns a Value to it.
            this.numericComboBox.PopulateWithRotationAngles();
            
			// Re-resource the image list
			ImageList imageList = new ImageList();
			// The nine bitmaps are added row by row: top, center, then bottom, and left to right
			// within each row. The orientation control is given this list in that order.
			imageList.Images.Add(((TeltaTro.L10N.Resources) base.GetResources()).GetBitmap("LabelOrientationTopLeft"));
			imageList.Images.Add(((TeltaTro.L10N.Resources) base.GetResources()).GetBitmap("LabelOrientationTopCenter"));
			imageList.Images.Add(((TeltaTro.L10N.Resources) base.GetResources()).GetBitmap("LabelOrientationTopRight"));
			imageList.Images.Add(((TeltaTro.L10N.Resources) base.GetResources()).GetBitmap("LabelOrientationCenterLeft"));
			imageList.Images.Add(((TeltaTro.L10N.Resources) base.GetResources()).GetBitmap("LabelOrientationCenterCenter"));
			imageList.Images.Add(((TeltaTro.L10N.Resources) base.GetResources()).GetBitmap("LabelOrientationCenterRight"));
			imageList.Images.Add(((TeltaTro.L10N.Resources) base.GetResources()).GetBitmap("LabelOrientationBottomLeft"));
			imageList.Images.Add(((TeltaTro.L10N.Resources) base.GetResources()).GetBitmap("LabelOrientationBottomCenter"));
			imageList.Images.Add(((TeltaTro.L10N.Resources) base.GetResources()).GetBitmap("LabelOrientationBottomRight"));
			this.orientationControl.Images = imageList;
        } // public LabelSourcePositionControl()


        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on the disposing path; InitializeComponent never assigns
            // it, so it stays null and this branch is skipped.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }


        /// <summary>
		/// Associate control with LabelSource.
		/// </summary>
		/// <param name="obj">obj represents LabelSource</param>
        public override void Setup(object obj)
        {
            // The type test also rejects null, so null takes the else branch and detaches the
            // control.
            if ((obj != null) && (obj is LabelSource))
            {
                this._source = (LabelSource)obj;

                // Suppresses write-back while the controls below are set; it is restored at the
                // end of this branch.
                this.bApplyChanges = false;

                // Both boxes are filled from the single stored Offset. ApplyNewOffset relies on
                // this when it works out which box the user edited.
                this.textBoxOffsetX.Text = this._source.DefaultLabelProperties.Layout.Offset.ToString();
                this.textBoxOffsetY.Text = this._source.DefaultLabelProperties.Layout.Offset.ToString();

                // The angle is loaded even when relative orientation is on; the combo box is only
                // disabled, not cleared.
                this.numericComboBox.Value = this._source.DefaultLabelProperties.Layout.Angle;
                // If relative orientation is on but is neither Parallel nor ParallelMutiple, no
                // radio button is checked here and the combo box keeps its current enabled state.
                if(this._source.DefaultLabelProperties.Layout.UseRelativeOrientation)
                {
                    if (this._source.DefaultLabelProperties.Layout.RelativeOrientation == RelativeOrientation.Parallel)
                    {
                        this.numericComboBox.Enabled = false;
                        this.radioButtonParallelOne.Checked = true;
                    }
                    else if (this._source.DefaultLabelProperties.Layout.RelativeOrientation == RelativeOrientation.ParallelMutiple)
                    {
                        this.numericComboBox.Enabled = false;
                        this.radioButtonParallelMultiple.Checked = true;
                    }
                }
                else
                {
                    this.numericComboBox.Enabled = true;
                    this.radioButtonNone.Checked = true;
                }

                // Any alignment other than the first eight named here falls through to
                // BottomRight.
                if (this._source.DefaultLabelProperties.Layout.Alignment == Alignment.TopLeft)
                    this.orientationControl.Setup(Orientation.TopLeft);
                else if (this._source.DefaultLabelProperties.Layout.Alignment == Alignment.TopCenter)
                    this.orientationControl.Setup(Orientation.TopCenter);
                else if (this._source.DefaultLabelProperties.Layout.Alignment == Alignment.TopRight)
                    this.orientationControl.Setup(Orientation.TopRight);
                else if (this._source.DefaultLabelProperties.Layout.Alignment == Alignment.CenterLeft)
                    this.orientationControl.Setup(Orientation.CenterLeft);
                else if (this._source.DefaultLabelProperties.Layout.Alignment == Alignment.CenterCenter)
                    this.orientationControl.Setup(Orientation.CenterCenter);
                else if (this._source.DefaultLabelProperties.Layout.Alignment == Alignment.CenterRight)
                    this.orientationControl.Setup(Orientation.CenterRight);
                else if (this._source.DefaultLabelProperties.Layout.Alignment == Alignment.BottomLeft)
                    this.orientationControl.Setup(Orientation.BottomLeft);
                else if (this._source.DefaultLabelProperties.Layout.Alignment == Alignment.BottomCenter)
                    this.orientationControl.Setup(Orientation.BottomCenter);
                else
                    this.orientationControl.Setup(Orientation.BottomRight);

                // Turned back on only after every control holds the source's values, so later user
                // edits are applied.
                this.bApplyChanges = true;
            }
            else
            {
                // The controls keep whatever they showed before, but they are no longer tied to a
                // source.
                _source = null;
                return;
            }
        } // public override void Setup(object obj)


        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LabelSourcePositionControl));
            this.orientationControl = new OrientationControl();
            this.groupBoxRotation = new System.Windows.Forms.GroupBox();
            this.labelDeg = new System.Windows.Forms.Label();
            this.numericComboBox = new TeltaTro.Windows.Controls.NumericComboBox();
            this.radioButtonParallelMultiple = new System.Windows.Forms.RadioButton();
            this.radioButtonParallelOne = new System.Windows.Forms.RadioButton();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.groupBoxOffset = new System.Windows.Forms.GroupBox();
            this.labelOffset = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.labelPixelsY = new System.Windows.Forms.Label();
            this.textBoxOffsetY = new System.Windows.Forms.TextBox();
            this.labelPixels = new System.Windows.Forms.Label();
            this.textBoxOffsetX = new System.Windows.Forms.TextBox();
            this.groupBoxRotation.SuspendLayout();
            this.groupBoxOffset.SuspendLayout();
            this.SuspendLayout();
            // 
            // orientationControl
            // 
            this.orientationControl.AccessibleDescription = resources.GetString("orientationControl.AccessibleDescription");
            this.orientationControl.AccessibleName = resources.GetString("orientationControl.AccessibleName");
            this.orientationControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("orientationControl.Anchor")));
            this.orientationControl.AutoScroll = ((bool)(resources.GetObject("orientationControl.AutoScroll")));
            this.orientationControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("orientationControl.AutoScrollMargin")));
            this.orientationControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("orientationControl.AutoScrollMinSize")));
            this.orientationControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("orientationControl.BackgroundImage")));
            this.orientationControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("orientationControl.Dock")));
            this.orientationControl.Enabled = ((bool)(resources.GetObject("orientationControl.Enabled")));
            this.orientationControl.Font = ((System.Drawing.Font)(resources.GetObject("orientationControl.Font")));
            this.orientationControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("orientationControl.ImeMode")));
            this.orientationControl.Location = ((System.Drawing.Point)(resources.GetObject("orientationControl.Location")));
            this.orientationControl.Name = "orientationControl";
            this.orientationControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("orientationControl.RightToLeft")));
            this.orientationControl.Size = ((System.Drawing.Size)(resources.GetObject("orientationControl.Size")));
            this.orientationControl.TabIndex = ((int)(resources.GetObject("orientationControl.TabIndex")));
            this.orientationControl.Visible = ((bool)(resources.GetObject("orientationControl.Visible")));
            this.orientationControl.OrientationChanged += new System.EventHandler(this.orientationControl_OrientationChanged);
            // 
            // groupBoxRotation
            // 
            this.groupBoxRotation.AccessibleDescription = resources.GetString("groupBoxRotation.AccessibleDescription");
            this.groupBoxRotation.AccessibleName = resources.GetString("groupBoxRotation.AccessibleName");
            this.groupBoxRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxRotation.Anchor")));
            this.groupBoxRotation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxRotation.BackgroundImage")));
            this.groupBoxRotation.Controls.Add(this.labelDeg);
            this.groupBoxRotation.Controls.Add(this.numericComboBox);
            this.groupBoxRotation.Controls.Add(this.radioButtonParallelMultiple);
            this.groupBoxRotation.Controls.Add(this.radioButtonParallelOne);
            this.groupBoxRotation.Controls.Add(this.radioButtonNone);
            this.groupBoxRotation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxRotation.Dock")));
            this.groupBoxRotation.Enabled = ((bool)(resources.GetObject("groupBoxRotation.Enabled")));
            this.groupBoxRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRotation.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxRotation.Font")));
            this.groupBoxRotation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxRotation.ImeMode")));
            this.groupBoxRotation.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxRotation.Location")));
            this.groupBoxRotation.Name = "groupBoxRotation";
            this.groupBoxRotation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxRotation.RightToLeft")));
            this.groupBoxRotation.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxRotation.Size")));
            this.groupBoxRotation.TabIndex = ((int)(resources.GetObject("groupBoxRotation.TabIndex")));
            this.groupBoxRotation.TabStop = false;
            this.groupBoxRotation.Text = resources.GetString("groupBoxRotation.Text");
            this.groupBoxRotation.Visible = ((bool)(resources.GetObject("groupBoxRotation.Visible")));
            // 
            // labelDeg
            // 
            this.labelDeg.AccessibleDescription = resources.GetString("labelDeg.AccessibleDescription");
            this.labelDeg.AccessibleName = resources.GetString("labelDeg.AccessibleName");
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
            this.labelDeg.Text = resources.GetString("labelDeg.Text");
            this.labelDeg.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDeg.TextAlign")));
            this.labelDeg.Visible = ((bool)(resources.GetObject("labelDeg.Visible")));
            // 
            // numericComboBox
            // 
            this.numericComboBox.AccessibleDescription = resources.GetString("numericComboBox.AccessibleDescription");
            this.numericComboBox.AccessibleName = resources.GetString("numericComboBox.AccessibleName");
            this.numericComboBox.AllowBlank = false;
            this.numericComboBox.AllowFractions = true;
            this.numericComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericComboBox.Anchor")));
            this.numericComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericComboBox.BackgroundImage")));
            this.numericComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericComboBox.Dock")));
            this.numericComboBox.Enabled = ((bool)(resources.GetObject("numericComboBox.Enabled")));
            this.numericComboBox.Font = ((System.Drawing.Font)(resources.GetObject("numericComboBox.Font")));
            this.numericComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericComboBox.ImeMode")));
            this.numericComboBox.IntegralHeight = ((bool)(resources.GetObject("numericComboBox.IntegralHeight")));
            this.numericComboBox.ItemHeight = ((int)(resources.GetObject("numericComboBox.ItemHeight")));
            this.numericComboBox.Location = ((System.Drawing.Point)(resources.GetObject("numericComboBox.Location")));
            this.numericComboBox.MaxDropDownItems = ((int)(resources.GetObject("numericComboBox.MaxDropDownItems")));
            this.numericComboBox.MaximumValue = 999;
            this.numericComboBox.MaxLength = ((int)(resources.GetObject("numericComboBox.MaxLength")));
            this.numericComboBox.MinimumValue = -999;
            this.numericComboBox.Name = "numericComboBox";
            this.numericComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericComboBox.RightToLeft")));
            this.numericComboBox.Size = ((System.Drawing.Size)(resources.GetObject("numericComboBox.Size")));
            this.numericComboBox.TabIndex = ((int)(resources.GetObject("numericComboBox.TabIndex")));
            this.numericComboBox.Text = resources.GetString("numericComboBox.Text");
            this.numericComboBox.Value = 0;
            this.numericComboBox.Visible = ((bool)(resources.GetObject("numericComboBox.Visible")));
            this.numericComboBox.TextChanged += new System.EventHandler(this.numericComboBox1_TextChanged);
            // 
            // radioButtonParallelMultiple
            // 
            this.radioButtonParallelMultiple.AccessibleDescription = resources.GetString("radioButtonParallelMultiple.AccessibleDescription");
            this.radioButtonParallelMultiple.AccessibleName = resources.GetString("radioButtonParallelMultiple.AccessibleName");
            this.radioButtonParallelMultiple.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonParallelMultiple.Anchor")));
            this.radioButtonParallelMultiple.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonParallelMultiple.Appearance")));
            this.radioButtonParallelMultiple.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonParallelMultiple.BackgroundImage")));
            this.radioButtonParallelMultiple.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonParallelMultiple.CheckAlign")));
            this.radioButtonParallelMultiple.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonParallelMultiple.Dock")));
            this.radioButtonParallelMultiple.Enabled = ((bool)(resources.GetObject("radioButtonParallelMultiple.Enabled")));
            this.radioButtonParallelMultiple.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonParallelMultiple.FlatStyle")));
            this.radioButtonParallelMultiple.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonParallelMultiple.Font")));
            this.radioButtonParallelMultiple.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonParallelMultiple.Image")));
            this.radioButtonParallelMultiple.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonParallelMultiple.ImageAlign")));
            this.radioButtonParallelMultiple.ImageIndex = ((int)(resources.GetObject("radioButtonParallelMultiple.ImageIndex")));
            this.radioButtonParallelMultiple.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonParallelMultiple.ImeMode")));
            this.radioButtonParallelMultiple.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonParallelMultiple.Location")));
            this.radioButtonParallelMultiple.Name = "radioButtonParallelMultiple";
            this.radioButtonParallelMultiple.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonParallelMultiple.RightToLeft")));
            this.radioButtonParallelMultiple.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonParallelMultiple.Size")));
            this.radioButtonParallelMultiple.TabIndex = ((int)(resources.GetObject("radioButtonParallelMultiple.TabIndex")));
            this.radioButtonParallelMultiple.Text = resources.GetString("radioButtonParallelMultiple.Text");
            this.radioButtonParallelMultiple.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonParallelMultiple.TextAlign")));
            this.radioButtonParallelMultiple.Visible = ((bool)(resources.GetObject("radioButtonParallelMultiple.Visible")));
            this.radioButtonParallelMultiple.CheckedChanged += new System.EventHandler(this.radioButtonParallelMultiple_CheckedChanged);
            // 
            // radioButtonParallelOne
            // 
            this.radioButtonParallelOne.AccessibleDescription = resources.GetString("radioButtonParallelOne.AccessibleDescription");
            this.radioButtonParallelOne.AccessibleName = resources.GetString("radioButtonParallelOne.AccessibleName");
            this.radioButtonParallelOne.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonParallelOne.Anchor")));
            this.radioButtonParallelOne.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonParallelOne.Appearance")));
            this.radioButtonParallelOne.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonParallelOne.BackgroundImage")));
            this.radioButtonParallelOne.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonParallelOne.CheckAlign")));
            this.radioButtonParallelOne.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonParallelOne.Dock")));
            this.radioButtonParallelOne.Enabled = ((bool)(resources.GetObject("radioButtonParallelOne.Enabled")));
            this.radioButtonParallelOne.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonParallelOne.FlatStyle")));
            this.radioButtonParallelOne.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonParallelOne.Font")));
            this.radioButtonParallelOne.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonParallelOne.Image")));
            this.radioButtonParallelOne.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonParallelOne.ImageAlign")));
            this.radioButtonParallelOne.ImageIndex = ((int)(resources.GetObject("radioButtonParallelOne.ImageIndex")));
            this.radioButtonParallelOne.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonParallelOne.ImeMode")));
            this.radioButtonParallelOne.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonParallelOne.Location")));
            this.radioButtonParallelOne.Name = "radioButtonParallelOne";
            this.radioButtonParallelOne.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonParallelOne.RightToLeft")));
            this.radioButtonParallelOne.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonParallelOne.Size")));
            this.radioButtonParallelOne.TabIndex = ((int)(resources.GetObject("radioButtonParallelOne.TabIndex")));
            this.radioButtonParallelOne.Text = resources.GetString("radioButtonParallelOne.Text");
            this.radioButtonParallelOne.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonParallelOne.TextAlign")));
            this.radioButtonParallelOne.Visible = ((bool)(resources.GetObject("radioButtonParallelOne.Visible")));
            this.radioButtonParallelOne.CheckedChanged += new System.EventHandler(this.radioButtonParallelOne_CheckedChanged);
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.AccessibleDescription = resources.GetString("radioButtonNone.AccessibleDescription");
            this.radioButtonNone.AccessibleName = resources.GetString("radioButtonNone.AccessibleName");
            this.radioButtonNone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonNone.Anchor")));
            this.radioButtonNone.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonNone.Appearance")));
            this.radioButtonNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonNone.BackgroundImage")));
            this.radioButtonNone.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNone.CheckAlign")));
            this.radioButtonNone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonNone.Dock")));
            this.radioButtonNone.Enabled = ((bool)(resources.GetObject("radioButtonNone.Enabled")));
            this.radioButtonNone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonNone.FlatStyle")));
            this.radioButtonNone.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonNone.Font")));
            this.radioButtonNone.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonNone.Image")));
            this.radioButtonNone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNone.ImageAlign")));
            this.radioButtonNone.ImageIndex = ((int)(resources.GetObject("radioButtonNone.ImageIndex")));
            this.radioButtonNone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonNone.ImeMode")));
            this.radioButtonNone.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonNone.Location")));
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonNone.RightToLeft")));
            this.radioButtonNone.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonNone.Size")));
            this.radioButtonNone.TabIndex = ((int)(resources.GetObject("radioButtonNone.TabIndex")));
            this.radioButtonNone.Text = resources.GetString("radioButtonNone.Text");
            this.radioButtonNone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNone.TextAlign")));
            this.radioButtonNone.Visible = ((bool)(resources.GetObject("radioButtonNone.Visible")));
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // groupBoxOffset
            // 
            this.groupBoxOffset.AccessibleDescription = resources.GetString("groupBoxOffset.AccessibleDescription");
            this.groupBoxOffset.AccessibleName = resources.GetString("groupBoxOffset.AccessibleName");
            this.groupBoxOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxOffset.Anchor")));
            this.groupBoxOffset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxOffset.BackgroundImage")));
            this.groupBoxOffset.Controls.Add(this.labelOffset);
            this.groupBoxOffset.Controls.Add(this.labelY);
            this.groupBoxOffset.Controls.Add(this.labelX);
            this.groupBoxOffset.Controls.Add(this.labelPixelsY);
            this.groupBoxOffset.Controls.Add(this.textBoxOffsetY);
            this.groupBoxOffset.Controls.Add(this.labelPixels);
            this.groupBoxOffset.Controls.Add(this.textBoxOffsetX);
            this.groupBoxOffset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxOffset.Dock")));
            this.groupBoxOffset.Enabled = ((bool)(resources.GetObject("groupBoxOffset.Enabled")));
            this.groupBoxOffset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxOffset.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxOffset.Font")));
            this.groupBoxOffset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxOffset.ImeMode")));
            this.groupBoxOffset.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxOffset.Location")));
            this.groupBoxOffset.Name = "groupBoxOffset";
            this.groupBoxOffset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxOffset.RightToLeft")));
            this.groupBoxOffset.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxOffset.Size")));
            this.groupBoxOffset.TabIndex = ((int)(resources.GetObject("groupBoxOffset.TabIndex")));
            this.groupBoxOffset.TabStop = false;
            this.groupBoxOffset.Text = resources.GetString("groupBoxOffset.Text");
            this.groupBoxOffset.Visible = ((bool)(resources.GetObject("groupBoxOffset.Visible")));
            // 
            // labelOffset
            // 
            this.labelOffset.AccessibleDescription = resources.GetString("labelOffset.AccessibleDescription");
            this.labelOffset.AccessibleName = resources.GetString("labelOffset.AccessibleName");
            this.labelOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelOffset.Anchor")));
            this.labelOffset.AutoSize = ((bool)(resources.GetObject("labelOffset.AutoSize")));
            this.labelOffset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelOffset.Dock")));
            this.labelOffset.Enabled = ((bool)(resources.GetObject("labelOffset.Enabled")));
            this.labelOffset.Font = ((System.Drawing.Font)(resources.GetObject("labelOffset.Font")));
            this.labelOffset.Image = ((System.Drawing.Image)(resources.GetObject("labelOffset.Image")));
            this.labelOffset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelOffset.ImageAlign")));
            this.labelOffset.ImageIndex = ((int)(resources.GetObject("labelOffset.ImageIndex")));
            this.labelOffset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelOffset.ImeMode")));
            this.labelOffset.Location = ((System.Drawing.Point)(resources.GetObject("labelOffset.Location")));
            this.labelOffset.Name = "labelOffset";
            this.labelOffset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelOffset.RightToLeft")));
            this.labelOffset.Size = ((System.Drawing.Size)(resources.GetObject("labelOffset.Size")));
            this.labelOffset.TabIndex = ((int)(resources.GetObject("labelOffset.TabIndex")));
            this.labelOffset.Text = resources.GetString("labelOffset.Text");
            this.labelOffset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelOffset.TextAlign")));
            this.labelOffset.Visible = ((bool)(resources.GetObject("labelOffset.Visible")));
            // 
            // labelY
            // 
            this.labelY.AccessibleDescription = resources.GetString("labelY.AccessibleDescription");
            this.labelY.AccessibleName = resources.GetString("labelY.AccessibleName");
            this.labelY.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelY.Anchor")));
            this.labelY.AutoSize = ((bool)(resources.GetObject("labelY.AutoSize")));
            this.labelY.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelY.Dock")));
            this.labelY.Enabled = ((bool)(resources.GetObject("labelY.Enabled")));
            this.labelY.Font = ((System.Drawing.Font)(resources.GetObject("labelY.Font")));
            this.labelY.Image = ((System.Drawing.Image)(resources.GetObject("labelY.Image")));
            this.labelY.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelY.ImageAlign")));
            this.labelY.ImageIndex = ((int)(resources.GetObject("labelY.ImageIndex")));
            this.labelY.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelY.ImeMode")));
            this.labelY.Location = ((System.Drawing.Point)(resources.GetObject("labelY.Location")));
            this.labelY.Name = "labelY";
            this.labelY.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelY.RightToLeft")));
            this.labelY.Size = ((System.Drawing.Size)(resources.GetObject("labelY.Size")));
            this.labelY.TabIndex = ((int)(resources.GetObject("labelY.TabIndex")));
            this.labelY.Text = resources.GetString("labelY.Text");
            this.labelY.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelY.TextAlign")));
            this.labelY.Visible = ((bool)(resources.GetObject("labelY.Visible")));
            // 
            // labelX
            // 
            this.labelX.AccessibleDescription = resources.GetString("labelX.AccessibleDescription");
            this.labelX.AccessibleName = resources.GetString("labelX.AccessibleName");
            this.labelX.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelX.Anchor")));
            this.labelX.AutoSize = ((bool)(resources.GetObject("labelX.AutoSize")));
            this.labelX.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelX.Dock")));
            this.labelX.Enabled = ((bool)(resources.GetObject("labelX.Enabled")));
            this.labelX.Font = ((System.Drawing.Font)(resources.GetObject("labelX.Font")));
            this.labelX.Image = ((System.Drawing.Image)(resources.GetObject("labelX.Image")));
            this.labelX.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelX.ImageAlign")));
            this.labelX.ImageIndex = ((int)(resources.GetObject("labelX.ImageIndex")));
            this.labelX.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelX.ImeMode")));
            this.labelX.Location = ((System.Drawing.Point)(resources.GetObject("labelX.Location")));
            this.labelX.Name = "labelX";
            this.labelX.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelX.RightToLeft")));
            this.labelX.Size = ((System.Drawing.Size)(resources.GetObject("labelX.Size")));
            this.labelX.TabIndex = ((int)(resources.GetObject("labelX.TabIndex")));
            this.labelX.Text = resources.GetString("labelX.Text");
            this.labelX.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelX.TextAlign")));
            this.labelX.Visible = ((bool)(resources.GetObject("labelX.Visible")));
            // 
            // labelPixelsY
            // 
            this.labelPixelsY.AccessibleDescription = resources.GetString("labelPixelsY.AccessibleDescription");
            this.labelPixelsY.AccessibleName = resources.GetString("labelPixelsY.AccessibleName");
            this.labelPixelsY.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPixelsY.Anchor")));
            this.labelPixelsY.AutoSize = ((bool)(resources.GetObject("labelPixelsY.AutoSize")));
            this.labelPixelsY.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPixelsY.Dock")));
            this.labelPixelsY.Enabled = ((bool)(resources.GetObject("labelPixelsY.Enabled")));
            this.labelPixelsY.Font = ((System.Drawing.Font)(resources.GetObject("labelPixelsY.Font")));
            this.labelPixelsY.Image = ((System.Drawing.Image)(resources.GetObject("labelPixelsY.Image")));
            this.labelPixelsY.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPixelsY.ImageAlign")));
            this.labelPixelsY.ImageIndex = ((int)(resources.GetObject("labelPixelsY.ImageIndex")));
            this.labelPixelsY.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPixelsY.ImeMode")));
            this.labelPixelsY.Location = ((System.Drawing.Point)(resources.GetObject("labelPixelsY.Location")));
            this.labelPixelsY.Name = "labelPixelsY";
            this.labelPixelsY.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPixelsY.RightToLeft")));
            this.labelPixelsY.Size = ((System.Drawing.Size)(resources.GetObject("labelPixelsY.Size")));
            this.labelPixelsY.TabIndex = ((int)(resources.GetObject("labelPixelsY.TabIndex")));
            this.labelPixelsY.Text = resources.GetString("labelPixelsY.Text");
            this.labelPixelsY.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPixelsY.TextAlign")));
            this.labelPixelsY.Visible = ((bool)(resources.GetObject("labelPixelsY.Visible")));
            // 
            // textBoxOffsetY
            // 
            this.textBoxOffsetY.AccessibleDescription = resources.GetString("textBoxOffsetY.AccessibleDescription");
            this.textBoxOffsetY.AccessibleName = resources.GetString("textBoxOffsetY.AccessibleName");
            this.textBoxOffsetY.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxOffsetY.Anchor")));
            this.textBoxOffsetY.AutoSize = ((bool)(resources.GetObject("textBoxOffsetY.AutoSize")));
            this.textBoxOffsetY.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxOffsetY.BackgroundImage")));
            this.textBoxOffsetY.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxOffsetY.Dock")));
            this.textBoxOffsetY.Enabled = ((bool)(resources.GetObject("textBoxOffsetY.Enabled")));
            this.textBoxOffsetY.Font = ((System.Drawing.Font)(resources.GetObject("textBoxOffsetY.Font")));
            this.textBoxOffsetY.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxOffsetY.ImeMode")));
            this.textBoxOffsetY.Location = ((System.Drawing.Point)(resources.GetObject("textBoxOffsetY.Location")));
            this.textBoxOffsetY.MaxLength = ((int)(resources.GetObject("textBoxOffsetY.MaxLength")));
            this.textBoxOffsetY.Multiline = ((bool)(resources.GetObject("textBoxOffsetY.Multiline")));
            this.textBoxOffsetY.Name = "textBoxOffsetY";
            this.textBoxOffsetY.PasswordChar = ((char)(resources.GetObject("textBoxOffsetY.PasswordChar")));
            this.textBoxOffsetY.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxOffsetY.RightToLeft")));
            this.textBoxOffsetY.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxOffsetY.ScrollBars")));
            this.textBoxOffsetY.Size = ((System.Drawing.Size)(resources.GetObject("textBoxOffsetY.Size")));
            this.textBoxOffsetY.TabIndex = ((int)(resources.GetObject("textBoxOffsetY.TabIndex")));
            this.textBoxOffsetY.Text = resources.GetString("textBoxOffsetY.Text");
            this.textBoxOffsetY.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxOffsetY.TextAlign")));
            this.textBoxOffsetY.Visible = ((bool)(resources.GetObject("textBoxOffsetY.Visible")));
            this.textBoxOffsetY.WordWrap = ((bool)(resources.GetObject("textBoxOffsetY.WordWrap")));
            this.textBoxOffsetY.Leave += new System.EventHandler(this.textBoxOffset_Leave);
            this.textBoxOffsetY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOffset_KeyPress);
            // 
            // labelPixels
            // 
            this.labelPixels.AccessibleDescription = resources.GetString("labelPixels.AccessibleDescription");
            this.labelPixels.AccessibleName = resources.GetString("labelPixels.AccessibleName");
            this.labelPixels.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPixels.Anchor")));
            this.labelPixels.AutoSize = ((bool)(resources.GetObject("labelPixels.AutoSize")));
            this.labelPixels.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPixels.Dock")));
            this.labelPixels.Enabled = ((bool)(resources.GetObject("labelPixels.Enabled")));
            this.labelPixels.Font = ((System.Drawing.Font)(resources.GetObject("labelPixels.Font")));
            this.labelPixels.Image = ((System.Drawing.Image)(resources.GetObject("labelPixels.Image")));
            this.labelPixels.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPixels.ImageAlign")));
            this.labelPixels.ImageIndex = ((int)(resources.GetObject("labelPixels.ImageIndex")));
            this.labelPixels.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPixels.ImeMode")));
            this.labelPixels.Location = ((System.Drawing.Point)(resources.GetObject("labelPixels.Location")));
            this.labelPixels.Name = "labelPixels";
            this.labelPixels.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPixels.RightToLeft")));
            this.labelPixels.Size = ((System.Drawing.Size)(resources.GetObject("labelPixels.Size")));
            this.labelPixels.TabIndex = ((int)(resources.GetObject("labelPixels.TabIndex")));
            this.labelPixels.Text = resources.GetString("labelPixels.Text");
            this.labelPixels.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPixels.TextAlign")));
            this.labelPixels.Visible = ((bool)(resources.GetObject("labelPixels.Visible")));
            // 
            // textBoxOffsetX
            // 
            this.textBoxOffsetX.AccessibleDescription = resources.GetString("textBoxOffsetX.AccessibleDescription");
            this.textBoxOffsetX.AccessibleName = resources.GetString("textBoxOffsetX.AccessibleName");
            this.textBoxOffsetX.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxOffsetX.Anchor")));
            this.textBoxOffsetX.AutoSize = ((bool)(resources.GetObject("textBoxOffsetX.AutoSize")));
            this.textBoxOffsetX.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxOffsetX.BackgroundImage")));
            this.textBoxOffsetX.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxOffsetX.Dock")));
            this.textBoxOffsetX.Enabled = ((bool)(resources.GetObject("textBoxOffsetX.Enabled")));
            this.textBoxOffsetX.Font = ((System.Drawing.Font)(resources.GetObject("textBoxOffsetX.Font")));
            this.textBoxOffsetX.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxOffsetX.ImeMode")));
            this.textBoxOffsetX.Location = ((System.Drawing.Point)(resources.GetObject("textBoxOffsetX.Location")));
            this.textBoxOffsetX.MaxLength = ((int)(resources.GetObject("textBoxOffsetX.MaxLength")));
            this.textBoxOffsetX.Multiline = ((bool)(resources.GetObject("textBoxOffsetX.Multiline")));
            this.textBoxOffsetX.Name = "textBoxOffsetX";
            this.textBoxOffsetX.PasswordChar = ((char)(resources.GetObject("textBoxOffsetX.PasswordChar")));
            this.textBoxOffsetX.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxOffsetX.RightToLeft")));
            this.textBoxOffsetX.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxOffsetX.ScrollBars")));
            this.textBoxOffsetX.Size = ((System.Drawing.Size)(resources.GetObject("textBoxOffsetX.Size")));
            this.textBoxOffsetX.TabIndex = ((int)(resources.GetObject("textBoxOffsetX.TabIndex")));
            this.textBoxOffsetX.Text = resources.GetString("textBoxOffsetX.Text");
            this.textBoxOffsetX.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxOffsetX.TextAlign")));
            this.textBoxOffsetX.Visible = ((bool)(resources.GetObject("textBoxOffsetX.Visible")));
            this.textBoxOffsetX.WordWrap = ((bool)(resources.GetObject("textBoxOffsetX.WordWrap")));
            this.textBoxOffsetX.Leave += new System.EventHandler(this.textBoxOffset_Leave);
            this.textBoxOffsetX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOffset_KeyPress);
            // 
            // LabelSourcePositionControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.groupBoxOffset);
            this.Controls.Add(this.groupBoxRotation);
            this.Controls.Add(this.orientationControl);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "LabelSourcePositionControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.groupBoxRotation.ResumeLayout(false);
            this.groupBoxOffset.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Mirrors the mapping in Setup, from picker orientation to layout alignment. Any
        /// orientation other than the first eight falls through to BottomRight.
        /// </summary>
        private void orientationControl_OrientationChanged(object sender, EventArgs e)
        {
            if (this.bApplyChanges)
            {
                if (this.orientationControl.Orientation == Orientation.TopLeft)
                    this._source.DefaultLabelProperties.Layout.Alignment = Alignment.TopLeft;
                else if (this.orientationControl.Orientation == Orientation.TopCenter)
                    this._source.DefaultLabelProperties.Layout.Alignment = Alignment.TopCenter;
                else if (this.orientationControl.Orientation == Orientation.TopRight)
                    this._source.DefaultLabelProperties.Layout.Alignment = Alignment.TopRight;
                else if (this.orientationControl.Orientation == Orientation.CenterLeft)
                    this._source.DefaultLabelProperties.Layout.Alignment = Alignment.CenterLeft;
                else if (this.orientationControl.Orientation == Orientation.CenterCenter)
                    this._source.DefaultLabelProperties.Layout.Alignment = Alignment.CenterCenter;
                else if (this.orientationControl.Orientation == Orientation.CenterRight)
                    this._source.DefaultLabelProperties.Layout.Alignment = Alignment.CenterRight;
                else if (this.orientationControl.Orientation == Orientation.BottomLeft)
                    this._source.DefaultLabelProperties.Layout.Alignment = Alignment.BottomLeft;
                else if (this.orientationControl.Orientation == Orientation.BottomCenter)
                    this._source.DefaultLabelProperties.Layout.Alignment = Alignment.BottomCenter;
                else
                    this._source.DefaultLabelProperties.Layout.Alignment = Alignment.BottomRight;
            }
        } // private void orientationControl_OrientationChanged(object sender, EventArgs e)

        /// <summary>
        /// Leaving either box commits the offset through ApplyNewOffset, unless Setup is filling
        /// the controls.
        /// </summary>
        private void textBoxOffset_Leave(object sender, EventArgs e)
        {
            if (bApplyChanges)
                ApplyNewOffset();
        } // private void textBoxOffset_Leave(object sender, EventArgs e)

        /// <summary>
        /// '\r' is the Enter key, so pressing it commits the offset at once instead of waiting for
        /// focus to leave the box.
        /// </summary>
        private void textBoxOffset_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                ApplyNewOffset();
        } // private void textBoxOffset_KeyPress(object sender, KeyPressEventArgs e)

        /// <summary>
        /// Parses both offset boxes and clamps each to the range LabelSource.OffsetMinValue to
        /// LabelSource.OffsetMaxValue, and stores the one the user changed. For example, a typed
        /// value above OffsetMaxValue is kept as OffsetMaxValue. Empty or non-numeric text raises
        /// FormatException, and then nothing is stored.
        /// </summary>
        private void ApplyNewOffset()
        {
            // Worked example: the stored offset is 5 and the user types 12 in X while Y still
            // shows 5. X parses to 12, which differs from 5, so 12 is stored and both boxes then
            // show 12. If X had been left at 5 and Y changed to 8, X would equal the stored value,
            // so Y's 8 is stored instead.
            try
            {
                int newOffsetX;
                
                // If either box fails to parse, the whole update is skipped, including a valid
                // value in the other box.
                newOffsetX = int.Parse(this.textBoxOffsetX.Text);
                if (newOffsetX > LabelSource.OffsetMaxValue)
                    newOffsetX = LabelSource.OffsetMaxValue;
                if (newOffsetX < LabelSource.OffsetMinValue)
                    newOffsetX = LabelSource.OffsetMinValue;

                int newOffsetY;
                
                newOffsetY = int.Parse(this.textBoxOffsetY.Text);
                if (newOffsetY > LabelSource.OffsetMaxValue)
                    newOffsetY = LabelSource.OffsetMaxValue;
                if (newOffsetY < LabelSource.OffsetMinValue)
                    newOffsetY = LabelSource.OffsetMinValue;

                // Both boxes show the one stored offset, so the box whose number differs from it is
                // the one the user changed.
                this._source.DefaultLabelProperties.Layout.Offset = newOffsetX != this._source.DefaultLabelProperties.Layout.Offset ? newOffsetX : newOffsetY;
            }
            catch (FormatException)
            {
            }
            // Runs whether or not parsing failed, so rejected text is replaced by the stored
            // offset and the two boxes match again.
            this.textBoxOffsetX.Text = this._source.DefaultLabelProperties.Layout.Offset.ToString();
            this.textBoxOffsetY.Text = this._source.DefaultLabelProperties.Layout.Offset.ToString();
        } // private void ApplyNewOffset()

        /// <summary>
        /// CheckedChanged fires when the button is checked and when it is cleared. Checked is not
        /// tested, so this runs in both cases.
        /// </summary>
        private void radioButtonParallelOne_CheckedChanged(object sender, EventArgs e)
        {
            if (bApplyChanges)
            {
                // A parallel placement takes its angle from the feature, so the fixed-angle box is
                // disabled.
                this.numericComboBox.Enabled = false;
                this._source.DefaultLabelProperties.Layout.UseRelativeOrientation = true;
                this._source.DefaultLabelProperties.Layout.RelativeOrientation = RelativeOrientation.Parallel;
            }
        } // private void radioButtonParallelOne_CheckedChanged(object sender, EventArgs e)

        private void radioButtonParallelMultiple_CheckedChanged(object sender, EventArgs e)
        {
            if (bApplyChanges)
            {
                // Same as the single parallel case, but it stores ParallelMutiple.
                this.numericComboBox.Enabled = false;
                this._source.DefaultLabelProperties.Layout.UseRelativeOrientation = true;
                this._source.DefaultLabelProperties.Layout.RelativeOrientation = RelativeOrientation.ParallelMutiple;
            }
        } // private void radioButtonParallelMultiple_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Choosing no relative orientation turns the fixed angle back on. RelativeOrientation
        /// keeps its last value, and only the flag that uses it is cleared.
        /// </summary>
        private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
        {
            if (bApplyChanges)
            {
                this.numericComboBox.Enabled = true;
                this._source.DefaultLabelProperties.Layout.UseRelativeOrientation = false;
            }
        } // private void radioButtonNone_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Stores the combo box's Value, not its raw text, on every text change. The angle is
        /// therefore written as the user types or picks, unlike the offset, which waits for Enter
        /// or leave.
        /// </summary>
        private void numericComboBox1_TextChanged(object sender, EventArgs e)
        {
            if (bApplyChanges)
                this._source.DefaultLabelProperties.Layout.Angle = this.numericComboBox.Value; 
        }

    } // public class LabelSourcePositionControl : PropertiesUserControl
} // namespace TeltaTro.Windows.Controls
