using TeltaTro.ThematicsWrapper;
using System;
using TeltaTro.Styles;
using TeltaTro.StylesWrapper;
using TeltaTro.Data;
using System.Xml;
using TeltaTro.Persistence;
using TeltaTro.Engine;
using System.IO;
using System.Runtime.Serialization;

namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Provides the functionality to create and modify an Individual Value theme. An Individual Value theme assigns styles to 
	/// distinct values or generally discrete values in one or more columns in a <see cref="TeltaTro.Mapping.FeatureLayer"/>. 
	/// This column could be thought of as the control column that determines the style of the feature based on its value.
	/// </summary>
	/// <remarks>
	/// <para>Individual Value theme are useful for simple themes where it is relatively easy to match a one to one 
	/// correspondence between a value and a <see cref="TeltaTro.Styles.Style"/></para>.
	/// <para>There is only one expression applied to an individual value theme</para>
	/// <para>An underlying expression to an individual value theme must be deterministic</para>
	/// <para>There is only one value associated with each <see cref="IndividualValueThemeBin"/> so there is no restriction 
	/// on the expression type</para>
	/// <para>If the type of the expression is a floating value with decimal places, it is recommended that the expression be
	/// unchanged from the value retrieved from the underlying tab file (e.g. do not use round, etc).  This is due to roundoff
	/// issues that have the potential to occur with floating point values</para>
	/// <para>IndividualValueThemeBins can also be thought of as a categories when using using a 
	/// <see cref="TeltaTro.Mapping.FeatureLayer"/> to generate a 
	/// <see cref="TeltaTro.Mapping.Legend">Legend</see></para>
	/// <para>Individual Value themes allow you to vary one of three possible attributes of a <see cref="TeltaTro.Styles.Style"/></para>
	/// <list type="bullet">
	/// <item>Color</item>
	/// <item>Size</item>
	/// <item>All</item>
	/// </list>
	/// <para>All allows you to vary all of the attributes of a style class.</para>
	/// <para>Clone can be used to copy a theme from one layer to another.</para>
	/// </remarks>
	[Serializable()]
	public sealed class IndividualValueTheme : FeatureStyleModifier, IModifierTheme, ITheme, ICloneable, ISerializable
	{
	    private mIndValueTheme _mIndValueTheme;
		private IndividualValueThemeBins _Bins;
		private AllOthersBin _AllOthersBin;
        private string _strExpression;
        private string _alias;
        internal FeatureLayer _lyr;
        // Style
        private TeltaTro.Styles.CompositeStyle _style;
        private bool _blockingThemeChangedEvents;

        /// <summary>
        /// Fired when the theme is changed.
        /// </summary>
        public event ThemeChangedEventHandler ThemeChanged
        {
            add { _themeChangedEvent += value; }
            remove { _themeChangedEvent -= value; }
        }

        internal event ThemeChangedEventHandler _themeChangedEvent;
        internal event ThemeRemovedEventHandler _themeRemovedEvent;

        /// <summary>
        /// Constructs a new IndividualValueTheme from the supplied expression for the specified <see cref="TeltaTro.Mapping.FeatureLayer"/>. 
        /// </summary>
        /// <param name="layer">The <see cref="TeltaTro.Mapping.FeatureLayer"/> to create the theme for</param>
        /// <param name="expression">The expression to create the theme for</param>
        /// <param name="alias">The alias for the new modifier</param>
        /// <exception cref="System.ApplicationException">If M# Library was unable to create the thematic</exception>
        /// <exception cref="System.ArgumentException">If the expression is not a direct column reference, and therefore would not make sense
        /// as a thematic expression. In particular, any expression type which includes an Integer or decimal such as "Col1 + 2" is invalid.</exception>
        /// <remarks>
        /// <para>Since this constructor is used to create themes from user input, it will spend extra work in looking up
        /// how many records there are for each of the theme's bins.  If you have a layer which, for instance
        /// has 10,000 records and is thematic based on unique geocoded id, this will cause the time to create the
        /// theme to go way way up.
        /// </para></remarks>
        ///
        public IndividualValueTheme(FeatureLayer layer, string expression, string alias)
            : this(layer, expression, alias, 0, true)
        {
        }

        /// <summary>
        /// Constructs a new IndividualValueTheme from the supplied expression for the specified <see cref="TeltaTro.Mapping.FeatureLayer"/>. 
        /// </summary>
        /// <param name="layer">The <see cref="TeltaTro.Mapping.FeatureLayer"/> to create the theme for</param>
        /// <param name="expression">The expression to create the theme for</param>
        /// <param name="alias">The alias for the new modifier</param>
        /// <param name="categoryCount">Number of thematic categories to make.</param>
        /// <exception cref="System.ApplicationException">If M# Library was unable to create the thematic</exception>
        /// <exception cref="System.ArgumentException">If the expression is not a direct column reference, and therefore would not make sense
        /// as a thematic expression. In particular, any expression type which includes an Integer or decimal such as "Col1 + 2" is invalid.</exception>
        /// <remarks>
        /// <para>Record counts per category are computed only if you pass in zero as a category count; otherwise the RecordCount
        /// property of each bin will be zero.</para></remarks>
        public IndividualValueTheme(FeatureLayer layer, string expression, string alias, int categoryCount)
            : this(layer, expression, alias, categoryCount, categoryCount == 0)
        {
        }

        internal bool _bUpdateInternalLegend = true;

        /// <summary>
        /// allowCategoryRecordCounts is true for the public constructors only when categoryCount is
        /// 0; the deserializer passes false.
        /// </summary>
        internal IndividualValueTheme(FeatureLayer layer, string expression, string alias, int categoryCount, bool allowCategoryRecordCounts)
            : base(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.IndValueTheme.Name") + " " +
                   Session.Current.Resources.GetString("TeltaTro.Mapping.With") + " " + expression, alias)
        {
            // Validated before any field is set, so a bad expression throws ArgumentException and
            // leaves no engine theme created.
            ValidateExpression(layer.Table, expression);

            _lyr = layer;
            _alias = alias;
            _strExpression = expression;
            _mIndValueTheme = new mIndValueTheme(Engine.Session.InternalCurrent.GetInternalApp(), _lyr.Table.InternalTable, expression, allowCategoryRecordCounts, categoryCount);
            // Zero categories means the engine could not build a usable theme; the reference is
            // dropped before throwing.
            if (_mIndValueTheme.GetNumCategories() == 0)
            {
                _mIndValueTheme = null;
                throw new ApplicationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.CanNotCreateTheme"));
            }

            // Bins must exist before AllOthersBin, which takes the legend owned by the bin
            // collection.
            _Bins = new IndividualValueThemeBins(this);
            _AllOthersBin = new AllOthersBin(this, _Bins._mLegend, _mIndValueTheme);
        }

        /// <summary>
        /// Returns a string describing the Individual Value theme.
        /// </summary>
        /// <returns>A string describing the Thematic Modifier</returns>
        public override string ToString()
        {
            return Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.IndValueTheme.Name") + " " +
			       Session.Current.Resources.GetString("TeltaTro.Mapping.On") + " " +
                   _lyr.Table.TableInfo.Description + " " +
                  Session.Current.Resources.GetString("TeltaTro.Mapping.By") + " " + Expression;
        }

        /// <summary>
        /// Copy the IndividualValueTheme for use on another layer
        /// </summary>
        /// <remarks>Makes a deep copy of the Individual Value Theme.
        /// Note that you can only clone a theme for a layer backed by the same table and with the same Alias name.
        /// <para>
        /// It uses the Session's specifed catalog for loading the Thematic expressions for thematic theme.
        /// This method Creates new instance of thematic theme every time and loads the expressions in to catalog.
        /// </para>
        /// </remarks>
        /// <returns>A copy of the theme</returns>
        public object Clone()
        {
            // Copied through the XML persistence round trip, the same path used to save themes, so
            // the clone and the original share no engine state.
            XmlDocument doc = new XmlDocument();
            XmlElement elem = new ThemesPersistence(doc).SaveIndividualValueTheme(this, _alias);
            return new ThemesLoader(doc, Session.Current.Catalog).LoadIndividualValueTheme(elem, _lyr, null, true);
        }

        /// <summary>
        /// applying the IndividualValueTheme to another IndividualValueTheme
        /// </summary>
        /// <remarks>The method applies one IndividualValue Theme to other.
        /// Note that you can only apply a theme backed by the same table and with the same Alias name.
        /// </remarks>
        /// <exception cref="System.ApplicationException">If M# Library was unable to create the thematic</exception>
        /// <exception cref="System.ArgumentException">If the expression is not a direct column reference, and therefore would not make sense
        /// as a thematic expression. In particular, any expression type which includes an Integer or decimal such as "Col1 + 2" is invalid.</exception>
        /// <exception cref="System.InvalidOperationException">If the theme is not a Individual Value theme.</exception>
        public void Apply(ITheme theme)
        {
            IndividualValueTheme indValTheme = theme as IndividualValueTheme;
            if (indValTheme == null)
                throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.ApplyInvalidThemeType"));            
            XmlDocument doc = new XmlDocument();
            XmlElement elem = new ThemesPersistence(doc).SaveIndividualValueTheme(indValTheme, indValTheme.Alias);
            // Loads the other theme's saved XML into this instance; both sides go through the same
            // save format used by Clone.
            new ThemesLoader(doc, Session.Current.Catalog).LoadIndividualValueTheme(elem, indValTheme.Layer, this, true);
        }

        internal mIndValueTheme InternalTheme
        {
            get
            {
                return _mIndValueTheme;
            }
        }

        internal FeatureLayer Layer
        {
            get { return _lyr; }
        }

        /// <summary>
        /// Applies the Individual Value theme to the layer
        /// </summary>
        /// <param name="styles">The styles that exists on the object being drawn</param>
        /// <param name="values">An array of data that matches the theme expression</param>
        /// <returns>True if a style was applied as a result of the theme, otherwise false</returns>
        protected override bool Modify(FeatureStyleStack styles, object[] values)
        {
            // Always reports that a style was applied; the engine modifier created in SetLayer
            // holds the styling itself.
            return true;
        }

        internal override void SetLayer(FeatureLayer layer)
        {
            // The layer argument is not used; the modifier is built from this theme's engine
            // object and name.
            _mGeoModifier = new TeltaTro.GeoObjectDocWrapper.mThematicGeoModifier(this, _mIndValueTheme, Name);
        }

        internal void ValidateExpression(Table table, string expr)
        {
            try
            {
                // An expression the table cannot parse throws MIException, which is turned into
                // ArgumentException below.
                MIDbType columnType = table.VerifyTableExpression(expr);
                switch (columnType)
                {
                    case MIDbType.Int64:
                    case MIDbType.Int:
                    case MIDbType.SmallInt:
                    case MIDbType.Double:
                    case MIDbType.dBaseDecimal:
                    case MIDbType.Date:
                    case MIDbType.DateTime:
                    case MIDbType.Time:
                    case MIDbType.String:
                    case MIDbType.Boolean:
                        return;

                    // Any column type not in the list above is rejected for this theme.
                    default:
                        throw new ArgumentException(Session.Current.Resources.GetString(
                            "TeltaTro.Mapping.Thematics.NotIndividualValueThemeExpression", expr));
                }
            }
            catch (MIException)
            {
                throw new ArgumentException(Session.Current.Resources.GetString(
                    "TeltaTro.Mapping.Thematics.InvalidExpression", expr));
            }
        }

	    internal MIDbType ExpressionType
	    {
	        // Re-verified against the table on every read, so it follows the current expression
	        // and can throw if the table changes.
	        get { return _lyr.Table.VerifyTableExpression(_strExpression); }
	    }

        /// <summary>
        /// Sets the NumericNull value for a thematic on a numeric column
        /// </summary>
        /// <remarks>
        /// <para>
        /// The numeric null can be useful if you wish to categorize instances in a thematic where the value is unknown.  This
        /// currently applies only to numeric columns, such as expressions defined as byte, int, int64, dbldecimal, double or single.
        /// </para>
        /// </remarks>
        public double NumericNull
        {
            get
            {
                // Numeric null applies only to numeric expressions; it throws for other types,
                // both when reading and when writing.
                if (!_mIndValueTheme.ExpressionIsNumeric())
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.NumericNull"));
                return _mIndValueTheme.GetNumericNullValue();
            }
            set
            {
                if (!_mIndValueTheme.ExpressionIsNumeric())
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.NumericNull"));
                _mIndValueTheme.SetNumericNullValue(value);
                OnThemeChanged();
            }
        }

        /// <summary>
        /// Determines whether the individual thematic theme uses a numeric null value
        /// </summary>
        public bool HasNumericNull
        {
            get { return _mIndValueTheme.GetHasNumericNullValue(); }
            set
            {
                if (!_mIndValueTheme.ExpressionIsNumeric())
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.HasNumericNull"));
                _mIndValueTheme.SetHasNumericNullValue(value);
                OnThemeChanged();
            }
        }

        /// <summary>
        /// Determines whether the theme allows empty strings as thematic values
        /// </summary>
        public bool AllowEmptyString
        {
            get { return _mIndValueTheme.GetAllowEmptyString(); }
            set
            {
                if (!_mIndValueTheme.ExpressionIsString())
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.AllowEmptyString"));
                _mIndValueTheme.SetAllowEmptyString(value);
                OnThemeChanged();
            }
        }

        /// <summary>
        /// Returns the table associated with the individual value theme
        /// </summary>
        public TeltaTro.Data.Table Table
        {
            get { return _lyr.Table; }
        }

	    /// <summary>
	    /// Suppresses the theme changed events; turning suppression off raises a theme changed event
	    /// </summary>
	    public bool SuppressThemeChangedEvents
	    {
	        get { return _blockingThemeChangedEvents; }
	        set
	        {
                _blockingThemeChangedEvents = value;
                // Only turning suppression off raises an event, so a batch of changes ends in a
                // single notification.
                if (!_blockingThemeChangedEvents)
                    OnThemeChanged();
	        }
	    }


        ///<summary>Fired when the theme is removed</summary>
        ///<remarks>
        /// <para>Fired when the theme is removed either by direct user action or by the Layer the Theme was applied to being removed from the Map</para>
        /// </remarks>
        public event ThemeRemovedEventHandler Removed
        {
            add { _themeRemovedEvent += value; }
            remove { _themeRemovedEvent -= value; }
        }

        /// <summary>
        /// Returns the collection of individual value theme bins
        /// </summary>
        /// <see cref="TeltaTro.Mapping.Thematics.IndividualValueThemeBin"/>
		public IModifierThemeBins Bins
		{
			get { return _Bins; }
		}

        internal bool AllowBinRecordCounts
        {
            get { return _mIndValueTheme.GetAllowBinRecordCounts(); }
            set { _mIndValueTheme.SetAllowBinRecordCounts( value ); }
        }


        /// <summary>
        /// The expression which identifies the individual value theme
        /// </summary>
        /// <remarks>
        /// <para>
        /// Represents a thematic expression in a table. It can be of the form ColumnName, Expression in a regular tab file or
        ///  AliasName.ColumnName or AliasName.Expression in a join tab file.
        /// </para>
        /// </remarks>
        public string Expression
        {
            get { return _strExpression; }
            set
            {
                ValidateExpression(_lyr.Table, value);
                // The stored expression changes only if the engine accepts it; if SetExpression
                // returns false, the old expression stays and no event is raised.
                if (_mIndValueTheme.SetExpression(value))
                {
                    _strExpression = value;
                    OnThemeChanged();
                }
            }
        }

        /// <summary>
        /// Defines which style attributes will be applied
        /// </summary>
        /// <exception cref="System.ArgumentException">If the expression type is not vaild for an Individual value theme</exception>
        /// <see cref="TeltaTro.Mapping.Thematics.StylePart"/>
        /// <remarks> <p>Using the style part you can determine the features of a <see cref="TeltaTro.Styles.Style">Style</see> you
        /// with apply to each instance in an individual value theme based on the value.  You can change the style for an individual 
        /// value theme by changing the <see cref="TeltaTro.Mapping.Thematics.IndividualValueTheme.ModelStyle">Model Style</see>.  
        /// You can apply the Individual Value theme with a <see cref="TeltaTro.Mapping.Thematics.RangedGraduatedTheme">Ranged Graduated theme 
        /// </see> so you can use a different expression to size the symbns or use a different expression to modify the color of the style.
        /// </p>
        /// You also can modify the model style by setting the 
        /// <see cref="TeltaTro.Mapping.Thematics.ModifierTheme.ModelStyle">ModelStyle</see> property of the Modifier Theme.</remarks>
        public StylePart ApplyStylePart
        {
            get { return (TeltaTro.Mapping.Thematics.StylePart)_mIndValueTheme.GetApplyAttribute(); }
            set
            {
                _mIndValueTheme.SetApplyAttribute((TeltaTro.ThematicsWrapper.eApplyAttribute)value);
                OnThemeChanged();
            }
        }

        /// <summary>
        /// Returns a composite style that will be modified by the Individual Value theme.
        /// </summary>
        /// <example>
        /// You can view a Thematic sample <a href="../../../../Samples/Samples.html#Thematic">here</a>
        /// </example>
        /// <remarks>
        /// Hold a reference to the same Style object as FeatureLayer.ModifierStyle.
        /// </remarks>
        /// <see cref="TeltaTro.Mapping.Thematics.IndividualValueTheme.ApplyStylePart">ApplyStylePart</see>
        public TeltaTro.Styles.CompositeStyle ModelStyle
        {
            get
            {
                // Built lazily from the engine's model style the first time it is read and
                // subscribed to, so later edits to the style are pushed back through SyncStyle.
                if (_style == null)
                {
                    _style = new TeltaTro.Styles.CompositeStyle(_mIndValueTheme.GetModelStyle());
                    _style.Changed += OnStyleChanged;
                }

                return _style;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                // Unsubscribes the old style so edits to it no longer reach this theme.
                if (_style != null)
                {
                    _style.Changed -= OnStyleChanged;
                }

                _style = value;
                _style.Changed += OnStyleChanged;
                // The new style is pushed to the engine before listeners are told, so handlers see
                // the updated model style.
                SyncStyle();

                OnThemeChanged();
            }
        }

		/// <summary>
		/// Returns the All Others bin for the modifier theme.
		/// </summary>
		/// <example>
		/// You can view a Thematic sample <a href="../../../../Samples/Samples.html#Thematic">here</a>
		/// </example>
		/// <see cref="TeltaTro.Mapping.Thematics.AllOthersBin">AllOthersBin class</see>
		public AllOthersBin AllOthersBin
        {
            get { return _AllOthersBin; }
        }


        /// <summary>
        /// recompute the bins by checking the attribute values from the table.
        /// </summary>
        public void RecomputeBins()
        {
            _mIndValueTheme.DistributeData();
        }

        /// <summary>
        /// recompute the styles of the bins
        /// </summary>
        public void RecomputeStyles()
        {
            int nCategories = _mIndValueTheme.GetNumCategories();
            // One style per category; this must run before the styles are reset or colours are
            // spread.
            _mIndValueTheme.SetNumStyles(nCategories);
            if (_mIndValueTheme.IsModelStyleSet())
            {
                switch (ApplyStylePart)
                {
                    case StylePart.Color:
                    case StylePart.Size:
                        break;
                    // Only All resets to the default styles; Color and Size keep the model style
                    // and just vary that one attribute.
                    case StylePart.All:
                        _mIndValueTheme.ResetUsingDefaultStyles();
                        break;
                }
            }
            // Colours are spread in every case, after any reset.
            _mIndValueTheme.SpreadColors();
            OnThemeChanged();
        }

        internal void OnThemeChanged()
        {
            // While suppressed, neither the event nor the legend recalculation nor the modifier
            // notification happens.
            if (_blockingThemeChangedEvents)
                return;
            if (_themeChangedEvent != null)
                _themeChangedEvent(this, new EventArgs());
            // The legend recalculation can be turned off through UpdateInternalLegend, for example
            // during bulk updates.
            if(_bUpdateInternalLegend)
                InvisibleLegend.Recalc(false);
            OnModifierChanged();
        }

        private void OnStyleChanged(object sender, EventArgs e)
        {
            SyncStyle();
            OnThemeChanged();
        }

        private void SyncStyle()
        {
            if (_style != null)
            {
                // The composite style is copied into a fresh settings object because the engine
                // takes its model style in that form.
                mToolSettings mToolSet = new mToolSettings();
                _style.GetmToolSettings(mToolSet);
                _mIndValueTheme.SetModelStyle(mToolSet);
            }
        }

        internal override void ReleaseResources()
        {
            // Removed listeners are told before the base releases the theme's resources.
            OnRemoved();
            base.ReleaseResources();
        }

        internal void OnRemoved()
        {
            if (_themeRemovedEvent != null)
                _themeRemovedEvent(this, new EventArgs());
        }
        
        internal bool UserDefinedValues
        {
            get
            {
                return !_mIndValueTheme.UseTableData();
            }
            set
            {
                // The engine flag means the opposite, so the value is inverted in both directions.
                _mIndValueTheme.UseTableData(!value);
                OnThemeChanged();
                
            }
        }

        internal void RecomputeRecordCounts()
        {
            _mIndValueTheme.CalculateRecordCounts();
        }

        internal bool UpdateInternalLegend
        {
            get
            {
                return _bUpdateInternalLegend;
            }
            set
            {
                _bUpdateInternalLegend = value;
                // Turning updates back on recalculates the legend at once to catch up on changes
                // missed while it was off.
                if(_bUpdateInternalLegend)
                    InvisibleLegend.Recalc(false);
            }
        }

        internal TeltaTro.LegendWrapper.mInvisibleThemeLegend InvisibleLegend
        {
            get { return ((IndividualValueThemeBins)Bins)._mLegend; }
        }
        #region ISerializable Members

        /// <summary>
        /// Serialization function
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Built before any values are added so the Xml entry matches the theme's current
            // state; the document is used only to produce the element.
            XmlElement elem = new ThemesPersistence(new XmlDocument()).SaveIndividualValueTheme(this, _alias);
            base.GetObjectData(info, context);
            info.AddValue("MapAlias", _lyr.Map.Alias);
            info.AddValue("LayerAlias", _lyr.Alias);
            info.AddValue("ThemeAlias", _alias);
            info.AddValue("Expression", Expression);
            info.AddValue("BinCount", Bins.Count);
            for(int i = 0; i < Bins.Count; ++i)
            {
                // Keys are indexed by bin position, e.g. "Bin0RecordCount", "Bin1RecordCount";
                // SetObjectData reads them back with the same pattern.
                string binRecordCount = "Bin" + i + "RecordCount";
                info.AddValue(binRecordCount, Bins[i].RecordCount);
            }
            info.AddValue("AllOthersBinCount", AllOthersBin.RecordCount);
            info.AddValue("Xml", elem.OuterXml);
            // Deserialization goes through IndividualValueThemeDeserializer, which looks up the
            // map and layer by the aliases above, so an existing theme can be reused.
            info.SetType(typeof(TeltaTro.Mapping.Thematics.IndividualValueThemeDeserializer));
        }
        /// <summary>
        /// Deserialization function
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        public override void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.SetObjectData(info, context);
            string xml = "";
            XmlDocument doc = new XmlDocument();
            xml = info.GetString("Xml");
            XmlTextReader reader = new XmlTextReader(new StringReader(xml));
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.XmlResolver = null;
            // DTD processing is prohibited and no resolver is set above, so the stored XML cannot
            // pull in external content while it is parsed.
            XmlNode node = doc.ReadNode(reader);
            // The last argument is false, unlike Clone and Apply which pass true.
            new ThemesLoader(doc, Session.Current.Catalog).LoadIndividualValueTheme(node, _lyr, this, false);
            // Events are suppressed while the record counts are restored so the bin updates don't
            // each raise ThemeChanged; the previous setting is put back at the end.
            bool bSuppressEvent = SuppressThemeChangedEvents;
            SuppressThemeChangedEvents = true;
            // Stored counts are copied only when the engine is not counting. This relies on the
            // theme having as many bins as were saved; otherwise GetInt32 throws on a missing key.
            if (!AllowBinRecordCounts)
            {
                for (int i = 0; i < Bins.Count; ++i)
                {
                    string binRecordCount = "Bin" + i + "RecordCount";
                    Bins[i].RecordCount = info.GetInt32(binRecordCount);
                }
            }
            AllOthersBin.RecordCount = info.GetInt32("AllOthersBinCount");
            // Re-enabled after the restore so later recomputes count records again.
            AllowBinRecordCounts = true;
            // Restoring false raises one ThemeChanged for the whole load.
            SuppressThemeChangedEvents = bSuppressEvent;
         }

        #endregion
    }

    [Serializable()]
    internal sealed class IndividualValueThemeDeserializer : IObjectReference, ISerializable
    {
        private IndividualValueTheme _theme;

        /// <summary>
        /// The map and layer are found by alias in the current session, so both must already exist
        /// before the theme is deserialized; otherwise a SerializationException is thrown.
        /// </summary>
        private IndividualValueThemeDeserializer(SerializationInfo info, StreamingContext context)
        {
            string mapAlias = info.GetString("MapAlias");
            string layerAlias = info.GetString("LayerAlias");
            string themeAlias = info.GetString("ThemeAlias");
            string themeExpression = info.GetString("Expression");
            int    defaultBinCount = info.GetInt32("BinCount");
            // Passed as allowCategoryRecordCounts, so the engine does not count records per bin
            // here; SetObjectData restores the stored counts instead.
            bool   recalcCategories = false;

            Map mapper = Session.Current.MapFactory[mapAlias];
            if (mapper == null)
                throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ThemeMapNotFound",
                                                                                          themeAlias, mapAlias));
            FeatureLayer layer = mapper.Layers[layerAlias] as FeatureLayer;
            if (layer == null)
                throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ThemeLayerNotFound",
                                                                                          themeAlias, layerAlias));
            //if a theme with the alias exists, use the existing theme, else create a new one
            FeatureStyleModifier modifier = layer.Modifiers[themeAlias];
            // A modifier with this alias that is not an IndividualValueTheme is replaced below
            // rather than reused.
            _theme = modifier as IndividualValueTheme;
            if (_theme == null)
            {
                _theme = new IndividualValueTheme(layer, themeExpression, themeAlias, defaultBinCount, recalcCategories);
                // Assigning through the indexer replaces the existing modifier of another type and
                // raises a change notification; Append is used only when the alias is free.
                if (modifier != null)
                    layer.Modifiers[themeAlias] = _theme; //force a notification here
                else
                    layer.Modifiers.Append(_theme);
            }
            else
            {
                // Turns off record counting on a reused theme so SetObjectData takes the
                // serialized counts instead of the engine's.
                _theme.AllowBinRecordCounts = recalcCategories;
            }
            // Loads the saved XML and record counts into the theme, whether it was just created or
            // already existed.
            _theme.SetObjectData(info,context);            
        }

        object IObjectReference.GetRealObject(StreamingContext context)
        {
            return _theme;
        }

        /// <summary>
        /// Left empty because this type only exists while deserializing and is never serialized
        /// itself.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
