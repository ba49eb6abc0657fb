using System;
using System.Xml;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using TeltaTro.ThematicsWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.AllTypeWrapper;
using AllType = TeltaTro.AllTypeWrapper.AllType;
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.StylesWrapper;
using TeltaTro.UtilityWrapper;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Persistence;

namespace TeltaTro.Mapping.Thematics
{
    /// <summary>
    /// A <c>RangedLabelTheme</c> enables the selective display of the
    /// labels in a <c>LabelSource</c> object. The labels can be shown
    /// in different styles, depending on the value of the label column
    /// specified in the constructor.
    /// </summary>
    [Serializable]
    public sealed class RangedLabelTheme : 
		LabelModifier, IRangedTheme, IModifierTheme, ITheme, IRangedThemeLabelModifierCallback, IThemeLabelModifierCallback, ICloneable, ISerializable
	{
		/// <summary>
		/// This is the C++ object that holds the guts of the theme functionality.
		/// </summary>
		private mRangedThemeLabelModifier _modifier;

		/// <summary>
		/// This is the wrapped symbol.
		/// </summary>
		private mRangedLabelTheme _theme;

		/// <summary>
		/// The table to which this theme is bound.
		/// </summary>
		internal Table	_table;

		/// <summary>
		/// The columns of which this theme is based.
		/// </summary>
		private RangedLabelThemeBins _Bins;

		private AllOthersBin _AllOthersBin; // It is always in the map, but can be made invisible

        /// <summary>
        /// The string expression for the column of which this theme is based.
        /// </summary>
        private string _strExpression;

        /// <summary>
        /// The string expression for the column of the quantile expression, if applicable.
        /// </summary>
        private string _strQuantileExpression;

        private CompositeStyle _style;

		private bool _blockingThemeChangedEvents;

		internal mRangedLabelTheme InternalTheme { get {return _theme;}}

		internal LabelLayer Layer { get { return Parent.Parent;}}

		internal event ThemeChangedEventHandler _themeChangedEvent;
		internal event	ThemeRemovedEventHandler _themeRemovedEvent;


		/// <summary>
		/// Public constructor. Creates a ranged theme on the supplied
		/// table, with the specified column.
		/// </summary>
		/// <param name="table">The table to base the theme on.</param>
		/// <param name="expression">The expression to use when going for the ranged theme.</param>
		/// <param name="alias">A user given name for the theme object.</param>
		/// <param name="binCount">The number of bins to use when calculating the styles.</param>
		/// <param name="method">How the bins are distributed over the data expression.</param>
        public RangedLabelTheme(Table table,
                                string expression,
                                string alias,
                                int binCount,
                                DistributionMethod method)
            : this(table, expression, alias, binCount, method, true)
        {
            
        }

		/// <summary>
		/// Shared by the public constructor and deserialization. When allowBinRecordCounts is
		/// false, no table query runs at the end of each bin.
		/// </summary>
		internal RangedLabelTheme(Table table, 
			string expression, 
			string alias,
			int binCount,
			DistributionMethod method,
			bool allowBinRecordCounts)
			: base((false))
		{

			_bAllowEmptyRanges = true;
			// Rejects any expression that is not numeric or date/time before any native object is
			// created.
			ValidateExpression(table,expression);
			_modifier = new mRangedThemeLabelModifier(this);
			// The default name is "<theme name> By <expression>", using localized resources.
			string sName = Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.RangedLabelTheme.Name") + " " +
				Session.Current.Resources.GetString("TeltaTro.Mapping.By") + " " + expression;
			Construct(sName,alias,_modifier);
			_strExpression = expression;
			_table = table;
			_theme = new mRangedLabelTheme(Session.InternalCurrent.GetInternalApp(),
				_table.InternalTable,
				expression,
				null,
				allowBinRecordCounts, // If this flag is false and is not overridden later, then no table query will be made at the end of each bin which is computationally less expensive.
				(TeltaTro.ThematicsWrapper.mRangedTheme.eDistributionMethod)method,
				binCount);
            
			// A theme with zero ranges cannot be used, so construction fails with
			// ApplicationException and the object is never returned.
			if ( _theme.GetNumRanges() == 0 )
			{
				_theme = null;
				throw new System.ApplicationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.CanNotCreateTheme"));	
			}
			// Bins come from table data, not from user-set bounds.
			_theme.UseTableData(true);
			_Bins = new RangedLabelThemeBins(this);
			// The all-others bin shares the legend with _Bins, so _Bins must be created first.
			_AllOthersBin = new AllOthersBin(this,_Bins._mLegend,_theme);
		}
	
		/// <summary>
		/// Create a quantile based ranged theme theme. The quantile expression
		/// will be used to calculate the quantile and the expression data will
		/// ultimately be placed into the bins.
		/// </summary>
		/// <param name="table">The table to base the theme on.</param>
		/// <param name="primaryExpression">The expression to use when going for the ranged theme.</param>
		/// <param name="quantileExpression">The expression to use when computing the quantile.</param>
		/// <param name="alias">A user given name for the theme object.</param>
		/// <param name="binCount">The number of bins to use when calculating the styles.</param>
		public RangedLabelTheme(Table table, 
			string primaryExpression,
			string quantileExpression,
			string alias,
			int binCount) : this(table,primaryExpression,quantileExpression, alias, binCount, true)
		{
		}

		/// <summary>
		/// The quantile constructor does not set this field itself, so it relies on the initializer
		/// here: empty ranges are allowed by default.
		/// </summary>
		private bool _bAllowEmptyRanges = true;
		//If allowBinRecordCounts is false, then no table query will be made at the end of each bin which is computationally less expensive.
		internal RangedLabelTheme(Table table, 
			string primaryExpression,
			string quantileExpression,
			string alias,
			int binCount, bool allowBinRecordCounts) : base(false) 
		{
			ValidateExpression(table,primaryExpression);
			ValidateExpression(table,quantileExpression);
			_modifier = new mRangedThemeLabelModifier(this);
			string sName = Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.RangedLabelTheme.Name") + " " + Session.Current.Resources.GetString("TeltaTro.Mapping.By") + " " + primaryExpression;
			Construct(sName,alias,_modifier);
			_strExpression = primaryExpression;
			_strQuantileExpression = quantileExpression;
			_table = table;
			// Starts as equal-bin-count only to get initial ranges. The distribution is switched
			// to quantile further down.
			_theme = new mRangedLabelTheme(Session.InternalCurrent.GetInternalApp(),_table.InternalTable,_strExpression, null, allowBinRecordCounts, mRangedTheme.eDistributionMethod.eEQUAL_BIN_COUNT,binCount);
			if ( _theme.GetNumRanges() == 0 )
			{
				_theme = null;
				throw new System.ApplicationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.CanNotCreateTheme"));
			}

            // Quantile expresion must be set BEFORE calling SetDistMethod() and DistributeDataCustom() 
            // BEFORE setting the _Bins and _AllOthersBin to get mLegend recomputed
			_theme.UseTableData(true);
            // Order matters. The quantile expression must be set before the method changes to
            // quantile, and data must be distributed before the bins and legend are built from it.
            _theme.SetQuantileExprString(quantileExpression);
            _theme.SetDistMethod(mRangedTheme.eDistributionMethod.eQUANTILE);
            _theme.DistributeData();

            _Bins = new RangedLabelThemeBins(this);
            _AllOthersBin = new AllOthersBin(this, _Bins._mLegend, _theme);
		}

        /// <summary>
		/// Public constructor. Creates a ranged theme on the supplied
		/// table, with the specified column.
		/// </summary>
		/// <param name="table">The table to base the theme on.</param>
		/// <param name="expression">The expression to use when going for the ranged theme.</param>
		/// <param name="alias">A user given name for the theme object.</param>
		/// <param name="binCount">The number of bins to use when calculating the styles.</param>
		/// <param name="minValue">The lower bound of the theme.</param>
		/// <param name="maxValue">The upper bound of the theme.</param>
        public RangedLabelTheme(Table table,
            string expression,
            string alias,
            double minValue,
            double maxValue,
            int binCount) : base((false))
		{
			ValidateExpression(table,expression);
			_modifier = new mRangedThemeLabelModifier(this);
			string sName = Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.RangedLabelTheme.Name") + " " + Session.Current.Resources.GetString("TeltaTro.Mapping.By") + " " + expression;
			Construct(sName,alias,_modifier);
			_strExpression = expression;
			_table = table;
			AllType	minAllType = new AllType();
			AllType	maxAllType = new AllType();;
			minAllType.ResetAllType(minValue);
			maxAllType.ResetAllType(maxValue);
			
			// Builds bins between the given bounds. If minValue equals maxValue, the constructor
			// may throw when the range count comes out as zero.
			_theme = new mRangedLabelTheme(Session.InternalCurrent.GetInternalApp(),_table.InternalTable,expression,null,minAllType,maxAllType,binCount);
			if ( _theme.GetNumRanges() == 0 )
			{
				_theme = null;
				throw new System.ApplicationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.CanNotCreateTheme"));
			}
			// false means the user min and max drive the bins, the same as UserDefinedMinMax being
			// true.
			_theme.UseTableData(false);
			_Bins = new RangedLabelThemeBins(this);
			_AllOthersBin = new AllOthersBin(this,_Bins._mLegend,_theme);
		}

		/// <summary>
		/// Returns a nice string indicating what this modifier does.
		/// </summary>
		/// <returns>This method returns the value of the following expression "Ranged Theme on Region by col1 + col2"</returns>
		override public string ToString()
		{
			return Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.RangedLabelTheme.Name") + " " + Session.Current.Resources.GetString("TeltaTro.Mapping.On") + " " + _table.TableInfo.Description + " " + Session.Current.Resources.GetString("TeltaTro.Mapping.By") + " " + Expression;
		}


		/// <summary>
		/// Accepts only integer, double, decimal, date, datetime and time expressions. Any other
		/// type, or an expression the table rejects, ends as ArgumentException.
		/// </summary>
		internal void ValidateExpression(Table table,string expr)
		{
			try
			{
				MIDbType dbType = table.VerifyTableExpression(expr);
				switch (dbType)
				{
					case (MIDbType.Int64):
					case (MIDbType.Int):
					case (MIDbType.SmallInt):
					case (MIDbType.Double):
					case (MIDbType.dBaseDecimal):
					case (MIDbType.Date):
					case (MIDbType.DateTime):
					case (MIDbType.Time):
                        break;
                    default:
						throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.NotIRangedThemeExpression", expr));
				}
			}
			catch (MIException)
			{
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.InvalidExpression", expr));
			}

		}


		/// <summary>
		/// Returns the column type of the column this theme is based on.
		/// </summary>
		/// <returns>Enumerated type indicating the type of the label table column.</returns>
		internal MIDbType ExpressionType
			{get {return _table.VerifyTableExpression(_strExpression);}}

        /// <summary>
        /// Returns the column type of the column this theme is based on.
        /// </summary>
        /// <returns>Enumerated type indicating the type of the label table column.</returns>
        internal MIDbType QuantileExpressionType
        { get { return _table.VerifyTableExpression(_strQuantileExpression); } }



		/// <summary>
		/// IClonealbe implementation.
		/// </summary>
        /// <returns>This will return a clone of the object.</returns>
        public object Clone()
		{
			// Probably could have a custom implementation here, but this works.
            XmlDocument	doc = new XmlDocument();
            // Copies by saving to XML and loading it back. The clone is bound to the same table
            // and is not inserted into any source.
            XmlElement xeThemeLayer = new LabelLayerPersistence(doc).SaveRangedLabelTheme(this);
            return new LabelLayerLoader(doc,Session.Current.Catalog).LoadRangedLabelTheme(xeThemeLayer,_table);
		}

        /// <summary>
		/// Ordinary Apply operation.
		/// </summary>
		/// <param name="theme">The theme instance to which this theme is applicable.</param>
		public void Apply(ITheme theme)
		{
            RangedLabelTheme	rt = theme as RangedLabelTheme;
            if (rt == null)
                throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.ApplyInvalidThemeType"));
            // Probably could have a custom implementation here, but this works.
            XmlDocument doc = new XmlDocument();
            XmlElement xeThemeLayer = new LabelLayerPersistence(doc).SaveRangedLabelTheme(rt);
            // Loads the other theme's saved state into this instance, so this theme ends up bound
            // to rt.Table.
            new LabelLayerLoader(doc, Session.Current.Catalog).LoadRangedLabelTheme(xeThemeLayer, rt.Table, this);
		}

        #region Property Accecors/Mutators

        /// <summary>
        /// This method recomputes the bins in the mRangedTheme.
        /// </summary>
        public void Recompute()
        {
            RecomputeBins();
            RecomputeStyles();
        }

        /// <summary>
        /// Recompute the styles. This method should be called
        /// after all theme settings and stop styles have been set.
        /// </summary>
        public void RecomputeStyles()
        {
            // Assumes at least one style and one range. Index iStyleCount-1 picks the last current
            // style before the count is reset to match the bins.
            int iStyleCount = _theme.GetNumStyles();
            int iBinCount = _theme.GetNumRanges();
            mToolSettings StartStyle	= _theme.GetBinStyle(0);
            mToolSettings EndStyle	= _theme.GetBinStyle(iStyleCount-1);				

            // With no model style, one is built from the first bin's style, and _style is synced
            // so that ModelStyle returns the same settings.
            if (!_theme.IsModelStyleSet())
            {
                ISymbol symbol=null;
                if (StartStyle.SymbolType()==mSymbolType.eVector)
                    symbol=StartStyle.VecSymbolStyle();
                else if (StartStyle.SymbolType()==mSymbolType.eFont)
                    symbol=StartStyle.FontSymbolStyle();
                else
                    symbol=StartStyle.EffSymbolStyle();
                mToolSettings ms=new mToolSettings(StartStyle.AreaStyle(),StartStyle.LineStyle(),symbol,StartStyle.TextStyle());
                _theme.SetModelStyle(ms);
                if (_style!=null)
                    _style.SetmToolSettings(ms);
            }

            mFont	StartFont	= StartStyle.TextStyle().Font();
            mFont	EndFont		= EndStyle.TextStyle().Font();

            // After this call there is one style per range. The spread below interpolates from the
            // first font to the last.
            _theme.SetNumStyles(iBinCount);
            switch (SpreadBy)
            {
                // None still stores the endpoints but does not spread them across bins.
                case (SpreadByPart.None):
                    _theme.SetStartColor( StartFont.ForeColor() );
                    _theme.SetEndColor(	EndFont.ForeColor() );
                    _theme.SetStartVal(	StartFont.Size() );
                    _theme.SetEndVal(	EndFont.Size() );
                    break;
                case (SpreadByPart.Color):
                    _theme.SetStartColor( StartFont.ForeColor() );
                    _theme.SetEndColor(	EndFont.ForeColor() );
                    _theme.SpreadColors();
                    break;
                case (SpreadByPart.Size):
                    _theme.SetStartVal(	StartFont.Size() );
                    _theme.SetEndVal(	EndFont.Size() );
                    _theme.SpreadNumbers();
                    break;
            }

			OnThemeChanged();
        }

		/// <summary>
		/// This property gets/sets whether to show a bin with no records.
		/// </summary>
        public bool AllowEmptyRanges
        {
            get
            {
                return _bAllowEmptyRanges;
            }
            set
            {
                _bAllowEmptyRanges = value;
                OnThemeChanged();
            }
        }

		/// <summary>
		/// Exposes control over spreading method of colors.
		/// </summary>
        public ColorSpreadMethod ColorSpreadBy
		{
			get { return (TeltaTro.Mapping.Thematics.ColorSpreadMethod)_theme.GetColorSpreadMethod(); }
			set { _theme.SetColorSpreadMethod((TeltaTro.ThematicsWrapper.mRangedTheme.eColorSpreadMethod)value); OnThemeChanged();}
		}

		/// <summary>
		/// Exposes control over spreading method of font sizes.
		/// </summary>
        public SizeSpreadMethod SizeSpreadBy
		{
			get { return (TeltaTro.Mapping.Thematics.SizeSpreadMethod)_theme.GetSizeSpreadMethod(); }
			set { _theme.SetSizeSpreadMethod((TeltaTro.ThematicsWrapper.mRangedTheme.eSizeSpreadMethod)value); OnThemeChanged();}
		}
		
		/// <summary>
		/// This property contains the selected distribution method
		/// that is to be used to determine the bins used in this
		/// theme.
		/// </summary>
        public DistributionMethod Distribution
		{
			get { return (TeltaTro.Mapping.Thematics.DistributionMethod)_theme.GetDistMethod(); }
			// Unlike most setters, this one raises no change event. Call RecomputeBins to apply
			// the new method.
			set { _theme.SetDistMethod((TeltaTro.ThematicsWrapper.mRangedTheme.eDistributionMethod)value); }
		}

		/// <summary>
		/// This property turns inflection on or off.
		/// </summary>
		public bool Inflected
		{
			get { return _theme.InflectionOn(); }
			set { _theme.InflectionOn(value); OnThemeChanged();}
		}

		/// <summary>
		/// This property contains the color which the ranged
		/// theme uses to midpoint the bins in a theme.
		/// </summary>
		public Color InflectionColor
		{
			get { return _theme.GetInflectionColor(); }
			set { _theme.SetInflectionColor(value); OnThemeChanged();}
		}

		/// <summary>
		/// Specifies the index at which to inflect.
		/// </summary>
		public int InflectionIndex
		{
			get { return _theme.GetInflectAtIndex(); }
			set { _theme.SetInflectAtIndex(value); OnThemeChanged();}
		}

		/// <summary>
		/// Gets whether rounding is turned on or off while partitioning the theme...
		/// </summary>
		public bool Rounding 
		{
			// Rounding counts as on whenever RoundBy is nonzero, using a low-precision comparison.
			get {return mDouble.Compare(RoundBy, 0, mDouble.Precision.eLOW)== 0 ? false : true;}
		}
		/// <summary>
		/// returns the exponent to round to i.e. returns a power of 10 represented as an integer.
		/// </summary>
		public double RoundBy
		{
			// Returns 10 to the power of the stored exponent, for example exponent 2 gives 100, or
			// 0 when rounding is off.
			get 
			{
				double dValue = 0;
				int exponent = 0;
				if	( _theme.RoundingOn() )
				{
					exponent = _theme.GetRoundingExponent();
					//recreate the actual value from the exponent...
					dValue = System.Math.Pow(10, exponent);
				}
				return dValue;
			}
			set
			{
				// A value of zero turns rounding off. Values between powers of ten are cut toward
				// zero: 250 gives exponent 2, so 100, and 0.05 gives exponent -1, so 0.1. For a
				// zero value, Log10 gives negative infinity, and its cast to int is stored while
				// rounding is off.
				if (value == 0)
					_theme.RoundingOn(false);
				else
					_theme.RoundingOn(true);
				//compute the log base 10, and truncate off the decimal...
				_theme.SetRoundingExponent((int)System.Math.Log10(value));
			}
		}


		/// <summary>
		/// This function sets whether to render this theme 
		/// based on color or font-size variation.
		/// </summary>
		public SpreadByPart SpreadBy
		{
			get { return (TeltaTro.Mapping.Thematics.SpreadByPart)_theme.GetSpreadByAttribute();}
			set { _theme.SetSpreadByAttribute((TeltaTro.ThematicsWrapper.mRangedTheme.eSpreadByAttribute)value); OnThemeChanged();}
		}

        /// <summary>
		/// Returns the string expression for the quantile, if applicable.
		/// </summary>
        public string QuantileExpression
        {
            get
            {
                return _strQuantileExpression;
            }
            set
            {
                // The quantile expression is not validated here. It takes effect the next time
                // data is distributed.
                _theme.SetQuantileExprString(value);
                _strQuantileExpression = value;
                OnThemeChanged();
            }

		}

		bool IThemeLabelModifierCallback.Enabled
		{
			get { return Visible; }
		}

        mRangedLabelTheme IRangedThemeLabelModifierCallback.Theme
        {
            get { return _theme; }
        }

        internal override void OnInsert(LabelSource parent,int index)
		{
			// A theme can only be inserted into a source built on the same table it was built on.
			if (parent.Table != _table)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("LabelTheme.BadTable"));
			base.OnInsert(parent, index);
		}

