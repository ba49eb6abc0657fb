/*
 * Draws a dot-density theme on a feature layer as a style modifier driven by one numeric
 * expression. The constructor validates the expression, then builds an internal dot-density theme
 * and an invisible legend with one legend row, and SetLayer wraps the internal theme in a geo
 * modifier. Most setters push values to the internal theme and then call OnThemeChanged. Unless
 * suppressed, OnThemeChanged raises ThemeChanged, recalculates the legend and notifies the
 * modifier. Clone, Apply and serialization all round-trip the theme through XML persistence, and
 * DotDensityThemeDeserializer finds or creates the theme on the named layer before reloading that
 * XML into it.
 */
using System;
using System.Drawing;
using ThematicsWrapper = TeltaTro.ThematicsWrapper;
using LegendWrapper = TeltaTro.LegendWrapper;
using GeoObjectDocWrapper = TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Engine;
using TeltaTro.Mapping.Legends;
using System.Xml;
using System.Runtime.Serialization;

namespace TeltaTro.Mapping.Thematics
{
	[Serializable]
	public sealed class DotDensityTheme : FeatureStyleModifier, ITheme, ICloneable, ISerializable
	{
		#region DotDensityTheme private variables

		private string _strExpression;
		private string _alias;

		/// <summary>
		/// Layer Dot Density Theme applies to.
		/// </summary>
		internal FeatureLayer _lyr;

		private ThematicsWrapper.mDotDensityTheme _mTheme;
		internal LegendWrapper.mInvisibleThemeLegend _mLegend;
		private ThemeLegendRow _themeLegendRow;

		/// <summary>
		/// While true, OnThemeChanged does nothing, so batched edits cause no events, no legend
		/// recalculation and no modifier notification.
		/// </summary>
		private bool _blockingThemeChangedEvents = false;

		#endregion

		#region DotDensityTheme public methods

		/// <summary>
		/// The base receives a display name built from resource strings and the expression, plus
		/// the alias. Validation runs first, so a bad expression throws before any internal object
		/// is created.
		/// </summary>
		public DotDensityTheme(FeatureLayer layer, string expression, string alias, System.Drawing.Color color, DotDensitySize dotSize) :
			base(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.DotDensityTheme.Name") + " " +
					 Session.Current.Resources.GetString("TeltaTro.Mapping.With") + " " + expression, 
					 alias)
		{
			ValidateExpression(layer.Table, expression);
			_strExpression = expression;
			_lyr = layer;
			_alias = alias;

			// DotDensitySize is cast straight to the internal size enum, so the two enums must
			// keep matching numeric values.
			_mTheme = new ThematicsWrapper.mDotDensityTheme(Session.InternalCurrent.GetInternalApp(), _lyr.Table.InternalTable, expression, color, (TeltaTro.ThematicsWrapper.mDotDensityTheme.eDotSize)dotSize, true);

			_mLegend = new LegendWrapper.mInvisibleThemeLegend(_mTheme);
			_mLegend.Recalc(true);
			// The single legend row reads row 0 of the invisible legend.
			_themeLegendRow = new ThemeLegendRow(_mLegend, 0);
		}

		public override string ToString()
		{
			return String.Format(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.DotDensityTheme.ToStringFormatter"), 
				Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.DotDensityTheme.Name"), 
				_lyr.Table.TableInfo.Description, 
				Expression);
		}
		#endregion

		#region DotDensityTheme internal methods

		internal ThematicsWrapper.mDotDensityTheme InternalTheme
		{
			get
			{
				return _mTheme;
			}
		}

		internal FeatureLayer Layer
		{
			get
			{
				return _lyr;
			}
		}

		#endregion
		#region DotDensityTheme public properties

		public string Expression
		{
			get
			{
				return _strExpression;
			}

			set
			{
				// Validation throws for invalid or non-numeric input, and the stored expression
				// changes only if the internal theme accepts the new one.
				ValidateExpression(_lyr.Table, value);
				if (_mTheme.SetExpression(value))
					_strExpression = value;
			}
		}

		public System.Drawing.Color DotColor
		{
			get
			{
				return _mTheme.GetDotColor();
			}

			set
			{
				_mTheme.SetDotColor(value);
				OnThemeChanged();
			}
		}

		public DotDensitySize DotSize
		{
			get
			{
				return (TeltaTro.Mapping.Thematics.DotDensitySize)_mTheme.GetDotSize();
			}

			set
			{
				_mTheme.SetDotSize((TeltaTro.ThematicsWrapper.mDotDensityTheme.eDotSize)value);
				OnThemeChanged();
			}
		}

