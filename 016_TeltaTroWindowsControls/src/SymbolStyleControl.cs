/*
 * Provides a WinForms composite control for editing one point symbol style, which may be a simple
 * vector, bitmap or TrueType font symbol, with a live preview. SymbolHolder keeps one style object
 * per kind, so switching kind through the font combo box restores the edits already made to that
 * kind. Setting SymbolStyle stores a clone of the input, enables or disables controls from the
 * style's attribute mask, and loads the values into the controls. From then on, each control event
 * writes its change into the holder and redraws the sample. Every programmatic update runs with
 * _bIgnoreEvents set, so handlers do not echo values back into the holder. MixedAttributes blanks
 * controls whose values differ across several edited features until the user sets them.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;

using TeltaTro.Data;
using TeltaTro.Styles;
using TeltaTro.Engine;
using System.Resources;
using PointAttributes = TeltaTro.Styles.StyleAttributes.PointAttributes;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// SymbolStyleControl:
    /// A coposite control the presents the UI necessary for configuring the style for 
    /// point styles (i.e vector, custom and font symbols). It allows the user to review 
    /// all attributes about a particular symbol while working on the selection.
    /// </summary>
    public class SymbolStyleControl : UserControl
    {
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label1;
        private FontNameComboBox fontNameComboBox_Font;
        private NumericComboBox numericComboBox_PointSize;
        private System.Windows.Forms.Label label2;
        private ColorPanel colorPanel_ForeColor;
        private System.Windows.Forms.Button button_Reload;
        private System.Windows.Forms.RadioButton radioButton_None;
        private System.Windows.Forms.RadioButton radioButton_Halo;
        private ColorPanel colorPanel_BackColor;
        private System.Windows.Forms.CheckBox checkBox_Bold;
        private System.Windows.Forms.CheckBox checkBox_Italic;
        private System.Windows.Forms.CheckBox checkBox_DropShadow;
        private System.Windows.Forms.CheckBox checkBox_ShowBackground;
        private System.Windows.Forms.CheckBox checkBox_ApplyColor;
        private System.Windows.Forms.CheckBox checkBox_ActualSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Grid of selectable symbols. Its PointStyleType decides whether it lists vector, bitmap
        /// or font glyphs, and its selection supplies the code or name copied into the current
        /// symbol.
        /// </summary>
        private SymbolListBox symbolListBox;
        /// <summary>
        /// Shown in place of a selection when the symbol code, bitmap name or font code differs
        /// across the edited features.
        /// </summary>
        private System.Windows.Forms.Label label_mixed;
        private System.Windows.Forms.RadioButton radioButton_Box;
        private NumericComboBox numericComboBox_Angle;
        private StyleSample styleSample1;

        /// <summary>
        /// Stays null unless components are added to it. Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #region data holder for the current symbol

        /// <summary>
        /// Created by InitControls. It stays null in design mode, which is why UpdateSample checks
        /// it before use.
        /// </summary>
        private SymbolHolder _symbolHolder;

        /// <summary>
        /// Holds the data for the current symbol
        /// in order to allow for keeping the state of the component
        /// while switching between point styles.
        /// </summary>
        private class SymbolHolder
        {
            /// <summary>
            /// The style currently shown and returned. It is one of the three per-kind slots below,
            /// or a default vector style produced on first read.
            /// </summary>
            private BasePointStyle _symCurrent;

            /// <summary>
            /// One slot per point style kind. Each keeps its last edited instance while another
            /// kind is active, so switching back restores it.
            /// </summary>
            private SimpleVectorPointStyle _symVectorSymbol;
            private BitmapPointStyle _symCustomSymbol;
            private FontPointStyle _symFontSymbol;

            public SymbolHolder()
            {
            }

            /// <summary>
            /// Reading with nothing set falls back to the vector slot, or to a new default vector
            /// style, and keeps that as current. Writing files the value into the slot matching its
            /// runtime type. Any type other than bitmap or font goes through `as` into the vector
            /// slot, and a non-vector type would store null there.
            /// </summary>
            public BasePointStyle Symbol
            {
                get
                {
                    if (_symCurrent == null)
                        _symCurrent = CurrentVectorSymbol;
                    return _symCurrent;
                }
                set
                {
                    if (value is BitmapPointStyle)
                        CurrentCustomSymbol = value as BitmapPointStyle;
                    else if (value is FontPointStyle)
                        CurrentFontSymbol = value as FontPointStyle;
                    else
                        CurrentVectorSymbol = value as SimpleVectorPointStyle;
                    _symCurrent = value;
                }
            }

            /// <summary>
            /// Derives the kind from the runtime type of Symbol, with vector as the fallback.
            /// Setting it swaps Symbol to the stored instance of that kind, so edits made before a
            /// switch survive a switch back.
            /// </summary>
            public PointStyleType PointStyleType
            {
                get
                {
                    BasePointStyle sym = Symbol;
                    if (sym is BitmapPointStyle)
                        return PointStyleType.Bitmap;
                    if (sym is FontPointStyle)
                        return PointStyleType.TrueTypeFont;
                    return PointStyleType.SimpleVector;
                }
                set
                {
                    if (value == PointStyleType.Bitmap)
                        Symbol = CurrentCustomSymbol;
                    else if (value == PointStyleType.TrueTypeFont)
                        Symbol = CurrentFontSymbol;
                    else
                        Symbol = CurrentVectorSymbol;
                }
            }
            /// <summary>
            /// Reads from the current symbol but writes to all three kinds, so a size survives a
            /// change of kind. A slot that was never stored gets a fresh default from its getter,
            /// and that write is not kept.
            /// </summary>
            public double Pointsize
            {
                get { return Symbol.PointSize; }
                set
                {
                    CurrentCustomSymbol.PointSize = value;
                    CurrentFontSymbol.PointSize = value;
                    CurrentVectorSymbol.PointSize = value;
                }
            }
            /// <summary>
            /// Same pattern as Pointsize: it reads the current symbol's color and writes the color
            /// to every kind.
            /// </summary>
            public Color ForeColor
            {
                get
                {
                    return Symbol.Color;
                }
                set
                {
                    CurrentCustomSymbol.Color = value;
                    CurrentFontSymbol.Color = value;
                    CurrentVectorSymbol.Color = value;
                }
            }
            /// <summary>
            /// The following setters each touch only the slot of the kind that owns that attribute.
            /// Because of this, they can be called whatever kind is current.
            /// </summary>
            public short FontCode
            {
                set
                {
                    CurrentFontSymbol.Code = value;
                }
            }
            public short VectorCode
            {
                set
                {
                    CurrentVectorSymbol.Code = value;
                }
            }
            /// <summary>
            /// Ignored unless the current kind is TrueType font, so a font name is never written
            /// while vector or bitmap is active.
            /// </summary>
            public string FontName
            {
                set
                {
                    if (PointStyleType == PointStyleType.TrueTypeFont)
                    {
                        CurrentFontSymbol.Font.Name = value;
                    }
                }
            }
            public string CustomSymbolName
            {
                set
                {
                    CurrentCustomSymbol.Name = value;
                }
            }
            /// <summary>
            /// Halo and Opaque share one TextEffect value, and setting either to false writes None.
            /// The None radio handler sets both false in turn, which ends in None.
            /// </summary>
            public bool Halo
            {
                set
                {
                    CurrentFontSymbol.Font.TextEffect = value ? TextEffect.Halo : TextEffect.None;
                }
            }
            public bool Opaque
            {
                set
                {
                    CurrentFontSymbol.Font.TextEffect = value ? TextEffect.Box : TextEffect.None;
                }
            }
            public bool Bold
            {
                set
                {
                    CurrentFontSymbol.Font.FontWeight = value ? FontWeight.Bold : FontWeight.Normal;
                }
            }
            public bool Italic
            {
                set
                {
                    CurrentFontSymbol.Font.FontFaceStyle = value ? FontFaceStyle.Italic : FontFaceStyle.Normal;
                }
            }
            public bool DropShadow
            {
                set
                {
                    CurrentFontSymbol.Font.Shadow = value;
                }
            }
            public Color BackColor
            {
                set
                {
                    CurrentFontSymbol.Font.BackColor = value;
                }
            }
            public bool ApplyColor
            {
                set
                {
                    CurrentCustomSymbol.ApplyColor = value;
                }
            }
            public bool ShowWhiteBackground
            {
                set
                {
                    CurrentCustomSymbol.ShowWhiteBackground = value;
                }
            }
            public bool NativeSize
            {
                set
                {
                    CurrentCustomSymbol.NativeSize = value;
                }
            }
            /// <summary>
            /// Stored in tenths of a degree. UpdateSampleWithAngleInDegrees converts to this unit,
            /// and ApplyFontSymbolStyle converts back.
            /// </summary>
            public short Angle
            {
                set
                {
                    CurrentFontSymbol.Angle = value;
                }
            }

            /// <summary>
            /// Returns the stored bitmap style, or a new default when none is stored. That default
            /// is not kept, so the next read returns another new instance.
            /// </summary>
            private BitmapPointStyle CurrentCustomSymbol
            {
                get
                {
                    if (_symCustomSymbol != null)
                        return _symCustomSymbol;
                    return new BitmapPointStyle();
                }
                set
                {
                    _symCustomSymbol = value;
                }
            }
            /// <summary>
            /// Same pattern as CurrentCustomSymbol, for the font slot.
            /// </summary>
            private FontPointStyle CurrentFontSymbol
            {
                get
                {
                    if (_symFontSymbol != null)
                        return _symFontSymbol;
                    return new FontPointStyle();
                }
                set
                {
                    _symFontSymbol = value;
                }
            }
            /// <summary>
            /// Same pattern as CurrentCustomSymbol, for the vector slot.
            /// </summary>
            private SimpleVectorPointStyle CurrentVectorSymbol
            {
                get
                {
                    if (_symVectorSymbol != null)
                        return _symVectorSymbol;
                    return new SimpleVectorPointStyle();
                }
                set
                {
                    _symVectorSymbol = value;
                }
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Filled lazily by the Resources property on first use.
        /// </summary>
        private TeltaTro.Windows.Resources _resources;

        /// <summary>
        /// Starts true so that property sets during InitializeComponent and InitControls do not
        /// reach the handlers. The Apply*SymbolStyle methods turn it off once the default style is
        /// loaded. Every programmatic control update must wrap itself in true/false, or handlers
        /// will write partial values back into the holder.
        /// </summary>
        private bool _bIgnoreEvents = true;
        // State fields
        private PointAttributes _mixedAttrs;
        /// <summary>
        /// Default masks of user-editable attributes for each kind. SetSymbolAttributes replaces
        /// the mask for the incoming symbol's kind with that symbol's own Attributes. The
        /// Apply*SymbolAttributes methods test single bits of these masks to enable controls.
        /// </summary>
        private PointAttributes _enabledAttrVectorSymbol = PointAttributes.Color | PointAttributes.Size | PointAttributes.VectorCode;
        private PointAttributes _enabledAttrCustomSymbol = PointAttributes.Color | PointAttributes.Size | PointAttributes.BitmapName | PointAttributes.BitmapNativeSize | PointAttributes.BitmapShowWhiteBackground | PointAttributes.BitmapApplyColor;
        private PointAttributes _enabledAttrFontSymbol = PointAttributes.Color | PointAttributes.Size | PointAttributes.FontCode | PointAttributes.FontAll | PointAttributes.FontAngle;
        /// <summary>
        /// Remembered so that each Setup*ForXSymbol method can reapply it after resetting the other
        /// controls.
        /// </summary>
        private bool _enabledFontNameComboBox = true;
        #endregion
        #region Constructors

        /// <summary>
        /// The order is required: InitControls creates the SymbolHolder and loads a default vector
        /// style into controls that InitializeComponent must already have created.
        /// </summary>
        public SymbolStyleControl()
        {
            InitializeComponent();
            InitControls();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Disposes the designer component container, then the base control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SymbolStyleControl));
            tabControl = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            label_mixed = new System.Windows.Forms.Label();
            colorPanel_ForeColor = new TeltaTro.Windows.Controls.ColorPanel();
            symbolListBox = new TeltaTro.Windows.Controls.SymbolListBox();
            label2 = new System.Windows.Forms.Label();
            numericComboBox_PointSize = new TeltaTro.Windows.Controls.NumericComboBox();
            fontNameComboBox_Font = new TeltaTro.Windows.Controls.FontNameComboBox();
            label1 = new System.Windows.Forms.Label();
            tabPage2 = new System.Windows.Forms.TabPage();
            radioButton_Box = new System.Windows.Forms.RadioButton();
            colorPanel_BackColor = new TeltaTro.Windows.Controls.ColorPanel();
            radioButton_Halo = new System.Windows.Forms.RadioButton();
            radioButton_None = new System.Windows.Forms.RadioButton();
            tabPage3 = new System.Windows.Forms.TabPage();
            numericComboBox_Angle = new TeltaTro.Windows.Controls.NumericComboBox();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            checkBox_Bold = new System.Windows.Forms.CheckBox();
            checkBox_Italic = new System.Windows.Forms.CheckBox();
            checkBox_DropShadow = new System.Windows.Forms.CheckBox();
            checkBox_ShowBackground = new System.Windows.Forms.CheckBox();
            checkBox_ApplyColor = new System.Windows.Forms.CheckBox();
            checkBox_ActualSize = new System.Windows.Forms.CheckBox();
            button_Reload = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            styleSample1 = new TeltaTro.Windows.Controls.StyleSample();
            tabControl.SuspendLayout();
            tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(symbolListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(fontNameComboBox_Font)).BeginInit();
            tabPage2.SuspendLayout();
            tabPage3.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl
            // 
            tabControl.AccessibleDescription = resources.GetString("tabControl.AccessibleDescription");
            tabControl.AccessibleName = resources.GetString("tabControl.AccessibleName");
            tabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControl.Alignment")));
            tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl.Anchor")));
            tabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControl.Appearance")));
            tabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl.BackgroundImage")));
            tabControl.Controls.Add(tabPage1);
            tabControl.Controls.Add(tabPage2);
            tabControl.Controls.Add(tabPage3);
            tabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl.Dock")));
            tabControl.Enabled = ((bool)(resources.GetObject("tabControl.Enabled")));
            tabControl.Font = ((System.Drawing.Font)(resources.GetObject("tabControl.Font")));
            tabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl.ImeMode")));
            tabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControl.ItemSize")));
            tabControl.Location = ((System.Drawing.Point)(resources.GetObject("tabControl.Location")));
            tabControl.Name = "tabControl";
            tabControl.Padding = ((System.Drawing.Point)(resources.GetObject("tabControl.Padding")));
            tabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl.RightToLeft")));
            tabControl.SelectedIndex = 0;
            tabControl.ShowToolTips = ((bool)(resources.GetObject("tabControl.ShowToolTips")));
            tabControl.Size = ((System.Drawing.Size)(resources.GetObject("tabControl.Size")));
            tabControl.TabIndex = ((int)(resources.GetObject("tabControl.TabIndex")));
            tabControl.Text = resources.GetString("tabControl.Text");
            tabControl.Visible = ((bool)(resources.GetObject("tabControl.Visible")));
            tabControl.Layout += new System.Windows.Forms.LayoutEventHandler(tabControl_Layout);
            // 
            // tabPage1
            // 
            tabPage1.AccessibleDescription = resources.GetString("tabPage1.AccessibleDescription");
            tabPage1.AccessibleName = resources.GetString("tabPage1.AccessibleName");
            tabPage1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage1.Anchor")));
            tabPage1.AutoScroll = ((bool)(resources.GetObject("tabPage1.AutoScroll")));
            tabPage1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage1.AutoScrollMargin")));
            tabPage1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage1.AutoScrollMinSize")));
            tabPage1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage1.BackgroundImage")));
            tabPage1.Controls.Add(label_mixed);
            tabPage1.Controls.Add(colorPanel_ForeColor);
            tabPage1.Controls.Add(symbolListBox);
            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(numericComboBox_PointSize);
            tabPage1.Controls.Add(fontNameComboBox_Font);
            tabPage1.Controls.Add(label1);
            tabPage1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage1.Dock")));
            tabPage1.Enabled = ((bool)(resources.GetObject("tabPage1.Enabled")));
            tabPage1.Font = ((System.Drawing.Font)(resources.GetObject("tabPage1.Font")));
            tabPage1.ImageIndex = ((int)(resources.GetObject("tabPage1.ImageIndex")));
            tabPage1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage1.ImeMode")));
            tabPage1.Location = ((System.Drawing.Point)(resources.GetObject("tabPage1.Location")));
            tabPage1.Name = "tabPage1";
            tabPage1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage1.RightToLeft")));
            tabPage1.Size = ((System.Drawing.Size)(resources.GetObject("tabPage1.Size")));
            tabPage1.TabIndex = ((int)(resources.GetObject("tabPage1.TabIndex")));
            tabPage1.Text = resources.GetString("tabPage1.Text");
            tabPage1.ToolTipText = resources.GetString("tabPage1.ToolTipText");
            tabPage1.Visible = ((bool)(resources.GetObject("tabPage1.Visible")));
            // 
            // label_mixed
            // 
            label_mixed.AccessibleDescription = resources.GetString("label_mixed.AccessibleDescription");
            label_mixed.AccessibleName = resources.GetString("label_mixed.AccessibleName");
            label_mixed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label_mixed.Anchor")));
            label_mixed.AutoSize = ((bool)(resources.GetObject("label_mixed.AutoSize")));
            label_mixed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label_mixed.Dock")));
            label_mixed.Enabled = ((bool)(resources.GetObject("label_mixed.Enabled")));
            label_mixed.Font = ((System.Drawing.Font)(resources.GetObject("label_mixed.Font")));
            label_mixed.Image = ((System.Drawing.Image)(resources.GetObject("label_mixed.Image")));
            label_mixed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_mixed.ImageAlign")));
            label_mixed.ImageIndex = ((int)(resources.GetObject("label_mixed.ImageIndex")));
            label_mixed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label_mixed.ImeMode")));
            label_mixed.Location = ((System.Drawing.Point)(resources.GetObject("label_mixed.Location")));
            label_mixed.Name = "label_mixed";
            label_mixed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label_mixed.RightToLeft")));
            label_mixed.Size = ((System.Drawing.Size)(resources.GetObject("label_mixed.Size")));
            label_mixed.TabIndex = ((int)(resources.GetObject("label_mixed.TabIndex")));
            label_mixed.Text = resources.GetString("label_mixed.Text");
            label_mixed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label_mixed.TextAlign")));
            label_mixed.Visible = ((bool)(resources.GetObject("label_mixed.Visible")));
            // 
            // colorPanel_ForeColor
            // 
            colorPanel_ForeColor.AccessibleDescription = resources.GetString("colorPanel_ForeColor.AccessibleDescription");
            colorPanel_ForeColor.AccessibleName = resources.GetString("colorPanel_ForeColor.AccessibleName");
            colorPanel_ForeColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("colorPanel_ForeColor.Anchor")));
            colorPanel_ForeColor.AutoScroll = ((bool)(resources.GetObject("colorPanel_ForeColor.AutoScroll")));
            colorPanel_ForeColor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("colorPanel_ForeColor.AutoScrollMargin")));
            colorPanel_ForeColor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("colorPanel_ForeColor.AutoScrollMinSize")));
            colorPanel_ForeColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colorPanel_ForeColor.BackgroundImage")));
            colorPanel_ForeColor.DisplayCustomColors = true;
            colorPanel_ForeColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("colorPanel_ForeColor.Dock")));
            colorPanel_ForeColor.Enabled = ((bool)(resources.GetObject("colorPanel_ForeColor.Enabled")));
            colorPanel_ForeColor.Font = ((System.Drawing.Font)(resources.GetObject("colorPanel_ForeColor.Font")));
            colorPanel_ForeColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("colorPanel_ForeColor.ImeMode")));
            colorPanel_ForeColor.LabelText = resources.GetString("colorPanel_ForeColor.LabelText");
            colorPanel_ForeColor.Location = ((System.Drawing.Point)(resources.GetObject("colorPanel_ForeColor.Location")));
            colorPanel_ForeColor.Name = "colorPanel_ForeColor";
            colorPanel_ForeColor.ReplaceSelectedColor = false;
            colorPanel_ForeColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("colorPanel_ForeColor.RightToLeft")));
            colorPanel_ForeColor.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(255)))), ((int)(((byte)(200)))));
            colorPanel_ForeColor.Size = ((System.Drawing.Size)(resources.GetObject("colorPanel_ForeColor.Size")));
            colorPanel_ForeColor.TabIndex = ((int)(resources.GetObject("colorPanel_ForeColor.TabIndex")));
            colorPanel_ForeColor.Visible = ((bool)(resources.GetObject("colorPanel_ForeColor.Visible")));
            colorPanel_ForeColor.SelectionChanged += new System.EventHandler(colorPanel_ForeColor_SelectionChanged);
            // 
            // symbolListBox
            // 
            symbolListBox.AccessibleDescription = resources.GetString("symbolListBox.AccessibleDescription");
            symbolListBox.AccessibleName = resources.GetString("symbolListBox.AccessibleName");
            symbolListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("symbolListBox.Anchor")));
            symbolListBox.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("symbolListBox.AutoScrollMargin")));
            symbolListBox.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("symbolListBox.AutoScrollMinSize")));
            symbolListBox.BackColor = System.Drawing.Color.White;
            symbolListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("symbolListBox.BackgroundImage")));
            symbolListBox.BitmapSymbolPath = null;
            symbolListBox.Columns = 7;
            symbolListBox.ColumnSpacing = 3;
            symbolListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("symbolListBox.Dock")));
            symbolListBox.Enabled = ((bool)(resources.GetObject("symbolListBox.Enabled")));
            symbolListBox.Font = ((System.Drawing.Font)(resources.GetObject("symbolListBox.Font")));
            symbolListBox.FontName = "";
            symbolListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("symbolListBox.ImeMode")));
            symbolListBox.Label = null;
            symbolListBox.Location = ((System.Drawing.Point)(resources.GetObject("symbolListBox.Location")));
            symbolListBox.Name = "symbolListBox";
            symbolListBox.PointStyleType = PointStyleType.TrueTypeFont;
            symbolListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("symbolListBox.RightToLeft")));
            symbolListBox.Rows = 1;
            symbolListBox.RowSpacing = 3;
            symbolListBox.SampleSize = new System.Drawing.Size(28, 28);
            symbolListBox.SelectedBorderColor = System.Drawing.Color.Blue;
            symbolListBox.SelectedIndex = -1;
            symbolListBox.Size = ((System.Drawing.Size)(resources.GetObject("symbolListBox.Size")));
            symbolListBox.TabIndex = ((int)(resources.GetObject("symbolListBox.TabIndex")));
            symbolListBox.Visible = ((bool)(resources.GetObject("symbolListBox.Visible")));
            symbolListBox.SelectionChanged += new System.EventHandler(symbolListBox_SelectionChanged);
            // 
            // label2
            // 
            label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
            label2.AccessibleName = resources.GetString("label2.AccessibleName");
            label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
            label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
            label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
            label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
            label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
            label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
            label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
            label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
            label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
            label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
            label2.Name = "label2";
            label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
            label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
            label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
            label2.Text = resources.GetString("label2.Text");
            label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
            label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
            // 
            // numericComboBox_PointSize
            // 
            numericComboBox_PointSize.AccessibleDescription = resources.GetString("numericComboBox_PointSize.AccessibleDescription");
            numericComboBox_PointSize.AccessibleName = resources.GetString("numericComboBox_PointSize.AccessibleName");
            numericComboBox_PointSize.AllowBlank = false;
            numericComboBox_PointSize.AllowFractions = true;
            numericComboBox_PointSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericComboBox_PointSize.Anchor")));
            numericComboBox_PointSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericComboBox_PointSize.BackgroundImage")));
            numericComboBox_PointSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericComboBox_PointSize.Dock")));
            numericComboBox_PointSize.Enabled = ((bool)(resources.GetObject("numericComboBox_PointSize.Enabled")));
            numericComboBox_PointSize.Font = ((System.Drawing.Font)(resources.GetObject("numericComboBox_PointSize.Font")));
            numericComboBox_PointSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericComboBox_PointSize.ImeMode")));
            numericComboBox_PointSize.IntegralHeight = ((bool)(resources.GetObject("numericComboBox_PointSize.IntegralHeight")));
            numericComboBox_PointSize.ItemHeight = ((int)(resources.GetObject("numericComboBox_PointSize.ItemHeight")));
            numericComboBox_PointSize.Items.AddRange(new object[] {
            resources.GetString("numericComboBox_PointSize.Items"),
            resources.GetString("numericComboBox_PointSize.Items1"),
            resources.GetString("numericComboBox_PointSize.Items2"),
            resources.GetString("numericComboBox_PointSize.Items3"),
            resources.GetString("numericComboBox_PointSize.Items4"),
            resources.GetString("numericComboBox_PointSize.Items5"),
            resources.GetString("numericComboBox_PointSize.Items6"),
            resources.GetString("numericComboBox_PointSize.Items7"),
            resources.GetString("numericComboBox_PointSize.Items8"),
            resources.GetString("numericComboBox_PointSize.Items9"),
            resources.GetString("numericComboBox_PointSize.Items10"),
            resources.GetString("numericComboBox_PointSize.Items11"),
            resources.GetString("numericComboBox_PointSize.Items12")});
            numericComboBox_PointSize.Location = ((System.Drawing.Point)(resources.GetObject("numericComboBox_PointSize.Location")));
            numericComboBox_PointSize.MaxDropDownItems = ((int)(resources.GetObject("numericComboBox_PointSize.MaxDropDownItems")));
            numericComboBox_PointSize.MaximumValue = 240D;
            numericComboBox_PointSize.MaxLength = ((int)(resources.GetObject("numericComboBox_PointSize.MaxLength")));
            numericComboBox_PointSize.MinimumValue = 1D;
            numericComboBox_PointSize.Name = "numericComboBox_PointSize";
            numericComboBox_PointSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericComboBox_PointSize.RightToLeft")));
            numericComboBox_PointSize.Size = ((System.Drawing.Size)(resources.GetObject("numericComboBox_PointSize.Size")));
            numericComboBox_PointSize.TabIndex = ((int)(resources.GetObject("numericComboBox_PointSize.TabIndex")));
            numericComboBox_PointSize.Text = resources.GetString("numericComboBox_PointSize.Text");
            numericComboBox_PointSize.Value = 12D;
            numericComboBox_PointSize.Visible = ((bool)(resources.GetObject("numericComboBox_PointSize.Visible")));
            numericComboBox_PointSize.TextChanged += new System.EventHandler(numericComboBox_PointSize_TextChanged);
            // 
            // fontNameComboBox_Font
            // 
            fontNameComboBox_Font.AccessibleDescription = resources.GetString("fontNameComboBox_Font.AccessibleDescription");
            fontNameComboBox_Font.AccessibleName = resources.GetString("fontNameComboBox_Font.AccessibleName");
            fontNameComboBox_Font.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fontNameComboBox_Font.Anchor")));
            fontNameComboBox_Font.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fontNameComboBox_Font.BackgroundImage")));
            fontNameComboBox_Font.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fontNameComboBox_Font.Dock")));
            fontNameComboBox_Font.Enabled = ((bool)(resources.GetObject("fontNameComboBox_Font.Enabled")));
            fontNameComboBox_Font.Font = ((System.Drawing.Font)(resources.GetObject("fontNameComboBox_Font.Font")));
            fontNameComboBox_Font.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fontNameComboBox_Font.ImeMode")));
            fontNameComboBox_Font.IntegralHeight = ((bool)(resources.GetObject("fontNameComboBox_Font.IntegralHeight")));
            fontNameComboBox_Font.ItemHeight = ((int)(resources.GetObject("fontNameComboBox_Font.ItemHeight")));
            fontNameComboBox_Font.Location = ((System.Drawing.Point)(resources.GetObject("fontNameComboBox_Font.Location")));
            fontNameComboBox_Font.MaxDropDownItems = ((int)(resources.GetObject("fontNameComboBox_Font.MaxDropDownItems")));
            fontNameComboBox_Font.MaxLength = ((int)(resources.GetObject("fontNameComboBox_Font.MaxLength")));
            fontNameComboBox_Font.Name = "fontNameComboBox_Font";
            fontNameComboBox_Font.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fontNameComboBox_Font.RightToLeft")));
            fontNameComboBox_Font.Size = ((System.Drawing.Size)(resources.GetObject("fontNameComboBox_Font.Size")));
            fontNameComboBox_Font.SymbolFontsOnly = true;
            fontNameComboBox_Font.TabIndex = ((int)(resources.GetObject("fontNameComboBox_Font.TabIndex")));
            fontNameComboBox_Font.Text = resources.GetString("fontNameComboBox_Font.Text");
            fontNameComboBox_Font.Visible = ((bool)(resources.GetObject("fontNameComboBox_Font.Visible")));
            fontNameComboBox_Font.SelectedIndexChanged += new System.EventHandler(fontNameComboBox_Font_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            label1.AccessibleName = resources.GetString("label1.AccessibleName");
            label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            label1.Name = "label1";
            label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            label1.Text = resources.GetString("label1.Text");
            label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // tabPage2
            // 
            tabPage2.AccessibleDescription = resources.GetString("tabPage2.AccessibleDescription");
            tabPage2.AccessibleName = resources.GetString("tabPage2.AccessibleName");
            tabPage2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage2.Anchor")));
            tabPage2.AutoScroll = ((bool)(resources.GetObject("tabPage2.AutoScroll")));
            tabPage2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage2.AutoScrollMargin")));
            tabPage2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage2.AutoScrollMinSize")));
            tabPage2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage2.BackgroundImage")));
            tabPage2.Controls.Add(radioButton_Box);
            tabPage2.Controls.Add(colorPanel_BackColor);
            tabPage2.Controls.Add(radioButton_Halo);
            tabPage2.Controls.Add(radioButton_None);
            tabPage2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage2.Dock")));
            tabPage2.Enabled = ((bool)(resources.GetObject("tabPage2.Enabled")));
            tabPage2.Font = ((System.Drawing.Font)(resources.GetObject("tabPage2.Font")));
            tabPage2.ImageIndex = ((int)(resources.GetObject("tabPage2.ImageIndex")));
            tabPage2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage2.ImeMode")));
            tabPage2.Location = ((System.Drawing.Point)(resources.GetObject("tabPage2.Location")));
            tabPage2.Name = "tabPage2";
            tabPage2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage2.RightToLeft")));
            tabPage2.Size = ((System.Drawing.Size)(resources.GetObject("tabPage2.Size")));
            tabPage2.TabIndex = ((int)(resources.GetObject("tabPage2.TabIndex")));
            tabPage2.Text = resources.GetString("tabPage2.Text");
            tabPage2.ToolTipText = resources.GetString("tabPage2.ToolTipText");
            tabPage2.Visible = ((bool)(resources.GetObject("tabPage2.Visible")));
            // 
            // radioButton_Box
            // 
            radioButton_Box.AccessibleDescription = resources.GetString("radioButton_Box.AccessibleDescription");
            radioButton_Box.AccessibleName = resources.GetString("radioButton_Box.AccessibleName");
            radioButton_Box.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButton_Box.Anchor")));
            radioButton_Box.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButton_Box.Appearance")));
            radioButton_Box.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_Box.BackgroundImage")));
            radioButton_Box.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Box.CheckAlign")));
            radioButton_Box.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButton_Box.Dock")));
            radioButton_Box.Enabled = ((bool)(resources.GetObject("radioButton_Box.Enabled")));
            radioButton_Box.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButton_Box.FlatStyle")));
            radioButton_Box.Font = ((System.Drawing.Font)(resources.GetObject("radioButton_Box.Font")));
            radioButton_Box.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_Box.Image")));
            radioButton_Box.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Box.ImageAlign")));
            radioButton_Box.ImageIndex = ((int)(resources.GetObject("radioButton_Box.ImageIndex")));
            radioButton_Box.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButton_Box.ImeMode")));
            radioButton_Box.Location = ((System.Drawing.Point)(resources.GetObject("radioButton_Box.Location")));
            radioButton_Box.Name = "radioButton_Box";
            radioButton_Box.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButton_Box.RightToLeft")));
            radioButton_Box.Size = ((System.Drawing.Size)(resources.GetObject("radioButton_Box.Size")));
            radioButton_Box.TabIndex = ((int)(resources.GetObject("radioButton_Box.TabIndex")));
            radioButton_Box.Text = resources.GetString("radioButton_Box.Text");
            radioButton_Box.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Box.TextAlign")));
            radioButton_Box.Visible = ((bool)(resources.GetObject("radioButton_Box.Visible")));
            radioButton_Box.CheckedChanged += new System.EventHandler(radioButton_Box_CheckedChanged);
            // 
            // colorPanel_BackColor
            // 
            colorPanel_BackColor.AccessibleDescription = resources.GetString("colorPanel_BackColor.AccessibleDescription");
            colorPanel_BackColor.AccessibleName = resources.GetString("colorPanel_BackColor.AccessibleName");
            colorPanel_BackColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("colorPanel_BackColor.Anchor")));
            colorPanel_BackColor.AutoScroll = ((bool)(resources.GetObject("colorPanel_BackColor.AutoScroll")));
            colorPanel_BackColor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("colorPanel_BackColor.AutoScrollMargin")));
            colorPanel_BackColor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("colorPanel_BackColor.AutoScrollMinSize")));
            colorPanel_BackColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colorPanel_BackColor.BackgroundImage")));
            colorPanel_BackColor.DisplayCustomColors = true;
            colorPanel_BackColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("colorPanel_BackColor.Dock")));
            colorPanel_BackColor.Enabled = ((bool)(resources.GetObject("colorPanel_BackColor.Enabled")));
            colorPanel_BackColor.Font = ((System.Drawing.Font)(resources.GetObject("colorPanel_BackColor.Font")));
            colorPanel_BackColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("colorPanel_BackColor.ImeMode")));
            colorPanel_BackColor.LabelText = resources.GetString("colorPanel_BackColor.LabelText");
            colorPanel_BackColor.Location = ((System.Drawing.Point)(resources.GetObject("colorPanel_BackColor.Location")));
            colorPanel_BackColor.Name = "colorPanel_BackColor";
            colorPanel_BackColor.ReplaceSelectedColor = false;
            colorPanel_BackColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("colorPanel_BackColor.RightToLeft")));
            colorPanel_BackColor.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            colorPanel_BackColor.Size = ((System.Drawing.Size)(resources.GetObject("colorPanel_BackColor.Size")));
            colorPanel_BackColor.TabIndex = ((int)(resources.GetObject("colorPanel_BackColor.TabIndex")));
            colorPanel_BackColor.Visible = ((bool)(resources.GetObject("colorPanel_BackColor.Visible")));
            colorPanel_BackColor.SelectionChanged += new System.EventHandler(colorPanel_BackColor_SelectionChanged);
            // 
            // radioButton_Halo
            // 
            radioButton_Halo.AccessibleDescription = resources.GetString("radioButton_Halo.AccessibleDescription");
            radioButton_Halo.AccessibleName = resources.GetString("radioButton_Halo.AccessibleName");
            radioButton_Halo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButton_Halo.Anchor")));
            radioButton_Halo.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButton_Halo.Appearance")));
            radioButton_Halo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_Halo.BackgroundImage")));
            radioButton_Halo.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Halo.CheckAlign")));
            radioButton_Halo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButton_Halo.Dock")));
            radioButton_Halo.Enabled = ((bool)(resources.GetObject("radioButton_Halo.Enabled")));
            radioButton_Halo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButton_Halo.FlatStyle")));
            radioButton_Halo.Font = ((System.Drawing.Font)(resources.GetObject("radioButton_Halo.Font")));
            radioButton_Halo.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_Halo.Image")));
            radioButton_Halo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Halo.ImageAlign")));
            radioButton_Halo.ImageIndex = ((int)(resources.GetObject("radioButton_Halo.ImageIndex")));
            radioButton_Halo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButton_Halo.ImeMode")));
            radioButton_Halo.Location = ((System.Drawing.Point)(resources.GetObject("radioButton_Halo.Location")));
            radioButton_Halo.Name = "radioButton_Halo";
            radioButton_Halo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButton_Halo.RightToLeft")));
            radioButton_Halo.Size = ((System.Drawing.Size)(resources.GetObject("radioButton_Halo.Size")));
            radioButton_Halo.TabIndex = ((int)(resources.GetObject("radioButton_Halo.TabIndex")));
            radioButton_Halo.Text = resources.GetString("radioButton_Halo.Text");
            radioButton_Halo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_Halo.TextAlign")));
            radioButton_Halo.Visible = ((bool)(resources.GetObject("radioButton_Halo.Visible")));
            radioButton_Halo.CheckedChanged += new System.EventHandler(radioButton_Halo_CheckedChanged);
            // 
            // radioButton_None
            // 
            radioButton_None.AccessibleDescription = resources.GetString("radioButton_None.AccessibleDescription");
            radioButton_None.AccessibleName = resources.GetString("radioButton_None.AccessibleName");
            radioButton_None.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButton_None.Anchor")));
            radioButton_None.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButton_None.Appearance")));
            radioButton_None.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButton_None.BackgroundImage")));
            radioButton_None.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_None.CheckAlign")));
            radioButton_None.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButton_None.Dock")));
            radioButton_None.Enabled = ((bool)(resources.GetObject("radioButton_None.Enabled")));
            radioButton_None.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButton_None.FlatStyle")));
            radioButton_None.Font = ((System.Drawing.Font)(resources.GetObject("radioButton_None.Font")));
            radioButton_None.Image = ((System.Drawing.Image)(resources.GetObject("radioButton_None.Image")));
            radioButton_None.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_None.ImageAlign")));
            radioButton_None.ImageIndex = ((int)(resources.GetObject("radioButton_None.ImageIndex")));
            radioButton_None.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButton_None.ImeMode")));
            radioButton_None.Location = ((System.Drawing.Point)(resources.GetObject("radioButton_None.Location")));
            radioButton_None.Name = "radioButton_None";
            radioButton_None.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButton_None.RightToLeft")));
            radioButton_None.Size = ((System.Drawing.Size)(resources.GetObject("radioButton_None.Size")));
            radioButton_None.TabIndex = ((int)(resources.GetObject("radioButton_None.TabIndex")));
            radioButton_None.Text = resources.GetString("radioButton_None.Text");
            radioButton_None.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButton_None.TextAlign")));
            radioButton_None.Visible = ((bool)(resources.GetObject("radioButton_None.Visible")));
            radioButton_None.CheckedChanged += new System.EventHandler(radioButton_None_CheckedChanged);
            // 
            // tabPage3
            // 
            tabPage3.AccessibleDescription = resources.GetString("tabPage3.AccessibleDescription");
            tabPage3.AccessibleName = resources.GetString("tabPage3.AccessibleName");
            tabPage3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage3.Anchor")));
            tabPage3.AutoScroll = ((bool)(resources.GetObject("tabPage3.AutoScroll")));
            tabPage3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage3.AutoScrollMargin")));
            tabPage3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage3.AutoScrollMinSize")));
            tabPage3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage3.BackgroundImage")));
            tabPage3.Controls.Add(numericComboBox_Angle);
            tabPage3.Controls.Add(label4);
            tabPage3.Controls.Add(label3);
            tabPage3.Controls.Add(checkBox_Bold);
            tabPage3.Controls.Add(checkBox_Italic);
            tabPage3.Controls.Add(checkBox_DropShadow);
            tabPage3.Controls.Add(checkBox_ShowBackground);
            tabPage3.Controls.Add(checkBox_ApplyColor);
            tabPage3.Controls.Add(checkBox_ActualSize);
            tabPage3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage3.Dock")));
            tabPage3.Enabled = ((bool)(resources.GetObject("tabPage3.Enabled")));
            tabPage3.Font = ((System.Drawing.Font)(resources.GetObject("tabPage3.Font")));
            tabPage3.ImageIndex = ((int)(resources.GetObject("tabPage3.ImageIndex")));
            tabPage3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage3.ImeMode")));
            tabPage3.Location = ((System.Drawing.Point)(resources.GetObject("tabPage3.Location")));
            tabPage3.Name = "tabPage3";
            tabPage3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage3.RightToLeft")));
            tabPage3.Size = ((System.Drawing.Size)(resources.GetObject("tabPage3.Size")));
            tabPage3.TabIndex = ((int)(resources.GetObject("tabPage3.TabIndex")));
            tabPage3.Text = resources.GetString("tabPage3.Text");
            tabPage3.ToolTipText = resources.GetString("tabPage3.ToolTipText");
            tabPage3.Visible = ((bool)(resources.GetObject("tabPage3.Visible")));
            // 
            // numericComboBox_Angle
            // 
            numericComboBox_Angle.AccessibleDescription = resources.GetString("numericComboBox_Angle.AccessibleDescription");
            numericComboBox_Angle.AccessibleName = resources.GetString("numericComboBox_Angle.AccessibleName");
            numericComboBox_Angle.AllowBlank = false;
            numericComboBox_Angle.AllowFractions = true;
            numericComboBox_Angle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericComboBox_Angle.Anchor")));
            numericComboBox_Angle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericComboBox_Angle.BackgroundImage")));
            numericComboBox_Angle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericComboBox_Angle.Dock")));
            numericComboBox_Angle.Enabled = ((bool)(resources.GetObject("numericComboBox_Angle.Enabled")));
            numericComboBox_Angle.Font = ((System.Drawing.Font)(resources.GetObject("numericComboBox_Angle.Font")));
            numericComboBox_Angle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericComboBox_Angle.ImeMode")));
            numericComboBox_Angle.IntegralHeight = ((bool)(resources.GetObject("numericComboBox_Angle.IntegralHeight")));
            numericComboBox_Angle.ItemHeight = ((int)(resources.GetObject("numericComboBox_Angle.ItemHeight")));
            numericComboBox_Angle.Location = ((System.Drawing.Point)(resources.GetObject("numericComboBox_Angle.Location")));
            numericComboBox_Angle.MaxDropDownItems = ((int)(resources.GetObject("numericComboBox_Angle.MaxDropDownItems")));
            numericComboBox_Angle.MaximumValue = 360D;
            numericComboBox_Angle.MaxLength = ((int)(resources.GetObject("numericComboBox_Angle.MaxLength")));
            numericComboBox_Angle.MinimumValue = -360D;
            numericComboBox_Angle.Name = "numericComboBox_Angle";
            numericComboBox_Angle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericComboBox_Angle.RightToLeft")));
            numericComboBox_Angle.Size = ((System.Drawing.Size)(resources.GetObject("numericComboBox_Angle.Size")));
            numericComboBox_Angle.TabIndex = ((int)(resources.GetObject("numericComboBox_Angle.TabIndex")));
            numericComboBox_Angle.Text = resources.GetString("numericComboBox_Angle.Text");
            numericComboBox_Angle.Value = 0D;
            numericComboBox_Angle.Visible = ((bool)(resources.GetObject("numericComboBox_Angle.Visible")));
            numericComboBox_Angle.TextChanged += new System.EventHandler(numericComboBox_Angle_TextChanged);
            numericComboBox_Angle.SelectedValueChanged += new System.EventHandler(numericComboBox_Angle_SelectedValueChanged);
            // 
            // label4
            // 
            label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
            label4.AccessibleName = resources.GetString("label4.AccessibleName");
            label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
            label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
            label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
            label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
            label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
            label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
            label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
            label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
            label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
            label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
            label4.Name = "label4";
            label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
            label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
            label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
            label4.Text = resources.GetString("label4.Text");
            label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
            label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
            // 
            // label3
            // 
            label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
            label3.AccessibleName = resources.GetString("label3.AccessibleName");
            label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
            label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
            label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
            label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
            label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
            label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
            label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
            label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
            label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
            label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
            label3.Name = "label3";
            label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
            label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
            label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
            label3.Text = resources.GetString("label3.Text");
            label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
            label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
            // 
            // checkBox_Bold
            // 
            checkBox_Bold.AccessibleDescription = resources.GetString("checkBox_Bold.AccessibleDescription");
            checkBox_Bold.AccessibleName = resources.GetString("checkBox_Bold.AccessibleName");
            checkBox_Bold.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_Bold.Anchor")));
            checkBox_Bold.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_Bold.Appearance")));
            checkBox_Bold.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Bold.BackgroundImage")));
            checkBox_Bold.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Bold.CheckAlign")));
            checkBox_Bold.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_Bold.Dock")));
            checkBox_Bold.Enabled = ((bool)(resources.GetObject("checkBox_Bold.Enabled")));
            checkBox_Bold.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_Bold.FlatStyle")));
            checkBox_Bold.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_Bold.Font")));
            checkBox_Bold.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_Bold.Image")));
            checkBox_Bold.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Bold.ImageAlign")));
            checkBox_Bold.ImageIndex = ((int)(resources.GetObject("checkBox_Bold.ImageIndex")));
            checkBox_Bold.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_Bold.ImeMode")));
            checkBox_Bold.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_Bold.Location")));
            checkBox_Bold.Name = "checkBox_Bold";
            checkBox_Bold.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_Bold.RightToLeft")));
            checkBox_Bold.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_Bold.Size")));
            checkBox_Bold.TabIndex = ((int)(resources.GetObject("checkBox_Bold.TabIndex")));
            checkBox_Bold.Text = resources.GetString("checkBox_Bold.Text");
            checkBox_Bold.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Bold.TextAlign")));
            checkBox_Bold.Visible = ((bool)(resources.GetObject("checkBox_Bold.Visible")));
            checkBox_Bold.CheckedChanged += new System.EventHandler(checkBox_Bold_CheckedChanged);
            // 
            // checkBox_Italic
            // 
            checkBox_Italic.AccessibleDescription = resources.GetString("checkBox_Italic.AccessibleDescription");
            checkBox_Italic.AccessibleName = resources.GetString("checkBox_Italic.AccessibleName");
            checkBox_Italic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_Italic.Anchor")));
            checkBox_Italic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_Italic.Appearance")));
            checkBox_Italic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Italic.BackgroundImage")));
            checkBox_Italic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Italic.CheckAlign")));
            checkBox_Italic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_Italic.Dock")));
            checkBox_Italic.Enabled = ((bool)(resources.GetObject("checkBox_Italic.Enabled")));
            checkBox_Italic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_Italic.FlatStyle")));
            checkBox_Italic.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_Italic.Font")));
            checkBox_Italic.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_Italic.Image")));
            checkBox_Italic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Italic.ImageAlign")));
            checkBox_Italic.ImageIndex = ((int)(resources.GetObject("checkBox_Italic.ImageIndex")));
            checkBox_Italic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_Italic.ImeMode")));
            checkBox_Italic.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_Italic.Location")));
            checkBox_Italic.Name = "checkBox_Italic";
            checkBox_Italic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_Italic.RightToLeft")));
            checkBox_Italic.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_Italic.Size")));
            checkBox_Italic.TabIndex = ((int)(resources.GetObject("checkBox_Italic.TabIndex")));
            checkBox_Italic.Text = resources.GetString("checkBox_Italic.Text");
            checkBox_Italic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_Italic.TextAlign")));
            checkBox_Italic.Visible = ((bool)(resources.GetObject("checkBox_Italic.Visible")));
            checkBox_Italic.CheckedChanged += new System.EventHandler(checkBox_Italic_CheckedChanged);
            // 
            // checkBox_DropShadow
            // 
            checkBox_DropShadow.AccessibleDescription = resources.GetString("checkBox_DropShadow.AccessibleDescription");
            checkBox_DropShadow.AccessibleName = resources.GetString("checkBox_DropShadow.AccessibleName");
            checkBox_DropShadow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_DropShadow.Anchor")));
            checkBox_DropShadow.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_DropShadow.Appearance")));
            checkBox_DropShadow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_DropShadow.BackgroundImage")));
            checkBox_DropShadow.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_DropShadow.CheckAlign")));
            checkBox_DropShadow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_DropShadow.Dock")));
            checkBox_DropShadow.Enabled = ((bool)(resources.GetObject("checkBox_DropShadow.Enabled")));
            checkBox_DropShadow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_DropShadow.FlatStyle")));
            checkBox_DropShadow.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_DropShadow.Font")));
            checkBox_DropShadow.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_DropShadow.Image")));
            checkBox_DropShadow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_DropShadow.ImageAlign")));
            checkBox_DropShadow.ImageIndex = ((int)(resources.GetObject("checkBox_DropShadow.ImageIndex")));
            checkBox_DropShadow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_DropShadow.ImeMode")));
            checkBox_DropShadow.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_DropShadow.Location")));
            checkBox_DropShadow.Name = "checkBox_DropShadow";
            checkBox_DropShadow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_DropShadow.RightToLeft")));
            checkBox_DropShadow.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_DropShadow.Size")));
            checkBox_DropShadow.TabIndex = ((int)(resources.GetObject("checkBox_DropShadow.TabIndex")));
            checkBox_DropShadow.Text = resources.GetString("checkBox_DropShadow.Text");
            checkBox_DropShadow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_DropShadow.TextAlign")));
            checkBox_DropShadow.Visible = ((bool)(resources.GetObject("checkBox_DropShadow.Visible")));
            checkBox_DropShadow.CheckedChanged += new System.EventHandler(checkBox_DropShadow_CheckedChanged);
            // 
            // checkBox_ShowBackground
            // 
            checkBox_ShowBackground.AccessibleDescription = resources.GetString("checkBox_ShowBackground.AccessibleDescription");
            checkBox_ShowBackground.AccessibleName = resources.GetString("checkBox_ShowBackground.AccessibleName");
            checkBox_ShowBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_ShowBackground.Anchor")));
            checkBox_ShowBackground.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_ShowBackground.Appearance")));
            checkBox_ShowBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_ShowBackground.BackgroundImage")));
            checkBox_ShowBackground.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_ShowBackground.CheckAlign")));
            checkBox_ShowBackground.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_ShowBackground.Dock")));
            checkBox_ShowBackground.Enabled = ((bool)(resources.GetObject("checkBox_ShowBackground.Enabled")));
            checkBox_ShowBackground.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_ShowBackground.FlatStyle")));
            checkBox_ShowBackground.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_ShowBackground.Font")));
            checkBox_ShowBackground.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_ShowBackground.Image")));
            checkBox_ShowBackground.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_ShowBackground.ImageAlign")));
            checkBox_ShowBackground.ImageIndex = ((int)(resources.GetObject("checkBox_ShowBackground.ImageIndex")));
            checkBox_ShowBackground.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_ShowBackground.ImeMode")));
            checkBox_ShowBackground.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_ShowBackground.Location")));
            checkBox_ShowBackground.Name = "checkBox_ShowBackground";
            checkBox_ShowBackground.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_ShowBackground.RightToLeft")));
            checkBox_ShowBackground.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_ShowBackground.Size")));
            checkBox_ShowBackground.TabIndex = ((int)(resources.GetObject("checkBox_ShowBackground.TabIndex")));
            checkBox_ShowBackground.Text = resources.GetString("checkBox_ShowBackground.Text");
            checkBox_ShowBackground.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_ShowBackground.TextAlign")));
            checkBox_ShowBackground.Visible = ((bool)(resources.GetObject("checkBox_ShowBackground.Visible")));
            checkBox_ShowBackground.CheckedChanged += new System.EventHandler(checkBox_ShowBackground_CheckedChanged);
            // 
            // checkBox_ApplyColor
            // 
            checkBox_ApplyColor.AccessibleDescription = resources.GetString("checkBox_ApplyColor.AccessibleDescription");
            checkBox_ApplyColor.AccessibleName = resources.GetString("checkBox_ApplyColor.AccessibleName");
            checkBox_ApplyColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_ApplyColor.Anchor")));
            checkBox_ApplyColor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_ApplyColor.Appearance")));
            checkBox_ApplyColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_ApplyColor.BackgroundImage")));
            checkBox_ApplyColor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_ApplyColor.CheckAlign")));
            checkBox_ApplyColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_ApplyColor.Dock")));
            checkBox_ApplyColor.Enabled = ((bool)(resources.GetObject("checkBox_ApplyColor.Enabled")));
            checkBox_ApplyColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_ApplyColor.FlatStyle")));
            checkBox_ApplyColor.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_ApplyColor.Font")));
            checkBox_ApplyColor.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_ApplyColor.Image")));
            checkBox_ApplyColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_ApplyColor.ImageAlign")));
            checkBox_ApplyColor.ImageIndex = ((int)(resources.GetObject("checkBox_ApplyColor.ImageIndex")));
            checkBox_ApplyColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_ApplyColor.ImeMode")));
            checkBox_ApplyColor.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_ApplyColor.Location")));
            checkBox_ApplyColor.Name = "checkBox_ApplyColor";
            checkBox_ApplyColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_ApplyColor.RightToLeft")));
            checkBox_ApplyColor.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_ApplyColor.Size")));
            checkBox_ApplyColor.TabIndex = ((int)(resources.GetObject("checkBox_ApplyColor.TabIndex")));
            checkBox_ApplyColor.Text = resources.GetString("checkBox_ApplyColor.Text");
            checkBox_ApplyColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_ApplyColor.TextAlign")));
            checkBox_ApplyColor.Visible = ((bool)(resources.GetObject("checkBox_ApplyColor.Visible")));
            checkBox_ApplyColor.CheckedChanged += new System.EventHandler(checkBox_ApplyColor_CheckedChanged);
            // 
            // checkBox_ActualSize
            // 
            checkBox_ActualSize.AccessibleDescription = resources.GetString("checkBox_ActualSize.AccessibleDescription");
            checkBox_ActualSize.AccessibleName = resources.GetString("checkBox_ActualSize.AccessibleName");
            checkBox_ActualSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox_ActualSize.Anchor")));
            checkBox_ActualSize.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox_ActualSize.Appearance")));
            checkBox_ActualSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox_ActualSize.BackgroundImage")));
            checkBox_ActualSize.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_ActualSize.CheckAlign")));
            checkBox_ActualSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox_ActualSize.Dock")));
            checkBox_ActualSize.Enabled = ((bool)(resources.GetObject("checkBox_ActualSize.Enabled")));
            checkBox_ActualSize.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox_ActualSize.FlatStyle")));
            checkBox_ActualSize.Font = ((System.Drawing.Font)(resources.GetObject("checkBox_ActualSize.Font")));
            checkBox_ActualSize.Image = ((System.Drawing.Image)(resources.GetObject("checkBox_ActualSize.Image")));
            checkBox_ActualSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_ActualSize.ImageAlign")));
            checkBox_ActualSize.ImageIndex = ((int)(resources.GetObject("checkBox_ActualSize.ImageIndex")));
            checkBox_ActualSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox_ActualSize.ImeMode")));
            checkBox_ActualSize.Location = ((System.Drawing.Point)(resources.GetObject("checkBox_ActualSize.Location")));
            checkBox_ActualSize.Name = "checkBox_ActualSize";
            checkBox_ActualSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox_ActualSize.RightToLeft")));
            checkBox_ActualSize.Size = ((System.Drawing.Size)(resources.GetObject("checkBox_ActualSize.Size")));
            checkBox_ActualSize.TabIndex = ((int)(resources.GetObject("checkBox_ActualSize.TabIndex")));
            checkBox_ActualSize.Text = resources.GetString("checkBox_ActualSize.Text");
            checkBox_ActualSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox_ActualSize.TextAlign")));
            checkBox_ActualSize.Visible = ((bool)(resources.GetObject("checkBox_ActualSize.Visible")));
            checkBox_ActualSize.CheckedChanged += new System.EventHandler(checkBox_ActualSize_CheckedChanged);
            // 
            // button_Reload
            // 
            button_Reload.AccessibleDescription = resources.GetString("button_Reload.AccessibleDescription");
            button_Reload.AccessibleName = resources.GetString("button_Reload.AccessibleName");
            button_Reload.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button_Reload.Anchor")));
            button_Reload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Reload.BackgroundImage")));
            button_Reload.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button_Reload.Dock")));
            button_Reload.Enabled = ((bool)(resources.GetObject("button_Reload.Enabled")));
            button_Reload.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("button_Reload.FlatStyle")));
            button_Reload.Font = ((System.Drawing.Font)(resources.GetObject("button_Reload.Font")));
            button_Reload.Image = ((System.Drawing.Image)(resources.GetObject("button_Reload.Image")));
            button_Reload.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button_Reload.ImageAlign")));
            button_Reload.ImageIndex = ((int)(resources.GetObject("button_Reload.ImageIndex")));
            button_Reload.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button_Reload.ImeMode")));
            button_Reload.Location = ((System.Drawing.Point)(resources.GetObject("button_Reload.Location")));
            button_Reload.Name = "button_Reload";
            button_Reload.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button_Reload.RightToLeft")));
            button_Reload.Size = ((System.Drawing.Size)(resources.GetObject("button_Reload.Size")));
            button_Reload.TabIndex = ((int)(resources.GetObject("button_Reload.TabIndex")));
            button_Reload.Text = resources.GetString("button_Reload.Text");
            button_Reload.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button_Reload.TextAlign")));
            button_Reload.Visible = ((bool)(resources.GetObject("button_Reload.Visible")));
            button_Reload.Click += new System.EventHandler(button_Reload_Click);
            // 
            // groupBox1
            // 
            groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
            groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
            groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
            groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
            groupBox1.Controls.Add(styleSample1);
            groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
            groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
            groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
            groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
            groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
            groupBox1.Name = "groupBox1";
            groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
            groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
            groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
            groupBox1.TabStop = false;
            groupBox1.Text = resources.GetString("groupBox1.Text");
            groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
            // 
            // styleSample1
            // 
            ((System.Windows.Forms.Control)(styleSample1)).AccessibleDescription = resources.GetString("styleSample1.AccessibleDescription");
            ((System.Windows.Forms.Control)(styleSample1)).AccessibleName = resources.GetString("styleSample1.AccessibleName");
            ((System.Windows.Forms.Control)(styleSample1)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("styleSample1.Anchor")));
            ((System.Windows.Forms.Control)(styleSample1)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("styleSample1.BackgroundImage")));
            ((System.Windows.Forms.Control)(styleSample1)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("styleSample1.Dock")));
            ((System.Windows.Forms.Control)(styleSample1)).Enabled = ((bool)(resources.GetObject("styleSample1.Enabled")));
            ((System.Windows.Forms.Control)(styleSample1)).Font = ((System.Drawing.Font)(resources.GetObject("styleSample1.Font")));
            ((System.Windows.Forms.Control)(styleSample1)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("styleSample1.ImeMode")));
            ((System.Windows.Forms.Control)(styleSample1)).Location = ((System.Drawing.Point)(resources.GetObject("styleSample1.Location")));
            ((System.Windows.Forms.Control)(styleSample1)).Name = "styleSample1";
            ((System.Windows.Forms.Control)(styleSample1)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("styleSample1.RightToLeft")));
            ((System.Windows.Forms.Control)(styleSample1)).Size = ((System.Drawing.Size)(resources.GetObject("styleSample1.Size")));
            ((System.Windows.Forms.Control)(styleSample1)).TabIndex = ((int)(resources.GetObject("styleSample1.TabIndex")));
            ((System.Windows.Forms.Control)(styleSample1)).Text = resources.GetString("styleSample1.Text");
            ((System.Windows.Forms.Control)(styleSample1)).Visible = ((bool)(resources.GetObject("styleSample1.Visible")));
            ((System.Windows.Forms.Control)(styleSample1)).VisibleChanged += new System.EventHandler(styleSample1_VisibleChanged);
            styleSample1.SizeChangedComplete += new System.EventHandler(styleSample1_SizeChangedComplete);
            // 
            // SymbolStyleControl
            // 
            AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            AccessibleName = resources.GetString("$this.AccessibleName");
            AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            Controls.Add(groupBox1);
            Controls.Add(tabControl);
            Controls.Add(button_Reload);
            Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            Name = "SymbolStyleControl";
            RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            tabControl.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(symbolListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(fontNameComboBox_Font)).EndInit();
            tabPage2.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

        #region Acitivity Event Handlers
        /// <summary>
        /// The font name has changed. Indicate a change in the symbol type/font name has occured.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fontNameComboBox_Font_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Runs after the user picks an entry. The entry's text decides the symbol kind: one of
            // two resource strings selects vector or bitmap, and any other text is treated as a
            // TrueType font name.
            if (_bIgnoreEvents)
                return;

            // Rebuilding the symbol grid for a new font can take a moment, so the wait cursor is
            // shown and then restored.
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            string fontname = this.fontNameComboBox_Font.Text;
            // The comparison ignores case. Setting PointStyleType swaps the holder to the stored
            // instance of that kind, or to a default for it.
            if (string.Compare(fontname, this.Resources.GetString("FontNameComboBox.TeltaTro30Compatible"), true) == 0) // TeltaTro 3.0 compatible
                CurrentSymbol.PointStyleType = PointStyleType.SimpleVector;
            else if (string.Compare(fontname, this.Resources.GetString("FontNameComboBox.CustomSymbols"), true) == 0) // Custom
                CurrentSymbol.PointStyleType = PointStyleType.Bitmap;
            else
            {
                // The kind must be switched first, because FontName is only written while the
                // current kind is TrueType font.
                CurrentSymbol.PointStyleType = PointStyleType.TrueTypeFont;
                CurrentSymbol.FontName = fontname;
            }

            // Carries the visible size and color over to the newly active kind. A mixed value is
            // skipped, so a blank field does not overwrite each symbol's own value.
            if (!MixedPointSize)
                CurrentSymbol.Pointsize = ValidatePointSize(this.numericComboBox_PointSize.Value);
            if (!MixedColor)
                CurrentSymbol.ForeColor = this.colorPanel_ForeColor.SelectedColor;

            // Reloads every control from the newly active symbol, including which controls apply
            // to that kind, and redraws the sample.
            ApplyStyle(CurrentSymbol.Symbol);
            Cursor.Current = cur;
        }

        /// <summary>
        /// The pointsize has changed. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericComboBox_PointSize_TextChanged(object sender, System.EventArgs e)
        {
            // The text can change on every keystroke. Value is read as a double and rounded to a
            // whole size before it is stored.
            if (_bIgnoreEvents)
                return;

            // Typing a size means it is no longer mixed, so ApplyMixedAttributes will show the
            // value instead of a blank.
            MixedPointSize = false;

            CurrentSymbol.Pointsize = ValidatePointSize(this.numericComboBox_PointSize.Value);

            UpdateSample();
        }

        /// <summary>
        /// Occurs when the Reload Bitmaps button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Reload_Click(object sender, System.EventArgs e)
        {
            // Asks the bitmap repository to reread its files from the list's bitmap path. The grid
            // is refreshed only when the reload reports success.
            if (_bIgnoreEvents)
                return;

            BitmapPointStyleRepository repo = Session.Current.StyleRepository.BitmapPointStyleRepository;
            // With no repository there is nothing to reload, so the click has no effect.
            if (repo != null)
            {
                try
                {
                    Cursor cur = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    if (repo.Reload(symbolListBox.BitmapSymbolPath))
                    {
                        // Refreshing the images can raise SelectionChanged. Suppressing events
                        // keeps that from overwriting the current bitmap name.
                        _bIgnoreEvents = true;
                        symbolListBox.ReloadImages();
                        _bIgnoreEvents = false;
                    }
                    Cursor.Current = cur;
                }
                catch (System.ArgumentException iae)
                {
                    // An ArgumentException from the reload is shown to the user rather than
                    // propagated.
                    MessageBox.Show(iae.Message);
                }
            }
        }

        /// <summary>
        /// Occurs when a new symbol has been selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void symbolListBox_SelectionChanged(object sender, System.EventArgs e)
        {
            if (_bIgnoreEvents)
                return;

            // Picking a symbol clears the mixed state for all three code attributes and hides the
            // mixed label.
            MixedSymbolList = false;

            UpdateCurrentSymbolCode();
            UpdateSample();
        }

        /// <summary>
        /// Occurs when a new foreground color has been selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorPanel_ForeColor_SelectionChanged(object sender, System.EventArgs e)
        {
            if (_bIgnoreEvents)
                return;
            // Choosing a color ends the mixed color state. The color is then written to all three
            // kinds through the holder.
            MixedColor = false;
            CurrentSymbol.ForeColor = this.colorPanel_ForeColor.SelectedColor;

            UpdateSample();
        }

        /// <summary>
        /// No background text effect was selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_None_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires on this button both when it is checked and when it is
            // unchecked. That lets this handler update the back color enable state on any move
            // between None and Halo or Box.
            if (_bIgnoreEvents)
                return;

            UpdateBackColorEnableState();

            if (this.radioButton_None.Checked)
            {
                // Clears both effects; the second assignment leaves TextEffect at None.
                CurrentSymbol.Halo = false;
                CurrentSymbol.Opaque = false;
                UpdateSample();
            }
        }

        /// <summary>
        /// Halo text effect was selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_Halo_CheckedChanged(object sender, System.EventArgs e)
        {
            // Acts only on the button that became checked. The uncheck of the previous button is
            // left to its own handler.
            if (_bIgnoreEvents)
                return;

            if (this.radioButton_Halo.Checked)
            {
                CurrentSymbol.Halo = true;
                UpdateSample();
            }
        }

        /// <summary>
        /// Box (background) text effect was selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_Box_CheckedChanged(object sender, System.EventArgs e)
        {
            // Box sets TextEffect to Box through the Opaque setter, replacing any Halo.
            if (_bIgnoreEvents)
                return;

            if (this.radioButton_Box.Checked)
            {
                CurrentSymbol.Opaque = true;
                UpdateSample();
            }
        }

        /// <summary>
        /// A new background text color was selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorPanel_BackColor_SelectionChanged(object sender, System.EventArgs e)
        {
            // Writes to the font slot only; vector and bitmap styles have no background color
            // here.
            if (_bIgnoreEvents)
                return;

            CurrentSymbol.BackColor = this.colorPanel_BackColor.SelectedColor;
            UpdateSample();
        }

        /// <summary>
        /// Occurs when the BOLD option has been changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_Bold_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_bIgnoreEvents)
                return;

            CurrentSymbol.Bold = this.checkBox_Bold.Checked;
            UpdateSample();
        }

        /// <summary>
        /// Occurs when the italic option has been changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_Italic_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_bIgnoreEvents)
                return;

            CurrentSymbol.Italic = this.checkBox_Italic.Checked;
            UpdateSample();
        }

        /// <summary>
        /// Occurs when the Drop Shadow option has been changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_DropShadow_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_bIgnoreEvents)
                return;

            CurrentSymbol.DropShadow = this.checkBox_DropShadow.Checked;
            UpdateSample();
        }

        /// <summary>
        /// Occurs when the Show Background has been changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_ShowBackground_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_bIgnoreEvents)
                return;

            CurrentSymbol.ShowWhiteBackground = checkBox_ShowBackground.Checked;
            UpdateSample();
        }
        /// <summary>
        /// Occurs when the Apply Color check box has been changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_ApplyColor_CheckedChanged(object sender, System.EventArgs e)
        {
            // Bitmap color is only editable while Apply Color is on, so the foreground color panel
            // follows the check box.
            if (_bIgnoreEvents)
                return;
            colorPanel_ForeColor.Enabled = checkBox_ApplyColor.Checked;
            CurrentSymbol.ApplyColor = checkBox_ApplyColor.Checked;
            UpdateSample();
        }

        /// <summary>
        /// Occurs when the Actual Size check box has been changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_ActualSize_CheckedChanged(object sender, System.EventArgs e)
        {
            // Native size ignores the point size, so the size box is disabled while Actual Size is
            // checked.
            if (_bIgnoreEvents)
                return;

            CurrentSymbol.NativeSize = checkBox_ActualSize.Checked;
            numericComboBox_PointSize.Enabled = !checkBox_ActualSize.Checked;
            UpdateSample();
        }

        /// <summary>
        /// Occurs when a new rotation angle is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericComboBox_Angle_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when the text was typed rather than picked from the list. That
            // case is left to the TextChanged handler so the angle is not applied twice.
            if (_bIgnoreEvents)
                return;

            if (this.numericComboBox_Angle.SelectedIndex != -1)
                UpdateSampleWithAngleInDegrees(this.numericComboBox_Angle.Value);
        }

        /// <summary>
        /// Occurs when a new rotation angle is typed in.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericComboBox_Angle_TextChanged(object sender, System.EventArgs e)
        {
            if (_bIgnoreEvents)
                return;

            // Value is read in degrees and may be fractional or negative within the combo box
            // range of -360 to 360.
            UpdateSampleWithAngleInDegrees(this.numericComboBox_Angle.Value);
        }

        /// <summary>
        /// Update the sample angle to rotate the style of
        /// the sample based on the angle (in degrees).
        /// </summary>
        /// <param name="dAngle"></param>
        private void UpdateSampleWithAngleInDegrees(double dAngle)
        {
            // Converts degrees to tenths of a degree, normalized around zero.
            short angle = 0;
            try
            {
                // IEEERemainder keeps the angle in [-180, 180] before scaling. For example, 370
                // becomes 10 and then 100 tenths, while 270 becomes -90 and then -900.
                // Convert.ToInt16 rounds the result to the nearest whole number.
                angle = Convert.ToInt16(Math.IEEERemainder(dAngle, 360.0) * 10);
            }
            catch(System.OverflowException)
            {
                // An OverflowException from the conversion falls back to no rotation.
                angle = 0;
            }

            // Written to the font slot only, because angle is a font attribute here.
            CurrentSymbol.Angle = angle;
            UpdateSample();
        }
        #endregion

        /// <summary>
        /// Occurs when sample changes visibility which is generally
        /// when the tab control selection changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void styleSample1_VisibleChanged(object sender, System.EventArgs e)
        {
            // The preview is only redrawn while visible, for example when its tab or group becomes
            // shown again after edits.
            if (this.styleSample1.Visible)
                UpdateSample();
        }

        /// <summary>
        /// Redraws after the sample reports a completed resize, provided it is visible.
        /// </summary>
        private void styleSample1_SizeChangedComplete(object sender, System.EventArgs e)
        {
            if (this.styleSample1.Visible)
                UpdateSample();
        }

        /// <summary>
        /// Occurs when tab controls layout changes.
        /// 
        /// This method is used to ensure that all of the controls are displayed regardless
        /// of the minimum size of this control and to address an intermittent layout
        /// issue with controls being displaced by pixels.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            // check if the ColorPanel goes beyond the tabPage1's area that it's located in.
            int iOverhang = this.colorPanel_ForeColor.Location.Y + this.colorPanel_ForeColor.Size.Height - this.tabPage1.DisplayRectangle.Bottom;

            // if it does, attempt fix...
            if (iOverhang > 0 && Math.Abs(iOverhang) < this.symbolListBox.Height)
            {
                // Worked example: if the panel spans Y 200 to 240 and the page's display area ends
                // at 230, the overhang is 10. The list then shrinks by 10 pixels and the panel
                // moves up by the same amount. The gap between the list and the panel is measured
                // first and kept the same. The fix is skipped when the overhang is not smaller
                // than the list's height, so the list never reaches zero or negative height.
                Point colorPanelLoc = this.colorPanel_ForeColor.Location;
                int margin = colorPanelLoc.Y - (this.symbolListBox.Location.Y + this.symbolListBox.Height);
                this.symbolListBox.Height -= iOverhang;
                colorPanelLoc.Y = this.symbolListBox.Location.Y + this.symbolListBox.Height + margin;
                this.colorPanel_ForeColor.Location = colorPanelLoc;
            }
        }

        /// <summary>
        /// The style associated with this symbol style control. If there are any 
        /// results in querying this symbol from this control, this value will
        /// be the FontPointStyle, BitmapPointStyle, SimpleVectorPointStyle.
        /// </summary>
        /// <example>
        /// BasePointStyle baseStyle = symbolStyleControl1.SymbolStyle;
        /// if (baseStyle is FontPointStyle)
        ///     MessageBox.Show(((FontPointStyle)baseStyle).Label);
        /// </example>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BasePointStyle SymbolStyle
        {
            // Returns a clone, so a caller can change the result without altering the control's
            // state.
            get
            {
                return (BasePointStyle)CurrentSymbol.Symbol.Clone();
            }
            set
            {
                // A null style is rejected before any control is touched.
                if (value == null)
                    throw new ArgumentNullException();
                // Resets the font and effect controls first, before the kind-specific setup runs.
                // After that, controls the new style does not use do not show values left over
                // from an earlier symbol.
                ResetControlsNotUsedBy(value);

                // A vector style has no effect or font settings to show, so the first tab is
                // brought to the front.
                if (value is SimpleVectorPointStyle)
                    this.tabControl.SelectedIndex = 0;
                // The holder gets its own clone, so later edits never change the caller's object.
                // The holder files it into the slot for its kind.
                this.CurrentSymbol.Symbol = (BasePointStyle)value.Clone();
                // Records the symbol's attribute mask as the set of editable attributes for its
                // kind. ApplyStyle then applies that mask.
                SetSymbolAttributes(value);
                ApplyStyle(CurrentSymbol.Symbol);
            }
        }

        /// <summary> 
        /// The data holder for the current symbol.
        /// </summary>
        private SymbolHolder CurrentSymbol
        {
            // The property is a plain wrapper over _symbolHolder and does no lazy creation. The
            // value is null until InitControls runs.
            get
            {
                return this._symbolHolder;
            }
            set
            {
                this._symbolHolder = value;
            }
        }

        /// <summary>
        /// Update the sample with the CurrentSymbol's symbol style
        /// NOTE: only call this method when you want to force an update regardless
        /// of the state of the SymbolStyleControl.
        /// </summary>
        private void UpdateSample()
        {
            // only apply if we are visible
            if (this.Visible && this.CurrentSymbol != null && this.CurrentSymbol.Symbol != null)
                this.styleSample1.ApplySymbol(this.CurrentSymbol.Symbol);
        }

        #region private methods
        /// <summary>
        /// Update the current symbol code based on the symbol
        /// that has been selected within the symbol chooser.
        /// If a vector symbol is selected the vector code is updated, 
        /// if a bitmap symbol is selected the name is updated,
        /// if a font symbol is selected the code is updated.
        /// </summary>
        private void UpdateCurrentSymbolCode()
        {
            // Copies the grid's selection into the holder's field for the selection's kind. A
            // bitmap gives its name, and a font or vector symbol gives its code. Nothing changes
            // when nothing is selected.
            BasePointStyle style = this.symbolListBox.SelectedSymbol;
            if (style == null)
                return;
            if (style is BitmapPointStyle)
            {
                BitmapPointStyle bm = style as BitmapPointStyle;
                CurrentSymbol.CustomSymbolName = bm.Name;
            }
            else if (style is FontPointStyle)
            {
                FontPointStyle fonts = style as FontPointStyle;
                CurrentSymbol.FontCode = fonts.Code;
            }
            else
            {
                SimpleVectorPointStyle vectors = style as SimpleVectorPointStyle;
                CurrentSymbol.VectorCode = vectors.Code;
            }
        }

        /// <summary>
        /// Rounds a positive size half up by adding 0.5 and truncating, for example 12.4 becomes 12
        /// and 12.5 becomes 13. The combo box limits input to 1 through 240, which fits in a short.
        /// </summary>
        private short ValidatePointSize(double pointSize)
        {
            return (short)(pointSize + 0.5);
        }

        /// <summary>
        /// Used at start-up. It stores a new vector style as current and loads it into the
        /// controls.
        /// </summary>
        private void ApplyDefaultStyle()
        {
            CurrentSymbol.Symbol = new SimpleVectorPointStyle();
            ApplyStyle(CurrentSymbol.Symbol);
        }

        /// <summary>
        /// Initialize the controls for the specified style
        /// </summary>
        /// <param name="sym"></param>
        private void ApplyStyle(BasePointStyle sym)
        {
            // Each kind first loads its values and control layout, then narrows what is enabled by
            // its attribute mask. Mixed attributes are applied last so that blanks and the mixed
            // label override the values just loaded.
            System.Windows.Forms.Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (sym is FontPointStyle)
            {
                ApplyFontSymbolStyle(sym as FontPointStyle);
                ApplyFontSymbolAttributes();
            }
            else if (sym is BitmapPointStyle)
            {
                ApplyCustomSymbolStyle(sym as BitmapPointStyle);
                ApplyCustomSymbolAttributes();
            }
            else
            {
                ApplyVectorSymbolStyle(sym as SimpleVectorPointStyle);
                ApplyVectorSymbolAttributes();
            }
            ApplyMixedAttributes();
            Cursor.Current = cur;
        }

        /// <summary>
        /// The bitmap case resets only the effect radio and back color. Every other kind also
        /// clears bold, italic, drop shadow and angle. These run before the new symbol is stored,
        /// so any handler fired here writes into the symbols previously held.
        /// </summary>
        private void ResetControlsNotUsedBy(BasePointStyle sym)
        {
            // These are defaults that must be set first if they aren't
            // used by this particular symbol style because they all
            // default to true
            if (sym is BitmapPointStyle)
            {
                radioButton_None.Checked = true;
                colorPanel_BackColor.SelectedColor = Color.White;
                return;
            }

            radioButton_None.Checked = true;
            colorPanel_BackColor.SelectedColor = Color.White;
            checkBox_Bold.Checked = false;
            checkBox_Italic.Checked = false;
            checkBox_DropShadow.Checked = false;
            numericComboBox_Angle.Value = 0;
        }

        /// <summary>
        /// Events stay suppressed while the controls are loaded. The order is chosen so that Setup
        /// runs before values are set on controls it might disable.
        /// </summary>
        private void ApplyVectorSymbolStyle(SimpleVectorPointStyle sym)
        {
            _bIgnoreEvents = true;

            // First deal with changes that could be disabled with
            // the call to SetupControlsForVectorSymbol
            SetupControlsForVectorSymbol();
            // Selects the vector entry in the font combo box by its resource string, so the combo
            // box reads the same text that fontNameComboBox_Font_SelectedIndexChanged tests.
            this.fontNameComboBox_Font.SelectedItem = Resources.GetString("FontNameComboBox.TeltaTro30Compatible");

            // The list kind must be set before the selection, so the grid holds vector symbols
            // when the symbol is looked up.
            this.symbolListBox.PointStyleType = PointStyleType.SimpleVector;
            this.symbolListBox.SelectedSymbol = sym;

            this.numericComboBox_PointSize.Value = sym.PointSize;
            this.colorPanel_ForeColor.SelectedColor = sym.Color;

            _bIgnoreEvents = false;

            // Runs after events are re-enabled. It syncs the holder's code with whatever the grid
            // actually selected.
            UpdateCurrentSymbolCode();
            UpdateSample();
        }

        /// <summary>
        /// Loads a font style into the font combo box, the grid, size, color, text effect, back
        /// color, bold, italic, shadow and angle, with events suppressed throughout.
        /// </summary>
        private void ApplyFontSymbolStyle(FontPointStyle sym)
        {
            _bIgnoreEvents = true;

            // First deal with items that could be disabled when
            // we call SetupControlsForFontSymbol
            SetupControlsForFontSymbol();
            TeltaTro.Styles.Font f = sym.Font;
            this.fontNameComboBox_Font.SelectedItem = f.Name;

            this.symbolListBox.PointStyleType = PointStyleType.TrueTypeFont;
            this.symbolListBox.SelectedSymbol = sym;

            this.numericComboBox_PointSize.Value = sym.PointSize;
            this.colorPanel_ForeColor.SelectedColor = sym.Color;


            // Exactly one radio ends up checked. None is checked whenever the effect is neither
            // Halo nor Box.
            this.radioButton_Halo.Checked = f.TextEffect == TextEffect.Halo;
            this.radioButton_Box.Checked = f.TextEffect == TextEffect.Box;
            this.radioButton_None.Checked = !this.radioButton_Halo.Checked && !this.radioButton_Box.Checked;
            this.colorPanel_BackColor.SelectedColor = f.BackColor;
            UpdateBackColorEnableState();

            this.checkBox_Bold.Checked = f.FontWeight == TeltaTro.Styles.FontWeight.Bold;
            this.checkBox_Italic.Checked = f.FontFaceStyle == TeltaTro.Styles.FontFaceStyle.Italic;
            this.checkBox_DropShadow.Checked = f.Shadow;

            // Converts tenths back to degrees and maps negatives into [0, 360). For example, -900
            // tenths gives -90, and 360 + -90 gives 270, so the box shows 270 where
            // UpdateSampleWithAngleInDegrees stored -90.
            double ddAngle = Convert.ToDouble(sym.Angle) / 10;
            ddAngle = (ddAngle >= 0.0) ? ddAngle % 360.0 : 360.0 + (ddAngle % 360.0);
            this.numericComboBox_Angle.Value = ddAngle;

            _bIgnoreEvents = false;

            UpdateCurrentSymbolCode();
            UpdateSample();
        }

        /// <summary>
        /// Loads a bitmap style into the controls, with events suppressed throughout.
        /// </summary>
        private void ApplyCustomSymbolStyle(BitmapPointStyle sym)
        {
            _bIgnoreEvents = true;

            // First deal with items that could be disabled when
            // we call SetupControlsForCustomSymbol
            SetupControlsForCustomSymbol();
            this.fontNameComboBox_Font.SelectedItem = Resources.GetString("FontNameComboBox.CustomSymbols");

            this.symbolListBox.PointStyleType = PointStyleType.Bitmap;
            this.symbolListBox.SelectedSymbol = sym;

            this.numericComboBox_PointSize.Value = sym.PointSize;
            this.colorPanel_ForeColor.SelectedColor = sym.Color;

            // Enable states follow the check boxes here as well, since Setup enabled the color
            // panel and size box unconditionally.
            checkBox_ShowBackground.Checked = sym.ShowWhiteBackground;
            checkBox_ApplyColor.Checked = sym.ApplyColor;
            colorPanel_ForeColor.Enabled = sym.ApplyColor;
            checkBox_ActualSize.Checked = sym.NativeSize;
            numericComboBox_PointSize.Enabled = !sym.NativeSize;


            _bIgnoreEvents = false;

            UpdateCurrentSymbolCode();
            UpdateSample();
        }

        /// <summary>
        /// Only font symbols use a background color. It can be edited only while Halo or Box is
        /// chosen, and other kinds leave the panel as Setup left it.
        /// </summary>
        private void UpdateBackColorEnableState()
        {
            if (CurrentSymbol.PointStyleType == PointStyleType.TrueTypeFont)
                colorPanel_BackColor.Enabled = !this.radioButton_None.Checked;
        }

        /// <summary>
        /// Vector layout: the effect tab is disabled, bitmap options are hidden, font options are
        /// shown but disabled, and the reload button is hidden.
        /// </summary>
        private void SetupControlsForVectorSymbol()
        {

            // Uses the stored setting instead of true, so a disabled font name choice stays
            // disabled on every switch of kind.
            fontNameComboBox_Font.Enabled = FontNameControlEnabled;
            numericComboBox_PointSize.Enabled = true;
            label2.Enabled = true;
            symbolListBox.Enabled = true;
            colorPanel_ForeColor.Enabled = true;
            label_mixed.Visible = false;

            radioButton_None.Enabled = false;
            radioButton_Halo.Enabled = false;
            radioButton_Box.Enabled = false;
            colorPanel_BackColor.Enabled = false;

            checkBox_ShowBackground.Visible = false;
            checkBox_ApplyColor.Visible = false;
            checkBox_ActualSize.Visible = false;

            checkBox_ShowBackground.Enabled = false;
            checkBox_ApplyColor.Enabled = false;
            checkBox_ActualSize.Enabled = false;

            checkBox_Bold.Visible = true;
            checkBox_Italic.Visible = true;
            checkBox_DropShadow.Visible = true;

            checkBox_Bold.Enabled = false;
            checkBox_Italic.Enabled = false;
            checkBox_DropShadow.Enabled = false;
            label3.Enabled = false;
            numericComboBox_Angle.Enabled = false;
            label4.Enabled = false;

            button_Reload.Visible = false;
            button_Reload.Enabled = false;
        }

        /// <summary>
        /// Font layout: the effects, bold, italic, shadow and angle are enabled, while bitmap
        /// options and the reload button are hidden.
        /// </summary>
        private void SetupControlsForFontSymbol()
        {

            fontNameComboBox_Font.Enabled = FontNameControlEnabled;
            numericComboBox_PointSize.Enabled = true;
            label2.Enabled = true;
            symbolListBox.Enabled = true;
            colorPanel_ForeColor.Enabled = true;
            label_mixed.Visible = false;

            radioButton_None.Enabled = true;
            radioButton_Halo.Enabled = true;
            radioButton_Box.Enabled = true;
            colorPanel_BackColor.Enabled = true;

            checkBox_ShowBackground.Visible = false;
            checkBox_ApplyColor.Visible = false;
            checkBox_ActualSize.Visible = false;

            checkBox_ShowBackground.Enabled = false;
            checkBox_ApplyColor.Enabled = false;
            checkBox_ActualSize.Enabled = false;

            checkBox_Bold.Visible = true;
            checkBox_Italic.Visible = true;
            checkBox_DropShadow.Visible = true;

            checkBox_Bold.Enabled = true;
            checkBox_Italic.Enabled = true;
            checkBox_DropShadow.Enabled = true;
            label3.Enabled = true;
            numericComboBox_Angle.Enabled = true;
            label4.Enabled = true;

            button_Reload.Visible = false;
            button_Reload.Enabled = false;
        }

        /// <summary>
        /// Bitmap layout: the bitmap check boxes and the reload button are shown and enabled, while
        /// font options are hidden and the effect tab is disabled.
        /// </summary>
        private void SetupControlsForCustomSymbol()
        {
            fontNameComboBox_Font.Enabled = FontNameControlEnabled;
            numericComboBox_PointSize.Enabled = true;
            label2.Enabled = true;
            symbolListBox.Enabled = true;
            colorPanel_ForeColor.Enabled = true;
            label_mixed.Visible = false;

            radioButton_None.Enabled = false;
            radioButton_Halo.Enabled = false;
            radioButton_Box.Enabled = false;
            colorPanel_BackColor.Enabled = false;

            checkBox_ShowBackground.Visible = true;
            checkBox_ApplyColor.Visible = true;
            checkBox_ActualSize.Visible = true;

            checkBox_ShowBackground.Enabled = true;
            checkBox_ApplyColor.Enabled = true;
            checkBox_ActualSize.Enabled = true;

            checkBox_Bold.Visible = false;
            checkBox_Italic.Visible = false;
            checkBox_DropShadow.Visible = false;

            checkBox_Bold.Enabled = false;
            checkBox_Italic.Enabled = false;
            checkBox_DropShadow.Enabled = false;
            label3.Enabled = false;
            numericComboBox_Angle.Enabled = false;
            label4.Enabled = false;

            button_Reload.Visible = true;
            button_Reload.Enabled = true;
        }
        #endregion

        #region attribute methods
        /// <summary>
        /// Replaces the editable-attribute mask for the symbol's kind only. The other kinds keep
        /// their current masks.
        /// </summary>
        private void SetSymbolAttributes(BasePointStyle sym)
        {
            if (sym is BitmapPointStyle)
                _enabledAttrCustomSymbol = sym.Attributes;
            else if (sym is FontPointStyle)
                _enabledAttrFontSymbol = sym.Attributes;
            else
                _enabledAttrVectorSymbol = sym.Attributes;
        }

        /// <summary>
        /// Each control is enabled only when its bit is set in the vector mask. The symbol code bit
        /// governs both the grid and label2.
        /// </summary>
        private void ApplyVectorSymbolAttributes()
        {
            _bIgnoreEvents = true;

            // The PointAttribute & statement determines if
            // the following control should be disabled
            PointAttributes sym = _enabledAttrVectorSymbol;
            numericComboBox_PointSize.Enabled = (sym & PointAttributes.Size) > 0;
            symbolListBox.Enabled = (sym & PointAttributes.VectorCode) > 0;
            label2.Enabled = (sym & PointAttributes.VectorCode) > 0;
            colorPanel_ForeColor.Enabled = (sym & PointAttributes.Color) > 0;

            _bIgnoreEvents = false;
        }

        /// <summary>
        /// All effect and face controls share the single FontAll bit, while the angle controls
        /// follow FontAngle.
        /// </summary>
        private void ApplyFontSymbolAttributes()
        {
            _bIgnoreEvents = true;

            // The PointAttribute & statement determines if
            // the following control should be disabled
            PointAttributes sym = _enabledAttrFontSymbol;
            numericComboBox_PointSize.Enabled = (sym & PointAttributes.Size) > 0;
            symbolListBox.Enabled = (sym & PointAttributes.FontCode) > 0;
            label2.Enabled = (sym & PointAttributes.FontCode) > 0;
            colorPanel_ForeColor.Enabled = (sym & PointAttributes.Color) > 0;
            radioButton_None.Enabled = (sym & PointAttributes.FontAll) > 0;
            radioButton_Halo.Enabled = (sym & PointAttributes.FontAll) > 0;
            radioButton_Box.Enabled = (sym & PointAttributes.FontAll) > 0;
            colorPanel_BackColor.Enabled = (sym & PointAttributes.FontAll) > 0;
            checkBox_Bold.Enabled = (sym & PointAttributes.FontAll) > 0;
            checkBox_Italic.Enabled = (sym & PointAttributes.FontAll) > 0;
            checkBox_DropShadow.Enabled = (sym & PointAttributes.FontAll) > 0;
            label3.Enabled = (sym & PointAttributes.FontAngle) > 0;
            numericComboBox_Angle.Enabled = (sym & PointAttributes.FontAngle) > 0;
            label4.Enabled = (sym & PointAttributes.FontAngle) > 0;

            _bIgnoreEvents = false;
        }

        /// <summary>
        /// Combines the mask with the current check boxes. The size box also needs Actual Size
        /// unchecked, and the color panel also needs Apply Color checked. For this reason
        /// ApplyCustomSymbolStyle must set those check boxes first.
        /// </summary>
        private void ApplyCustomSymbolAttributes()
        {
            _bIgnoreEvents = true;

            // The PointAttribute & statement determines if
            // the following control should be disabled
            PointAttributes sym = _enabledAttrCustomSymbol;
            numericComboBox_PointSize.Enabled = ((sym & PointAttributes.Size) > 0) && !checkBox_ActualSize.Checked;
            symbolListBox.Enabled = (sym & PointAttributes.BitmapName) > 0;
            label2.Enabled = (sym & PointAttributes.BitmapName) > 0;
            colorPanel_ForeColor.Enabled = ((sym & PointAttributes.Color) > 0) && checkBox_ApplyColor.Checked;
            checkBox_ShowBackground.Enabled = (sym & PointAttributes.BitmapShowWhiteBackground) > 0;
            checkBox_ApplyColor.Enabled = (sym & PointAttributes.BitmapApplyColor) > 0;
            checkBox_ActualSize.Enabled = (sym & PointAttributes.BitmapNativeSize) > 0;

            _bIgnoreEvents = false;
        }

        /// <summary>
        /// Suppresses events so the blanks written here are not taken as user edits that would
        /// clear the mixed flags.
        /// </summary>
        private void ApplyMixedAttributes()
        {
            _bIgnoreEvents = true;
            if (this.MixedSymbolList)
            {
                // No selection in the grid, plus the visible label, signals that the features have
                // different symbols.
                this.symbolListBox.SelectedIndex = -1;
                this.label_mixed.Visible = true;
            }
            else
                this.symbolListBox.SelectedSymbol = CurrentSymbol.Symbol;

            // Color.Empty is written to show that the features have no common color.
            if (this.MixedColor)
                this.colorPanel_ForeColor.SelectedColor = Color.Empty;
            else
                this.colorPanel_ForeColor.SelectedColor = CurrentSymbol.ForeColor;

            // The size box normally rejects blanks. AllowBlank is turned on just long enough to
            // write a single space, then turned back off.
            if (this.MixedPointSize)
            {
                // fudge: must trigger change so that is puts a blank in the text box
                this.numericComboBox_PointSize.AllowBlank = true;
                this.numericComboBox_PointSize.Text = " ";
                this.numericComboBox_PointSize.AllowBlank = false;
            }
            else
                this.numericComboBox_PointSize.Value = CurrentSymbol.Pointsize;

            _bIgnoreEvents = false;
        }

        // MixedAttributes is used to indicate when multiple
        // selected features have a different value. When we
        // are displaying multiple symbols (our style set is composite)
        // the mixed attributes indicate that we should
        // display a generic value (or nothing depending on
        // the attribute).
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PointAttributes MixedAttributes
        {
            // Setting this reapplies the mixed display at once, so the caller should set it after
            // SymbolStyle, which loads the real values first.
            get { return _mixedAttrs; }
            set
            {
                _mixedAttrs = value;
                ApplyMixedAttributes();
            }
        }

        /// <summary>
        /// True while the size bit is set in the mixed mask. The setter can only clear the bit;
        /// assigning true does nothing.
        /// </summary>
        private bool MixedPointSize
        {
            get { return ((_mixedAttrs & PointAttributes.Size) > 0); }
            set
            {
                if (!value)
                    _mixedAttrs &= ~PointAttributes.Size;
            }
        }

        /// <summary>
        /// Same rule as MixedPointSize, for the color bit.
        /// </summary>
        private bool MixedColor
        {
            get { return ((_mixedAttrs & PointAttributes.Color) > 0); }
            set
            {
                if (!value)
                    _mixedAttrs &= ~PointAttributes.Color;
            }
        }

        /// <summary>
        /// Treated as mixed if any one of the three code bits is set. Clearing removes all three
        /// and hides the mixed label.
        /// </summary>
        private bool MixedSymbolList
        {
            get
            {
                PointAttributes a = (PointAttributes.BitmapName | PointAttributes.FontCode | PointAttributes.VectorCode);
                return ((_mixedAttrs & a) > 0);
            }
            set
            {
                if (!value)
                {
                    PointAttributes a = (PointAttributes.BitmapName | PointAttributes.FontCode | PointAttributes.VectorCode);
                    _mixedAttrs &= ~a;
                    label_mixed.Visible = false;
                }
            }
        }
        #endregion

        #region FontName Controls Availability

        /// <summary>
        /// Controls whether the font name combo box is enabled
        /// </summary>
        /// <remarks>
        /// On TeltaTro Professional, if multiple features are selected we don't
        /// want to allow the user to change the font. This property is used to
        /// control access to the FontNameComboBox.
        /// </remarks>
        public bool FontNameControlEnabled
        {
            // Setting this also updates the combo box at once, besides storing the value that each
            // later Setup call reuses.
            get { return _enabledFontNameComboBox; }
            set
            {
                _enabledFontNameComboBox = value;
                fontNameComboBox_Font.Enabled = value;
            }
        }
        #endregion FontName Controls Availability

        /// <summary>
        /// Gets the parent's resources
        /// </summary>
        /// <remarks>
        /// Since we are in the TeltaTro assembly, TeltaTro.Windows.Resources exists
        /// and we call the static method GetResources() to get this assembly's resources.
        /// 
        /// status if this assembly is working as a composed control of another
        /// assembly it should have its own Resources class.
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected Resources Resources
        {
            // Fetched from the Resources class on first access and cached in _resources. It
            // supplies the font combo box entries that stand for vector and bitmap symbols.
            get
            {
                if (_resources == null)
                    _resources = TeltaTro.Windows.Resources.GetResources();
                return _resources;
            }
        }

        /// <summary>
        /// Skipped in design mode, which leaves the holder null and events suppressed.
        /// </summary>
        private void InitControls()
        {

            if (this.DesignMode)
                return;

            System.Windows.Forms.Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The holder must exist before ApplyDefaultStyle, because every Apply and Update
            // method reads CurrentSymbol.
            CurrentSymbol = new SymbolHolder();

            // Fills the angle combo box with preset rotations before any style loads an angle into
            // it.
            this.numericComboBox_Angle.PopulateWithRotationAngles();

            // Loads a default vector style, which also turns event handling on for the first time.
            ApplyDefaultStyle();

            // select the edit text initially
            this.numericComboBox_PointSize.Select(0, 0);
            Cursor.Current = cur;

        }
    }
}