		#endregion

        #region From IThemeLabelModifier

        /// <summary>
        /// This function lets you set the expression that null in the table goes to. The user must
        /// also set the HasNumericNull flag in order to enable its use.
        /// </summary>
        public double NumericNull
        {
            get
            {
                // Valid only for numeric expressions. Date and time expressions throw here.
                if (!_theme.ExpressionIsNumeric())
                    throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.NumericNull"));
                else
                    return _theme.GetNumericNullValue();
            }
            set
            {
                if (!_theme.ExpressionIsNumeric())
                    throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.NumericNull"));
                else
                {
                    _theme.SetNumericNullValue(value);
                    OnThemeChanged();
                }
            }
        }

        /// <summary>
        /// This property lets you turn on/off the NumericNull function.
        /// </summary>
        public bool HasNumericNull
        {

            get
            {
                return _theme.GetHasNumericNullValue();
            }
            set
            {
                if (!_theme.ExpressionIsNumeric())
                    throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.HasNumericNull"))
                        ;
                else
                {
                    _theme.SetHasNumericNullValue(value);
                    OnThemeChanged();
                }
            }
        }

        /// <summary>
        /// Returns the table that this drawing object uses for its coordinates
        /// </summary>
        public Table Table
        {
            get
            {
                return _table;
            }
        }

