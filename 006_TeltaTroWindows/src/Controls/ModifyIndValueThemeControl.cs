/*
 * Edits the per-bin styles of an individual-value modifier theme inside a Windows Forms user
 * control. A list box shows one entry per bin plus a final all-others entry, a sample button shows
 * the style of the selected entry, and two radio buttons choose whether the theme applies only
 * color or the whole style. Setup stores the theme, picks the geometry kind, fills the list and
 * shows the first style, while a flag makes the event handlers ignore the events this raises.
 * Clicking the sample button opens the style dialog that matches the geometry kind on a clone of
 * the selected bin's style, and writes the clone back only when the dialog returns OK.
 * ApplyControls then hands the edited theme to another theme's Apply.
 */
namespace TeltaTro.Windows.Controls
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using TeltaTro.Data;
    using TeltaTro.Engine;
    using TeltaTro.Geometry;
    using TeltaTro.Mapping.Thematics;
    using TeltaTro.Styles;
    using TeltaTro.Windows.Dialogs;

    public class ModifyIndValueThemeControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label labelIndValue;
        private System.Windows.Forms.GroupBox groupBoxApply;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonColor;
        private System.Windows.Forms.GroupBox groupBoxStyle;
        private TeltaTro.Windows.Controls.StyleSampleBitmapButton styleSampleBitmapButtonRange;
        private System.Windows.Forms.ListBox listBoxRanges;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The theme being edited; bin styles in it are replaced directly when a dialog returns OK.
        /// </summary>
        private IModifierTheme _theme;
        /// <summary>
        /// Chooses which part of a CompositeStyle the sample shows and which dialog opens; only
        /// Region, Line, Point and Text are handled, and any other kind leaves the sample unchanged
        /// and opens no dialog.
        /// </summary>
        private GeometryType _objType;
        /// <summary>
        /// False while Setup runs, so the CheckedChanged and SelectedIndexChanged events raised
        /// there return early.
        /// </summary>
        private bool _bInitialized = false;
        /// <summary>
        /// List index of the selected entry: 0 to Bins.Count - 1 name bins and Bins.Count names the
        /// all-others bin. Starts at 0.
        /// </summary>
        private int _selectedRange;

        /// <summary>
        /// Default constructor for the visual cloneing service. 
        /// </summary>
        public ModifyIndValueThemeControl()
        {
            // Leaves _theme null, so Setup must be called before the sample button is clicked.
            InitializeComponent();
        }

        /// <summary>
        /// Create a control to modify an individual value theme
        /// </summary>
        /// <param name="theme"></param>
        public ModifyIndValueThemeControl(IModifierTheme theme)
        {
            InitializeComponent();
            Setup(theme);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModifyIndValueThemeControl));
            this.labelIndValue = new Label();
            this.groupBoxApply = new GroupBox();
            this.radioButtonColor = new RadioButton();
            this.radioButtonAll = new RadioButton();
            this.groupBoxStyle = new GroupBox();
            this.styleSampleBitmapButtonRange = new StyleSampleBitmapButton();
            this.listBoxRanges = new ListBox();
            this.groupBoxApply.SuspendLayout();
            this.groupBoxStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonRange)).BeginInit();
            this.SuspendLayout();
            // 
            // labelIndValue
            // 
            this.labelIndValue.AccessibleDescription = resources.GetString("labelIndValue.AccessibleDescription");
            this.labelIndValue.AccessibleName = resources.GetString("labelIndValue.AccessibleName");
            this.labelIndValue.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelIndValue.Anchor"));
            this.labelIndValue.AutoSize = (bool)(resources.GetObject("labelIndValue.AutoSize"));
            this.labelIndValue.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelIndValue.Dock"));
            this.labelIndValue.Enabled = (bool)(resources.GetObject("labelIndValue.Enabled"));
            this.labelIndValue.Font = (System.Drawing.Font)(resources.GetObject("labelIndValue.Font"));
            this.labelIndValue.Image = (System.Drawing.Image)(resources.GetObject("labelIndValue.Image"));
            this.labelIndValue.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelIndValue.ImageAlign"));
            this.labelIndValue.ImageIndex = (int)(resources.GetObject("labelIndValue.ImageIndex"));
            this.labelIndValue.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelIndValue.ImeMode"));
            this.labelIndValue.Location = (System.Drawing.Point)(resources.GetObject("labelIndValue.Location"));
            this.labelIndValue.Name = "labelIndValue";
            this.labelIndValue.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelIndValue.RightToLeft"));
            this.labelIndValue.Size = (System.Drawing.Size)(resources.GetObject("labelIndValue.Size"));
            this.labelIndValue.TabIndex = (int)(resources.GetObject("labelIndValue.TabIndex"));
            this.labelIndValue.Text = resources.GetString("labelIndValue.Text");
            this.labelIndValue.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelIndValue.TextAlign"));
            this.labelIndValue.Visible = (bool)(resources.GetObject("labelIndValue.Visible"));
            // 
            // groupBoxApply
            // 
            this.groupBoxApply.AccessibleDescription = resources.GetString("groupBoxApply.AccessibleDescription");
            this.groupBoxApply.AccessibleName = resources.GetString("groupBoxApply.AccessibleName");
            this.groupBoxApply.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxApply.Anchor"));
            this.groupBoxApply.BackgroundImage = (System.Drawing.Image)(resources.GetObject("groupBoxApply.BackgroundImage"));
            this.groupBoxApply.Controls.Add(this.radioButtonColor);
            this.groupBoxApply.Controls.Add(this.radioButtonAll);
            this.groupBoxApply.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxApply.Dock"));
            this.groupBoxApply.Enabled = (bool)(resources.GetObject("groupBoxApply.Enabled"));
            this.groupBoxApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxApply.Font = (System.Drawing.Font)(resources.GetObject("groupBoxApply.Font"));
            this.groupBoxApply.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxApply.ImeMode"));
            this.groupBoxApply.Location = (System.Drawing.Point)(resources.GetObject("groupBoxApply.Location"));
            this.groupBoxApply.Name = "groupBoxApply";
            this.groupBoxApply.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxApply.RightToLeft"));
            this.groupBoxApply.Size = (System.Drawing.Size)(resources.GetObject("groupBoxApply.Size"));
            this.groupBoxApply.TabIndex = (int)(resources.GetObject("groupBoxApply.TabIndex"));
            this.groupBoxApply.TabStop = false;
            this.groupBoxApply.Text = resources.GetString("groupBoxApply.Text");
            this.groupBoxApply.Visible = (bool)(resources.GetObject("groupBoxApply.Visible"));
            // 
            // radioButtonColor
            // 
            this.radioButtonColor.AccessibleDescription = resources.GetString("radioButtonColor.AccessibleDescription");
            this.radioButtonColor.AccessibleName = resources.GetString("radioButtonColor.AccessibleName");
            this.radioButtonColor.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonColor.Anchor"));
            this.radioButtonColor.Appearance = (System.Windows.Forms.Appearance)(resources.GetObject("radioButtonColor.Appearance"));
            this.radioButtonColor.BackgroundImage = (System.Drawing.Image)(resources.GetObject("radioButtonColor.BackgroundImage"));
            this.radioButtonColor.CheckAlign = (System.Drawing.ContentAlignment)(resources.GetObject("radioButtonColor.CheckAlign"));
            this.radioButtonColor.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonColor.Dock"));
            this.radioButtonColor.Enabled = (bool)(resources.GetObject("radioButtonColor.Enabled"));
            this.radioButtonColor.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonColor.FlatStyle"));
            this.radioButtonColor.Font = (System.Drawing.Font)(resources.GetObject("radioButtonColor.Font"));
            this.radioButtonColor.Image = (System.Drawing.Image)(resources.GetObject("radioButtonColor.Image"));
            this.radioButtonColor.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("radioButtonColor.ImageAlign"));
            this.radioButtonColor.ImageIndex = (int)(resources.GetObject("radioButtonColor.ImageIndex"));
            this.radioButtonColor.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonColor.ImeMode"));
            this.radioButtonColor.Location = (System.Drawing.Point)(resources.GetObject("radioButtonColor.Location"));
            this.radioButtonColor.Name = "radioButtonColor";
            this.radioButtonColor.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonColor.RightToLeft"));
            this.radioButtonColor.Size = (System.Drawing.Size)(resources.GetObject("radioButtonColor.Size"));
            this.radioButtonColor.TabIndex = (int)(resources.GetObject("radioButtonColor.TabIndex"));
            this.radioButtonColor.Text = resources.GetString("radioButtonColor.Text");
            this.radioButtonColor.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("radioButtonColor.TextAlign"));
            this.radioButtonColor.Visible = (bool)(resources.GetObject("radioButtonColor.Visible"));
            this.radioButtonColor.CheckedChanged += new System.EventHandler(this.radioButtonColor_CheckedChanged);
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AccessibleDescription = resources.GetString("radioButtonAll.AccessibleDescription");
            this.radioButtonAll.AccessibleName = resources.GetString("radioButtonAll.AccessibleName");
            this.radioButtonAll.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonAll.Anchor"));
            this.radioButtonAll.Appearance = (System.Windows.Forms.Appearance)(resources.GetObject("radioButtonAll.Appearance"));
            this.radioButtonAll.BackgroundImage = (System.Drawing.Image)(resources.GetObject("radioButtonAll.BackgroundImage"));
            this.radioButtonAll.CheckAlign = (System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAll.CheckAlign"));
            this.radioButtonAll.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonAll.Dock"));
            this.radioButtonAll.Enabled = (bool)(resources.GetObject("radioButtonAll.Enabled"));
            this.radioButtonAll.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonAll.FlatStyle"));
            this.radioButtonAll.Font = (System.Drawing.Font)(resources.GetObject("radioButtonAll.Font"));
            this.radioButtonAll.Image = (System.Drawing.Image)(resources.GetObject("radioButtonAll.Image"));
            this.radioButtonAll.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAll.ImageAlign"));
            this.radioButtonAll.ImageIndex = (int)(resources.GetObject("radioButtonAll.ImageIndex"));
            this.radioButtonAll.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonAll.ImeMode"));
            this.radioButtonAll.Location = (System.Drawing.Point)(resources.GetObject("radioButtonAll.Location"));
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonAll.RightToLeft"));
            this.radioButtonAll.Size = (System.Drawing.Size)(resources.GetObject("radioButtonAll.Size"));
            this.radioButtonAll.TabIndex = (int)(resources.GetObject("radioButtonAll.TabIndex"));
            this.radioButtonAll.Text = resources.GetString("radioButtonAll.Text");
            this.radioButtonAll.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAll.TextAlign"));
            this.radioButtonAll.Visible = (bool)(resources.GetObject("radioButtonAll.Visible"));
            this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
            // 
            // groupBoxStyle
            // 
            this.groupBoxStyle.AccessibleDescription = resources.GetString("groupBoxStyle.AccessibleDescription");
            this.groupBoxStyle.AccessibleName = resources.GetString("groupBoxStyle.AccessibleName");
            this.groupBoxStyle.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxStyle.Anchor"));
            this.groupBoxStyle.BackgroundImage = (System.Drawing.Image)(resources.GetObject("groupBoxStyle.BackgroundImage"));
            this.groupBoxStyle.Controls.Add(this.styleSampleBitmapButtonRange);
            this.groupBoxStyle.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxStyle.Dock"));
            this.groupBoxStyle.Enabled = (bool)(resources.GetObject("groupBoxStyle.Enabled"));
            this.groupBoxStyle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxStyle.Font = (System.Drawing.Font)(resources.GetObject("groupBoxStyle.Font"));
            this.groupBoxStyle.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxStyle.ImeMode"));
            this.groupBoxStyle.Location = (System.Drawing.Point)(resources.GetObject("groupBoxStyle.Location"));
            this.groupBoxStyle.Name = "groupBoxStyle";
            this.groupBoxStyle.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxStyle.RightToLeft"));
            this.groupBoxStyle.Size = (System.Drawing.Size)(resources.GetObject("groupBoxStyle.Size"));
            this.groupBoxStyle.TabIndex = (int)(resources.GetObject("groupBoxStyle.TabIndex"));
            this.groupBoxStyle.TabStop = false;
            this.groupBoxStyle.Text = resources.GetString("groupBoxStyle.Text");
            this.groupBoxStyle.Visible = (bool)(resources.GetObject("groupBoxStyle.Visible"));
            // 
            // styleSampleBitmapButtonRange
            // 
            this.styleSampleBitmapButtonRange.AccessibleDescription = resources.GetString("styleSampleBitmapButtonRange.AccessibleDescription");
            this.styleSampleBitmapButtonRange.AccessibleName = resources.GetString("styleSampleBitmapButtonRange.AccessibleName");
            this.styleSampleBitmapButtonRange.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSampleBitmapButtonRange.Anchor"));
            this.styleSampleBitmapButtonRange.AutoScroll = (bool)(resources.GetObject("styleSampleBitmapButtonRange.AutoScroll"));
            this.styleSampleBitmapButtonRange.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonRange.AutoScrollMargin"));
            this.styleSampleBitmapButtonRange.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonRange.AutoScrollMinSize"));
            this.styleSampleBitmapButtonRange.BackgroundImage = (System.Drawing.Image)(resources.GetObject("styleSampleBitmapButtonRange.BackgroundImage"));
            this.styleSampleBitmapButtonRange.ButtonType = TeltaTro.Windows.Controls.CustomBitmapButton.Types.Symbol;
            this.styleSampleBitmapButtonRange.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("styleSampleBitmapButtonRange.Dock"));
            this.styleSampleBitmapButtonRange.Enabled = (bool)(resources.GetObject("styleSampleBitmapButtonRange.Enabled"));
            this.styleSampleBitmapButtonRange.Font = (System.Drawing.Font)(resources.GetObject("styleSampleBitmapButtonRange.Font"));
            this.styleSampleBitmapButtonRange.Image = null;
            this.styleSampleBitmapButtonRange.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("styleSampleBitmapButtonRange.ImeMode"));
            this.styleSampleBitmapButtonRange.Location = (System.Drawing.Point)(resources.GetObject("styleSampleBitmapButtonRange.Location"));
            this.styleSampleBitmapButtonRange.Name = "styleSampleBitmapButtonRange";
            this.styleSampleBitmapButtonRange.PaintFocusRectangle = true;
            this.styleSampleBitmapButtonRange.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("styleSampleBitmapButtonRange.RightToLeft"));
            this.styleSampleBitmapButtonRange.Size = (System.Drawing.Size)(resources.GetObject("styleSampleBitmapButtonRange.Size"));
            this.styleSampleBitmapButtonRange.TabIndex = (int)(resources.GetObject("styleSampleBitmapButtonRange.TabIndex"));
            this.styleSampleBitmapButtonRange.Toggled = false;
            this.styleSampleBitmapButtonRange.Visible = (bool)(resources.GetObject("styleSampleBitmapButtonRange.Visible"));
            this.styleSampleBitmapButtonRange.Click += new System.EventHandler(this.styleSampleBitmapButtonRange_Click);
            // 
            // listBoxRanges
            // 
            this.listBoxRanges.AccessibleDescription = resources.GetString("listBoxRanges.AccessibleDescription");
            this.listBoxRanges.AccessibleName = resources.GetString("listBoxRanges.AccessibleName");
            this.listBoxRanges.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("listBoxRanges.Anchor"));
            this.listBoxRanges.BackgroundImage = (System.Drawing.Image)(resources.GetObject("listBoxRanges.BackgroundImage"));
            this.listBoxRanges.ColumnWidth = (int)(resources.GetObject("listBoxRanges.ColumnWidth"));
            this.listBoxRanges.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("listBoxRanges.Dock"));
            this.listBoxRanges.Enabled = (bool)(resources.GetObject("listBoxRanges.Enabled"));
            this.listBoxRanges.Font = (System.Drawing.Font)(resources.GetObject("listBoxRanges.Font"));
            this.listBoxRanges.HorizontalExtent = (int)(resources.GetObject("listBoxRanges.HorizontalExtent"));
            this.listBoxRanges.HorizontalScrollbar = (bool)(resources.GetObject("listBoxRanges.HorizontalScrollbar"));
            this.listBoxRanges.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("listBoxRanges.ImeMode"));
            this.listBoxRanges.IntegralHeight = (bool)(resources.GetObject("listBoxRanges.IntegralHeight"));
            this.listBoxRanges.ItemHeight = (int)(resources.GetObject("listBoxRanges.ItemHeight"));
            this.listBoxRanges.Location = (System.Drawing.Point)(resources.GetObject("listBoxRanges.Location"));
            this.listBoxRanges.Name = "listBoxRanges";
            this.listBoxRanges.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("listBoxRanges.RightToLeft"));
            this.listBoxRanges.ScrollAlwaysVisible = (bool)(resources.GetObject("listBoxRanges.ScrollAlwaysVisible"));
            this.listBoxRanges.Size = (System.Drawing.Size)(resources.GetObject("listBoxRanges.Size"));
            this.listBoxRanges.TabIndex = (int)(resources.GetObject("listBoxRanges.TabIndex"));
            this.listBoxRanges.Visible = (bool)(resources.GetObject("listBoxRanges.Visible"));
            this.listBoxRanges.SelectedIndexChanged += new System.EventHandler(this.listBoxRanges_SelectedIndexChanged);
            // 
            // ModifyIndValueThemeControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = (bool)(resources.GetObject("$this.AutoScroll"));
            this.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin"));
            this.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize"));
            this.BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
            this.Controls.Add(this.listBoxRanges);
            this.Controls.Add(this.groupBoxStyle);
            this.Controls.Add(this.groupBoxApply);
            this.Controls.Add(this.labelIndValue);
            this.Enabled = (bool)(resources.GetObject("$this.Enabled"));
            this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
            this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
            this.Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
            this.Name = "ModifyIndValueThemeControl";
            this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
            this.Size = (System.Drawing.Size)(resources.GetObject("$this.Size"));
            this.Load += new System.EventHandler(this.ModifyIndValueThemeControl_Load);
            this.groupBoxApply.ResumeLayout(false);
            this.groupBoxStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonRange)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Set up this control with a theme
        /// </summary>
        /// <param name="theme"></param>
        public void Setup(IModifierTheme theme)
        {
            _theme = theme;
            // The predominant geometry type of the table's first geometry column decides the style
            // part.
            GeometryColumn layer = TableUtils.FindFirstGeometryColumn(_theme.Table);
            _objType = layer.PredominantGeometryType;

            // Try to resolve geom property in text theme
            if (_theme is IndividualValueLabelTheme)
                _objType = GeometryType.Text;

            // With the flag false, checking a radio button below does not write ApplyStylePart
            // back. For example, a theme set to Size shows All checked but keeps Size.
            _bInitialized = false;
            if (_theme.ApplyStylePart == StylePart.Color)
                radioButtonColor.Checked = true;
            else
                radioButtonAll.Checked = true;

            // The list selection event is ignored here, so the sample is refreshed explicitly
            // after the list is filled.
            SetupRangesListBox();
            UpdateStyleSampleButton(_selectedRange);

            _bInitialized = true;
        }

        private void UpdateStyleSampleButton(int index)
        {
            CompositeStyle style = null;

            // Any index at or past Bins.Count maps to the all-others bin; with 3 bins, index 3
            // shows AllOthersBin.
            if ((index < _theme.Bins.Count))
                style = _theme.Bins[index].Style;
            else
                style = _theme.AllOthersBin.Style;

            // Only the style part matching the geometry kind is given to the button.
            if (_objType == GeometryType.Region)
            {
                this.styleSampleBitmapButtonRange.AreaStyle = style.AreaStyle;
            }
            else if (_objType == GeometryType.Line)
            {
                this.styleSampleBitmapButtonRange.LineStyle = style.LineStyle;
            }
            else if (_objType == GeometryType.Point)
            {
                this.styleSampleBitmapButtonRange.SymbolStyle = style.SymbolStyle;
            }
            else if (_objType == GeometryType.Text)
            {
                this.styleSampleBitmapButtonRange.TextStyle = style.TextStyle;
            }
        }

        /// <summary>
        /// Set up a listbox of ranges
        /// </summary>
        private void SetupRangesListBox()
        {
            listBoxRanges.Items.Clear();
            listBoxRanges.BeginUpdate();
            for (int i = 0; i < _theme.Bins.Count; i++)
            {
                // Bins are added in order, so a list index equals its bin index.
                listBoxRanges.Items.Add(_theme.Bins[i].Value.ToString());
            }

            // The last item stands for the all-others bin, at index Bins.Count.
            listBoxRanges.Items.Add(TeltaTro.Windows.Resources.GetResources().GetString("ModifyThemeDialog.ModifierTheme.AllOthers"));
            listBoxRanges.EndUpdate();

            // Resets to the first entry when the kept index no longer names an item, such as after
            // the bin count shrinks.
            if (_selectedRange < 0 || _selectedRange >= listBoxRanges.Items.Count)
                _selectedRange = 0;

            // This raises SelectedIndexChanged, which is ignored while the flag is false.
            // _selectedRange is kept while it still names an item, so on the first setup the
            // first bin is selected.
            listBoxRanges.SelectedIndex = _selectedRange;
        }
        #region common sample button click
        //---------------------------------------------------------------------
        //
        //
        // BinStyleSampleBitmapButton_Click
        //
        //
        //---------------------------------------------------------------------
        /// <summary>
        /// Setup the common logic for invoking the standard styling dialogs. Utilizes the button type to 
        /// figure out which dialog to invoke.
        /// </summary>
        /// <param name="button">calling button</param>
        private void BinStyleSampleBitmapButton_Click(StyleSampleBitmapButton button, int index)
        {
            // Stays false when no branch below matches the geometry kind, so nothing is written
            // back.
            bool dialogResult = false;
            CompositeStyle style = null;

            // Working on a clone means the attribute changes below and a cancelled dialog leave
            // the theme's style untouched.
            if ((index < _theme.Bins.Count))
                style = (CompositeStyle)_theme.Bins[index].Style.Clone();
            else
                style = (CompositeStyle)_theme.AllOthersBin.Style.Clone();

            // invoke proper style dialog
            if (_objType == GeometryType.Region)
            {
                // In color mode only the interior color is offered through the fill dialog;
                // otherwise the full area dialog opens with interior and border set to apply all
                // attributes.
                if (_theme.ApplyStylePart == StylePart.Color)
                {
                    FillStyleDlg fillStyleDlg = new FillStyleDlg();

                    style.AreaStyle.Interior.Attributes = TeltaTro.Styles.StyleAttributes.InteriorAttributes.Color;
                    fillStyleDlg.FillStyle = style.AreaStyle.Interior;

                    dialogResult = fillStyleDlg.ShowDialog() == DialogResult.OK;
                    if (dialogResult)
                    {
                        style.AreaStyle.Interior = fillStyleDlg.FillStyle;
                        fillStyleDlg.Dispose();
                    }
                }
                else
                {
                    AreaStyleDlg areaStyleDlg = new AreaStyleDlg();

                    style.AreaStyle.Interior.SetApplyAll();
                    style.AreaStyle.Border.SetApplyAll();
                    areaStyleDlg.AreaStyle = style.AreaStyle;

                    dialogResult = areaStyleDlg.ShowDialog() == DialogResult.OK;
                    if (dialogResult)
                    {
                        style.AreaStyle = areaStyleDlg.AreaStyle;
                        areaStyleDlg.Dispose();
                    }
                }
            }
            else if (_objType == GeometryType.Line)
            {
                LineStyleDlg lineStyleDlg = new LineStyleDlg();

                // Only simple line styles can be edited; any other line style throws a localized
                // NotImplementedException before a dialog appears.
                if (style.LineStyle is TeltaTro.Styles.SimpleLineStyle)
                {
                    // A part other than Color, Width or All leaves the cloned line attributes as
                    // they were.
                    if (_theme.ApplyStylePart == StylePart.Color)
                        style.LineStyle.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Color;
                    else if (_theme.ApplyStylePart == StylePart.Width)
                        style.LineStyle.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.Width;
                    else if (_theme.ApplyStylePart == StylePart.All)
                        style.LineStyle.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.All;
                }
                else
                {
                    throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
                }

                lineStyleDlg.LineStyle = style.LineStyle;

                dialogResult = lineStyleDlg.ShowDialog() == DialogResult.OK;
                if (dialogResult)
                {
                    style.LineStyle = lineStyleDlg.LineStyle;
                    lineStyleDlg.Dispose();
                }
            }
            else if (_objType == GeometryType.Point)
            {
                SymbolStyleDlg symbolStyleDlg = new SymbolStyleDlg();
                // For Color and Size the font-name control is disabled, so the symbol font cannot
                // change; any other part applies all symbol attributes.
                if (_theme.ApplyStylePart == StylePart.Color)
                {
                    style.SymbolStyle.Attributes = TeltaTro.Styles.StyleAttributes.PointAttributes.Color;
                    symbolStyleDlg.FontNameControlEnabled = false;
                }
                else if (_theme.ApplyStylePart == StylePart.Size)
                {
                    style.SymbolStyle.Attributes = TeltaTro.Styles.StyleAttributes.PointAttributes.Size;
                    symbolStyleDlg.FontNameControlEnabled = false;
                }
                else
                {
                    style.SymbolStyle.SetApplyAll();
                }
                symbolStyleDlg.SymbolStyle = style.SymbolStyle;

                dialogResult = symbolStyleDlg.ShowDialog() == DialogResult.OK;
                if (dialogResult)
                {
                    style.SymbolStyle = symbolStyleDlg.SymbolStyle;
                    symbolStyleDlg.Dispose();
                }
            }
            else if (_objType == GeometryType.Text)
            {
                TextStyleDlg textStyleDlg = new TextStyleDlg();

                // Label themes edit every font attribute; other themes edit only the font color.
                if (_theme is IndividualValueLabelTheme)
                    style.TextStyle.Font.Attributes = TeltaTro.Styles.StyleAttributes.FontAttributes.All;
                else
                    style.TextStyle.Font.Attributes = TeltaTro.Styles.StyleAttributes.FontAttributes.Color;

                textStyleDlg.FontStyle = style.TextStyle.Font;
                dialogResult = textStyleDlg.ShowDialog() == DialogResult.OK;
                if (dialogResult)
                {
                    style.TextStyle.Font = textStyleDlg.FontStyle;
                    textStyleDlg.Dispose();
                }
            }

            // The edited clone goes back to the same slot it came from, chosen by the same index
            // rule, and the sample is redrawn from it.
            if (dialogResult)
            {
                if ((index < _theme.Bins.Count))
                    _theme.Bins[index].Style = style;
                else
                    _theme.AllOthersBin.Style = style;

                UpdateStyleSampleButton(index);
            }
        }
        #endregion

        #region button events

        //---------------------------------------------------------------------
        //
        //
        // styleSampleBitmapButtonRange_Click
        //
        //
        //---------------------------------------------------------------------
        /// <summary>
        /// Invoke the common logic for bin styling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void styleSampleBitmapButtonRange_Click(object sender, System.EventArgs e)
        {
            // Edits the entry last recorded by the list's selection handler.
            BinStyleSampleBitmapButton_Click(styleSampleBitmapButtonRange, _selectedRange);
        }


        //---------------------------------------------------------------------
        //
        //
        // radioButtonAll_CheckedChanged
        //
        //
        //---------------------------------------------------------------------
        /// <summary>
        /// Set desired style attributes on ApplyAll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Switching options raises CheckedChanged on both buttons; testing Checked makes only
            // the newly checked one act.
            if (!_bInitialized)
                return;

            if (radioButtonAll.Checked)
            {
                _theme.ApplyStylePart = StylePart.All;
                UpdateStyleSampleButton(_selectedRange);
            }
        }

        //---------------------------------------------------------------------
        //
        //
        // radioButtonColor_CheckedChanged
        //
        //
        //---------------------------------------------------------------------
        /// <summary>
        /// Set desired style attribute on color
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonColor_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!_bInitialized)
                return;

            if (radioButtonColor.Checked)
            {
                // Only All and Color can be chosen here, though the dialogs also react to Width
                // and Size set elsewhere on the theme.
                _theme.ApplyStylePart = StylePart.Color;
                UpdateStyleSampleButton(_selectedRange);
            }
        }
        #endregion

        //---------------------------------------------------------------------
        //
        //
        // listBoxRanges_SelectedIndexChanged
        //
        //
        //---------------------------------------------------------------------
        /// <summary>
        /// Update the style sample button when the user selects another bin
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxRanges_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_bInitialized)
                return;

            // Records the selection so later sample clicks and radio changes act on this entry.
            _selectedRange = this.listBoxRanges.SelectedIndex;
            UpdateStyleSampleButton(_selectedRange);
        }

        //---------------------------------------------------------------------
        //
        //
        // ModifyIndValueThemeControl_Load
        //
        //
        //---------------------------------------------------------------------
        private void ModifyIndValueThemeControl_Load(object sender, EventArgs e)
        {
        }

        internal void ApplyControls(IModifierTheme theme)
        {
            // The argument receives the edited theme through its own Apply; _theme is the source.
            theme.Apply(_theme);
        }
    }
}
