/*
 * Edits a feature style override modifier. Setup looks at the layer that owns the modifier and
 * picks one of two layouts: four sample buttons for line, area, symbol and text styles plus a
 * Replace/Merge combo, or a single raster button for grid, raster, map catalog, raster seamless
 * and tile server layers. Each click handler opens a style dialog, which is created lazily and
 * cached in a field, except the grid dialog. Each handler writes the result back into
 * _modifier.Style and refreshes the sample. The line, area and symbol editors convert between the
 * style's applied-attribute flags and the dialog's "mixed" flags by XOR with a full mask. Every
 * handler and combo change relies on _modifier and the raster flags that Setup has already set.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using TeltaTro.Styles;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
  /// <summary>
  /// UserControl which displays FeatureStyleOverride Modifier properties.
  /// </summary>
  public class FeatureLayerOverrideStyleControl : FeatureStyleModifierVisibilityControl
  {  
    /// <summary>
    /// Holds toolTip1, so disposing the container also disposes the tooltip.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Constructor.
    /// </summary>
    public FeatureLayerOverrideStyleControl() : base()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // Set after InitializeComponent so the base control already has its designer state in place.
      Category = PropertiesCategory.Display;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose( bool disposing )
    {
      // Managed children are released only on an explicit Dispose, not from a finalizer.
      if( disposing )
      {
        if( components != null )
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Overrides base Setup.
    /// </summary>
    /// <param name="obj"></param>
    override public void Setup( object obj )
    {
      // Used only in the raster branch below, to pick the raster button caption.
      ResourceManager rm = new ResourceManager(typeof(FeatureLayerOverrideStyleControl));
      // The base class is set up first, even for null, so its own state matches the object shown
      // here.
      base.Setup(obj);
      if( obj == null )
      {
        // With _modifier null, every click handler below returns without doing anything.
        _modifier = null;
        return;
      }
      // Any other object type leaves _modifier and the controls as they were.
      if( obj is FeatureOverrideStyleModifier )
      {
        // default to all types defined
        bool bLineEnabled = true;
        bool bPointEnabled = true;
        bool bRegionEnabled = true;
        bool bTextEnabled = true;
        bool bRasterEnabled = true;
        _modifier = (FeatureOverrideStyleModifier)obj;

        FeatureLayer fl = null;
        // The layer is two levels up, as the modifier's parent's parent. If it is missing or not a
        // FeatureLayer, every flag stays true and the full vector layout appears with all buttons
        // raised.
        if( _modifier.Parent != null )
        {
          fl = _modifier.Parent.Parent as FeatureLayer;
          if( fl != null )
          {
            // Each raster-like layer type sets bRasterEnabled false, which selects the single
            // raster button. The two _bRaster flags record which caption and dialog to use later.
            if (fl.Type == LayerType.Grid)
            {
              bRasterEnabled = false;
              _bRasterIsGrid = true;
              _bRasterIsTileServer = false;
            }
            else if (fl.Type == LayerType.Raster || fl.Type == LayerType.MapCatalog)
            {
              bRasterEnabled = false;
              _bRasterIsGrid = false;
              _bRasterIsTileServer = false;
            }
            else if (fl.Type == LayerType.Seamless && SeamlessLayerIsRaster(fl))
            {
              bRasterEnabled = false;
              _bRasterIsGrid = false;
              _bRasterIsTileServer = false;
            }
            else if(fl.Type == LayerType.TileServer)
            {
              bRasterEnabled = false;
              _bRasterIsGrid = false;
              _bRasterIsTileServer = true;
            }
            else
            {
              // Only the first GeometryColumn decides which geometry kinds are offered. A table
              // with none keeps all four enabled.
              TableInfo ti = fl.Table.TableInfo;
              GeometryColumn gc = null;
              foreach( Column c in ti.Columns )
              {
                gc = c as GeometryColumn;
                if( gc != null )
                {
                  bPointEnabled = gc.HasPointGeometries;
                  bLineEnabled = gc.HasLineGeometries;
                  bRegionEnabled = gc.HasRegionGeometries;
                  bTextEnabled = gc.HasTextGeometries;
                  break;
                }
              }
            }
          }
        }
        // True here means the vector layout with the four style buttons and the override combo.
        if (bRasterEnabled == true)
        {
          buttonRasterStyle.Visible=false;
          labelStyle.Visible=true;
          comboBoxOverrideType.Visible=labelOptions.Visible=true;
          buttonLineStyle.Visible = buttonAreaStyle.Visible = buttonSymbol.Visible = buttonText.Visible=true;
          // A geometry kind the table lacks gets a flat button and an "Off" tooltip. For example,
          // a points-only table leaves only the symbol button raised.
          buttonLineStyle.FlatMode = !bLineEnabled;
          buttonAreaStyle.FlatMode = !bRegionEnabled;
          buttonSymbol.FlatMode = !bPointEnabled;
          buttonText.FlatMode = !bTextEnabled;
          toolTip1.SetToolTip(buttonLineStyle, bLineEnabled ? GetResources().GetString("LayerControl.LineStyle.ToolTip.On"):GetResources().GetString("LayerControl.LineStyle.ToolTip.Off"));
          toolTip1.SetToolTip(buttonAreaStyle, bRegionEnabled ? GetResources().GetString("LayerControl.AreaStyle.ToolTip.On"):GetResources().GetString("LayerControl.AreaStyle.ToolTip.Off"));
          toolTip1.SetToolTip(buttonSymbol, bPointEnabled ? GetResources().GetString("LayerControl.SymbolStyle.ToolTip.On"):GetResources().GetString("LayerControl.SymbolStyle.ToolTip.Off"));
          toolTip1.SetToolTip(buttonText, bTextEnabled ? GetResources().GetString("LayerControl.TextStyle.ToolTip.On"):GetResources().GetString("LayerControl.TextStyle.ToolTip.Off"));

          // A missing style gets a placeholder with nothing applied, so the sample can still draw.
          // The placeholder is not stored in the modifier.
          BaseLineStyle lineDlgStyle = _modifier.Style.LineStyle;
          if( lineDlgStyle == null )
          {
            lineDlgStyle = new SimpleLineStyle();
            lineDlgStyle.SetApplyNone();
          }
          buttonLineStyle.LineStyle = lineDlgStyle;
          
          // Built the same way as the placeholder in buttonFillStyle_Click; keep the two in step.
          AreaStyle areaDlgStyle = _modifier.Style.AreaStyle;
          if( areaDlgStyle == null )
          {
            SimpleLineStyle ls = new SimpleLineStyle();
            ls.SetApplyNone();
            SimpleInterior ai = new SimpleInterior();
            ai.ForeColor = System.Drawing.Color.LightGray;
            ai.BackColor = System.Drawing.Color.White;
            ai.Pattern = 1;
            ai.SetApplyNone();
            areaDlgStyle = new AreaStyle(ls, ai);
          }
          buttonAreaStyle.AreaStyle = areaDlgStyle;

          BasePointStyle pointDlgStyle = _modifier.Style.SymbolStyle;
          if( pointDlgStyle == null )
          {
            pointDlgStyle = StockStyles.DefaultSymbol();
            pointDlgStyle.SetApplyNone();
          }
          buttonSymbol.SymbolStyle = pointDlgStyle;

          // Without a text style the text button keeps whatever style it already had.
          TextStyle ts = _modifier.Style.TextStyle;
          if( ts != null )
            buttonText.TextStyle = ts;
        }
        else
        {
          comboBoxOverrideType.Visible = labelOptions.Visible = false;
          buttonLineStyle.Visible = buttonAreaStyle.Visible = buttonSymbol.Visible = buttonText.Visible=false;
          labelStyle.Visible = false;
          buttonRasterStyle.Visible = true;
          // Grid is checked before tile server, so the grid caption wins if both flags were set.
          if(_bRasterIsGrid)
            buttonRasterStyle.Text = rm.GetString("buttonGridStyle.Text");
          else if(_bRasterIsTileServer)
            buttonRasterStyle.Text = rm.GetString("buttonTileServerStyle.Text");
          else
            buttonRasterStyle.Text = rm.GetString("buttonRasterStyle.Text");
        }
        
        // Turning off write-back stops the SelectedIndexChanged handler from copying the index
        // back into the modifier. Index 0 means Replace; any other type shows index 1.
        _bApplyChanges = false;
        comboBoxOverrideType.SelectedIndex = _modifier.OverrideType == OverrideStyleType.Replace ? 0:1;
        UpdateComboBoxToolTip();
        _bApplyChanges = true;
      }
    }

    /// <summary>
    /// Returns true as soon as any column of the layer's table has the Raster data type.
    /// </summary>
    private bool SeamlessLayerIsRaster(FeatureLayer layer)
    {
      bool result = false;

      foreach (Column col in layer.Table.TableInfo.Columns)
      {
        if (col.DataType == MIDbType.Raster)
        {
          result = true;
          break;
        }
      }

      return result;
    }

    /// <summary>
    /// The tooltip follows the modifier's stored override type, not the combo's current index.
    /// </summary>
    private void UpdateComboBoxToolTip()
    {
      if (_modifier.OverrideType == OverrideStyleType.Replace)
        toolTip1.SetToolTip(comboBoxOverrideType, GetResources().GetString("LayerControl.DrawMode.ToolTip.Normal"));
      else
        toolTip1.SetToolTip(comboBoxOverrideType, GetResources().GetString("LayerControl.DrawMode.ToolTip.Superimpose"));
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ResourceManager resources = new ResourceManager(typeof(FeatureLayerOverrideStyleControl));
      this.buttonLineStyle = new StyleSampleBitmapButton();
      this.buttonAreaStyle = new StyleSampleBitmapButton();
      this.buttonSymbol = new StyleSampleBitmapButton();
      this.buttonText = new StyleSampleBitmapButton();
      this.buttonRasterStyle = new Button();
      this.comboBoxOverrideType = new ComboBox();
      this.labelOptions = new Label();
      this.labelStyle = new Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      ((ISupportInitialize)(this.buttonLineStyle)).BeginInit();
      ((ISupportInitialize)(this.buttonAreaStyle)).BeginInit();
      ((ISupportInitialize)(this.buttonSymbol)).BeginInit();
      ((ISupportInitialize)(this.buttonText)).BeginInit();
      this.SuspendLayout();
      // 
      // labelParentWarning
      // 
      this.labelParentWarning.Location = ((System.Drawing.Point)(resources.GetObject("labelParentWarning.Location")));
      this.labelParentWarning.Name = "labelParentWarning";
      this.labelParentWarning.TabIndex = ((int)(resources.GetObject("labelParentWarning.TabIndex")));
      // 
      // buttonLineStyle
      // 
      this.buttonLineStyle.AccessibleDescription = resources.GetString("buttonLineStyle.AccessibleDescription");
      this.buttonLineStyle.AccessibleName = resources.GetString("buttonLineStyle.AccessibleName");
      this.buttonLineStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonLineStyle.Anchor")));
      this.buttonLineStyle.AutoScroll = ((bool)(resources.GetObject("buttonLineStyle.AutoScroll")));
      this.buttonLineStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonLineStyle.AutoScrollMargin")));
      this.buttonLineStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonLineStyle.AutoScrollMinSize")));
      this.buttonLineStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonLineStyle.BackgroundImage")));
      this.buttonLineStyle.ButtonType = CustomBitmapButton.Types.Push;
      this.buttonLineStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonLineStyle.Dock")));
      this.buttonLineStyle.Enabled = ((bool)(resources.GetObject("buttonLineStyle.Enabled")));
      this.buttonLineStyle.FlatMode = false;
      this.buttonLineStyle.Font = ((System.Drawing.Font)(resources.GetObject("buttonLineStyle.Font")));
      this.buttonLineStyle.Image = null;
      this.buttonLineStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonLineStyle.ImeMode")));
      this.buttonLineStyle.Location = ((System.Drawing.Point)(resources.GetObject("buttonLineStyle.Location")));
      this.buttonLineStyle.Name = "buttonLineStyle";
      this.buttonLineStyle.PaintFocusRectangle = true;
      this.buttonLineStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonLineStyle.RightToLeft")));
      this.buttonLineStyle.Size = ((System.Drawing.Size)(resources.GetObject("buttonLineStyle.Size")));
      this.buttonLineStyle.TabIndex = ((int)(resources.GetObject("buttonLineStyle.TabIndex")));
      this.buttonLineStyle.Toggled = false;
      this.toolTip1.SetToolTip(this.buttonLineStyle, resources.GetString("buttonLineStyle.ToolTip"));
      this.buttonLineStyle.Visible = ((bool)(resources.GetObject("buttonLineStyle.Visible")));
      this.buttonLineStyle.Click += new System.EventHandler(this.buttonLineStyle_Click);
      // 
      // buttonAreaStyle
      // 
      this.buttonAreaStyle.AccessibleDescription = resources.GetString("buttonAreaStyle.AccessibleDescription");
      this.buttonAreaStyle.AccessibleName = resources.GetString("buttonAreaStyle.AccessibleName");
      this.buttonAreaStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAreaStyle.Anchor")));
      this.buttonAreaStyle.AutoScroll = ((bool)(resources.GetObject("buttonAreaStyle.AutoScroll")));
      this.buttonAreaStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonAreaStyle.AutoScrollMargin")));
      this.buttonAreaStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonAreaStyle.AutoScrollMinSize")));
      this.buttonAreaStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAreaStyle.BackgroundImage")));
      this.buttonAreaStyle.ButtonType = CustomBitmapButton.Types.Push;
      this.buttonAreaStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAreaStyle.Dock")));
      this.buttonAreaStyle.Enabled = ((bool)(resources.GetObject("buttonAreaStyle.Enabled")));
      this.buttonAreaStyle.FlatMode = false;
      this.buttonAreaStyle.Font = ((System.Drawing.Font)(resources.GetObject("buttonAreaStyle.Font")));
      this.buttonAreaStyle.Image = null;
      this.buttonAreaStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAreaStyle.ImeMode")));
      this.buttonAreaStyle.Location = ((System.Drawing.Point)(resources.GetObject("buttonAreaStyle.Location")));
      this.buttonAreaStyle.Name = "buttonAreaStyle";
      this.buttonAreaStyle.PaintFocusRectangle = true;
      this.buttonAreaStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAreaStyle.RightToLeft")));
      this.buttonAreaStyle.Size = ((System.Drawing.Size)(resources.GetObject("buttonAreaStyle.Size")));
      this.buttonAreaStyle.TabIndex = ((int)(resources.GetObject("buttonAreaStyle.TabIndex")));
      this.buttonAreaStyle.Toggled = false;
      this.toolTip1.SetToolTip(this.buttonAreaStyle, resources.GetString("buttonAreaStyle.ToolTip"));
      this.buttonAreaStyle.Visible = ((bool)(resources.GetObject("buttonAreaStyle.Visible")));
      this.buttonAreaStyle.Click += new System.EventHandler(this.buttonFillStyle_Click);
      // 
      // buttonSymbol
      // 
      this.buttonSymbol.AccessibleDescription = resources.GetString("buttonSymbol.AccessibleDescription");
      this.buttonSymbol.AccessibleName = resources.GetString("buttonSymbol.AccessibleName");
      this.buttonSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSymbol.Anchor")));
      this.buttonSymbol.AutoScroll = ((bool)(resources.GetObject("buttonSymbol.AutoScroll")));
      this.buttonSymbol.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonSymbol.AutoScrollMargin")));
      this.buttonSymbol.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonSymbol.AutoScrollMinSize")));
      this.buttonSymbol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSymbol.BackgroundImage")));
      this.buttonSymbol.ButtonType = CustomBitmapButton.Types.Push;
      this.buttonSymbol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSymbol.Dock")));
      this.buttonSymbol.Enabled = ((bool)(resources.GetObject("buttonSymbol.Enabled")));
      this.buttonSymbol.FlatMode = false;
      this.buttonSymbol.Font = ((System.Drawing.Font)(resources.GetObject("buttonSymbol.Font")));
      this.buttonSymbol.Image = null;
      this.buttonSymbol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSymbol.ImeMode")));
      this.buttonSymbol.Location = ((System.Drawing.Point)(resources.GetObject("buttonSymbol.Location")));
      this.buttonSymbol.Name = "buttonSymbol";
      this.buttonSymbol.PaintFocusRectangle = true;
      this.buttonSymbol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSymbol.RightToLeft")));
      this.buttonSymbol.Size = ((System.Drawing.Size)(resources.GetObject("buttonSymbol.Size")));
      this.buttonSymbol.TabIndex = ((int)(resources.GetObject("buttonSymbol.TabIndex")));
      this.buttonSymbol.Toggled = false;
      this.toolTip1.SetToolTip(this.buttonSymbol, resources.GetString("buttonSymbol.ToolTip"));
      this.buttonSymbol.Visible = ((bool)(resources.GetObject("buttonSymbol.Visible")));
      this.buttonSymbol.Click += new System.EventHandler(this.buttonSymbol_Click);
      // 
      // buttonText
      // 
      this.buttonText.AccessibleDescription = resources.GetString("buttonText.AccessibleDescription");
      this.buttonText.AccessibleName = resources.GetString("buttonText.AccessibleName");
      this.buttonText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonText.Anchor")));
      this.buttonText.AutoScroll = ((bool)(resources.GetObject("buttonText.AutoScroll")));
      this.buttonText.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonText.AutoScrollMargin")));
      this.buttonText.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonText.AutoScrollMinSize")));
      this.buttonText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonText.BackgroundImage")));
      this.buttonText.ButtonType = CustomBitmapButton.Types.Push;
      this.buttonText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonText.Dock")));
      this.buttonText.Enabled = ((bool)(resources.GetObject("buttonText.Enabled")));
      this.buttonText.FlatMode = false;
      this.buttonText.Font = ((System.Drawing.Font)(resources.GetObject("buttonText.Font")));
      this.buttonText.Image = null;
      this.buttonText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonText.ImeMode")));
      this.buttonText.Location = ((System.Drawing.Point)(resources.GetObject("buttonText.Location")));
      this.buttonText.Name = "buttonText";
      this.buttonText.PaintFocusRectangle = true;
      this.buttonText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonText.RightToLeft")));
      this.buttonText.Size = ((System.Drawing.Size)(resources.GetObject("buttonText.Size")));
      this.buttonText.TabIndex = ((int)(resources.GetObject("buttonText.TabIndex")));
      this.buttonText.Toggled = false;
      this.toolTip1.SetToolTip(this.buttonText, resources.GetString("buttonText.ToolTip"));
      this.buttonText.Visible = ((bool)(resources.GetObject("buttonText.Visible")));
      this.buttonText.Click += new System.EventHandler(this.buttonText_Click);
      // 
      // buttonRasterStyle
      // 
      this.buttonRasterStyle.AccessibleDescription = resources.GetString("buttonRasterStyle.AccessibleDescription");
      this.buttonRasterStyle.AccessibleName = resources.GetString("buttonRasterStyle.AccessibleName");
      this.buttonRasterStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonRasterStyle.Anchor")));
      this.buttonRasterStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonRasterStyle.BackgroundImage")));
      this.buttonRasterStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonRasterStyle.Dock")));
      this.buttonRasterStyle.Enabled = ((bool)(resources.GetObject("buttonRasterStyle.Enabled")));
      this.buttonRasterStyle.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonRasterStyle.FlatStyle")));
      this.buttonRasterStyle.Font = ((System.Drawing.Font)(resources.GetObject("buttonRasterStyle.Font")));
      this.buttonRasterStyle.Image = ((System.Drawing.Image)(resources.GetObject("buttonRasterStyle.Image")));
      this.buttonRasterStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRasterStyle.ImageAlign")));
      this.buttonRasterStyle.ImageIndex = ((int)(resources.GetObject("buttonRasterStyle.ImageIndex")));
      this.buttonRasterStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonRasterStyle.ImeMode")));
      this.buttonRasterStyle.Location = ((System.Drawing.Point)(resources.GetObject("buttonRasterStyle.Location")));
      this.buttonRasterStyle.Name = "buttonRasterStyle";
      this.buttonRasterStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonRasterStyle.RightToLeft")));
      this.buttonRasterStyle.Size = ((System.Drawing.Size)(resources.GetObject("buttonRasterStyle.Size")));
      this.buttonRasterStyle.TabIndex = ((int)(resources.GetObject("buttonRasterStyle.TabIndex")));
      this.buttonRasterStyle.Text = resources.GetString("buttonRasterStyle.Text");
      this.buttonRasterStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRasterStyle.TextAlign")));
      this.toolTip1.SetToolTip(this.buttonRasterStyle, resources.GetString("buttonRasterStyle.ToolTip"));
      this.buttonRasterStyle.Visible = ((bool)(resources.GetObject("buttonRasterStyle.Visible")));
      this.buttonRasterStyle.Click += new System.EventHandler(this.buttonRasterStyle_Click);
      // 
      // comboBoxOverrideType
      // 
      this.comboBoxOverrideType.AccessibleDescription = resources.GetString("comboBoxOverrideType.AccessibleDescription");
      this.comboBoxOverrideType.AccessibleName = resources.GetString("comboBoxOverrideType.AccessibleName");
      this.comboBoxOverrideType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxOverrideType.Anchor")));
      this.comboBoxOverrideType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxOverrideType.BackgroundImage")));
      this.comboBoxOverrideType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxOverrideType.Dock")));
      this.comboBoxOverrideType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxOverrideType.Enabled = ((bool)(resources.GetObject("comboBoxOverrideType.Enabled")));
      this.comboBoxOverrideType.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxOverrideType.Font")));
      this.comboBoxOverrideType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxOverrideType.ImeMode")));
      this.comboBoxOverrideType.IntegralHeight = ((bool)(resources.GetObject("comboBoxOverrideType.IntegralHeight")));
      this.comboBoxOverrideType.ItemHeight = ((int)(resources.GetObject("comboBoxOverrideType.ItemHeight")));
      this.comboBoxOverrideType.Items.AddRange(new object[] {
                                                              resources.GetString("comboBoxOverrideType.Items"),
                                                              resources.GetString("comboBoxOverrideType.Items1")});
      this.comboBoxOverrideType.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxOverrideType.Location")));
      this.comboBoxOverrideType.MaxDropDownItems = ((int)(resources.GetObject("comboBoxOverrideType.MaxDropDownItems")));
      this.comboBoxOverrideType.MaxLength = ((int)(resources.GetObject("comboBoxOverrideType.MaxLength")));
      this.comboBoxOverrideType.Name = "comboBoxOverrideType";
      this.comboBoxOverrideType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxOverrideType.RightToLeft")));
      this.comboBoxOverrideType.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxOverrideType.Size")));
      this.comboBoxOverrideType.TabIndex = ((int)(resources.GetObject("comboBoxOverrideType.TabIndex")));
      this.comboBoxOverrideType.Text = resources.GetString("comboBoxOverrideType.Text");
      this.toolTip1.SetToolTip(this.comboBoxOverrideType, resources.GetString("comboBoxOverrideType.ToolTip"));
      this.comboBoxOverrideType.Visible = ((bool)(resources.GetObject("comboBoxOverrideType.Visible")));
      this.comboBoxOverrideType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOverrideType_SelectedIndexChanged);
      // 
      // labelOptions
      // 
      this.labelOptions.AccessibleDescription = resources.GetString("labelOptions.AccessibleDescription");
      this.labelOptions.AccessibleName = resources.GetString("labelOptions.AccessibleName");
      this.labelOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelOptions.Anchor")));
      this.labelOptions.AutoSize = ((bool)(resources.GetObject("labelOptions.AutoSize")));
      this.labelOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelOptions.Dock")));
      this.labelOptions.Enabled = ((bool)(resources.GetObject("labelOptions.Enabled")));
      this.labelOptions.Font = ((System.Drawing.Font)(resources.GetObject("labelOptions.Font")));
      this.labelOptions.Image = ((System.Drawing.Image)(resources.GetObject("labelOptions.Image")));
      this.labelOptions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelOptions.ImageAlign")));
      this.labelOptions.ImageIndex = ((int)(resources.GetObject("labelOptions.ImageIndex")));
      this.labelOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelOptions.ImeMode")));
      this.labelOptions.Location = ((System.Drawing.Point)(resources.GetObject("labelOptions.Location")));
      this.labelOptions.Name = "labelOptions";
      this.labelOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelOptions.RightToLeft")));
      this.labelOptions.Size = ((System.Drawing.Size)(resources.GetObject("labelOptions.Size")));
      this.labelOptions.TabIndex = ((int)(resources.GetObject("labelOptions.TabIndex")));
      this.labelOptions.Text = resources.GetString("labelOptions.Text");
      this.labelOptions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelOptions.TextAlign")));
      this.toolTip1.SetToolTip(this.labelOptions, resources.GetString("labelOptions.ToolTip"));
      this.labelOptions.Visible = ((bool)(resources.GetObject("labelOptions.Visible")));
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
      this.toolTip1.SetToolTip(this.labelStyle, resources.GetString("labelStyle.ToolTip"));
      this.labelStyle.Visible = ((bool)(resources.GetObject("labelStyle.Visible")));
      // 
      // FeatureLayerOverrideStyleControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.buttonRasterStyle);
      this.Controls.Add(this.labelStyle);
      this.Controls.Add(this.labelOptions);
      this.Controls.Add(this.comboBoxOverrideType);
      this.Controls.Add(this.buttonText);
      this.Controls.Add(this.buttonSymbol);
      this.Controls.Add(this.buttonAreaStyle);
      this.Controls.Add(this.buttonLineStyle);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "FeatureLayerOverrideStyleControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.Controls.SetChildIndex(this.buttonLineStyle, 0);
      this.Controls.SetChildIndex(this.buttonAreaStyle, 0);
      this.Controls.SetChildIndex(this.buttonSymbol, 0);
      this.Controls.SetChildIndex(this.buttonText, 0);
      this.Controls.SetChildIndex(this.comboBoxOverrideType, 0);
      this.Controls.SetChildIndex(this.labelOptions, 0);
      this.Controls.SetChildIndex(this.labelParentWarning, 0);
      this.Controls.SetChildIndex(this.labelStyle, 0);
      this.Controls.SetChildIndex(this.buttonRasterStyle, 0);
      ((ISupportInitialize)(this.buttonLineStyle)).EndInit();
      ((ISupportInitialize)(this.buttonAreaStyle)).EndInit();
      ((ISupportInitialize)(this.buttonSymbol)).EndInit();
      ((ISupportInitialize)(this.buttonText)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Works on the modifier's own line style object, so the applied flags must be put back when
    /// the dialog is cancelled.
    /// </summary>
    private void buttonLineStyle_Click(object sender, System.EventArgs e)
    {
      if(_modifier != null)
      {
        // Created once and reused on every later click.
        if( _lineDlg == null )
          _lineDlg = new LineStyleDlg();

        BaseLineStyle ls = _modifier.Style.LineStyle;
        if( ls == null )
        {
          // line style not yet created, so create one with
          // everything marked as disabled
          ls = new SimpleLineStyle();
          ls.SetApplyNone();
        }
        if (ls is SimpleLineStyle)
        {
          SimpleLineStyle simpleLine = ls as SimpleLineStyle;
          // The mixed flags are the valid-mask bits that the style does not apply. If the mask is
          // A|B|C and the style applies A, the dialog gets B|C as mixed.
          StyleAttributes.LineAttributes mixed = simpleLine.Attributes ^ StyleAttributes.LineAttributes.ValidMask;
          StyleAttributes.LineAttributes original = simpleLine.Attributes;
          // The dialog is given a style that applies everything and learns which attributes are
          // off only through MixedAttributes.
          simpleLine.SetApplyAll();
          _lineDlg.LineStyle = simpleLine;
          _lineDlg.MixedAttributes = mixed;
          if (_lineDlg.ShowDialog() == DialogResult.OK)
          {
            // A result that is not a SimpleLineStyle ends the edit without storing anything.
            simpleLine = _lineDlg.LineStyle as SimpleLineStyle;
            if (simpleLine == null)
            {
              return;
            }
            //  new true attrs from dialog
            simpleLine.Attributes = _lineDlg.MixedAttributes ^ StyleAttributes.LineAttributes.ValidMask;
            // XOR with the mask again turns the dialog's mixed set back into applied flags, then
            // the style is stored and the sample redrawn.
            _modifier.Style.LineStyle = simpleLine;
            buttonLineStyle.LineStyle = simpleLine;
          }
          else
          {
            // return modified style to original on cancel
            simpleLine.Attributes = original;
          }
        }
        else
        {
          // Only SimpleLineStyle is editable; other line style types throw with a localized
          // message.
          throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
        }
      }
    }
    /// <summary>
    /// Unlike the line handler, this edits a clone, so the stored area style changes only when OK
    /// is pressed.
    /// </summary>
    private void buttonFillStyle_Click(object sender, System.EventArgs e)
    {
      if(_modifier != null)
      {
        if( _areaDlg == null )
          _areaDlg = new AreaStyleDlg();

        AreaStyle region = _modifier.Style.AreaStyle;
        if( region == null )
        {
          // area style not yet created, so create one with
          // everything marked as disabled
          SimpleLineStyle simpleLine = new SimpleLineStyle();
          simpleLine.SetApplyNone();
          SimpleInterior interior = new SimpleInterior();
          interior.ForeColor = System.Drawing.Color.LightGray;
          interior.BackColor = System.Drawing.Color.White;
          interior.Pattern = 1;
          interior.SetApplyNone();
          region = new AreaStyle(simpleLine, interior);
        }
        // Cloning also keeps a placeholder built above from touching anything shared.
        AreaStyle region2 = (AreaStyle)region.Clone();
        if (!(region2.Border is SimpleLineStyle))
          throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));

        // Border and interior each get their own mixed set, computed against their own valid mask.
        StyleAttributes.LineAttributes mixedLine = region2.Border.Attributes ^ StyleAttributes.LineAttributes.ValidMask;
        StyleAttributes.InteriorAttributes mixedInterior = region2.Interior.Attributes ^ StyleAttributes.InteriorAttributes.ValidMask;
        // save original for possible replacement on cancel
        StyleAttributes.LineAttributes originalLine = region2.Border.Attributes;
        StyleAttributes.InteriorAttributes originalInterior = region2.Interior.Attributes;

        region2.Border.SetApplyAll();
        region2.Interior.SetApplyAll();

        _areaDlg.AreaStyle = region2;
        _areaDlg.MixedFillAttributes = mixedInterior; 
        _areaDlg.MixedBorderAttributes = mixedLine;
        // On OK, both sets are converted back to applied flags with the same XOR before the style
        // is stored.
        if (_areaDlg.ShowDialog() == DialogResult.OK)
        {
          region2 = _areaDlg.AreaStyle;
          //  new true attrs from dialog
          region2.Border.Attributes = _areaDlg.MixedBorderAttributes ^ StyleAttributes.LineAttributes.ValidMask;
          region2.Interior.Attributes = _areaDlg.MixedFillAttributes ^ StyleAttributes.InteriorAttributes.ValidMask;
          _modifier.Style.AreaStyle = region2;
          buttonAreaStyle.AreaStyle = region2;
        }
        else
        {
          // return modified style to original on cancel
          region2.Border.Attributes = originalLine;
          region2.Interior.Attributes = originalInterior;
        }
      }
    }
    /// <summary>
    /// Edits the modifier's stored symbol style in place and restores its flags on cancel.
    /// </summary>
    private void buttonSymbol_Click(object sender, System.EventArgs e)
    {
      if(_modifier != null)
      {
        if( _symbolDlg == null )
          _symbolDlg = new SymbolStyleDlg();

        BasePointStyle point = _modifier.Style.SymbolStyle;
        if( point == null )
        {
          // point style not yet created, so create one with
          // everything marked as disabled
          point = StockStyles.DefaultSymbol();
          point.SetApplyNone();
        }
        // calc mixedAttributes
        _symbolDlg.MixedAttributes = point.Attributes ^ SymbolAttributesAll(point);
        // store original in case of cancel
        StyleAttributes.PointAttributes orignalAttrs = point.Attributes;
        // The full mask depends on the concrete point style type, so it is recomputed from the
        // style the dialog returns.
        point.Attributes = SymbolAttributesAll(point);
        _symbolDlg.SymbolStyle = point;
        if (_symbolDlg.ShowDialog() == DialogResult.OK)
        {
          // compute new mixed attributes
          point = _symbolDlg.SymbolStyle;
          StyleAttributes.PointAttributes mixedAttributes = _symbolDlg.MixedAttributes ^ SymbolAttributesAll(point);
          // mask out non-enabled attrs
          mixedAttributes &= SymbolAttributesAll(point);
          // The AND keeps only bits valid for the returned style type, which may differ from the
          // type that was shown.
          point.Attributes = mixedAttributes;
          _modifier.Style.SymbolStyle = point;
          buttonSymbol.SymbolStyle = point;
        }
        else
        {
          // return modified style to original on cancel
          point.Attributes = orignalAttrs;
        }
      }
    }
    /// <summary>
    /// Returns the full attribute mask for each concrete point style type. Any other type falls
    /// back to color plus size.
    /// </summary>
    private StyleAttributes.PointAttributes SymbolAttributesAll(BasePointStyle s)
    {
      if (s is BitmapPointStyle) 
        return (StyleAttributes.PointAttributes)0x0F03;

      if (s is FontPointStyle)
        return (StyleAttributes.PointAttributes)0xB003;

      if (s is SimpleVectorPointStyle)
        return (StyleAttributes.PointAttributes)0x0023;

      // simple style
      return StyleAttributes.PointAttributes.ApplyColor | StyleAttributes.PointAttributes.ApplySize;
    }

    /// <summary>
    /// No mixed flags here; the dialog edits only the font of the text style.
    /// </summary>
    private void buttonText_Click(object sender, System.EventArgs e)
    {
      if(_modifier != null)
      {
        if( _textDlg == null )
          _textDlg = new TextStyleDlg();

        TextStyle textStyle = _modifier.Style.TextStyle;
        if( textStyle == null )
          textStyle = new TextStyle();
        // One font attribute bit is cleared before the font is shown in the dialog.
        textStyle.Font.Attributes &= ~(StyleAttributes.FontAttributes)0x0800;

        _textDlg.FontStyle = textStyle.Font;
        if (_textDlg.ShowDialog() == DialogResult.OK)
        {
          // Only the font is copied back. A new TextStyle created above is stored only when OK is
          // pressed.
          textStyle.Font = _textDlg.FontStyle;
          _modifier.Style.TextStyle = textStyle;
          buttonText.TextStyle = textStyle;
        }
      }
    }

    /// <summary>
    /// Grid layers get a new grid dialog on every click, built from the layer's table info, the
    /// current GridStyle and the custom properties. Other raster types reuse one cached
    /// RasterStyleDlg.
    /// </summary>
    private void buttonRasterStyle_Click(object sender, System.EventArgs e)
    {
      if(_modifier == null)
        return;
      FeatureLayer fl = _modifier.Parent.Parent as FeatureLayer;
      ResourceManager rm = new ResourceManager(typeof(FeatureLayerOverrideStyleControl));

      if(_bRasterIsGrid)
        _gridStyleDlg = new GridStyleDlg((TableInfoGrid)fl.Table.TableInfo, _modifier.Style.GridStyle, _modifier.CustomProperties);
      else
      {
        if( _rasterStyleDlg == null )
          _rasterStyleDlg = new RasterStyleDlg();
      }

      if (!_bRasterIsGrid)
      {
        if (_modifier.Style.RasterStyle != null)
          _rasterStyleDlg.RasterStyle = (RasterStyle)_modifier.Style.RasterStyle.Clone();
        else
          _rasterStyleDlg.RasterStyle = new RasterStyle();

        if (_bRasterIsTileServer)
          _rasterStyleDlg.Text = rm.GetString("dailogTitleTileServerStyle.Text");
        else
          _rasterStyleDlg.Text = rm.GetString("dailogTitleRasterStyle.Text");
      }
      // Only the "method" and "rounding" entries are copied from the dialog. A key the dialog
      // lacks keeps the modifier's old value.
      if (_bRasterIsGrid && _gridStyleDlg.ShowDialog()== DialogResult.OK)
      {  
        _modifier.Style.GridStyle = _gridStyleDlg.GridStyle;
        CustomProperties dlgCustomProps = _gridStyleDlg.CustomProperties;
        if(dlgCustomProps.ContainsKey("method"))
          ((Hashtable)_modifier.CustomProperties)["method"] = ((Hashtable)dlgCustomProps)["method"];
        
        if(dlgCustomProps.ContainsKey("rounding"))
          ((Hashtable)_modifier.CustomProperties)["rounding"] = ((Hashtable)dlgCustomProps)["rounding"];        
      }

      else  if (!_bRasterIsGrid && _rasterStyleDlg.ShowDialog() == DialogResult.OK)
      {
        _modifier.Style.RasterStyle = _rasterStyleDlg.RasterStyle;
      }
    }

    /// <summary>
    /// Runs for both user picks and the programmatic set in Setup; only the first writes to the
    /// modifier.
    /// </summary>
    private void comboBoxOverrideType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if( _bApplyChanges == true )
        _modifier.OverrideType = comboBoxOverrideType.SelectedIndex == 0 ? OverrideStyleType.Replace:OverrideStyleType.Merge;
      UpdateComboBoxToolTip();
    }

    #region "Private Variables"
    /// <summary>
    /// Starts true so user choices write through; Setup turns it off only while it sets the combo
    /// itself.
    /// </summary>
    private bool _bApplyChanges = true;
    /// <summary>
    /// Set by Setup and read by the raster button caption and buttonRasterStyle_Click.
    /// </summary>
    private bool _bRasterIsGrid = false;
    private bool _bRasterIsTileServer = false;
    /// <summary>
    /// The dialogs are cached across clicks, except the grid dialog, which is rebuilt each time.
    /// </summary>
    private RasterStyleDlg _rasterStyleDlg;
    private GridStyleDlg _gridStyleDlg;
    /// <summary>
    /// Set by Setup; while it is null, every click handler returns without doing anything.
    /// </summary>
    private FeatureOverrideStyleModifier _modifier;
    private LineStyleDlg _lineDlg;
    private AreaStyleDlg _areaDlg;
    private SymbolStyleDlg _symbolDlg;
    private TextStyleDlg _textDlg;
    private Button buttonRasterStyle;
    private ComboBox comboBoxOverrideType;
    private Label labelOptions;
    private StyleSampleBitmapButton buttonLineStyle;
    private StyleSampleBitmapButton buttonAreaStyle;
    private StyleSampleBitmapButton buttonSymbol;
    private StyleSampleBitmapButton buttonText;
    private System.Windows.Forms.ToolTip toolTip1;
    private Label labelStyle;
    #endregion
  }
}