		/// <summary>
		/// This function forces the theme to stop triggering changed events.
		/// Used it if you are going to do a lot of theme manipulation in sequence
		/// and don't want to slow things down. When you are done, just set the 
		/// property back to false.
		/// </summary>
        public bool SuppressThemeChangedEvents
		{
			get	{return _blockingThemeChangedEvents;}
			set
			{
				_blockingThemeChangedEvents = value;
				// Turning suppression off raises one change event, covering every change made
				// while it was on.
				if	(!_blockingThemeChangedEvents)
					OnThemeChanged();
			}
		}
		/// <summary>
		/// Permits the user to hook up an event handler to get a callback when the theme has
		/// changed in some way.
		/// </summary>
        public event ThemeChangedEventHandler ThemeChanged
		{
			add		{ _themeChangedEvent	+= value; 	}
			remove	{ _themeChangedEvent	-= value; 	}
		}

		/// <summary>
		/// Permits the user to hook up an event handler to get a callback when the theme has
		/// been removed.
		/// </summary>
        public event ThemeRemovedEventHandler Removed
		{
			add		{ _themeRemovedEvent += value; }
			remove	{ _themeRemovedEvent -= value; }
		}

        #endregion

        #region From IRangedTheme

		/// <summary>
		/// This property grants access to the individual bins in a ranged
		/// theme.
		/// </summary>
        public IModifierThemeBins Bins
		{
			get { return _Bins; }
		}


