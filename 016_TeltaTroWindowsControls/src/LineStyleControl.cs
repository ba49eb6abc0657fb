/*
 * Edits a single SimpleLineStyle through a width control, a color panel, a pattern grid and, when
 * the host supplies one, an interleave checkbox. Setting LineStyle records the style and its
 * attribute mask and builds the pattern swatches once through Setup. It then pushes the style's
 * values into the child controls, blanking those marked mixed, and enables only the controls the
 * mask allows. Reading LineStyle builds a new style from whatever the child controls currently
 * hold. A change in any child control raises LineStyleChanged, and choosing pattern 1 disables
 * color and width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Summary description for LineStyleControl.
    /// </summary>
    public class LineStyleControl : System.Windows.Forms.UserControl
    {
        // The official line style. This must match all checked (set) attributes of _enabledAttrs. When a line
        // style is set by the caller that contains attributes not checked by _enabledAttrs, these new
        // attributes are ignored.
        private SimpleLineStyle _lineStyle;

        // Array of relationships between the selected line style and the line style attributes displayed to the
        // user. When an attribute is set, the corresponding control shows no value (-1 or Color.Empty) and its
        // value is considered mixed. For example, when a user selected 2 Features with
        // different line widths, the line width control shows no width and its value is considered mixed.
        private StyleAttributes.LineAttributes _mixedAttrs;

        // The enabled attributes of the associated tool. Initially, all LineStyles attributes are enabled. They
        // are taken from the Attributes of the line style that is set. Order of flags must match the order in
        // _mixedAttrs.
        private StyleAttributes.LineAttributes _enabledAttrs = StyleAttributes.LineAttributes.SimpleLineAll;

        /// <summary>
        /// Supplied by the host through InterleavedCheckBox; while it is null, the interleaved flag
        /// is always read as false.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxInterleaved;
        /// <summary>
        /// Desired checkbox visibility, remembered so that a checkbox supplied later picks it up.
        /// </summary>
        private bool   _bShowInterleaved;
        /// <summary>
        /// Set by the first Setup call so the swatch images are built only once per control.
        /// </summary>
        private bool   _bInitialized;

        private LineWidthControl lineWidthControl1;
        private LinePatternListBox linePatternListBox1;
        private System.Windows.Forms.Label labelPatternMixed;
        private System.Windows.Forms.Label labelStyle;
        private System.Windows.Forms.Label labelWidth;
        /// <summary>
        /// Color chooser; Color.Empty as its selection marks the color as mixed.
        /// </summary>
        private ColorPanel colorListBox1;

        /// <summary>
        ///Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Raised after any child control changes value, including every selection change in the
        /// pattern grid.
        /// </summary>
        public event EventHandler LineStyleChanged;

        public LineStyleControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        //------------------------------------------------------------------------------
        // Properties

        /// <summary>
        /// The line style being edited.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseLineStyle LineStyle
        {
            // Builds a new style on every read; values left blank in the controls (null width,
            // empty color, pattern -1) stay as a new SimpleLineStyle has them.
            get
            {
                SimpleLineStyle lineStyle = new SimpleLineStyle();

                if (lineWidthControl1.LineWidth != null)
                    lineStyle.Width = lineWidthControl1.LineWidth;
                if (colorListBox1.SelectedColor != Color.Empty)
                    lineStyle.Color = colorListBox1.SelectedColor;
                if (linePatternListBox1.SelectedPattern != -1)
                    lineStyle.Pattern = linePatternListBox1.SelectedPattern;
                if (checkBoxInterleaved != null)
                    lineStyle.Interleaved = checkBoxInterleaved.Checked;
                else
                    lineStyle.Interleaved = false;

                // The attribute mask is copied from the last style set, not from the mixed state,
                // so callers must read MixedAttributes separately to know which values were left
                // blank.
                lineStyle.Attributes = _enabledAttrs;
                
                return lineStyle;
            }

            set
            {
                // Clearing this first means a null value leaves no stale style behind, so
                // ApplyLineStyle leaves the child controls as they are.
                _lineStyle = null;
                if (value == null)
                    _enabledAttrs = StyleAttributes.LineAttributes.SimpleLineAll;
                else if (value is SimpleLineStyle)
                {
                    // The caller's instance is kept rather than copied, and its Attributes become
                    // the enabled mask.
                    _lineStyle = value as SimpleLineStyle;
                    _enabledAttrs = _lineStyle.Attributes;
                }
                else
                    throw new NotImplementedException(L10NUtils.Resources.GetString("TeltaTro.Styles.NotImplemented"));
                // Order matters: the swatches and the shared pattern list must exist before
                // ApplyLineStyle selects a pattern by number, and enabling reads the selected
                // pattern to decide whether pattern 1 disables width and color.
                Setup();
                ApplyLineStyle();
                ApplyEnabledAttributes();
            }
        }

        public bool ShowInterleaved
        {
            get { return _bShowInterleaved; }
            set 
            {
                _bShowInterleaved = value;
                // Visibility applies at once if a checkbox is attached; otherwise
                // InterleavedCheckBox applies it on assignment.
                if (checkBoxInterleaved != null)
                    checkBoxInterleaved.Visible = value;
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Interleave checkbox, already on the form, to be filled with the possible to be interleaved control.
        /// </summary>

        // checkBoxInterleaved - this will either be null or be the actual checkbox that contains this the interleaved value.
        //						  we will need to synchronize the checkbox with the line style instance and handle the events
        //						  accordingly
        public System.Windows.Forms.CheckBox InterleavedCheckBox
        {
            get { return checkBoxInterleaved; }
            set 
            {
                // Each assignment subscribes the change handler to the given checkbox, so its
                // toggles raise LineStyleChanged.
                checkBoxInterleaved = value;
                if (checkBoxInterleaved != null)
                {
                    checkBoxInterleaved.Visible = ShowInterleaved;
                    checkBoxInterleaved.CheckedChanged += new EventHandler(checkBoxInterleaved_CheckedChanged);
                }
            }
        }

        /// <summary>
        /// A bit set indicating the mixed state of the control. MixedAttributes are set by the tool when
        /// the selected LineStyle is mixed, such as when the selected features have different line
        /// widths.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public StyleAttributes.LineAttributes MixedAttributes
        {
            get
            {
                // Derived from the child controls rather than from the stored mask, and only for
                // width, color and pattern; for example, a null width and pattern -1 give Width |
                // Pattern.
                StyleAttributes.LineAttributes attrs = StyleAttributes.LineAttributes.None;
                if (lineWidthControl1.LineWidth == null)
                    attrs |= StyleAttributes.LineAttributes.Width;
                if (colorListBox1.SelectedColor == Color.Empty)
                    attrs |= StyleAttributes.LineAttributes.Color;
                if (linePatternListBox1.SelectedPattern == -1)
                    attrs |= StyleAttributes.LineAttributes.Pattern;
                return attrs;
            }
            set 
            {
                // Format the controls to indicate which values (such as width and color) have mixed attributes.
                _mixedAttrs = value;
                ApplyLineStyle();
            }
        }

        //------------------------------------------------------------------------------
        // Methods

        /// <summary>
        /// Initialize sizes, enabled state, etc., on the control. This should only be called after all needed
        /// attributes are set on the control (such as language units and attributes).
        /// </summary>
        public void Setup()
        {
            // Only the first call builds images; later calls return at once, even if the line
            // width has changed.
            if (!_bInitialized)
            {
                // Shows the wait cursor while the swatches render, because generation can draw
                // every pattern in the repository.
                Cursor curCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                _bInitialized = true;

                linePatternListBox1.DisplayImages();
                Cursor.Current = curCursor;
            }
        }

        //------------------------------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        protected virtual void OnLineStyleChanged(EventArgs e)
        {
            // Nothing is raised when no handler is attached.
            if (LineStyleChanged != null)
                LineStyleChanged(this, e);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LineStyleControl));
            this.lineWidthControl1 = new LineWidthControl();
            this.linePatternListBox1 = new LinePatternListBox();
            this.labelPatternMixed = new System.Windows.Forms.Label();
            this.labelStyle = new System.Windows.Forms.Label();
            this.labelWidth = new System.Windows.Forms.Label();
            this.colorListBox1 = new ColorPanel();
            this.SuspendLayout();
            // 
            // lineWidthControl1
            // 
            this.lineWidthControl1.AccessibleDescription = resources.GetString("lineWidthControl1.AccessibleDescription");
            this.lineWidthControl1.AccessibleName = resources.GetString("lineWidthControl1.AccessibleName");
            this.lineWidthControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lineWidthControl1.Anchor")));
            this.lineWidthControl1.AutoScroll = ((bool)(resources.GetObject("lineWidthControl1.AutoScroll")));
            this.lineWidthControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("lineWidthControl1.AutoScrollMargin")));
            this.lineWidthControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("lineWidthControl1.AutoScrollMinSize")));
            this.lineWidthControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lineWidthControl1.BackgroundImage")));
            this.lineWidthControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lineWidthControl1.Dock")));
            this.lineWidthControl1.Enabled = ((bool)(resources.GetObject("lineWidthControl1.Enabled")));
            this.lineWidthControl1.Font = ((System.Drawing.Font)(resources.GetObject("lineWidthControl1.Font")));
            this.lineWidthControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lineWidthControl1.ImeMode")));
            this.lineWidthControl1.Location = ((System.Drawing.Point)(resources.GetObject("lineWidthControl1.Location")));
            this.lineWidthControl1.Name = "lineWidthControl1";
            this.lineWidthControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lineWidthControl1.RightToLeft")));
            this.lineWidthControl1.Size = ((System.Drawing.Size)(resources.GetObject("lineWidthControl1.Size")));
            this.lineWidthControl1.TabIndex = ((int)(resources.GetObject("lineWidthControl1.TabIndex")));
            this.lineWidthControl1.Visible = ((bool)(resources.GetObject("lineWidthControl1.Visible")));
            this.lineWidthControl1.LineWidthChanged += new System.EventHandler(this.lineWidthControl1_LineWidthChanged);
            // 
            // linePatternListBox1
            // 
            this.linePatternListBox1.AccessibleDescription = resources.GetString("linePatternListBox1.AccessibleDescription");
            this.linePatternListBox1.AccessibleName = resources.GetString("linePatternListBox1.AccessibleName");
            this.linePatternListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linePatternListBox1.Anchor")));
            this.linePatternListBox1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("linePatternListBox1.AutoScrollMargin")));
            this.linePatternListBox1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("linePatternListBox1.AutoScrollMinSize")));
            this.linePatternListBox1.BackColor = System.Drawing.Color.White;
            this.linePatternListBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("linePatternListBox1.BackgroundImage")));
            this.linePatternListBox1.Columns = 3;
            this.linePatternListBox1.ColumnSpacing = 3;
            this.linePatternListBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linePatternListBox1.Dock")));
            this.linePatternListBox1.Enabled = ((bool)(resources.GetObject("linePatternListBox1.Enabled")));
            this.linePatternListBox1.Font = ((System.Drawing.Font)(resources.GetObject("linePatternListBox1.Font")));
            this.linePatternListBox1.Images = null;
            this.linePatternListBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linePatternListBox1.ImeMode")));
            this.linePatternListBox1.Label = this.labelPatternMixed;
            this.linePatternListBox1.Location = ((System.Drawing.Point)(resources.GetObject("linePatternListBox1.Location")));
            this.linePatternListBox1.Name = "linePatternListBox1";
            this.linePatternListBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linePatternListBox1.RightToLeft")));
            this.linePatternListBox1.Rows = 1;
            this.linePatternListBox1.RowSpacing = 3;
            this.linePatternListBox1.SampleSize = new System.Drawing.Size(71, 15);
            this.linePatternListBox1.SelectedBorderColor = System.Drawing.Color.Blue;
            this.linePatternListBox1.SelectedIndex = -1;
            this.linePatternListBox1.SelectedPattern = -1;
            this.linePatternListBox1.Size = ((System.Drawing.Size)(resources.GetObject("linePatternListBox1.Size")));
            this.linePatternListBox1.TabIndex = ((int)(resources.GetObject("linePatternListBox1.TabIndex")));
            this.linePatternListBox1.Visible = ((bool)(resources.GetObject("linePatternListBox1.Visible")));
            this.linePatternListBox1.SelectionChanged += new System.EventHandler(this.linePatternListBox1_SelectionChanged);
            // 
            // labelPatternMixed
            // 
            this.labelPatternMixed.AccessibleDescription = resources.GetString("labelPatternMixed.AccessibleDescription");
            this.labelPatternMixed.AccessibleName = resources.GetString("labelPatternMixed.AccessibleName");
            this.labelPatternMixed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPatternMixed.Anchor")));
            this.labelPatternMixed.AutoSize = ((bool)(resources.GetObject("labelPatternMixed.AutoSize")));
            this.labelPatternMixed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPatternMixed.Dock")));
            this.labelPatternMixed.Enabled = ((bool)(resources.GetObject("labelPatternMixed.Enabled")));
            this.labelPatternMixed.Font = ((System.Drawing.Font)(resources.GetObject("labelPatternMixed.Font")));
            this.labelPatternMixed.Image = ((System.Drawing.Image)(resources.GetObject("labelPatternMixed.Image")));
            this.labelPatternMixed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPatternMixed.ImageAlign")));
            this.labelPatternMixed.ImageIndex = ((int)(resources.GetObject("labelPatternMixed.ImageIndex")));
            this.labelPatternMixed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPatternMixed.ImeMode")));
            this.labelPatternMixed.Location = ((System.Drawing.Point)(resources.GetObject("labelPatternMixed.Location")));
            this.labelPatternMixed.Name = "labelPatternMixed";
            this.labelPatternMixed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPatternMixed.RightToLeft")));
            this.labelPatternMixed.Size = ((System.Drawing.Size)(resources.GetObject("labelPatternMixed.Size")));
            this.labelPatternMixed.TabIndex = ((int)(resources.GetObject("labelPatternMixed.TabIndex")));
            this.labelPatternMixed.Text = resources.GetString("labelPatternMixed.Text");
            this.labelPatternMixed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPatternMixed.TextAlign")));
            this.labelPatternMixed.Visible = ((bool)(resources.GetObject("labelPatternMixed.Visible")));
            // 
            // labelStyle
            // 
            this.labelStyle.AccessibleDescription = resources.GetString("labelStyle.AccessibleDescription");
            this.labelStyle.AccessibleName = resources.GetString("labelStyle.AccessibleName");
            this.labelStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelStyle.Anchor")));
            this.labelStyle.AutoSize = ((bool)(resources.GetObject("labelStyle.AutoSize")));
            this.labelStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelStyle.Dock")));
            this.labelStyle.Enabled = ((bool)(resources.GetObject("labelStyle.Enabled")));
            this.labelStyle.Font = ((System.Drawing.Font)(resources.GetObject("labelStyle.Font")));
            this.labelStyle.Image = ((System.Drawing.Image)(resources.GetObject("labelStyle.Image")));
            this.labelStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStyle.ImageAlign")));
            this.labelStyle.ImageIndex = ((int)(resources.GetObject("labelStyle.ImageIndex")));
            this.labelStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelStyle.ImeMode")));
            this.labelStyle.Location = ((System.Drawing.Point)(resources.GetObject("labelStyle.Location")));
            this.labelStyle.Name = "labelStyle";
            this.labelStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelStyle.RightToLeft")));
            this.labelStyle.Size = ((System.Drawing.Size)(resources.GetObject("labelStyle.Size")));
            this.labelStyle.TabIndex = ((int)(resources.GetObject("labelStyle.TabIndex")));
            this.labelStyle.Text = resources.GetString("labelStyle.Text");
            this.labelStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStyle.TextAlign")));
            this.labelStyle.Visible = ((bool)(resources.GetObject("labelStyle.Visible")));
            // 
            // labelWidth
            // 
            this.labelWidth.AccessibleDescription = resources.GetString("labelWidth.AccessibleDescription");
            this.labelWidth.AccessibleName = resources.GetString("labelWidth.AccessibleName");
            this.labelWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelWidth.Anchor")));
            this.labelWidth.AutoSize = ((bool)(resources.GetObject("labelWidth.AutoSize")));
            this.labelWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelWidth.Dock")));
            this.labelWidth.Enabled = ((bool)(resources.GetObject("labelWidth.Enabled")));
            this.labelWidth.Font = ((System.Drawing.Font)(resources.GetObject("labelWidth.Font")));
            this.labelWidth.Image = ((System.Drawing.Image)(resources.GetObject("labelWidth.Image")));
            this.labelWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWidth.ImageAlign")));
            this.labelWidth.ImageIndex = ((int)(resources.GetObject("labelWidth.ImageIndex")));
            this.labelWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelWidth.ImeMode")));
            this.labelWidth.Location = ((System.Drawing.Point)(resources.GetObject("labelWidth.Location")));
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelWidth.RightToLeft")));
            this.labelWidth.Size = ((System.Drawing.Size)(resources.GetObject("labelWidth.Size")));
            this.labelWidth.TabIndex = ((int)(resources.GetObject("labelWidth.TabIndex")));
            this.labelWidth.Text = resources.GetString("labelWidth.Text");
            this.labelWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelWidth.TextAlign")));
            this.labelWidth.Visible = ((bool)(resources.GetObject("labelWidth.Visible")));
            // 
            // colorListBox1
            // 
            this.colorListBox1.AccessibleDescription = resources.GetString("colorListBox1.AccessibleDescription");
            this.colorListBox1.AccessibleName = resources.GetString("colorListBox1.AccessibleName");
            this.colorListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("colorListBox1.Anchor")));
            this.colorListBox1.AutoScroll = ((bool)(resources.GetObject("colorListBox1.AutoScroll")));
            this.colorListBox1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("colorListBox1.AutoScrollMargin")));
            this.colorListBox1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("colorListBox1.AutoScrollMinSize")));
            this.colorListBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colorListBox1.BackgroundImage")));
            this.colorListBox1.DisplayCustomColors = true;
            this.colorListBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("colorListBox1.Dock")));
            this.colorListBox1.Enabled = ((bool)(resources.GetObject("colorListBox1.Enabled")));
            this.colorListBox1.Font = ((System.Drawing.Font)(resources.GetObject("colorListBox1.Font")));
            this.colorListBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("colorListBox1.ImeMode")));
            this.colorListBox1.LabelText = resources.GetString("colorListBox1.LabelText");
            this.colorListBox1.Location = ((System.Drawing.Point)(resources.GetObject("colorListBox1.Location")));
            this.colorListBox1.Name = "colorListBox1";
            this.colorListBox1.ReplaceSelectedColor = false;
            this.colorListBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("colorListBox1.RightToLeft")));
            this.colorListBox1.SelectedColor = System.Drawing.Color.White;
            this.colorListBox1.Size = ((System.Drawing.Size)(resources.GetObject("colorListBox1.Size")));
            this.colorListBox1.TabIndex = ((int)(resources.GetObject("colorListBox1.TabIndex")));
            this.colorListBox1.Visible = ((bool)(resources.GetObject("colorListBox1.Visible")));
            this.colorListBox1.SelectionChanged += new System.EventHandler(this.colorListBox1_SelectionChanged);
            // 
            // LineStyleControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.colorListBox1);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.labelPatternMixed);
            this.Controls.Add(this.labelStyle);
            this.Controls.Add(this.linePatternListBox1);
            this.Controls.Add(this.lineWidthControl1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "LineStyleControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
        }
        #endregion

        private void linePatternListBox1_SelectionChanged(object sender, EventArgs e)
        {
            // With an attached checkbox, the box is enabled only when the pattern can be
            // interleaved and the Interleaved attribute is enabled; otherwise it is disabled and
            // unchecked. A mixed pattern (-1) counts as not interleavable.
            if (checkBoxInterleaved != null)
                if (linePatternListBox1.CanInterleavePattern(linePatternListBox1.SelectedPattern))
                {
                    if ((_enabledAttrs & StyleAttributes.LineAttributes.Interleaved) > 0)
                        checkBoxInterleaved.Enabled = true;
                }
                else
                {
                    checkBoxInterleaved.Enabled = false;
                    // If the box was checked, unchecking it raises LineStyleChanged through its
                    // own handler before this method raises it again below.
                    checkBoxInterleaved.Checked = false;
                }

            // Pattern 1 is None, so color and width are disabled; any other pattern re-enables
            // only the controls the enabled mask allows, so a masked-out control stays disabled.
            if (linePatternListBox1.SelectedPattern == 1) // None
            {
                colorListBox1.Enabled = false;
                lineWidthControl1.Enabled = labelWidth.Enabled = false;
            }
            else
            {
                if ((_enabledAttrs & StyleAttributes.LineAttributes.Color) > 0)
                    colorListBox1.Enabled = true;
                if ((_enabledAttrs & StyleAttributes.LineAttributes.Width) > 0)
                    lineWidthControl1.Enabled = labelWidth.Enabled = true;
            }

            this.OnLineStyleChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Color, width and checkbox changes only forward the notification; the host reads
        /// LineStyle to get the new value.
        /// </summary>
        private void colorListBox1_SelectionChanged(object sender, EventArgs e)
        {
            this.OnLineStyleChanged(EventArgs.Empty);
        }

        private void lineWidthControl1_LineWidthChanged(object sender, EventArgs e)
        {
            this.OnLineStyleChanged(EventArgs.Empty);
        }

        private void checkBoxInterleaved_CheckedChanged(object sender, EventArgs e)
        {
            this.OnLineStyleChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Format the controls to indicate if they are enabled (meaning they will modify the value) or
        /// disabled (meaning they will not modify the value) accourding to the currently enabled line
        /// attributes. Disabled controls may still display values, such as line widths, from the line style.
        /// </summary>
        private void ApplyEnabledAttributes()
        {
            // Width and color need their attribute bit and a pattern other than 1, while the
            // pattern grid and its labels follow the Pattern bit alone. For example, a mask of
            // Width | Pattern with pattern 1 selected disables width and color but leaves the grid
            // usable.
            StyleAttributes.LineAttributes attrs = _enabledAttrs;
            bool none = linePatternListBox1.SelectedPattern == 1;

            lineWidthControl1.Enabled = labelWidth.Enabled = ((attrs & StyleAttributes.LineAttributes.Width) > 0) && !none;
            
            colorListBox1.Enabled = ((attrs & StyleAttributes.LineAttributes.Color) > 0) && !none;
            linePatternListBox1.Enabled = (attrs & StyleAttributes.LineAttributes.Pattern) > 0;
            labelStyle.Enabled = linePatternListBox1.Enabled;
            labelPatternMixed.Enabled = linePatternListBox1.Enabled;
        }

        /// <summary>
        /// Format the controls to display values accourding to the currently mixed line attributes. Mixed
        /// controls indicate their values are considered mixed.
        /// </summary>
        private void ApplyLineStyle()
        {
            // Each mixed bit blanks its control (null width, Color.Empty, pattern -1) instead of
            // showing the stored value; the interleaved flag has no mixed state and is always
            // copied when a checkbox is attached.
            if (_lineStyle != null)
            {
                StyleAttributes.LineAttributes attrs = _mixedAttrs;

                if ((attrs & StyleAttributes.LineAttributes.Width) > 0)
                    lineWidthControl1.LineWidth = null;
                else
                    lineWidthControl1.LineWidth = _lineStyle.Width;

                if ((attrs & StyleAttributes.LineAttributes.Color) > 0)
                    colorListBox1.SelectedColor = Color.Empty;
                else
                    colorListBox1.SelectedColor = _lineStyle.Color;

                if ((attrs & StyleAttributes.LineAttributes.Pattern) > 0)
                    linePatternListBox1.SelectedPattern = -1;
                else
                    linePatternListBox1.SelectedPattern = _lineStyle.Pattern;

                if (checkBoxInterleaved != null)
                    checkBoxInterleaved.Checked = _lineStyle.Interleaved;
            }
        }

        /// <summary>
        /// Opens the color panel's dialog only while the panel is enabled, so pattern 1 or a
        /// masked-out Color attribute blocks it.
        /// </summary>
        private void panelColorSample_Click(object sender, System.EventArgs e)
        {
            if (colorListBox1.Enabled)
                colorListBox1.ShowColorDialog();
        }
    }
}
