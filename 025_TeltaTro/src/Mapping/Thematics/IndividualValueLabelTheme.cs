namespace TeltaTro.Mapping.Thematics
{
	using System;
	using System.Xml;
	using System.Drawing;
	using System.Runtime.Serialization;
	using TeltaTro.Geometry;
	using TeltaTro.Styles;
	using TeltaTro.Engine;
	using TeltaTro.Data;
	using TeltaTro.Persistence;
	using TeltaTro.GeoObjectDocWrapper;
	using TeltaTro.LegendWrapper;
	using TeltaTro.ThematicsWrapper;
	using TeltaTro.StylesWrapper;

	/// <summary>
	/// An LabelTheme which distributes data into bins according to the distinct values of an attribute.
	/// </summary>
	/// <seealso cref="IndividualValueLabelThemeBin"/>
	/// <seealso cref="LabelTheme"/>
	[Serializable]
	public sealed class IndividualValueLabelTheme : LabelModifier, IModifierTheme, ITheme, IIndValueThemeLabelModifierCallback, IThemeLabelModifierCallback, ICloneable
	{
		mIndValueThemeLabelModifier _modifier;
		mIndValueLabelTheme _theme;
		internal Table _table;
		IndividualValueLabelThemeBins _Bins;
		AllOthersBin _AllOthersBin;
		string _strExpression;
		CompositeStyle _style;

		bool _blockingThemeChangedEvents;

		#region Events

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

		#region internal classes to handle the events
		internal event TeltaTro.Mapping.Thematics.ThemeChangedEventHandler _themeChangedEvent;
		internal event TeltaTro.Mapping.Thematics.ThemeRemovedEventHandler _themeRemovedEvent;

		#endregion

		#endregion

		#region Constructors
		/// <summary>
		/// A category count of zero turns category record counts on; any other count turns them
		/// off.
		/// </summary>
		internal IndividualValueLabelTheme(Table table, string expression, string alias, int categoryCount) : this(table, expression , alias, categoryCount, categoryCount == 0)
		{}

		internal bool _bUpdateInternalLegend = true;
		internal IndividualValueLabelTheme(Table table, string expression, string alias, int categoryCount, bool allowCategoryRecordCounts) : base(false)
		{
			ValidateExpression(table, expression);

			_modifier = new mIndValueThemeLabelModifier(this);

			String name = Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.IndValueLabelTheme.Name")
				+ " " + Session.Current.Resources.GetString("TeltaTro.Mapping.With")
				+ " " + expression;

			Construct(name, alias, _modifier);

			_strExpression = expression;
			_table = table;

			_theme = new mIndValueLabelTheme(Session.InternalCurrent.GetInternalApp(), _table.InternalTable, expression,allowCategoryRecordCounts,categoryCount);
			// A native theme with no categories cannot be used. The constructor throws before the
			// bins are created, so no half-built theme is left behind.
			if (_theme.GetNumCategories() == 0)
			{
				_theme = null;
				throw new System.ApplicationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.CanNotCreateTheme"));
			}
			
			// The bins must exist before the all-others bin, because that bin takes the bins'
			// legend.
			_Bins = new IndividualValueLabelThemeBins(this);
			_AllOthersBin = new AllOthersBin(this, _Bins._mLegend, _theme);
		}

		/// <summary>
		/// Constructs a label theme allotting a bin for each distinct value of an attribute.
		/// </summary>
		/// <param name="table">The table</param>
		/// <param name="expression">An expression involving attributes of the table</param>
		/// <param name="alias">Alias for the modifier</param>
		public IndividualValueLabelTheme(Table table, string expression, string alias) : this(table,expression,alias,0, true)
		{}
		#endregion

		#region Public Methods

		/// <summary>
		/// Override of ToString for friendly display in Treeview
		/// </summary>
		/// <returns>A string containing a description of the theme, the table and the Expression it is using. </returns>
		public override string ToString()
		{
			return Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.IndValueLabelTheme.Name") + " " + 
				Session.Current.Resources.GetString("TeltaTro.Mapping.On") + " " + 
				_table.TableInfo.Description + " " + Session.Current.Resources.GetString("TeltaTro.Mapping.By") + " " + Expression;		
		}

		internal void ValidateExpression(Table table, string expr)
		{
			try
			{
				// Only these scalar result types can be split into individual values; any other
				// type raises ArgumentException.
				switch (table.VerifyTableExpression(expr))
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
						{
							break;
						}
					default :
						throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.NotIndividualValueThemeExpression", expr));
				}
			} 
			catch (MIException)
			{
				// An expression that fails verification is also reported as an ArgumentException,
				// but with the invalid-expression message.
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.InvalidExpression", expr));
			}
		}

		internal MIDbType ExpressionType
		{
			get
			{
				// The expression is verified against the table on every read; the result is not
				// cached.
				return _table.VerifyTableExpression(_strExpression);
			}
		}

		/// <summary>
		/// Create a clone of the Label Modifier.
		/// </summary>
		public Object Clone()
		{
			// put the theme in an xml document
			XmlDocument xmlDocument = new XmlDocument();
			// Clone makes a round trip through XML, so the copy is a new theme loaded from the
			// saved definition.
			XmlElement labelModifierElement = new LabelLayerPersistence(xmlDocument).SaveIndividualValueLabelTheme(this);
            
			// create a clone
            LabelLayerLoader lsl = new LabelLayerLoader(xmlDocument, Session.Current.Catalog);
			IndividualValueLabelTheme clonedTheme = lsl.LoadIndividualValueLabelTheme(labelModifierElement, _table);
            
			return clonedTheme;
		}

		/// <summary>
		/// Applies the definition of a model theme to this theme.
		/// </summary>
		/// <param name="theme">The theme to use for the definition.</param>
		public void Apply(ITheme theme)
		{
			IndividualValueLabelTheme ivTheme = theme as IndividualValueLabelTheme;
			if (ivTheme == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.ApplyInvalidThemeType"));
			XmlDocument xmlDocument = new XmlDocument(); 
			XmlElement labelModifierElement = new LabelLayerPersistence(xmlDocument).SaveIndividualValueLabelTheme(ivTheme);
            LabelLayerLoader lsl = new LabelLayerLoader(xmlDocument,Session.Current.Catalog);
			// The model theme's definition is loaded onto this instance, using the model theme's
			// own table.
			lsl.LoadIndividualValueLabelTheme(labelModifierElement, ivTheme.Table,this,true);
		}
		#endregion

		#region Internal Properties

		internal mIndValueLabelTheme InternalTheme
		{
			get
			{
				return _theme;
			}
		}

		internal LabelLayer Layer
		{
			get
			{
				return Parent.Parent;
			}
		}

		bool IThemeLabelModifierCallback.Enabled
		{
			get
			{
				return Visible;
			}
		}

		mIndValueLabelTheme  IIndValueThemeLabelModifierCallback.Theme
		{
			get
			{
				return _theme;
			}
		}
		#endregion

		internal override void OnInsert(LabelSource parent, int index)
		{
			// A theme is bound to its table at construction and can only be inserted into a source
			// over that same table.
			if (parent.Table != _table)
				throw new InvalidOperationException(Session.Current.Resources.GetString("LabelTheme.BadTable"));
			base.OnInsert(parent, index);
		}

		#region IModifierTheme Members
		/// <summary>
		/// The value used to display missing numeric values.
		/// </summary>
		public double NumericNull
		{
			get
			{
                // NumericNull is only meaningful for numeric expressions; for any other type both
                // get and set throw.
                if (!_theme.ExpressionIsNumeric())
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.NumericNull"));

				return _theme.GetNumericNullValue();
			}

			set
			{
                if (!_theme.ExpressionIsNumeric())
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.NumericNull"));

				_theme.SetNumericNullValue(value);
				
				// this theme is now custom, so indicate that to the user
				OnThemeChanged();
			}
		}

		public bool HasNumericNull
		{
			get
			{
				return _theme.GetHasNumericNullValue();
			}

			set
			{
                if (!_theme.ExpressionIsNumeric())
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.HasNumericNull"));

				_theme.SetHasNumericNullValue(value);

				// this theme is now custom, so indicate that to the user
				OnThemeChanged();
			}
		}
		/// <summary>
		/// The Table the theme is drawn upon.
		/// </summary>
		public Table Table
		{
			get
			{
				return _table;
			}
		}

		/// <summary>
		/// Suppresses ThemeChanged events from being fired.
		/// </summary>
		public bool SuppressThemeChangedEvents
		{
			get
			{
				return _blockingThemeChangedEvents;
			}

			set
			{
				// Turning suppression off fires one ThemeChanged straight away, so changes made
				// while blocked are reported.
				_blockingThemeChangedEvents = value;
			
				// immediately update if blocking is turned off
				if (!_blockingThemeChangedEvents)
					OnThemeChanged();
			}
		}

		/// <summary>
		/// The bins of the theme.
		/// </summary>
		public IModifierThemeBins Bins
		{
			get
			{
				return _Bins;
			}
		}

		internal bool AllowBinRecordCounts
		{
			get
			{
				return _theme.GetAllowBinRecordCounts();
			}
			set
			{
				_theme.SetAllowBinRecordCounts(value); 
			}
		}

		/// <summary>
		/// The expression the theme draws with. 
		/// </summary>
		public string Expression
		{
			get
			{
				return _strExpression;
			}
			set
			{
				// Validation throws before anything changes, so an invalid expression leaves the
				// theme untouched.
				ValidateExpression(_table, value);
				// The stored expression and the event are updated only when the native theme
				// accepts the new expression.
				if(_theme.SetExpression(value))
				{
					_strExpression = value;
					OnThemeChanged();
				}
			}
		}

		/// <summary>
		/// Tells the Thematic Layer which elements of the Model Style to apply
		/// </summary>
		public StylePart ApplyStylePart
		{
			get
			{
				return (TeltaTro.Mapping.Thematics.StylePart)_theme.GetApplyAttribute();
		  }
			set
			{
				_theme.SetApplyAttribute((TeltaTro.ThematicsWrapper.eApplyAttribute)value);
				OnThemeChanged();
			}
		}

		/// <summary>
		/// Used as a base style for the bins.
		/// </summary>
		public CompositeStyle ModelStyle
		{
			get
			{
				if (_style == null)
				{
					// The native model style is wrapped lazily on first read. The handler is
					// subscribed so that edits to the wrapper are pushed back to the native theme.
					_style = new CompositeStyle(_theme.GetModelStyle());
					_style.Changed += new EventHandler(OnStyleChanged);
				}

				return _style;
			}
			set
			{
				if (value == null)
					throw new System.ArgumentNullException();

				// A new delegate instance can remove the old handler because delegates compare
				// equal by target and method.
				if (_style != null)
					_style.Changed -= new EventHandler(OnStyleChanged);

				_style = value;

				_style.Changed += new EventHandler(OnStyleChanged);
				
				// The native theme gets the new style before listeners are told about the change.
				SyncStyle();

				OnThemeChanged();
			}
		}

		/// <summary>
		/// Gets the all others bin for the collection
		/// </summary>
		public AllOthersBin AllOthersBin
		{
			get
			{
				return _AllOthersBin;
			}
		}

		void SyncStyle()
		{
			if (_style != null)
			{
				mToolSettings toolSettings = new mToolSettings();
				_style.GetmToolSettings(toolSettings);
				_theme.SetModelStyle(toolSettings);
			}
		}

		public void RecomputeBins()
		{
			_theme.DistributeData();
		}

		public void RecomputeStyles()
		{
			// There is one style per category. With StylePart.All a set model style resets the
			// styles to defaults; Color and Size keep the current styles before the colors are
			// spread.
			int cats = _theme.GetNumCategories();
			_theme.SetNumStyles(cats);
			if (_theme.IsModelStyleSet())
			{
				switch (ApplyStylePart)
				{
					case StylePart.Color:
					case StylePart.Size:
						break;
					case StylePart.All:
						_theme.ResetUsingDefaultStyles();
						break;
				}
			}
			_theme.SpreadColors();
			OnThemeChanged();
		}

		/// <summary>
		/// If the table has only string attributes then EmptyStrings are allowed as valid values.
		/// Default is true.
		/// <seealso cref="EqualCountTheme.HasNumericNull"/>
		/// </summary>
		public bool AllowEmptyString
		{
			get
			{
				return _theme.GetAllowEmptyString();
			}

			set
			{
				// AllowEmptyString can only be set for string expressions.
				if (!_theme.ExpressionIsString())
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.Theme.AllowEmptyString"));

				_theme.SetAllowEmptyString(value);
				OnThemeChanged();
			}
		}
		#endregion

		internal void OnThemeChanged()
		{
			// While suppressed, nothing happens at all: no OnChanged, no event and no legend
			// recalculation.
			if (_blockingThemeChangedEvents)
				return;

			OnChanged();
			if (_themeChangedEvent != null)
				_themeChangedEvent(this, new EventArgs());
		
			// The hidden legend is recalculated after the handlers run, and only when
			// UpdateInternalLegend is on.
			if (_bUpdateInternalLegend)
				InvisibleLegend.Recalc(false);
		}
		
		private void  OnStyleChanged(object sender, EventArgs e)
		{
			SyncStyle();
			OnThemeChanged();
		}


		internal bool UserDefinedValues
		{
			get
			{
				// The native flag means the opposite: using table data is the same as not using
				// user-defined values.
				return !_theme.UseTableData();
			}

			set
			{
				_theme.UseTableData(!value);
				OnThemeChanged();
			}
		}

		internal void RecomputeRecordCounts()
		{
			_theme.CalculateRecordCounts();
		}
		
		/// <summary>
		/// For internal geoObject model use only: do not use or document
		/// </summary>
		/// <param name="index"></param>
		internal override void ReleaseResources(int index)
		{
			// Removed is raised before the base class releases its resources.
			OnRemoved();
			base.ReleaseResources (index);
		}

		internal void OnRemoved()
		{
			if (_themeRemovedEvent != null)
				_themeRemovedEvent(this, new EventArgs());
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
				// Turning legend updates back on recalculates straight away, catching up on
				// changes skipped while it was off.
				if (value)
					InvisibleLegend.Recalc(false);
			}
		}

		internal mInvisibleThemeLegend InvisibleLegend
		{
			get
			{
				// The hidden legend is owned by the bins collection.
				return (this.Bins as IndividualValueLabelThemeBins)._mLegend;
			}
		}
			
		#region GetObjectData
		/// <summary>
		/// For Serialization Only
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			XmlDocument xmlDocument = new XmlDocument();
			// The full theme definition is captured as XML and stored under "Xml". SetObjectData
			// reloads the theme from it before restoring the counts.
			XmlElement modifier = new LabelLayerPersistence(xmlDocument, true).SaveIndividualValueLabelTheme(this);

			base.GetObjectData(info, context);

			info.AddValue("_table", _table.Alias);
			info.AddValue("_strExpression", _strExpression);
			
			// we need to make sure the RecordCounts are stored
			info.AddValue("BinCount", Bins.Count);
			for (int i=0; i<Bins.Count; i++)
			{
				// These key names must match the ones read in SetObjectData. With three bins the
				// keys are BinCount = 3, then Bin0RecordCount, Bin1RecordCount and
				// Bin2RecordCount.
				string binNumber = "Bin" + i + "RecordCount";
				info.AddValue(binNumber, Bins[i].RecordCount);
			}

			info.AddValue("AllOthersBinCount", AllOthersBin.RecordCount);
			info.AddValue("Xml", modifier.OuterXml);											  
			// SetType redirects deserialization to IndividualValueLabelThemeDeserializer, which
			// finds or recreates the live theme and hands it back through GetRealObject instead of
			// building a fresh instance.
			info.SetType(typeof(IndividualValueLabelThemeDeserializer));
		}

		/// <summary>
		/// Applies the deserialized data to the modifier.
		/// </summary>
		public override void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.SetObjectData(info, context);
			string strXml = "";

			XmlDocument xmlDocument = new XmlDocument();
			strXml = info.GetString("Xml");
			XmlReader reader =  new XmlTextReader(new System.IO.StringReader(strXml));
			XmlNode node = xmlDocument.ReadNode(reader);
            LabelLayerLoader lsl = new LabelLayerLoader(xmlDocument, Session.Current.Catalog);
			lsl.LoadIndividualValueLabelTheme(node, this.Table, this, false);

			// we need to make sure the BinRecordCounts are restored 
			// if the _theme.GetAllowBinRecordCounts is false, this will be bypassed by the RecordCount properties
			bool suppressEvents=this.SuppressThemeChangedEvents;							// get current supress mode
			SuppressThemeChangedEvents=true;												// we don't want to actually change these counts
			if(!this.AllowBinRecordCounts)													// if set we don't need to save them
			{
				for (int i=0; i<Bins.Count; i++)
				{
					string binNumber="Bin"+i+"RecordCount";
					Bins[i].RecordCount=info.GetInt32(binNumber);
				}
			}
			this.AllOthersBin.RecordCount=info.GetInt32("AllOthersBinCount");
			this.AllowBinRecordCounts=true;													// as we have checked and reset the counts we can disable checking
			// If suppression was off before, this setter fires one OnThemeChanged here.
			SuppressThemeChangedEvents=suppressEvents;										// restore the supress mode
		}
		#endregion
	}

	/// <summary>
	/// Used only for deserialization.
	/// </summary>
	[Serializable]
	sealed class IndividualValueLabelThemeDeserializer : IObjectReference, ISerializable
	{
		// we need to be able to recreate the object at an arbitary later date
		IndividualValueLabelTheme _modifier;

		#region Constructors
		private IndividualValueLabelThemeDeserializer(SerializationInfo info, StreamingContext context)
		{
			// this is the minimum data we need to strictly identify a legend
			// others are optional, but we must have the ones we need to make a judgement on
			bool HasParent=info.GetBoolean("HasParent");
			string strMap=info.GetString("Map");
			string strLayer=info.GetString("Layer");
			string strSource=info.GetString("Source");
			string strAlias=info.GetString("_alias");
			string strName=info.GetString("_name");
			int binCount= info.GetInt32("BinCount");

			// The new or reused theme starts with record counts off. The counts then come from the
			// stored values in SetObjectData.
			bool useTableData=false;	

			Map map = null;
			System.Type type=(System.Type)info.GetValue("ModifierType",typeof(System.Type));

			// these should only appear if appropriate
			LabelLayer layer = null;
			LabelSource source = null;

			// we should now have a fully identified label source
			Table table=Session.Current.Catalog.GetTable(info.GetString("_table"));
			// The table is looked up by its alias. If it cannot be found the theme cannot be
			// rebuilt, so deserialization fails.
			if(table==null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.IndividualValueLabelThemeTableNotFound",
					strAlias,info.GetString("_table")));

			if(HasParent)
			{
				map=Session.Current.MapFactory[strMap];
				if(map==null)
					throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.IndividualValueLabelThemeMapNotFound",
						strAlias,strMap));

				layer = map.Layers[strLayer] as LabelLayer;
				if(layer==null)
					throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.IndividualValueLabelThemeLayerNotFound",
						strAlias,strLayer));

				source =  layer.Sources[strSource];
				if(source==null)
					throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.IndividualValueLabelThemeSourceNotFound",
						"(collection)",strSource));

				// An existing modifier with the same alias is reused when it is this type.
				// Otherwise it is removed and a new theme replaces it.
				LabelModifier modifier = source.Modifiers[strAlias];
				if(modifier!=null)
				{
					if(modifier.GetType()!=typeof(IndividualValueLabelTheme))
					{
						source.Modifiers.Remove(modifier);
						_modifier=null;
					}
					else
						_modifier=(IndividualValueLabelTheme)modifier;
				}
			}

			if(_modifier==null)
			{
				string strExpression = info.GetString("_strExpression");
				_modifier=new IndividualValueLabelTheme(table,strExpression,strAlias,binCount,useTableData);

				// The new theme is attached only when a source was resolved.
				if(source!=null)
					source.Modifiers.Append(_modifier);
			}
			else
			{
				_modifier._table=table;
				_modifier.AllowBinRecordCounts=useTableData;
			}

			_modifier.SetObjectData(info,context);
		}

		#endregion

		/// <summary>
		/// Deserialization yields the theme itself, not this helper object.
		/// </summary>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _modifier;
		}
		
		/// <summary>
		/// Nothing is written; this type is only ever read.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	}
}
