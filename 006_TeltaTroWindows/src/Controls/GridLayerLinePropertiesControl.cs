/*
 * Edits a graticule layer's major and minor grid line and label settings from a properties panel.
 * Setup casts the object it receives, copies the layer's flags and styles into the checkboxes, the
 * style sample buttons and the unit combo, and caches the line styles and fonts in fields. After
 * that, each checkbox change, button click or combo change writes straight back to that same layer
 * object. Setup must run before any handler fires, because every handler dereferences
 * _graticuleLayer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TeltaTro.L10N;
using TeltaTro.Windows.Dialogs;



namespace TeltaTro.Windows.Controls
{
    public class GridLayerLinePropertiesControl : TeltaTro.Windows.Controls.PropertiesUserControl
    {
        private System.Windows.Forms.CheckBox cbMajorGLines;
        private System.Windows.Forms.Label lblLineStyle;
        private System.Windows.Forms.Label lblLabelStyle;
        private StyleSampleBitmapButton btnMajorGridLineStyle;
        private StyleSampleBitmapButton btnMajorGridLineLabelStyle;
        private System.Windows.Forms.CheckBox cbMajorGLineLabels;
        /// <summary>
        /// Each style dialog is created on first click and then reused for later clicks.
        /// </summary>
        private TeltaTro.Windows.Dialogs.LineStyleDlg _majorLineDlg;
        private TeltaTro.Windows.Dialogs.TextStyleDlg _majorTextDlg;
        private TeltaTro.Windows.Dialogs.LineStyleDlg _minorLineDlg;
        private TeltaTro.Windows.Dialogs.TextStyleDlg _minorTextDlg;
        /// <summary>
        /// These cached fonts and line styles seed the dialogs. The text styles are rebuilt from
        /// them when a label dialog is confirmed.
        /// </summary>
        private TeltaTro.Styles.Font _majorFont;
        private TeltaTro.Styles.BaseLineStyle _majorLineStyle;
        private TeltaTro.Styles.Font _minorFont;
        private TeltaTro.Styles.BaseLineStyle _minorLineStyle;
        private TeltaTro.Mapping.GraticuleLayer _graticuleLayer;
        private StyleSampleBitmapButton btnMinorGridLineLabelStyle;
        private System.Windows.Forms.CheckBox cbMinorGLineLabels;
        private StyleSampleBitmapButton btnMinorGridLineStyle;
        private System.Windows.Forms.CheckBox cbMinorGLines;
        private System.Windows.Forms.Label lblLableDspUntType;
        private System.Windows.Forms.ComboBox cboxLblDspUntType;
        private System.ComponentModel.Container components;
        
        public GridLayerLinePropertiesControl()
		{
            
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            this.Category = PropertiesCategory.LineLabelProperties;
            // The tab caption comes from the localized resource key rather than from the designer
            // text.
            this.Text = ((TeltaTro.L10N.Resources)this.GetResources()).GetString("TabCategory.LineLabelProperties");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it can still be null here.
			if( disposing )
			{
                if (components != null) 
                    components.Dispose();
			}
			base.Dispose( disposing );
		}

        public override void Setup(object obj)
        {
            // The layer is stored before any checkbox is set, because setting Checked raises
            // CheckedChanged and the handlers write to _graticuleLayer.
            _graticuleLayer = (TeltaTro.Mapping.GraticuleLayer)obj;

            cbMajorGLines.Checked = _graticuleLayer.DrawMajorLines;
            // The label checkbox is usable only while its lines are drawn. The CheckedChanged
            // handlers keep this rule afterwards.
            cbMajorGLineLabels.Enabled = _graticuleLayer.DrawMajorLines;
            cbMajorGLineLabels.Checked = _graticuleLayer.DrawMajorLabels;

            cbMinorGLines.Checked = _graticuleLayer.DrawMinorLines;
            cbMinorGLineLabels.Enabled = _graticuleLayer.DrawMinorLines;
            cbMinorGLineLabels.Checked = _graticuleLayer.DrawMinorLabels;

            _majorLineStyle = _graticuleLayer.MajorLineLineStyle;
            btnMajorGridLineStyle.LineStyle = _majorLineStyle;

            btnMajorGridLineLabelStyle.TextStyle = _graticuleLayer.MajorLineTextStyle;
            // Only the font is cached. The label dialog edits the font alone, and the line style
            // part comes from _majorLineStyle when the text style is rebuilt.
            _majorFont = _graticuleLayer.MajorLineTextStyle.Font;


            _minorLineStyle = _graticuleLayer.MinorLineLineStyle;
            btnMinorGridLineStyle.LineStyle = _minorLineStyle;

            btnMinorGridLineLabelStyle.TextStyle = _graticuleLayer.MinorLineTextStyle;
            _minorFont = _graticuleLayer.MinorLineTextStyle.Font;

            // The flag is read before the combo is rebuilt. Clearing and reselecting items can
            // raise SelectedIndexChanged, and that handler overwrites the layer's flag.
            bool bFlag = _graticuleLayer.LabelWithDisplayCoordsysUnit;
            
            cboxLblDspUntType.Items.Clear();
            cboxLblDspUntType.Items.Add("Degrees");
            // Index 0 always holds "Degrees". A second entry is added only when the display unit
            // differs, so the list holds one or two items.
            if(_graticuleLayer.DisplayCoordsysUnitsString != "Degrees")
                cboxLblDspUntType.Items.Add(_graticuleLayer.DisplayCoordsysUnitsString);

            // With one item, Count - 1 is 0. A true flag then selects index 0, and the handler
            // sets the layer's flag to false.
            if (bFlag)
                cboxLblDspUntType.SelectedIndex = cboxLblDspUntType.Items.Count - 1;
            else
                cboxLblDspUntType.SelectedIndex = 0;
            // This restores the flag read at the start. For example, when the unit is "Degrees"
            // and the flag is true, selecting index 0 sets it false, and this line sets it back to
            // true.
            _graticuleLayer.LabelWithDisplayCoordsysUnit = bFlag;

        }
        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TeltaTro.Windows.Controls.GridLayerLinePropertiesControl));
            this.cbMajorGLines = new System.Windows.Forms.CheckBox();
            this.lblLineStyle = new System.Windows.Forms.Label();
            this.btnMajorGridLineStyle = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
            this.lblLabelStyle = new System.Windows.Forms.Label();
            this.btnMajorGridLineLabelStyle = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
            this.cbMajorGLineLabels = new System.Windows.Forms.CheckBox();
            this.btnMinorGridLineLabelStyle = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
            this.cbMinorGLineLabels = new System.Windows.Forms.CheckBox();
            this.btnMinorGridLineStyle = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
            this.cbMinorGLines = new System.Windows.Forms.CheckBox();
            this.cboxLblDspUntType = new System.Windows.Forms.ComboBox();
            this.lblLableDspUntType = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnMajorGridLineStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMajorGridLineLabelStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinorGridLineLabelStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinorGridLineStyle)).BeginInit();
            this.SuspendLayout();
            // 
            // cbMajorGLines
            // 
            this.cbMajorGLines.AccessibleDescription = resources.GetString("cbMajorGLines.AccessibleDescription");
            this.cbMajorGLines.AccessibleName = resources.GetString("cbMajorGLines.AccessibleName");
            this.cbMajorGLines.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbMajorGLines.Anchor")));
            this.cbMajorGLines.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbMajorGLines.Appearance")));
            this.cbMajorGLines.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbMajorGLines.BackgroundImage")));
            this.cbMajorGLines.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMajorGLines.CheckAlign")));
            this.cbMajorGLines.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbMajorGLines.Dock")));
            this.cbMajorGLines.Enabled = ((bool)(resources.GetObject("cbMajorGLines.Enabled")));
            this.cbMajorGLines.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbMajorGLines.FlatStyle")));
            this.cbMajorGLines.Font = ((System.Drawing.Font)(resources.GetObject("cbMajorGLines.Font")));
            this.cbMajorGLines.Image = ((System.Drawing.Image)(resources.GetObject("cbMajorGLines.Image")));
            this.cbMajorGLines.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMajorGLines.ImageAlign")));
            this.cbMajorGLines.ImageIndex = ((int)(resources.GetObject("cbMajorGLines.ImageIndex")));
            this.cbMajorGLines.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbMajorGLines.ImeMode")));
            this.cbMajorGLines.Location = ((System.Drawing.Point)(resources.GetObject("cbMajorGLines.Location")));
            this.cbMajorGLines.Name = "cbMajorGLines";
            this.cbMajorGLines.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbMajorGLines.RightToLeft")));
            this.cbMajorGLines.Size = ((System.Drawing.Size)(resources.GetObject("cbMajorGLines.Size")));
            this.cbMajorGLines.TabIndex = ((int)(resources.GetObject("cbMajorGLines.TabIndex")));
            this.cbMajorGLines.Text = resources.GetString("cbMajorGLines.Text");
            this.cbMajorGLines.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMajorGLines.TextAlign")));
            this.cbMajorGLines.Visible = ((bool)(resources.GetObject("cbMajorGLines.Visible")));
            this.cbMajorGLines.CheckedChanged += new System.EventHandler(this.cbMajorGLines_CheckedChanged);
            // 
            // lblLineStyle
            // 
            this.lblLineStyle.AccessibleDescription = resources.GetString("lblLineStyle.AccessibleDescription");
            this.lblLineStyle.AccessibleName = resources.GetString("lblLineStyle.AccessibleName");
            this.lblLineStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLineStyle.Anchor")));
            this.lblLineStyle.AutoSize = ((bool)(resources.GetObject("lblLineStyle.AutoSize")));
            this.lblLineStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLineStyle.Dock")));
            this.lblLineStyle.Enabled = ((bool)(resources.GetObject("lblLineStyle.Enabled")));
            this.lblLineStyle.Font = ((System.Drawing.Font)(resources.GetObject("lblLineStyle.Font")));
            this.lblLineStyle.Image = ((System.Drawing.Image)(resources.GetObject("lblLineStyle.Image")));
            this.lblLineStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLineStyle.ImageAlign")));
            this.lblLineStyle.ImageIndex = ((int)(resources.GetObject("lblLineStyle.ImageIndex")));
            this.lblLineStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLineStyle.ImeMode")));
            this.lblLineStyle.Location = ((System.Drawing.Point)(resources.GetObject("lblLineStyle.Location")));
            this.lblLineStyle.Name = "lblLineStyle";
            this.lblLineStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLineStyle.RightToLeft")));
            this.lblLineStyle.Size = ((System.Drawing.Size)(resources.GetObject("lblLineStyle.Size")));
            this.lblLineStyle.TabIndex = ((int)(resources.GetObject("lblLineStyle.TabIndex")));
            this.lblLineStyle.Text = resources.GetString("lblLineStyle.Text");
            this.lblLineStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLineStyle.TextAlign")));
            this.lblLineStyle.Visible = ((bool)(resources.GetObject("lblLineStyle.Visible")));
            // 
            // btnMajorGridLineStyle
            // 
            this.btnMajorGridLineStyle.AccessibleDescription = resources.GetString("btnMajorGridLineStyle.AccessibleDescription");
            this.btnMajorGridLineStyle.AccessibleName = resources.GetString("btnMajorGridLineStyle.AccessibleName");
            this.btnMajorGridLineStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnMajorGridLineStyle.Anchor")));
            this.btnMajorGridLineStyle.AutoScroll = ((bool)(resources.GetObject("btnMajorGridLineStyle.AutoScroll")));
            this.btnMajorGridLineStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("btnMajorGridLineStyle.AutoScrollMargin")));
            this.btnMajorGridLineStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("btnMajorGridLineStyle.AutoScrollMinSize")));
            this.btnMajorGridLineStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMajorGridLineStyle.BackgroundImage")));
            this.btnMajorGridLineStyle.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.Ellipse;
            this.btnMajorGridLineStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnMajorGridLineStyle.Dock")));
            this.btnMajorGridLineStyle.Enabled = ((bool)(resources.GetObject("btnMajorGridLineStyle.Enabled")));
            this.btnMajorGridLineStyle.FlatMode = false;
            this.btnMajorGridLineStyle.Font = ((System.Drawing.Font)(resources.GetObject("btnMajorGridLineStyle.Font")));
            this.btnMajorGridLineStyle.Image = null;
            this.btnMajorGridLineStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnMajorGridLineStyle.ImeMode")));
            this.btnMajorGridLineStyle.Location = ((System.Drawing.Point)(resources.GetObject("btnMajorGridLineStyle.Location")));
            this.btnMajorGridLineStyle.Name = "btnMajorGridLineStyle";
            this.btnMajorGridLineStyle.PaintFocusRectangle = true;
            this.btnMajorGridLineStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnMajorGridLineStyle.RightToLeft")));
            this.btnMajorGridLineStyle.Size = ((System.Drawing.Size)(resources.GetObject("btnMajorGridLineStyle.Size")));
            this.btnMajorGridLineStyle.TabIndex = ((int)(resources.GetObject("btnMajorGridLineStyle.TabIndex")));
            this.btnMajorGridLineStyle.Toggled = false;
            this.btnMajorGridLineStyle.Visible = ((bool)(resources.GetObject("btnMajorGridLineStyle.Visible")));
            this.btnMajorGridLineStyle.Click += new System.EventHandler(this.btnMajorGridLineStyle_Click);
            // 
            // lblLabelStyle
            // 
            this.lblLabelStyle.AccessibleDescription = resources.GetString("lblLabelStyle.AccessibleDescription");
            this.lblLabelStyle.AccessibleName = resources.GetString("lblLabelStyle.AccessibleName");
            this.lblLabelStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLabelStyle.Anchor")));
            this.lblLabelStyle.AutoSize = ((bool)(resources.GetObject("lblLabelStyle.AutoSize")));
            this.lblLabelStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLabelStyle.Dock")));
            this.lblLabelStyle.Enabled = ((bool)(resources.GetObject("lblLabelStyle.Enabled")));
            this.lblLabelStyle.Font = ((System.Drawing.Font)(resources.GetObject("lblLabelStyle.Font")));
            this.lblLabelStyle.Image = ((System.Drawing.Image)(resources.GetObject("lblLabelStyle.Image")));
            this.lblLabelStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLabelStyle.ImageAlign")));
            this.lblLabelStyle.ImageIndex = ((int)(resources.GetObject("lblLabelStyle.ImageIndex")));
            this.lblLabelStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLabelStyle.ImeMode")));
            this.lblLabelStyle.Location = ((System.Drawing.Point)(resources.GetObject("lblLabelStyle.Location")));
            this.lblLabelStyle.Name = "lblLabelStyle";
            this.lblLabelStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLabelStyle.RightToLeft")));
            this.lblLabelStyle.Size = ((System.Drawing.Size)(resources.GetObject("lblLabelStyle.Size")));
            this.lblLabelStyle.TabIndex = ((int)(resources.GetObject("lblLabelStyle.TabIndex")));
            this.lblLabelStyle.Text = resources.GetString("lblLabelStyle.Text");
            this.lblLabelStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLabelStyle.TextAlign")));
            this.lblLabelStyle.Visible = ((bool)(resources.GetObject("lblLabelStyle.Visible")));
            // 
            // btnMajorGridLineLabelStyle
            // 
            this.btnMajorGridLineLabelStyle.AccessibleDescription = resources.GetString("btnMajorGridLineLabelStyle.AccessibleDescription");
            this.btnMajorGridLineLabelStyle.AccessibleName = resources.GetString("btnMajorGridLineLabelStyle.AccessibleName");
            this.btnMajorGridLineLabelStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnMajorGridLineLabelStyle.Anchor")));
            this.btnMajorGridLineLabelStyle.AutoScroll = ((bool)(resources.GetObject("btnMajorGridLineLabelStyle.AutoScroll")));
            this.btnMajorGridLineLabelStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("btnMajorGridLineLabelStyle.AutoScrollMargin")));
            this.btnMajorGridLineLabelStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("btnMajorGridLineLabelStyle.AutoScrollMinSize")));
            this.btnMajorGridLineLabelStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMajorGridLineLabelStyle.BackgroundImage")));
            this.btnMajorGridLineLabelStyle.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.Ellipse;
            this.btnMajorGridLineLabelStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnMajorGridLineLabelStyle.Dock")));
            this.btnMajorGridLineLabelStyle.Enabled = ((bool)(resources.GetObject("btnMajorGridLineLabelStyle.Enabled")));
            this.btnMajorGridLineLabelStyle.FlatMode = false;
            this.btnMajorGridLineLabelStyle.Font = ((System.Drawing.Font)(resources.GetObject("btnMajorGridLineLabelStyle.Font")));
            this.btnMajorGridLineLabelStyle.Image = null;
            this.btnMajorGridLineLabelStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnMajorGridLineLabelStyle.ImeMode")));
            this.btnMajorGridLineLabelStyle.Location = ((System.Drawing.Point)(resources.GetObject("btnMajorGridLineLabelStyle.Location")));
            this.btnMajorGridLineLabelStyle.Name = "btnMajorGridLineLabelStyle";
            this.btnMajorGridLineLabelStyle.PaintFocusRectangle = true;
            this.btnMajorGridLineLabelStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnMajorGridLineLabelStyle.RightToLeft")));
            this.btnMajorGridLineLabelStyle.Size = ((System.Drawing.Size)(resources.GetObject("btnMajorGridLineLabelStyle.Size")));
            this.btnMajorGridLineLabelStyle.TabIndex = ((int)(resources.GetObject("btnMajorGridLineLabelStyle.TabIndex")));
            this.btnMajorGridLineLabelStyle.Toggled = false;
            this.btnMajorGridLineLabelStyle.Visible = ((bool)(resources.GetObject("btnMajorGridLineLabelStyle.Visible")));
            this.btnMajorGridLineLabelStyle.Click += new System.EventHandler(this.btnMajorGridLineLabelStyle_Click);
            // 
            // cbMajorGLineLabels
            // 
            this.cbMajorGLineLabels.AccessibleDescription = resources.GetString("cbMajorGLineLabels.AccessibleDescription");
            this.cbMajorGLineLabels.AccessibleName = resources.GetString("cbMajorGLineLabels.AccessibleName");
            this.cbMajorGLineLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbMajorGLineLabels.Anchor")));
            this.cbMajorGLineLabels.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbMajorGLineLabels.Appearance")));
            this.cbMajorGLineLabels.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbMajorGLineLabels.BackgroundImage")));
            this.cbMajorGLineLabels.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMajorGLineLabels.CheckAlign")));
            this.cbMajorGLineLabels.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbMajorGLineLabels.Dock")));
            this.cbMajorGLineLabels.Enabled = ((bool)(resources.GetObject("cbMajorGLineLabels.Enabled")));
            this.cbMajorGLineLabels.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbMajorGLineLabels.FlatStyle")));
            this.cbMajorGLineLabels.Font = ((System.Drawing.Font)(resources.GetObject("cbMajorGLineLabels.Font")));
            this.cbMajorGLineLabels.Image = ((System.Drawing.Image)(resources.GetObject("cbMajorGLineLabels.Image")));
            this.cbMajorGLineLabels.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMajorGLineLabels.ImageAlign")));
            this.cbMajorGLineLabels.ImageIndex = ((int)(resources.GetObject("cbMajorGLineLabels.ImageIndex")));
            this.cbMajorGLineLabels.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbMajorGLineLabels.ImeMode")));
            this.cbMajorGLineLabels.Location = ((System.Drawing.Point)(resources.GetObject("cbMajorGLineLabels.Location")));
            this.cbMajorGLineLabels.Name = "cbMajorGLineLabels";
            this.cbMajorGLineLabels.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbMajorGLineLabels.RightToLeft")));
            this.cbMajorGLineLabels.Size = ((System.Drawing.Size)(resources.GetObject("cbMajorGLineLabels.Size")));
            this.cbMajorGLineLabels.TabIndex = ((int)(resources.GetObject("cbMajorGLineLabels.TabIndex")));
            this.cbMajorGLineLabels.Text = resources.GetString("cbMajorGLineLabels.Text");
            this.cbMajorGLineLabels.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMajorGLineLabels.TextAlign")));
            this.cbMajorGLineLabels.Visible = ((bool)(resources.GetObject("cbMajorGLineLabels.Visible")));
            this.cbMajorGLineLabels.CheckedChanged += new System.EventHandler(this.cbMajorGLineLabels_CheckedChanged);
            // 
            // btnMinorGridLineLabelStyle
            // 
            this.btnMinorGridLineLabelStyle.AccessibleDescription = resources.GetString("btnMinorGridLineLabelStyle.AccessibleDescription");
            this.btnMinorGridLineLabelStyle.AccessibleName = resources.GetString("btnMinorGridLineLabelStyle.AccessibleName");
            this.btnMinorGridLineLabelStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnMinorGridLineLabelStyle.Anchor")));
            this.btnMinorGridLineLabelStyle.AutoScroll = ((bool)(resources.GetObject("btnMinorGridLineLabelStyle.AutoScroll")));
            this.btnMinorGridLineLabelStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("btnMinorGridLineLabelStyle.AutoScrollMargin")));
            this.btnMinorGridLineLabelStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("btnMinorGridLineLabelStyle.AutoScrollMinSize")));
            this.btnMinorGridLineLabelStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMinorGridLineLabelStyle.BackgroundImage")));
            this.btnMinorGridLineLabelStyle.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.Ellipse;
            this.btnMinorGridLineLabelStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnMinorGridLineLabelStyle.Dock")));
            this.btnMinorGridLineLabelStyle.Enabled = ((bool)(resources.GetObject("btnMinorGridLineLabelStyle.Enabled")));
            this.btnMinorGridLineLabelStyle.FlatMode = false;
            this.btnMinorGridLineLabelStyle.Font = ((System.Drawing.Font)(resources.GetObject("btnMinorGridLineLabelStyle.Font")));
            this.btnMinorGridLineLabelStyle.Image = null;
            this.btnMinorGridLineLabelStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnMinorGridLineLabelStyle.ImeMode")));
            this.btnMinorGridLineLabelStyle.Location = ((System.Drawing.Point)(resources.GetObject("btnMinorGridLineLabelStyle.Location")));
            this.btnMinorGridLineLabelStyle.Name = "btnMinorGridLineLabelStyle";
            this.btnMinorGridLineLabelStyle.PaintFocusRectangle = true;
            this.btnMinorGridLineLabelStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnMinorGridLineLabelStyle.RightToLeft")));
            this.btnMinorGridLineLabelStyle.Size = ((System.Drawing.Size)(resources.GetObject("btnMinorGridLineLabelStyle.Size")));
            this.btnMinorGridLineLabelStyle.TabIndex = ((int)(resources.GetObject("btnMinorGridLineLabelStyle.TabIndex")));
            this.btnMinorGridLineLabelStyle.Toggled = false;
            this.btnMinorGridLineLabelStyle.Visible = ((bool)(resources.GetObject("btnMinorGridLineLabelStyle.Visible")));
            this.btnMinorGridLineLabelStyle.Click += new System.EventHandler(this.btnMinorGridLineLabelStyle_Click);
            // 
            // cbMinorGLineLabels
            // 
            this.cbMinorGLineLabels.AccessibleDescription = resources.GetString("cbMinorGLineLabels.AccessibleDescription");
            this.cbMinorGLineLabels.AccessibleName = resources.GetString("cbMinorGLineLabels.AccessibleName");
            this.cbMinorGLineLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbMinorGLineLabels.Anchor")));
            this.cbMinorGLineLabels.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbMinorGLineLabels.Appearance")));
            this.cbMinorGLineLabels.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbMinorGLineLabels.BackgroundImage")));
            this.cbMinorGLineLabels.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMinorGLineLabels.CheckAlign")));
            this.cbMinorGLineLabels.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbMinorGLineLabels.Dock")));
            this.cbMinorGLineLabels.Enabled = ((bool)(resources.GetObject("cbMinorGLineLabels.Enabled")));
            this.cbMinorGLineLabels.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbMinorGLineLabels.FlatStyle")));
            this.cbMinorGLineLabels.Font = ((System.Drawing.Font)(resources.GetObject("cbMinorGLineLabels.Font")));
            this.cbMinorGLineLabels.Image = ((System.Drawing.Image)(resources.GetObject("cbMinorGLineLabels.Image")));
            this.cbMinorGLineLabels.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMinorGLineLabels.ImageAlign")));
            this.cbMinorGLineLabels.ImageIndex = ((int)(resources.GetObject("cbMinorGLineLabels.ImageIndex")));
            this.cbMinorGLineLabels.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbMinorGLineLabels.ImeMode")));
            this.cbMinorGLineLabels.Location = ((System.Drawing.Point)(resources.GetObject("cbMinorGLineLabels.Location")));
            this.cbMinorGLineLabels.Name = "cbMinorGLineLabels";
            this.cbMinorGLineLabels.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbMinorGLineLabels.RightToLeft")));
            this.cbMinorGLineLabels.Size = ((System.Drawing.Size)(resources.GetObject("cbMinorGLineLabels.Size")));
            this.cbMinorGLineLabels.TabIndex = ((int)(resources.GetObject("cbMinorGLineLabels.TabIndex")));
            this.cbMinorGLineLabels.Text = resources.GetString("cbMinorGLineLabels.Text");
            this.cbMinorGLineLabels.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMinorGLineLabels.TextAlign")));
            this.cbMinorGLineLabels.Visible = ((bool)(resources.GetObject("cbMinorGLineLabels.Visible")));
            this.cbMinorGLineLabels.CheckedChanged += new System.EventHandler(this.cbMinorGLineLabels_CheckedChanged);
            // 
            // btnMinorGridLineStyle
            // 
            this.btnMinorGridLineStyle.AccessibleDescription = resources.GetString("btnMinorGridLineStyle.AccessibleDescription");
            this.btnMinorGridLineStyle.AccessibleName = resources.GetString("btnMinorGridLineStyle.AccessibleName");
            this.btnMinorGridLineStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnMinorGridLineStyle.Anchor")));
            this.btnMinorGridLineStyle.AutoScroll = ((bool)(resources.GetObject("btnMinorGridLineStyle.AutoScroll")));
            this.btnMinorGridLineStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("btnMinorGridLineStyle.AutoScrollMargin")));
            this.btnMinorGridLineStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("btnMinorGridLineStyle.AutoScrollMinSize")));
            this.btnMinorGridLineStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMinorGridLineStyle.BackgroundImage")));
            this.btnMinorGridLineStyle.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.Ellipse;
            this.btnMinorGridLineStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnMinorGridLineStyle.Dock")));
            this.btnMinorGridLineStyle.Enabled = ((bool)(resources.GetObject("btnMinorGridLineStyle.Enabled")));
            this.btnMinorGridLineStyle.FlatMode = false;
            this.btnMinorGridLineStyle.Font = ((System.Drawing.Font)(resources.GetObject("btnMinorGridLineStyle.Font")));
            this.btnMinorGridLineStyle.Image = null;
            this.btnMinorGridLineStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnMinorGridLineStyle.ImeMode")));
            this.btnMinorGridLineStyle.Location = ((System.Drawing.Point)(resources.GetObject("btnMinorGridLineStyle.Location")));
            this.btnMinorGridLineStyle.Name = "btnMinorGridLineStyle";
            this.btnMinorGridLineStyle.PaintFocusRectangle = true;
            this.btnMinorGridLineStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnMinorGridLineStyle.RightToLeft")));
            this.btnMinorGridLineStyle.Size = ((System.Drawing.Size)(resources.GetObject("btnMinorGridLineStyle.Size")));
            this.btnMinorGridLineStyle.TabIndex = ((int)(resources.GetObject("btnMinorGridLineStyle.TabIndex")));
            this.btnMinorGridLineStyle.Toggled = false;
            this.btnMinorGridLineStyle.Visible = ((bool)(resources.GetObject("btnMinorGridLineStyle.Visible")));
            this.btnMinorGridLineStyle.Click += new System.EventHandler(this.btnMinorGridLineStyle_Click);
            // 
            // cbMinorGLines
            // 
            this.cbMinorGLines.AccessibleDescription = resources.GetString("cbMinorGLines.AccessibleDescription");
            this.cbMinorGLines.AccessibleName = resources.GetString("cbMinorGLines.AccessibleName");
            this.cbMinorGLines.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbMinorGLines.Anchor")));
            this.cbMinorGLines.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbMinorGLines.Appearance")));
            this.cbMinorGLines.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbMinorGLines.BackgroundImage")));
            this.cbMinorGLines.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMinorGLines.CheckAlign")));
            this.cbMinorGLines.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbMinorGLines.Dock")));
            this.cbMinorGLines.Enabled = ((bool)(resources.GetObject("cbMinorGLines.Enabled")));
            this.cbMinorGLines.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbMinorGLines.FlatStyle")));
            this.cbMinorGLines.Font = ((System.Drawing.Font)(resources.GetObject("cbMinorGLines.Font")));
            this.cbMinorGLines.Image = ((System.Drawing.Image)(resources.GetObject("cbMinorGLines.Image")));
            this.cbMinorGLines.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMinorGLines.ImageAlign")));
            this.cbMinorGLines.ImageIndex = ((int)(resources.GetObject("cbMinorGLines.ImageIndex")));
            this.cbMinorGLines.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbMinorGLines.ImeMode")));
            this.cbMinorGLines.Location = ((System.Drawing.Point)(resources.GetObject("cbMinorGLines.Location")));
            this.cbMinorGLines.Name = "cbMinorGLines";
            this.cbMinorGLines.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbMinorGLines.RightToLeft")));
            this.cbMinorGLines.Size = ((System.Drawing.Size)(resources.GetObject("cbMinorGLines.Size")));
            this.cbMinorGLines.TabIndex = ((int)(resources.GetObject("cbMinorGLines.TabIndex")));
            this.cbMinorGLines.Text = resources.GetString("cbMinorGLines.Text");
            this.cbMinorGLines.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbMinorGLines.TextAlign")));
            this.cbMinorGLines.Visible = ((bool)(resources.GetObject("cbMinorGLines.Visible")));
            this.cbMinorGLines.CheckedChanged += new System.EventHandler(this.cbMinorGLines_CheckedChanged);
            // 
            // cboxLblDspUntType
            // 
            this.cboxLblDspUntType.AccessibleDescription = resources.GetString("cboxLblDspUntType.AccessibleDescription");
            this.cboxLblDspUntType.AccessibleName = resources.GetString("cboxLblDspUntType.AccessibleName");
            this.cboxLblDspUntType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboxLblDspUntType.Anchor")));
            this.cboxLblDspUntType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboxLblDspUntType.BackgroundImage")));
            this.cboxLblDspUntType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboxLblDspUntType.Dock")));
            this.cboxLblDspUntType.Enabled = ((bool)(resources.GetObject("cboxLblDspUntType.Enabled")));
            this.cboxLblDspUntType.Font = ((System.Drawing.Font)(resources.GetObject("cboxLblDspUntType.Font")));
            this.cboxLblDspUntType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboxLblDspUntType.ImeMode")));
            this.cboxLblDspUntType.IntegralHeight = ((bool)(resources.GetObject("cboxLblDspUntType.IntegralHeight")));
            this.cboxLblDspUntType.ItemHeight = ((int)(resources.GetObject("cboxLblDspUntType.ItemHeight")));
            this.cboxLblDspUntType.Location = ((System.Drawing.Point)(resources.GetObject("cboxLblDspUntType.Location")));
            this.cboxLblDspUntType.MaxDropDownItems = ((int)(resources.GetObject("cboxLblDspUntType.MaxDropDownItems")));
            this.cboxLblDspUntType.MaxLength = ((int)(resources.GetObject("cboxLblDspUntType.MaxLength")));
            this.cboxLblDspUntType.Name = "cboxLblDspUntType";
            this.cboxLblDspUntType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboxLblDspUntType.RightToLeft")));
            this.cboxLblDspUntType.Size = ((System.Drawing.Size)(resources.GetObject("cboxLblDspUntType.Size")));
            this.cboxLblDspUntType.TabIndex = ((int)(resources.GetObject("cboxLblDspUntType.TabIndex")));
            this.cboxLblDspUntType.Text = resources.GetString("cboxLblDspUntType.Text");
            this.cboxLblDspUntType.Visible = ((bool)(resources.GetObject("cboxLblDspUntType.Visible")));
            this.cboxLblDspUntType.SelectedIndexChanged += new System.EventHandler(this.cboxLblDspUntType_SelectedIndexChanged);
            // 
            // lblLableDspUntType
            // 
            this.lblLableDspUntType.AccessibleDescription = resources.GetString("lblLableDspUntType.AccessibleDescription");
            this.lblLableDspUntType.AccessibleName = resources.GetString("lblLableDspUntType.AccessibleName");
            this.lblLableDspUntType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLableDspUntType.Anchor")));
            this.lblLableDspUntType.AutoSize = ((bool)(resources.GetObject("lblLableDspUntType.AutoSize")));
            this.lblLableDspUntType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLableDspUntType.Dock")));
            this.lblLableDspUntType.Enabled = ((bool)(resources.GetObject("lblLableDspUntType.Enabled")));
            this.lblLableDspUntType.Font = ((System.Drawing.Font)(resources.GetObject("lblLableDspUntType.Font")));
            this.lblLableDspUntType.Image = ((System.Drawing.Image)(resources.GetObject("lblLableDspUntType.Image")));
            this.lblLableDspUntType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLableDspUntType.ImageAlign")));
            this.lblLableDspUntType.ImageIndex = ((int)(resources.GetObject("lblLableDspUntType.ImageIndex")));
            this.lblLableDspUntType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLableDspUntType.ImeMode")));
            this.lblLableDspUntType.Location = ((System.Drawing.Point)(resources.GetObject("lblLableDspUntType.Location")));
            this.lblLableDspUntType.Name = "lblLableDspUntType";
            this.lblLableDspUntType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLableDspUntType.RightToLeft")));
            this.lblLableDspUntType.Size = ((System.Drawing.Size)(resources.GetObject("lblLableDspUntType.Size")));
            this.lblLableDspUntType.TabIndex = ((int)(resources.GetObject("lblLableDspUntType.TabIndex")));
            this.lblLableDspUntType.Text = resources.GetString("lblLableDspUntType.Text");
            this.lblLableDspUntType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLableDspUntType.TextAlign")));
            this.lblLableDspUntType.Visible = ((bool)(resources.GetObject("lblLableDspUntType.Visible")));
            // 
            // GridLayerLinePropertiesControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblLableDspUntType);
            this.Controls.Add(this.cboxLblDspUntType);
            this.Controls.Add(this.btnMinorGridLineLabelStyle);
            this.Controls.Add(this.cbMinorGLineLabels);
            this.Controls.Add(this.btnMinorGridLineStyle);
            this.Controls.Add(this.cbMinorGLines);
            this.Controls.Add(this.cbMajorGLineLabels);
            this.Controls.Add(this.btnMajorGridLineLabelStyle);
            this.Controls.Add(this.lblLabelStyle);
            this.Controls.Add(this.btnMajorGridLineStyle);
            this.Controls.Add(this.lblLineStyle);
            this.Controls.Add(this.cbMajorGLines);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "GridLayerLinePropertiesControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            ((System.ComponentModel.ISupportInitialize)(this.btnMajorGridLineStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMajorGridLineLabelStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinorGridLineLabelStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinorGridLineStyle)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private void cbMajorGLines_CheckedChanged(object sender, System.EventArgs e)
        {
            _graticuleLayer.DrawMajorLines = cbMajorGLines.Checked;
            // Turning off major lines greys out the major label checkbox but leaves its checked
            // state and DrawMajorLabels as they were.
            cbMajorGLineLabels.Enabled = cbMajorGLines.Checked;

        }

        private void cbMajorGLineLabels_CheckedChanged(object sender, System.EventArgs e)
        {
            _graticuleLayer.DrawMajorLabels = cbMajorGLineLabels.Checked;
        }

        private void btnMajorGridLineStyle_Click(object sender, System.EventArgs e)
        {
            if ( _majorLineDlg == null ) 
                _majorLineDlg = new LineStyleDlg();
            // The dialog is pre-filled with the cached style. Cancelling leaves the field, the
            // layer and the button unchanged.
            _majorLineDlg.LineStyle = _majorLineStyle;
            if ( _majorLineDlg.ShowDialog() == DialogResult.OK )
            {
                _majorLineStyle = _majorLineDlg.LineStyle;
                _graticuleLayer.MajorLineLineStyle = _majorLineStyle;
                btnMajorGridLineStyle .LineStyle = _majorLineStyle;
            }
        }
        private void btnMajorGridLineLabelStyle_Click(object sender, System.EventArgs e)
        {
            if (_majorTextDlg== null) 
                _majorTextDlg = new TextStyleDlg();
            _majorTextDlg.FontStyle = _majorFont;
            if ( _majorTextDlg.ShowDialog() == DialogResult.OK )
            {
                _majorFont = _majorTextDlg.FontStyle;
                // The new text style pairs the chosen font with the current major line style. A
                // later line style change does not reach the text style until this dialog is
                // confirmed again.
                _graticuleLayer.MajorLineTextStyle = new TeltaTro.Styles.TextStyle( _majorFont, _majorLineStyle );
                // The button shows the style read back from the layer, not the local object.
                btnMajorGridLineLabelStyle.TextStyle = _graticuleLayer.MajorLineTextStyle;
            }
        }

        private void cbMinorGLineLabels_CheckedChanged(object sender, System.EventArgs e)
        {
            _graticuleLayer.DrawMinorLabels = cbMinorGLineLabels.Checked;
        }
    
        private void cbMinorGLines_CheckedChanged(object sender, System.EventArgs e)
        {
            _graticuleLayer.DrawMinorLines = cbMinorGLines.Checked;
            // This keeps the same enable rule as the major checkbox pair, for the minor lines.
            cbMinorGLineLabels.Enabled = cbMinorGLines.Checked;
        }

        private void btnMinorGridLineStyle_Click(object sender, System.EventArgs e)
        {
            if ( _minorLineDlg == null ) 
                _minorLineDlg = new LineStyleDlg();
            _minorLineDlg.LineStyle = _minorLineStyle;
            if ( _minorLineDlg.ShowDialog() == DialogResult.OK )
            {
                _minorLineStyle = _minorLineDlg.LineStyle;
                _graticuleLayer.MinorLineLineStyle = _minorLineStyle;
                btnMinorGridLineStyle .LineStyle = _minorLineStyle;
            }
        }

        private void btnMinorGridLineLabelStyle_Click(object sender, System.EventArgs e)
        {
            if (_minorTextDlg== null) 
                _minorTextDlg = new TextStyleDlg();
            _minorTextDlg.FontStyle = _minorFont;
            if ( _minorTextDlg.ShowDialog() == DialogResult.OK )
            {
                _minorFont = _minorTextDlg.FontStyle;
                // This follows the major label path: the chosen font is combined with the cached
                // minor line style.
                _graticuleLayer.MinorLineTextStyle = new TeltaTro.Styles.TextStyle( _minorFont, _minorLineStyle );
                btnMinorGridLineLabelStyle.TextStyle = _graticuleLayer.MinorLineTextStyle;
            }
        }

        private void cboxLblDspUntType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is "Degrees", so only that index labels in degrees. Any other index selects
            // the display unit, including -1, which occurs when no item is selected.
            if(cboxLblDspUntType.SelectedIndex == 0)
                _graticuleLayer.LabelWithDisplayCoordsysUnit = false;
            else
                _graticuleLayer.LabelWithDisplayCoordsysUnit = true;

        }


    }
}