		public double ValuePerDot
		{
			get
			{
				return _mTheme.GetValuePerDot();
			}
			set
			{
				_mTheme.SetValuePerDot(value);
				OnThemeChanged();
			}
		}
		#endregion

		#region DotDensityTheme overrides

		protected override bool Modify(TeltaTro.Styles.FeatureStyleStack styles, object[] values)
		{
			// Returns true without changing the style stack.
			return true;
		}

		internal override void SetLayer(FeatureLayer layer)
		{
			// Builds a new thematic geo modifier from this theme, its internal theme and Name,
			// replacing any earlier one in _mGeoModifier.
			_mGeoModifier = new GeoObjectDocWrapper.mThematicGeoModifier(this, _mTheme, Name);
		}

		public double NumericNull
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// Always reads false, and setting it throws InvalidOperationException.
		/// </summary>
		public bool HasNumericNull
		{
			get
			{
				return false;
			}
			set
			{
				throw new InvalidOperationException();
			}
		}

		public TeltaTro.Data.Table Table
		{
			get
			{
				return _lyr.Table;
			}
		}

		#endregion

		#region ITheme Members

		public bool SuppressThemeChangedEvents
		{
			get
			{
				return _blockingThemeChangedEvents;
			}
			// Turning suppression off fires one OnThemeChanged, so changes made while suppressed
			// take effect; turning it on fires nothing.
			set
			{
				_blockingThemeChangedEvents = value;
				if (!_blockingThemeChangedEvents)
					OnThemeChanged();
			}
		}

		/// <summary>
		/// Backing fields for the public events, visible internally so that the theme can raise
		/// them.
		/// </summary>
		internal event ThemeChangedEventHandler _themeChangedEvent;
		internal event ThemeRemovedEventHandler _themeRemovedEvent;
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

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Saves this theme to a fresh XML document and loads it back on the same layer with no
		/// target theme; the loader's result is returned as the clone.
		/// </summary>
		public object Clone()
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement rootNode = new TeltaTro.Persistence.ThemesPersistence(xmlDoc).SaveDotDensityTheme(this, _alias);
			return new TeltaTro.Persistence.ThemesLoader(xmlDoc, Session.Current.Catalog).LoadDotDensityTheme(rootNode, _lyr, null);
		}

		#endregion

		#region ITheme Members

		/// <summary>
		/// Copies settings from another dot-density theme by saving it to XML and loading that XML
		/// into this object; any other theme type throws. The other theme's layer is passed to the
		/// loader.
		/// </summary>
		public void Apply(ITheme theme)
		{
			DotDensityTheme themeObj = theme as DotDensityTheme;
			if (themeObj == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.ApplyInvalidThemeType"));
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement rootNode = new TeltaTro.Persistence.ThemesPersistence(xmlDoc).SaveDotDensityTheme(themeObj, themeObj.Alias);
			new TeltaTro.Persistence.ThemesLoader(xmlDoc, Session.Current.Catalog).LoadDotDensityTheme(rootNode, themeObj.Layer, this);
		}
		#endregion

		#region DotDensityTheme internal methods
		internal void OnThemeChanged()
		{
			// The early return skips all three steps below, not only the event.
			if (_blockingThemeChangedEvents)
				return;

			if (_themeChangedEvent != null)
				_themeChangedEvent(this, new EventArgs());

			// The legend is recalculated after the handlers run, and the modifier change is
			// signalled last.
			_mLegend.Recalc(false);
			OnModifierChanged();
		}

		internal override void ReleaseResources()
		{
			// Removed fires before the base releases resources, so handlers run while the theme is
			// still intact.
			OnRemoved();
			base.ReleaseResources();
		}

		internal void OnRemoved()
		{
			if (_themeRemovedEvent != null)
				_themeRemovedEvent(this, new EventArgs());
		}
		#endregion

		#region DotDensityTheme:IThematic members

		internal LegendWrapper.mInvisibleThemeLegend InvisibleLegend
		{
			get
			{
				return _mLegend;
			}
		}

		public ILegendRow LegendRow
		{
			get
			{
				return _themeLegendRow;
			}
		}
		#endregion

		#region DotDensityTheme private methods

		/// <summary>
		/// confirm that the expression is valid and references a numeric field
		/// </summary>
		/// <param name="table">Table to check</param>
		/// <param name="expr">Expression to check</param>
		internal void ValidateExpression(TeltaTro.Data.Table table, string expr)
		{
			try
			{
				// VerifyTableExpression reports the expression's type, and only the five integer,
				// double and dBase decimal types pass. An MIException from it becomes an
				// ArgumentException with the invalid-expression message. The non-numeric
				// ArgumentException is not caught here and passes straight out.
				Data.MIDbType type = table.VerifyTableExpression(expr);

				switch (type)
				{
					case Data.MIDbType.Int64:
					case Data.MIDbType.Int:
					case Data.MIDbType.SmallInt:
					case Data.MIDbType.Double:
					case Data.MIDbType.dBaseDecimal:
						break;
					default:
						throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.NotNumericExpression", expr));
				}
			}
			catch (Data.MIException)
			{
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.InvalidExpression", expr));
			}
		}
		#endregion

		#region Serialization

		#region DotDensityTheme:Serialization

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The XML snapshot is taken before the base writes its data. It is stored under "Xml",
			// beside the aliases and plain values the deserializer needs to find or rebuild the
			// theme.
			XmlElement xmlThemeRootNode = new TeltaTro.Persistence.ThemesPersistence(new XmlDocument()).SaveDotDensityTheme(this, _alias);
			base.GetObjectData(info, context);
			info.AddValue("MapAlias", _lyr.Map.Alias);
			info.AddValue("LayerAlias", _lyr.Alias);
			info.AddValue("ThemeAlias", _alias);
			info.AddValue("Expression", this.Expression);
			info.AddValue("DotColor", this.DotColor);
			info.AddValue("DotSize", this.DotSize);
			info.AddValue("Xml", xmlThemeRootNode.OuterXml);
			// Deserialization goes through DotDensityThemeDeserializer, which resolves the live
			// layer first.
			info.SetType(typeof(DotDensityThemeDeserializer));
		}