		/// <summary>
		/// This property gets/sets whether record counts
		/// are recorded in the bins.
		/// </summary>
		internal bool AllowBinRecordCounts
		{
			get { return _theme.GetAllowBinRecordCounts(); }
			set { _theme.SetAllowBinRecordCounts(value); }
		}

		/// <summary>
		/// This property sets/gets the expression the ranged theme uses.
		/// </summary>
		public string Expression
		{
			get {return _strExpression;}
			set
			{
				ValidateExpression(_table,value);
				// The stored expression and the event change only when the native theme accepts
				// the new expression.
				if (_theme.SetExpression(value))
				{
					_strExpression = value;
					OnThemeChanged();
				}
			}
		}

		/// <summary>
		/// This property gets/sets the attribute of the symbol, line or font style
		/// that is affected by the theme.
		/// </summary>
        public StylePart ApplyStylePart
        {
            get { return (TeltaTro.Mapping.Thematics.StylePart)_theme.GetApplyAttribute(); }
            set { _theme.SetApplyAttribute((TeltaTro.ThematicsWrapper.eApplyAttribute)value); OnThemeChanged(); }
        }

		/// <summary>
		/// The model style of the theme.
		/// </summary>
        public CompositeStyle ModelStyle 
        {
            get
            {			
                if (_style == null)
                {
                    // Created lazily from the native model style. After that, edits made through
                    // the returned object are synced back through OnStyleChanged.
                    _style = new CompositeStyle(_theme.GetModelStyle());
                    _style.Changed += new EventHandler(OnStyleChanged);
                }
                return _style;
            }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException();
                // Unhooks from the old style, so that the old style's later changes no longer
                // affect this theme.
                if (_style != null)
                    _style.Changed -= new EventHandler(OnStyleChanged);
                _style = value;
                _style.Changed +=new EventHandler(OnStyleChanged);
                SyncStyle();
                OnThemeChanged();
            }
        }

		/// <summary>
		/// returns the 'all others' bin (which may or may NOT be visible)
		/// </summary>
        public AllOthersBin AllOthersBin
        {
			get {return _AllOthersBin;}
        }


		/// <summary>
		/// This function recomputes the bins on demand...
		/// </summary>
        public void RecomputeBins()
        {
            // With empty ranges disallowed and bins taken from table data, the range count goes
            // down by one and the data is redistributed while any range is empty. At least one
            // range is always left. EqualBinCount is exempt.
            _theme.DistributeData();
            if((Distribution != DistributionMethod.EqualCountPerRange) && (!_bAllowEmptyRanges) && (_theme.UseTableData()))
            {
                while(_theme.EmptyRangeExists() && (_theme.GetNumRanges() > 1))
                {//found empty range, remove the ranges
                    int iBeforeNumRanges = _theme.GetNumRanges();
                    _theme.SetNumRanges(iBeforeNumRanges - 1);
                    _theme.SetNumStyles(iBeforeNumRanges - 1);
                    RecomputeStyles();
                    _theme.DistributeData();
                }
            }
            this.InvisibleLegend.Recalc(false); // doen't hurt to call it again... (and allows to go from custom to quantile legend or vice versa)
            //Verify that the data and styles are consistent if not then recompute the style...
            int numBinStyles = _theme.GetNumStyles();
            int numBins = _theme.GetNumRanges();
            // Styles are rebuilt when the number of styles drifts from the number of ranges.
            if( numBinStyles != numBins)
                RecomputeStyles();
            OnThemeChanged();
    	}
		#endregion

		#region Internal Events
		/// <summary>
		/// Does nothing while suppressed. Otherwise it raises the base Changed event first, then
		/// ThemeChanged.
		/// </summary>
		internal void OnThemeChanged()
		{
			// Suppress?
			if	(_blockingThemeChangedEvents)
				return;
			// Trigger the inherited change event.
			OnChanged();

			// Now do the delegate-derived stuff.
			if	(_themeChangedEvent != null)
				_themeChangedEvent(this, new System.EventArgs());
		}
		private void OnStyleChanged(object sender, System.EventArgs e)
		{
			SyncStyle();
			OnThemeChanged();
		}

        private void SyncStyle()
        {
            if (_style != null)
            {
                mToolSettings ms = new mToolSettings();
                _style.GetmToolSettings(ms);
                _theme.SetModelStyle(ms);
            }
        }

        /// <summary>
        /// Raises Removed before the base class releases its resources.
        /// </summary>
        internal override void  ReleaseResources(int index)
        {
            OnRemoved();
            base.ReleaseResources(index);
        }

        internal void OnRemoved()
		{
			if (_themeRemovedEvent != null)
				_themeRemovedEvent(this, new System.EventArgs());
		}

        internal mInvisibleThemeLegend InvisibleLegend
        {
            get { return (Bins as RangedLabelThemeBins)._mLegend; }
        }
		#endregion // End internal events

		#region Numeric limits
        public double NumericMin
        {
            get
            {
                // Reads the bound through AllType. A date bound comes back as whatever double the
                // conversion gives.
                AllType   minAT = new AllType();
                double    value = 0;
                _theme.GetDataMin(minAT);
                minAT.AllTypeToDouble(ref value);
                return value;
            }
            set
            {
                AllType   minAT = new AllType();
                minAT.ResetAllType(value);
                _theme.SetDataMin(minAT);
                OnThemeChanged();
            }
        }

        public double NumericMax
        {
            get
            {
                AllType   maxAT = new AllType();
                double    value = 0;
                _theme.GetDataMax(maxAT);
                maxAT.AllTypeToDouble(ref value);
                return value;
            }
            set
            {
                AllType   maxAT = new AllType();
                maxAT.ResetAllType(value);
                _theme.SetDataMax(maxAT);
                OnThemeChanged();
            }
        }

		/// <summary>
		/// This property gets/sets whether to store data
		/// from the table, or from the UserMin and UserMax properties.
		/// if	false, then the user can set the Min and Max values he wants...
		/// </summary>
        public bool UserDefinedMinMax
		{
			// True means bins come from the user-set NumericMin and NumericMax instead of from the
			// table.
			get { return ! (_theme.UseTableData());}
			set
			{
				// User bounds are allowed only with EqualBinCount or EqualRangeSize. Other methods
				// throw InvalidOperationException.
				if	(value && (Distribution != DistributionMethod.EqualCountPerRange)
					&& (Distribution != DistributionMethod.EqualRangeSize) )
					throw new System.InvalidOperationException();
				_theme.UseTableData(!value);
				OnThemeChanged();
			}
		}
		#endregion // NumericLimits

    #region ISerializable Members

    /// <summary>
    /// Writes a RangedLabelThemeDeserializer in place of this type. The saved data carries the
    /// table alias, the bin count with one record count per bin, the all-others count, the
    /// expression, and the full theme XML. For example, three bins write "Bin0RecordCount" through
    /// "Bin2RecordCount".
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        XmlDocument doc = new XmlDocument();
        // The XML is built before base.GetObjectData runs, so the saved state reflects the theme
        // as it is at this moment.
        XmlElement xeThemeLayer = new LabelLayerPersistence(doc, true).SaveRangedLabelTheme(this);

        base.GetObjectData(info, context);
        info.AddValue("_table", _table.Alias);
        
        //as we can load bin counts into ranged styles... we need to store the bin counts.
        info.AddValue("BinCount", this._Bins.Count);
        for (int i = 0; i < Bins.Count; i++)
        {
            string binRecordCount = "Bin" + i.ToString() + "RecordCount";
            info.AddValue(binRecordCount, Bins[i].RecordCount);
        }
        info.AddValue("AllOthersBinCount", this.AllOthersBin.RecordCount);

        info.AddValue("_strExpression", this._strExpression);
        info.AddValue("Xml", xeThemeLayer.OuterXml);

		// Deserialization must go through RangedLabelThemeDeserializer, because it has to find or
		// build the live theme before SetObjectData can apply the XML.
		info.SetType(typeof(RangedLabelThemeDeserializer));
    }

    [Serializable]
    internal sealed class RangedLabelThemeDeserializer : IObjectReference, ISerializable
    {
        private RangedLabelTheme _modifier;

        /// <summary>
        /// Runs in place of a RangedLabelTheme constructor during deserialization. It either reuses
        /// the theme already held under the saved alias in the saved map, layer and source, or
        /// builds a new theme on the named table. The "HasParent", "Map", "Layer", "Source",
        /// "_alias" and "_name" entries are read here, so the data must contain them.
        /// </summary>
        private RangedLabelThemeDeserializer(SerializationInfo info, StreamingContext context)
        {
            bool hasParent = info.GetBoolean("HasParent");
            string mapName = info.GetString("Map");
            string layerAlias = info.GetString("Layer");
            string sourceName = info.GetString("Source");
            string modifierAlias = info.GetString("_alias");
            string name = info.GetString("_name");

            // Stays false, so a theme built or reused here starts without bin record counts.
            // SetObjectData then refills the counts from the saved values.
            bool allowBinRecordCount = false;

            LabelLayer layer = null;
            Map map = null;
            LabelSource source = null;

            string tableAlias = info.GetString("_table");
            Table table = Session.Current.Catalog.GetTable(tableAlias);
            // A saved theme is tied to its table by alias alone, so deserialization fails if the
            // catalog has no table under that alias.
            if (table == null)
                throw new SerializationException(Session.Current.Resources.GetString(
                    "TeltaTro.Serialization.RangedLabelThemeTableNotFound", modifierAlias, tableAlias));

            if (hasParent)
            {
                map = Session.Current.MapFactory[mapName];
                if (map == null)
                    throw new SerializationException(Session.Current.Resources.GetString(
                        "TeltaTro.Serialization.RangedLabelThemeMapNotFound", modifierAlias, mapName));

                layer = map.Layers[layerAlias] as LabelLayer;
                if (layer == null)
                    throw new SerializationException(Session.Current.Resources.GetString(
                        "TeltaTro.Serialization.RangedLabelThemeLayerNotFound", modifierAlias, layerAlias));

                source = layer.Sources[sourceName];
                if (source == null)
                    throw new SerializationException(Session.Current.Resources.GetString(
                        "TeltaTro.Serialization.RangedLabelThemeSourceNotFound", "(collection)", sourceName));

                // A modifier of another type under the same alias is removed, and a new theme is
                // created below to take its place.
                LabelModifier mod = source.Modifiers[modifierAlias];
                if (mod != null)
                    if (mod.GetType() != typeof(RangedLabelTheme))
                    {
                        source.Modifiers.Remove(mod);
                        _modifier = null;
                    }
                    else
                        _modifier = (RangedLabelTheme)mod;
            }
            // Reached when there is no parent, no matching modifier, or a modifier of the wrong
            // type. The saved bin count and expression build a CustomRanges theme, whose bins the
            // XML in SetObjectData then overwrites.
            if (_modifier == null)
            {
                string strExpression = info.GetString("_strExpression");
                int bCount = info.GetInt32("BinCount");
                
                // Throws ArgumentException if the saved expression no longer resolves to a numeric
                // or date type on the table, and ApplicationException if no ranges can be
                // computed.
                _modifier = new RangedLabelTheme(table, strExpression, modifierAlias, bCount, DistributionMethod.CustomRanges, allowBinRecordCount);

                if (source != null)
                    source.Modifiers.Append(_modifier);
            }
            else
            {
                // The reused theme is pointed at the table resolved from the saved alias before
                // the XML is applied to it.
                _modifier._table = table;
                _modifier.AllowBinRecordCounts = allowBinRecordCount;
            }
            _modifier.SetObjectData(info, context);
        }

        /// <summary>
        /// The formatter replaces this helper object with the theme it returns, so callers receive
        /// a RangedLabelTheme.
        /// </summary>
        object IObjectReference.GetRealObject(StreamingContext context)
        {
            return _modifier;
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }

    /// <summary>
    /// Loads the saved XML into this theme, then puts back the saved record counts. It expects one
    /// "BinNRecordCount" entry for every bin the XML produces; if there are fewer, GetInt32 throws.
    /// </summary>
    public override void SetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.SetObjectData(info, context);
        string strXml = "";
        XmlDocument doc = new XmlDocument();
        strXml = info.GetString("Xml");
        XmlTextReader reader = new XmlTextReader(new StringReader(strXml));
        // DTDs are rejected so that the saved XML cannot pull in external definitions while it is
        // being parsed.
        reader.DtdProcessing = DtdProcessing.Prohibit;
        XmlNode xeMod = doc.ReadNode(reader);
        LabelLayerLoader loader = new LabelLayerLoader(doc,Session.Current.Catalog);
        loader.LoadRangedLabelTheme(xeMod, this.Table, this);

        // Copy over the previous bin record counts, essentially over writting LoadRangedLabelTheme()
        bool bInitialSuppression = SuppressThemeChangedEvents;
        // Events stay blocked while the record counts are written back. Setting the property back
        // to false at the end raises a single change event, unless the caller was already
        // suppressing events.
        SuppressThemeChangedEvents = true;
        // The counts are restored only when the theme is not collecting them from the table
        // itself. The deserializer sets that flag to false before this method runs.
        if (!this.AllowBinRecordCounts)
        {
            for (int i = 0; i < Bins.Count; i++)
            {
                string binRecordCount = "Bin" + i.ToString() + "RecordCount";
                Bins[i].RecordCount = info.GetInt32(binRecordCount);
            }
        }
        this.AllOthersBin.RecordCount = info.GetInt32("AllOthersBinCount");
        // Turned on only after restoring, so that later recomputes query the table again.
        AllowBinRecordCounts = true;
        SuppressThemeChangedEvents  = bInitialSuppression;
    }


    #endregion
}
}
