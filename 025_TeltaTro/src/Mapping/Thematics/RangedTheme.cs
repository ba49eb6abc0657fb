using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

using TeltaTro.AllTypeWrapper;
using AllType = TeltaTro.AllTypeWrapper.AllType;
using TeltaTro.Data;
using TeltaTro.DataAccessWrapper;
using TeltaTro.Engine;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.Persistence;
using TeltaTro.Styles;
using TeltaTro.StylesWrapper;
using TeltaTro.ThematicsWrapper;
using TeltaTro.Geometry;
using TeltaTro.UtilityWrapper;

namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// An implementation of <see cref="IRangedTheme"/> that allows binning data based on a numeric expression.
	/// </summary>
	[Serializable]
  public sealed class RangedTheme : FeatureStyleModifier, IRangedTheme, IModifierTheme, ITheme, ICloneable, ISerializable
  {
    private TeltaTro.ThematicsWrapper.mRangedTheme _mRangedTheme;
    // Implementation has to have known layers that can be themed.
    // Currently, this restricts us to feature layers.
    internal FeatureLayer _lyr;
    // Private member variables corresponding to the public properties.
    private RangedThemeBins _Bins;
    private AllOthersBin _AllOthersBin;
    private string _strExpression;
    private string _strQuantileExpression;
    private string _alias;
    private CompositeStyle _style;
    private bool _blockingThemeChangedEvents;

    internal event ThemeChangedEventHandler _themeChangedEvent;

    internal event ThemeRemovedEventHandler _themeRemovedEvent;

    internal mRangedTheme InternalTheme
    {
      get { return _mRangedTheme; }
    }

    internal FeatureLayer Layer
    {
      get { return _lyr; }
    }


    public RangedTheme (FeatureLayer layer, string expression, string alias, int binCount, DistributionMethod method)
        : this(layer, expression, alias, binCount, method, true)
    {
    }

    // EMIGeom.h, added in 8.0, declares that mRangedTheme constructor overloads bool allowBinRecordCounts = true.
    // The C# signature cannot define a parameter default though; we must call an extra method.
    private bool _bAllowEmptyRanges = true;
    /// <summary>
    /// All constructors validate the expression against the layer's table first, so an unsupported
    /// or invalid expression raises ArgumentException before any engine object is created.
    /// </summary>
    internal RangedTheme (FeatureLayer layer, string expression, string alias,
        int binCount, DistributionMethod method, bool allowBinRecordCounts)
        : base(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.RangedTheme.Name") + " " + Session.Current.Resources.GetString("TeltaTro.Mapping.By") + " " + expression, alias)
    {
      // Validate the expression before doing anything.
      ValidateExpression(layer.Table, expression);

      _strExpression = expression;
      _alias = alias;
      _lyr = layer;
      // allowBinRecordCounts lets the engine scan the table for per-bin counts; the deserializer
      // passes false so saved counts can be restored instead.
      _mRangedTheme = new TeltaTro.ThematicsWrapper.mRangedTheme(
          TeltaTro.Engine.Session.InternalCurrent.GetInternalApp(),
          _lyr.Table.InternalTable,
          expression,
          null,
          allowBinRecordCounts,
          (TeltaTro.ThematicsWrapper.mRangedTheme.eDistributionMethod)method,
          binCount);

      // We can overwrite the broken value of the legend now...
      if (_mRangedTheme.GetNumRanges() == 0)
      {
        // remove theme, but this is complicated since strings can all be in one bucket.
        _mRangedTheme = null;

        // Zero ranges means the data could not be binned; the engine object is dropped and the
        // constructor throws, so no half-built theme is returned.
        throw new ApplicationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.CanNotCreateTheme"));
      }

      // True makes the engine take min and max from the table data; UserDefinedMinMax reports the
      // inverse.
      _mRangedTheme.UseTableData(true);
      // Construct the bins and the legend
      _Bins = new RangedThemeBins(this);
      _AllOthersBin = new AllOthersBin(this, _Bins._mLegend, _mRangedTheme);
    }

    public RangedTheme(FeatureLayer layer, string primaryExpression, string quantileExpression, string alias, int binCount)
        : this(layer, primaryExpression, quantileExpression, alias, binCount, true)
    { }

    /// <summary>
    /// Quantile themes build with a placeholder distribution and binCount, then switch to
    /// equal-quantile-count distribution driven by the quantile expression; both expressions are
    /// validated first.
    /// </summary>
    internal RangedTheme(FeatureLayer layer, string primaryExpression, string quantileExpression, string alias, int binCount, bool allowBinRecordCounts)
        : base(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.RangedTheme.Name") + " " + Session.Current.Resources.GetString("TeltaTro.Mapping.By") + " " + primaryExpression, alias)
    {
      // Validate the expression before doing anything.
      ValidateExpression(layer.Table, primaryExpression);
      ValidateExpression(layer.Table, quantileExpression);

      _strExpression = primaryExpression;
      _strQuantileExpression = quantileExpression;
      _alias = alias;
      _lyr = layer;
      _mRangedTheme = new TeltaTro.ThematicsWrapper.mRangedTheme(
          TeltaTro.Engine.Session.InternalCurrent.GetInternalApp(),
          _lyr.Table.InternalTable,
          _strExpression,
          null,
          allowBinRecordCounts,
          0, // ignored in overloaded method
          binCount); // only if it cannot be made from the quantileExpression below


      _mRangedTheme.UseTableData(true);
      // The quantile expression and distribution method must be set before DistributeData,
      // otherwise the bins would be computed with the placeholder settings from the constructor
      // call.
      _mRangedTheme.SetQuantileExprString(quantileExpression);
      _mRangedTheme.SetDistMethod(mRangedTheme.eDistributionMethod.mRAN_EQUAL_QUANTILES_COUNT);
      // Redistribute the data based on the quantiles function, which will also confirm that the expression is valid (and that the quantile works)
      if (!_mRangedTheme.DistributeData())
      {
        _mRangedTheme = null;

        throw new ApplicationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.CanNotCreateTheme"));
      }

      // Construct the bins and the legend
      _Bins = new RangedThemeBins(this);
      _AllOthersBin = new AllOthersBin(this, _Bins._mLegend, _mRangedTheme);
    }

    /// <summary>
    /// Fixed min and max theme: the bins span minValue to maxValue, so table data is switched off
    /// below to keep those limits instead of the table's own extent.
    /// </summary>
    public RangedTheme(FeatureLayer layer, string expression, string alias, double minValue, double maxValue, int binCount)
        : base(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.RangedTheme.Name") + " " + Session.Current.Resources.GetString("TeltaTro.Mapping.By") + " " + expression, alias)
    {
      // Validate the expression before doing anything.
      ValidateExpression(layer.Table, expression);

      _strExpression = expression;
      _alias = alias;
      _lyr = layer;
      AllType allTypeMin = new AllType();
      AllType allTypeMax = new AllType();

      allTypeMin.ResetAllType(minValue);
      allTypeMax.ResetAllType(maxValue);

      _mRangedTheme = new mRangedTheme(
          TeltaTro.Engine.Session.InternalCurrent.GetInternalApp(),
          _lyr.Table.InternalTable,
          expression,
          null,
          allTypeMin,
          allTypeMax,
          binCount);
      // We can overwrite the broken value of the legend now...
      if (_mRangedTheme.GetNumRanges() == 0)
      {
        // remove theme, but this is complicated since strings can all be in one bucket.
        _mRangedTheme = null;

        throw new ApplicationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.CanNotCreateTheme"));
      }

      _mRangedTheme.UseTableData(false);

      // Construct the bins and the legend
      _Bins = new RangedThemeBins(this);
      _AllOthersBin = new AllOthersBin(this, _Bins._mLegend, _mRangedTheme);
    }

    public override string ToString()
    {
      // Add "Values on table xyz" followed by a description of Expression
      return Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.RangedTheme.Name") + " " + Session.Current.Resources.GetString("TeltaTro.Mapping.On") + " " + _lyr.Table.TableInfo.Description + " " + Session.Current.Resources.GetString("TeltaTro.Mapping.By") + " " + Expression;
    }

    /// <summary>
    /// Causes the theme to recompute the number of bins and the value ranges.
    /// This function should be called after significant changes are made to the theme such as 
    /// setting the AllowEmptyRanges to false, changing the GetDistMethod value or causing the 
    /// data to change.  To have the theme reapply styles to the new bins, call RecomputeStyles.
    /// </summary>
    public void RecomputeBins()
    {
      // Empty-range pruning below only applies to table-driven, non-custom distributions with
      // AllowEmptyRanges false; custom ranges and user-defined min/max keep their bin count.
      _mRangedTheme.DistributeData();

      // handle the various constraints on the bins. This may change the "bounding bins" of the last
      // recompute, so we may need to reapply the styles for the new bins.
      if (Distribution != DistributionMethod.CustomRanges && !this._bAllowEmptyRanges && _mRangedTheme.UseTableData())
      {
        int nBins = _mRangedTheme.GetNumRanges();

        // Drops one bin per pass and redistributes until no range is empty or only one bin is
        // left. For example, 5 bins with one empty may end as 4; the loop never goes below a
        // single bin.
        while (_mRangedTheme.EmptyRangeExists() && _mRangedTheme.GetNumRanges() > 1)
        {
          // When the number of bins has changed, we need to rerun RecomputeStyles
          nBins = _mRangedTheme.GetNumRanges();
          // need to remove the extra bins, 
          _mRangedTheme.SetNumRanges(nBins - 1);
          // Styles are cut together with ranges so RecomputeStyles sees matching counts and
          // spreads over the new number of bins.
          _mRangedTheme.SetNumStyles(nBins - 1);
          RecomputeStyles();
          _mRangedTheme.DistributeData();
        }
      }
      // Force the legend to be recalculated.
      InvisibleLegend.Recalc(false);
      int numStyles = _mRangedTheme.GetNumStyles();
      int numRanges = _mRangedTheme.GetNumRanges();

      // Redistribution can change the range count without touching styles; respreading keeps one
      // style for each range.
      if (numStyles != numRanges)
      {
        // for some reason numranges changes when in tandem with recomputestyles
        RecomputeStyles();
      }
      OnThemeChanged();
    }

    /// <summary>
    /// Causes the theme to reassign styles to the bins by interpolation of the styles of the first
    /// two bins or inflection as needed.    
    /// This is useful when other theme properties have been changed after themeing or when the
    /// first two bins styles have changed.
    /// </summary>
    public void RecomputeStyles()
    {
      // Spread endpoints come from the first and last existing styles, taken before SetNumStyles
      // changes the count to the number of ranges.
      int nBins = _mRangedTheme.GetNumStyles();
      int nRanges = _mRangedTheme.GetNumRanges();

      // for the point themes, we need to end up with an array of mToolSettings. The spread method will handle this.
      mToolSettings tl = _mRangedTheme.GetBinStyle(0); // 1st style feature 
      mToolSettings tu = _mRangedTheme.GetBinStyle(nBins - 1); // last style feature

      // Start with color then width, then make the result the new tl,tu, to support both in the future.

      // Determine type of spread needed
      EMIObjectType predominantType = this._lyr.Table.InternalTable.QueryPredominantObject();
      // Point, line and region just seem to spread back into bins now
      // Need to spread the original Tl and Tu into the applytoattribute, since the spread
      //  uses the current value of ModelStyle if it is not set.
      if (!_mRangedTheme.IsModelStyleSet())
      {
        ISymbol tempSymbol = null;

        // Following 2 lines copied from CompositeStyle.SymbolStyle - get correct type of symbol based on symboltype
        if (tl.SymbolType() == mSymbolType.mVECTOR_SYMBOL)
        {
          tempSymbol = tl.VecSymbolStyle();
        }
        else if (tl.SymbolType() == mSymbolType.mFONT_SYMBOL)
        {
          tempSymbol = tl.FontSymbolStyle();
        }
        else
        {
          tempSymbol = tl.EffSymbolStyle();
        }

        mToolSettings tempSetting =
            new mToolSettings(tl.AreaStyle(), tl.LineStyle(), tempSymbol, tl.TextStyle());
        _mRangedTheme.SetModelStyle(tempSetting);

        if (_style != null)
          _style.SetmToolSettings(tempSetting);
      }

      // Start and end values are chosen by the layer's predominant object type. Regions only
      // spread colour; a Size spread on a region sets nothing here.
      if (predominantType == EMIObjectType.miObjectTypeGRegion)
      {
        mBrush tempBrushTL = tl.AreaStyle().Brush();
        mBrush tempBrushU = tu.AreaStyle().Brush();

        // This is a temp set of color, if it should be overwritten by spread later...
        if (this.SpreadBy == SpreadByPart.Color || this.SpreadBy == SpreadByPart.None)
        {
          _mRangedTheme.SetStartColor(tempBrushTL.ForeColor());
          _mRangedTheme.SetEndColor(tempBrushU.ForeColor());
        }
      }
      else if (predominantType == EMIObjectType.miObjectTypeGLine)
      {
        mPen penTL = tl.LineStyle();
        mPen penU = tu.LineStyle();
        if (this.SpreadBy == SpreadByPart.Color)
        {
          _mRangedTheme.SetStartColor(penTL.Color());
          _mRangedTheme.SetEndColor(penU.Color());
        }
        else if (this.SpreadBy == SpreadByPart.Size)
        {
          _mRangedTheme.SetStartVal(penTL.Width());
          _mRangedTheme.SetEndVal(penU.Width());
        }
        else if (this.SpreadBy == SpreadByPart.None)
        {
          _mRangedTheme.SetStartColor(penTL.Color());
          _mRangedTheme.SetEndColor(penU.Color());
          _mRangedTheme.SetStartVal(penTL.Width());
          _mRangedTheme.SetEndVal(penU.Width());
        }
      }
      else if (predominantType == EMIObjectType.miObjectTypeGPoint)
      {
        // For points, endpoints come from the Bins wrapper rather than tl/tu, and point sizes are
        // converted to Int16, so sizes beyond its range throw OverflowException.
        BasePointStyle symbolTL = Bins[0].Style.SymbolStyle;
        BasePointStyle symbolU = Bins[nBins - 1].Style.SymbolStyle;
        if (this.SpreadBy == SpreadByPart.Color)
        {
          _mRangedTheme.SetStartColor(symbolTL.Color);
          _mRangedTheme.SetEndColor(symbolU.Color);
        }
        else if (this.SpreadBy == SpreadByPart.Size)
        {
          _mRangedTheme.SetStartVal(Convert.ToInt16(symbolTL.PointSize));
          _mRangedTheme.SetEndVal(Convert.ToInt16(symbolU.PointSize));
        }
        else if (this.SpreadBy == SpreadByPart.None)
        {
          _mRangedTheme.SetStartColor(symbolTL.Color);
          _mRangedTheme.SetEndColor(symbolU.Color);
          _mRangedTheme.SetStartVal(Convert.ToInt16(symbolTL.PointSize));
          _mRangedTheme.SetEndVal(Convert.ToInt16(symbolU.PointSize));
        }
      }
      else if (predominantType == EMIObjectType.miObjectTypeGText)
      {
        mFont fontTL = tl.TextStyle().Font();
        mFont fontU = tu.TextStyle().Font();
        // Color spreading
        if (this.SpreadBy == SpreadByPart.Color)
        {
          _mRangedTheme.SetStartColor(fontTL.ForeColor());
          _mRangedTheme.SetEndColor(fontU.ForeColor());
        }
        else if (this.SpreadBy == SpreadByPart.Size)
        {
          _mRangedTheme.SetStartVal(fontTL.Size());
          _mRangedTheme.SetEndVal(fontU.Size());
        }
        else if (this.SpreadBy == SpreadByPart.None)
        {
          _mRangedTheme.SetStartColor(fontTL.ForeColor());
          _mRangedTheme.SetEndColor(fontU.ForeColor());
          _mRangedTheme.SetStartVal(fontTL.Size());
          _mRangedTheme.SetEndVal(fontU.Size());
        }
      }

      // Style count is matched to the range count before spreading so every range receives an
      // interpolated style.
      _mRangedTheme.SetNumStyles(nRanges);

      switch (this.SpreadBy)
      {
        case SpreadByPart.Color:
          _mRangedTheme.SpreadColors();
          break;
        case SpreadByPart.Size:
          _mRangedTheme.SpreadNumbers();
          break;
        // With SpreadBy None, the start and end values are set above but no interpolation runs.
        case SpreadByPart.None:
          break; // nothing else is needed
      }

      OnThemeChanged();
    }

    /// <summary>
    /// A property specifying whether or not the theme is allowed to have empty ranges,
    /// that is, ranges to which no records are assigned. 
    /// Set AllowEmptyRanges to false to constrain the theme in this manner.
    /// This value is true by default.
    /// </summary>
    public bool AllowEmptyRanges
    {
      get { return this._bAllowEmptyRanges; }
      set
      {
        this._bAllowEmptyRanges = value;
        OnThemeChanged();
      }
    }

    /// <summary>
    /// A property that specifies the ColorSpreadMethod used by the theme when spreading open
    /// color values between ranges. The default value for this property is
    /// ColorSpread.CloseToSecondColor.
    /// </summary>
    public ColorSpreadMethod ColorSpreadBy
    {
      get
      {
        return (TeltaTro.Mapping.Thematics.ColorSpreadMethod)_mRangedTheme.GetColorSpreadMethod();
      }

      set
      {
        _mRangedTheme.SetColorSpreadMethod((TeltaTro.ThematicsWrapper.mRangedTheme.eColorSpreadMethod)value);
        OnThemeChanged();
      }
    }

    /// <summary>
    /// A property that specifies the SizeSpreadMethod used by the theme when spreading open
    /// color values between ranges. The default value for this property is
    /// SizeSpread.CloseToSecondSize.
    /// </summary>
    public SizeSpreadMethod SizeSpreadBy
    {
      get
      {
        return (TeltaTro.Mapping.Thematics.SizeSpreadMethod)this._mRangedTheme.GetSizeSpreadMethod();
      }

      set
      {
        _mRangedTheme.SetSizeSpreadMethod((TeltaTro.ThematicsWrapper.mRangedTheme.eSizeSpreadMethod)value);
        OnThemeChanged();
      }
    }

    /// <summary>
    /// A property that specifies the distribution method the theme uses.
    /// </summary>
    public DistributionMethod Distribution
    {
      get
      {
        return (TeltaTro.Mapping.Thematics.DistributionMethod)this._mRangedTheme.GetDistMethod();
      }

      set
      {
        this._mRangedTheme.SetDistMethod((TeltaTro.ThematicsWrapper.mRangedTheme.eDistributionMethod)value);
      }
    }

    /// <summary>
    /// A property that specifies whether a color inflection in the theme colors should be
    /// computed in the theme colors.
    /// </summary>
    public bool Inflected
    {
      get
      {
        return this._mRangedTheme.InflectionOn();
      }

      set
      {
        _mRangedTheme.InflectionOn(value);
        OnThemeChanged();
      }
    }

    /// <summary>
    /// A property that controls the color to which the theme inflects.
    /// </summary>
    public Color InflectionColor
    {
      get
      {
        return this._mRangedTheme.GetInflectionColor();
      }

      set
      {
        this._mRangedTheme.SetInflectionColor(value);
        OnThemeChanged();
      }
    }

    /// <summary>
    /// A property that controls where the theme inflection will occur.
    /// The first two values are 0 and 1
    /// where 2 is the first after the two segments with an inflection ect.
    /// </summary>
    public int InflectionIndex
    {
      get { return _mRangedTheme.GetInflectAtIndex(); }
      set
      {
        _mRangedTheme.SetInflectAtIndex(value);
        OnThemeChanged();
      }
    }

    /// <summary>
    /// A read only property indicating if number rounding is enabled for numbers used
    /// to generate the bins.
    /// </summary>
    public bool Rounding
    {
      get
      {
        // Rounding is reported on whenever RoundBy is not zero within the default double
        // precision, so a disabled theme reads 0.0.
        return mDouble.Compare(this.RoundBy, 0.0, mDouble.Precision.miDOUBLE_PRECISION_DEFAULT) != 0;
      }
    }

    /// <summary>
    /// A property that specifies the rounding factor. Use this property to set the
    /// RoundBy value. Set the property to 0.0 to disable rounding.
    /// Setting the RoundBy property will automatically enable rounding.
    /// </summary>
    public double RoundBy
    {
      get
      {
        if (_mRangedTheme.RoundingOn())
        {
          // The engine stores rounding as a power-of-ten exponent. For example, an exponent of 2
          // gives 100.0 and -1 gives 0.1.
          return Math.Pow(10.0, _mRangedTheme.GetRoundingExponent());
        }
        return 0.0;
      }

      set
      {
        if (value == 0.0)
        {
          _mRangedTheme.RoundingOn(false);
        }
        else
        {
          _mRangedTheme.RoundingOn(true);
        }
        // Only the base-10 exponent is stored, truncated toward zero, so 250 is stored as 2 and
        // reads back as 100, while 0.05 gives -1.30, stored as -1, which reads back as 0.1. With
        // 0.0 the logarithm is negative infinity, so the cast result is undefined and does not
        // matter once rounding is off.
        _mRangedTheme.SetRoundingExponent((int)System.Math.Log10(value));
      }
    }

    /// <summary>
    /// A property that specifies the spread by part of the theme.</summary>
    /// <value><see cref="SpreadByPart.Color"/>
    /// <see cref="SpreadByPart.Size"/> or
    /// <see cref="SpreadByPart.None"/>
    /// </value>
    /// <remarks>A new bin records are created for any attribute change</remarks>
    public SpreadByPart SpreadBy
    {
      get
      {
        return (TeltaTro.Mapping.Thematics.SpreadByPart)this._mRangedTheme.GetSpreadByAttribute();
      }

      set
      {
        this._mRangedTheme.SetSpreadByAttribute((TeltaTro.ThematicsWrapper.mRangedTheme.eSpreadByAttribute)value);
        OnThemeChanged();
      }
    }

    /// <summary>
    /// A property that gets and sets the Quantiles Expression string for the
    /// theme.</summary>
    public string QuantileExpression
    {
      get
      {
        return _strQuantileExpression;
      }

      set
      {
        // The quantile expression is validated against the table before the engine is updated, so
        // a rejected value leaves the old expression in place.
        ValidateExpression(_lyr.Table, value);
        _mRangedTheme.SetQuantileExprString(value);
        _strQuantileExpression = value;
        OnThemeChanged();
      }
    }

    /// <summary>
    /// Creates a deep copy of this object.
    /// </summary>
    /// <returns>A copy of this object.</returns>
    public object Clone()
    {
      // Clone goes through XML save and load against the same layer, so it produces a new,
      // independent theme and engine object rather than sharing this one.
      XmlDocument doc = new XmlDocument();
      XmlElement xml = new ThemesPersistence(doc).SaveRangedTheme(this, _alias);
      return new ThemesLoader(doc, Session.Current.Catalog).LoadRangedTheme(xml, _lyr, null);
    }

    /// <summary>
    /// Abstract method that will be implemented to convert values for _thematicExpression 
    /// into the corresponding IModifierTheme
    /// </summary>
    /// <param name="styles"></param>
    /// <param name="values">Array of entry values corresponding to _thematicExpression</param>
    /// <returns>False if attempts to set the "bin" styles fail. </returns>
    protected override bool Modify(FeatureStyleStack styles, object[] values)
    {
      return true;
    }

    /// <summary>
    /// internal method to handle SetLayer
    /// </summary>
    /// <param name="layer"></param>
    override internal void SetLayer(FeatureLayer layer)
    {
      _mGeoModifier = new TeltaTro.GeoObjectDocWrapper.mThematicGeoModifier(
          this, _mRangedTheme, Name);
    }

    /// <summary>
    /// Method to apply a range theme to this theme. This will cause the current theme to 
    /// become a clone of the parameter theme but set to the layer of the target theme and set to the current name.
    /// </summary>
    /// <param name="theme">The theme to apply</param>
    public void Apply(ITheme theme)
    {
      // Only another RangedTheme can be applied; any other ITheme raises InvalidOperationException
      // before anything is changed.
      RangedTheme thematic = theme as RangedTheme;
      if (thematic == null)
        throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.ApplyInvalidThemeType"));

      XmlDocument doc = new XmlDocument();
      XmlElement xml = new ThemesPersistence(doc).SaveRangedTheme(thematic, thematic.Alias);
      // The source theme is loaded into this instance on this theme's own layer, so this theme takes
      // on the source's settings.
      new ThemesLoader(doc, Session.Current.Catalog).LoadRangedTheme(xml, _lyr, this);
    }


    /// <summary>
    /// The string to be considered as numeric null.    
    /// </summary>
    /// <value>The string to be considered as numeric null</value>
    /// <exception cref="System.InvalidOperationException">Thrown if the expression types is not numeric</exception>
    /// <remarks>This property only applies to RangedThemes with numeric expressions. Setting it for a 
    /// String expression theme will throw InvalidOperationException</remarks>
    public double NumericNull
    {
      get
      {
        // Numeric null has no meaning for date or time expressions; both get and set throw for
        // them, while HasNumericNull only checks on set.
        if (!_mRangedTheme.ExpressionIsNumeric())
          throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.NumericNull"));
        return _mRangedTheme.GetNumericNullValue();
      }
      set
      {
        if (!_mRangedTheme.ExpressionIsNumeric())
          throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.NumericNull"));
        _mRangedTheme.SetNumericNullValue(value);
        OnThemeChanged();
      }
    }

    /// <summary>
    /// Returns true if the theme is constructed to honor numeric null.
    /// </summary>
    /// <value>True if the theme honors null values.</value>
    /// <exception cref="System.InvalidOperationException">Thrown if the expression types is not numeric</exception>
    /// <remarks>The property only applies to RangedThemes with numeric expressions. Setting it for a 
    /// String expression theme will throw InvalidOperationException</remarks>
    public bool HasNumericNull
    {
      get
      {
        return _mRangedTheme.GetHasNumericNullValue();
      }
      set
      {
        if (!_mRangedTheme.ExpressionIsNumeric())
        {
          throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.HasNumericNull"));
        }
        _mRangedTheme.SetHasNumericNullValue(value);
        OnThemeChanged();
      }
    }

    /// <summary>
    /// The table off of which theme is built.
    /// </summary>
    /// <value>The table off of which theme is built.</value>
    public Table Table
    {
      get
      {
        return _lyr.Table;
      }
    }

    /// <summary>
    /// Gets or Sets the SuppressThemeChangedEvents value.  Setting this to false
    /// will immediately raise a ThemeChanged event.
    /// </summary>
    /// <value>The supress theme changed events.</value>
    public bool SuppressThemeChangedEvents
    {
      get
      {
        return _blockingThemeChangedEvents;
      }
      set
      {
        _blockingThemeChangedEvents = value;
        // Turning suppression off raises one ThemeChanged at once, so changes made while
        // suppressed are not lost to listeners.
        if (!_blockingThemeChangedEvents)
          OnThemeChanged();
      }
    }

    /// <summary>
    /// An imterface that raises the ThemeChnaged Event.
    /// </summary>
    /// <exclude/>
    public event ThemeChangedEventHandler ThemeChanged
    {
      add
      {
        _themeChangedEvent += value;
      }
      remove
      {
        _themeChangedEvent -= value;
      }
    }

    /// <summary>
    /// Event raised when this theme is removed.
    /// </summary>
    public event ThemeRemovedEventHandler Removed
    {
      add
      {
        _themeRemovedEvent += value;
      }
      remove
      {
        _themeRemovedEvent -= value;
      }
    }

    /// <summary>
    /// Gets an IThemeBins instance associated with this theme.
    /// </summary>
    /// <value>The bins associated with this theme.</value>
    public IModifierThemeBins Bins
    {
      get { return _Bins; }
    }

    /// <summary>
    /// Property used to specify if the table should be scanned for this object.
    /// </summary>
    /// <exclude/>
    internal bool AllowBinRecordCounts
    {
      get { return _mRangedTheme.GetAllowBinRecordCounts(); }
      set { _mRangedTheme.SetAllowBinRecordCounts(value); }
    }

    /// <summary>
    /// Gets or sets the thematic expression used for this theme.
    /// </summary>
    /// <value>The expression string to use for this theme.</value>
    public string Expression
    {
      set
      {
        ValidateExpression(_lyr.Table, value);
        // The stored string changes and listeners are notified only when the engine accepts the
        // new expression; a rejected one leaves the previous expression active.
        if (_mRangedTheme.SetExpression(value))
        {
          _strExpression = value;
          OnThemeChanged();
        }
      }
      get
      {
        return _strExpression;
      }
    }

    /// <summary>
    /// Property used for setting which attributes the theme applies to.
    /// </summary>
    public StylePart ApplyStylePart
    {
      get
      {
        return (TeltaTro.Mapping.Thematics.StylePart)_mRangedTheme.GetApplyAttribute();
      }
      set
      {
        _mRangedTheme.SetApplyAttribute((TeltaTro.ThematicsWrapper.eApplyAttribute)value);
        OnThemeChanged();
      }
    }

    /// <summary>
    /// Property used to get and set the ModelStyle for the theme.
    /// The theme will apply the values of this style to the objects
    /// in each bin while the legend will use these values to apply
    /// the spread values.
    /// </summary>
    /// <value>The new model style for this theme.</value>
    public CompositeStyle ModelStyle
    {
      get
      {
        // The CompositeStyle is created lazily from the engine's model style and subscribed, so
        // later edits to it flow back through OnStyleChanged.
        if (_style == null)
        {
          _style = new CompositeStyle(_mRangedTheme.GetModelStyle());
          _style.Changed += new EventHandler(OnStyleChanged);
        }
        return _style;
      }
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException();
        }
        // The old style is unsubscribed before replacing it so edits to a detached style no longer
        // rewrite this theme's model style.
        if (_style != null)
        {
          _style.Changed -= new EventHandler(OnStyleChanged);
        }
        _style = value;
        _style.Changed += new EventHandler(OnStyleChanged);
        SyncStyle();

        OnThemeChanged();
      }
    }

    /// <summary>
    /// Exposes the all others bin with this theme. 
    /// </summary>
    /// <value>The all others bin associated with this theme.</value>
    /// <remarks>If this bin is empty, then it is not included in the bins.</remarks>
    public AllOthersBin AllOthersBin
    {
      get { return _AllOthersBin; }
    }

    /// <summary>
    /// This function recomputes the bins and then recomputes the styles.
    /// </summary>
    public void Recompute()
    {
      RecomputeBins();
      RecomputeStyles();
    }

    internal void OnThemeChanged()
    {
      // While suppressed, neither ThemeChanged nor the modifier-changed notification is raised.
      if (_blockingThemeChangedEvents)
        return;

      if (_themeChangedEvent != null)
        _themeChangedEvent(this, new EventArgs());

      OnModifierChanged();
    }

    /// <exclude/>
    internal override void ReleaseResources()
    {
      // Removed listeners are notified before base resources are released.
      OnRemoved();

      base.ReleaseResources();
    }

    internal void OnRemoved()
    {
      if (_themeRemovedEvent != null)
        _themeRemovedEvent(this, new EventArgs());
    }

    internal mInvisibleThemeLegend InvisibleLegend
    {
      get { return (Bins as RangedThemeBins)._mLegend; }
    }

    /// <summary>
    /// Gets or sets the minimum value for the expression.
    /// </summary>
    /// <value>The new minimum value.</value>
    public double NumericMin
    {
      get
      {
        // The engine returns min and max as AllType; they are read as double and the temporary is
        // disposed right away.
        AllType temp = new AllType();
        _mRangedTheme.GetDataMin(temp);
        double value = 0;
        temp.AllTypeToDouble(ref value);
        temp.Dispose();
        return value;
      }
      set
      {
        AllType temp = new AllType();
        temp.ResetAllType(value);
        _mRangedTheme.SetDataMin(temp);
        temp.Dispose();
        OnThemeChanged();
      }
    }

    /// <summary>
    /// Gets or sets the maximum value for the expression.
    /// </summary>
    /// <value>The new maximum value.</value>
    public double NumericMax
    {
      get
      {
        AllType temp = new AllType();
        _mRangedTheme.GetDataMax(temp);
        double value = 0;
        temp.AllTypeToDouble(ref value);
        temp.Dispose();
        return value;
      }
      set
      {
        AllType temp = new AllType();
        temp.ResetAllType(value);
        _mRangedTheme.SetDataMax(temp);
        temp.Dispose();
        OnThemeChanged();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to compute the maximum and
    /// minimum values for the bins based on user defined max and min value or on the table.
    /// </summary>
    /// <value>True if the user values are used, otherwise false.</value>
    public bool UserDefinedMinMax
    {
      get
      {
        return !_mRangedTheme.UseTableData();
      }
      set
      {
        // Changing the min and max value the the theme is using  will cause an exception if distribution is not within a set (equal size ranges and custom ranges.) 
        if (value && Distribution != DistributionMethod.CustomRanges && Distribution != DistributionMethod.EqualRangeSize)
          throw new InvalidOperationException();

        _mRangedTheme.UseTableData(!value);
        OnThemeChanged();
      }
    }

    /// <summary>
    /// Verifies the expression against the specified table, and throws an exception if it is not of the kind of thing we want.
    /// </summary>
    /// <param name="table">The table.</param>
    /// <param name="expr">The expr.</param>
    internal void ValidateExpression(Table table, string expr)
    {
      try
      {
        // Validates that the expression is one of the acceptable types. If not, throws exception that we translate to another
        // exception the customer can catch.
        MIDbType expressionType = table.VerifyTableExpression(expr);
        switch (expressionType)
        {
          case MIDbType.Int64:
          case MIDbType.Int:
          case MIDbType.SmallInt:
          case MIDbType.Double:
          case MIDbType.dBaseDecimal:
          case MIDbType.Date:
          case MIDbType.DateTime:
          case MIDbType.Time:
            // These are OK
            break;
          default:
            throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.NotIRangedThemeExpression", expr));
        }
      }
      catch (MIException)
      {
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.InvalidExpression", expr));
      }
    }

    /// <summary>
    /// Gets the expression type.
    /// </summary>
    /// <value>The expression type.</value>
    internal MIDbType ExpressionType
    {
      get
      {
        return _lyr.Table.VerifyTableExpression(_strExpression);
      }
    }

    internal MIDbType QuantileExpressionType
    {
      get
      {
        return _lyr.Table.VerifyTableExpression(_strQuantileExpression);
      }
    }

    private void OnStyleChanged(object sender, EventArgs e)
    {
      SyncStyle();
      OnThemeChanged();
    }

    /// <summary>
    /// Copies the CompositeStyle into fresh tool settings and pushes them to the engine, keeping
    /// the wrapper and engine model style in step.
    /// </summary>
    private void SyncStyle()
    {
      if (_style != null)
      {
        mToolSettings tempSetting = new mToolSettings();

        _style.GetmToolSettings(tempSetting);
        _mRangedTheme.SetModelStyle(tempSetting);
      }
    }

    /// <summary>
    /// Populates the serialization info with the data of this theme.
    /// </summary>
    /// <param name="info">The info.</param>
    /// <param name="context">The context.</param>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The XML is built before base.GetObjectData and the alias values so the full theme state,
      // not just the few fields below, travels in the "Xml" entry that SetObjectData reloads.
      XmlElement themeDoc = new ThemesPersistence(new XmlDocument()).SaveRangedTheme(this, _alias);
      base.GetObjectData(info, context);

      info.AddValue("MapAlias", this._lyr.Map.Alias);
      info.AddValue("LayerAlias", this._lyr.Alias);
      info.AddValue("ThemeAlias", this._alias);
      info.AddValue("Expression", this.Expression);
      info.AddValue("BinCount", this.Bins.Count);

      // Counts are stored under keys built from the bin index, for example "Bin0RecordCount",
      // "Bin1RecordCount"; SetObjectData reads them back with the same pattern, so both must
      // change together.
      for (int x = 0; x < this.Bins.Count; x++)
      {
        string alias = "Bin" + x + "RecordCount";

        info.AddValue(alias, this.Bins[x].RecordCount);
      }

      info.AddValue("AllOthersBinCount", this.AllOthersBin.RecordCount);
      info.AddValue("DistributionMethod", this.Distribution);
      info.AddValue("Xml", themeDoc.OuterXml);
      // Deserialization is redirected to RangedThemeDeserializer, which finds or creates the theme
      // on the named map and layer and then calls SetObjectData on it, so the map alias, layer
      // alias and theme alias written above must resolve in the reading session.
      info.SetType(typeof(RangedThemeDeserializer));
    }

    /// <summary>
    /// Sets the object data.
    /// </summary>
    /// <param name="info">The info to set.</param>
    /// <param name="context">The context.</param>
    public override void SetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.SetObjectData(info, context);

      String themeDocParams = "";
      XmlDocument themeDoc = new XmlDocument();

      themeDocParams = info.GetString("Xml");
      XmlNode xN = themeDoc.ReadNode(new XmlTextReader(new StringReader(themeDocParams)));

      new ThemesLoader(themeDoc, Session.Current.Catalog).LoadRangedTheme(xN, this._lyr, this);

      // Events are suppressed while record counts are written back one by one, so a listener sees
      // a single change when the saved value is restored, and only if that saved value was false.
      bool bSaveSuppress = this.SuppressThemeChangedEvents;
      this.SuppressThemeChangedEvents = true;

      // Saved counts are applied only while table scanning is off; otherwise the bin counts come
      // from the table. The loop assumes the XML load produced at least as many bins as
      // GetObjectData wrote "BinNRecordCount" entries for, or GetInt32 throws.
      if (!this.AllowBinRecordCounts)
      {
        for (int x = 0; x < this.Bins.Count; x++)
        {
          string alias = "Bin" + x + "RecordCount";

          this.Bins[x].RecordCount = info.GetInt32(alias);
        }
      }

      this.AllOthersBin.RecordCount = info.GetInt32("AllOthersBinCount");

      // Re-enabling counts for every method but CustomRanges means only custom ranges keep the
      // stored counts after a reload.
      if (!this.Distribution.Equals(DistributionMethod.CustomRanges))
        this.AllowBinRecordCounts = true;

      this.SuppressThemeChangedEvents = bSaveSuppress;
    }
  }

  /// <summary>
  /// Deserializer provided for RangedTheme.
  /// </summary>
  [Serializable]
  internal sealed class RangedThemeDeserializer : IObjectReference, ISerializable
  {
    private RangedTheme _theme;

    /// <summary>
    /// Rebuilds the theme through the live session rather than from the stream alone: the map and
    /// layer must already exist under the saved aliases, or a SerializationException is thrown. An
    /// existing RangedTheme under the theme alias is reused; a modifier of another type under that
    /// alias is replaced, and if there is none the new theme is appended.
    /// </summary>
    private RangedThemeDeserializer(SerializationInfo info, StreamingContext context)
    {
      string pMapAlias = info.GetString("MapAlias");
      string pLayerAlias = info.GetString("LayerAlias");
      string pAlias = info.GetString("ThemeAlias");
      string pExpression = info.GetString("Expression");
      int pBinCount = info.GetInt32("BinCount");
      // Record counts are turned off here so the bin counts saved in the stream are restored
      // instead of being recomputed by a table scan; SetObjectData turns them back on for every
      // distribution except CustomRanges.
      bool pAllowBinRecordCounts = false;

      DistributionMethod obj = DistributionMethod.CustomRanges;

      obj = (DistributionMethod)info.GetValue("DistributionMethod", obj.GetType());

      Map map = Session.Current.MapFactory[pMapAlias];
      if (map == null)
        throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ThemeMapNotFound", pAlias, pMapAlias));

      FeatureLayer layer = map.Layers[pLayerAlias] as FeatureLayer;
      if (layer == null)
        throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ThemeLayerNotFound", pAlias, pLayerAlias));

      FeatureStyleModifier modifier = layer.Modifiers[pAlias];
      _theme = modifier as RangedTheme;

      if (_theme == null)
      {
        // The theme is created as CustomRanges so that loading the saved XML defines the bins; the
        // saved distribution method read above is not used to build it.
        _theme = new RangedTheme(layer, pExpression, pAlias, pBinCount, DistributionMethod.CustomRanges, pAllowBinRecordCounts);

        if (modifier != null)
          layer.Modifiers[pAlias] = _theme;
        else
          layer.Modifiers.Append(_theme);
      }
      else
        _theme.AllowBinRecordCounts = pAllowBinRecordCounts;

      // Forced to CustomRanges before SetObjectData, so the check there that re-enables record
      // counts sees CustomRanges at this point unless the XML load changes the distribution.
      _theme.Distribution = DistributionMethod.CustomRanges;
      _theme.SetObjectData(info, context);
    }

    #region IObjectReference Members

    object IObjectReference.GetRealObject(StreamingContext context)
    {
      return _theme;
    }

    #endregion

    #region ISerializable Members

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
    }

    #endregion
  }
}