		public override void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data is restored first, and then the XML written by GetObjectData reloads the
			// theme settings into this object.
			base.SetObjectData (info, context);
			string xml = "";			
			XmlDocument xmlDoc = new XmlDocument();
			xml = info.GetString("Xml");
			XmlNode rootNode = xmlDoc.ReadNode(new XmlTextReader(new System.IO.StringReader(xml)));
			new TeltaTro.Persistence.ThemesLoader(xmlDoc, Session.Current.Catalog).LoadDotDensityTheme(rootNode, _lyr, this);
		}
		#endregion

		#endregion
	}

	#region DotDensityThemeDeserializer

	[Serializable]
	internal sealed class DotDensityThemeDeserializer : IObjectReference, ISerializable
	{
		DotDensityTheme _theme;
		/// <summary>
		/// Finds map and layer by alias, throwing SerializationException if either is missing.
		/// Expression, colour and size are read up front so that a new theme can be built if
		/// needed.
		/// </summary>
		private DotDensityThemeDeserializer(SerializationInfo info, StreamingContext context)
		{
			string MapAlias = info.GetString("MapAlias");
			string LayerAlias = info.GetString("LayerAlias");
			string ThemeAlias = info.GetString("ThemeAlias");
			
			string Expression = info.GetString("Expression");

			// The defaults only give GetValue a Type to convert to, and are overwritten by the
			// stored values.
			Color DotColor = Color.Black;
			DotColor = (Color)info.GetValue("DotColor", DotColor.GetType());
			
			DotDensitySize DotSize = DotDensitySize.Small;			
			DotSize = (DotDensitySize)info.GetValue("DotSize", DotSize.GetType());

			Map theMap = Session.Current.MapFactory[MapAlias];
			if (theMap == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ThemeMapNotFound", ThemeAlias, MapAlias));

			FeatureLayer theLayer = theMap.Layers[LayerAlias] as FeatureLayer;
			if (theLayer == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.ThemeLayerNotFound", ThemeAlias, LayerAlias));

			// If the alias names no modifier, or a modifier of another type, a new theme is built
			// from the stored values. It replaces a modifier of another type under the same alias,
			// or is appended when there is none.
			FeatureStyleModifier styleMod = theLayer.Modifiers[ThemeAlias];
			this._theme = styleMod as DotDensityTheme;
			if (_theme == null)
			{
				_theme = new DotDensityTheme(theLayer, Expression, ThemeAlias, DotColor, DotSize);
				if (styleMod != null)
					theLayer.Modifiers[ThemeAlias] = _theme;
				else
					theLayer.Modifiers.Append(_theme);
			}
			// In both cases the XML state is applied next, so a reused theme takes on the stored
			// settings.
			_theme.SetObjectData(info, context);
		}

		#region IObjectReference Members

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// The formatter replaces this object with the live theme.
			return _theme;			
		}

		#endregion

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}

	#endregion
}
