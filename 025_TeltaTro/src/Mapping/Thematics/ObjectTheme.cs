using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization;
using TeltaTro.Data;

namespace TeltaTro.Mapping.Thematics
{
    /// <summary>
    /// This class is the base class for all thematic types that display thematic information using <see cref="TeltaTro.Mapping.ObjectStyle"/>s.
    /// For example, <see cref="TeltaTro.Mapping.Thematics.VariedProportionalTheme">VariedProportionalTheme</see>
    /// or <see cref="TeltaTro.Mapping.Thematics.ValueTheme">ValueTheme</see>.
    /// </summary>
    [Serializable]
    public abstract class ObjectTheme : ITheme, ICloneable, ISerializable
    {
        private ObjectThemeLayer _objThemeLayer;
        internal TeltaTro.ThematicsWrapper.mObjectTheme _mObjectTheme;
        internal Table _table;
        internal Map _map;
        internal TeltaTro.LegendWrapper.mInvisibleThemeLegend _mLegend;

        private bool _blockingThemeChangedEvents;

        private string _alias;

        #region Changed and Removed handlers

        internal event ThemeChangedEventHandler _themeChangedEvent;
        internal event ThemeRemovedEventHandler _themeRemovedEvent;

        internal ObjectThemeLayer Layer
        {
            get
            {
                return _objThemeLayer;
            }
            set
            {
                _objThemeLayer = value;
                // The alias is copied from the layer when it is assigned, so a later change to the
                // layer alias is not seen here unless SetAlias is called. A null layer throws
                // here.
                _alias = _objThemeLayer.Alias;
            }
        }

        /// <summary>
        /// Returns the parent layer. If the theme is not added to the map then the function returns
        /// null.
        /// </summary>
        /// <returns>Returns the parent <see cref="T:TeltaTro.Mapping.ObjectThemeLayer">ObjectThemeLayer</see>
        /// of this theme.</returns>
        public ObjectThemeLayer Parent
        {
            get
            {
                return Layer;
            }
        }

        internal void ReleaseResource()
        {
            // Subscribers are notified before the engine objects are disposed, so handlers can
            // still read the theme. Afterwards the wrapped objects are null, and properties that
            // use them will fail.
            OnRemoved();
            if (_mObjectTheme != null)
            {
                _mObjectTheme.Dispose();
                _mObjectTheme = null;
            }

            if (_mLegend != null)
            {
                _mLegend.Dispose();
                _mLegend = null;
            }

        }

        /// <summary>
        /// Returns the Alias of the parent <see cref="T:TeltaTro.Mapping.ObjectThemeLayer">ObjectThemeLayer</see> layer of this theme.
        /// </summary>
        public string Alias
        {
            get
            {
                return _alias;
            }
        }

        internal void SetAlias(string alias)
        {
            _alias = alias;
        }

        internal void ValidateExpression(string expr)
        {
            try
            {
                // Any engine failure while checking the expression is rethrown as an
                // ArgumentException naming the expression; the engine's own message is not passed
                // on.
                MIDbType type = _table.VerifyTableExpression(expr);
                switch (type)
                {
                    // Only these integer, double and dBase decimal types count as numeric. Any
                    // other result, such as a string or date column, is rejected.
                    case MIDbType.Int64:
                    case MIDbType.Int:
                    case MIDbType.SmallInt:
                    case MIDbType.Double:
                    case MIDbType.dBaseDecimal:
                        break;
                    default:
                        throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.NotNumericExpression", expr));
                } 
            }
            catch (MIException ex)
            {
                throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.InvalidExpression", expr));
            }
            
        }
        internal ObjectTheme(Map map, Table table, params string[] expressions)
        {
            _map = map;
            _table = table;
            // Each expression must check as numeric against the table. The first failure throws
            // and stops construction.
            foreach (string expr in expressions)
                ValidateExpression(expr);
        }
        
        /// <summary>
        /// This overload always has no map; the map is null until it is set some other way.
        /// </summary>
        internal ObjectTheme(Table table, string expression)
            : this(null, table, expression)
        { }


        internal Map Map
        {
            get { return _map; }
        }
        /// <summary>
        /// Gets/Sets the numeric Value to used for the Null indicator.
        /// </summary>
        public double NumericNull
        {
            get
            {
                return _mObjectTheme.NumericNullValue;
            }
            set
            {
                _mObjectTheme.NumericNullValue = value;
                // Setting a null value also turns on the null indicator; assigning HasNumericNull
                // = false afterwards turns it off again and keeps the value.
                _mObjectTheme.HasNullValue = true;
            }
        }

        /// <summary>
        /// Gets/Sets a Boolean value indicating whether the theme uses a Null indicator.
        /// </summary>
        public bool HasNumericNull
        {
            get
            {
                return _mObjectTheme.HasNullValue;
            }
            set
            {
                _mObjectTheme.HasNullValue = value;
            }
        }

        /// <summary>
        /// Gets the table this theme is built from.
        /// </summary>
        public Table Table
        {
            get { return _table; }
        }

        /// <summary>
        /// Indicates whether this ObjectTheme is currently supressed from emitting events.
        /// </summary>
        public bool SuppressThemeChangedEvents
        {
            get { return _blockingThemeChangedEvents; }
            set
            {
                _blockingThemeChangedEvents = value;
                // Turning suppression off fires one change notification, so edits made while
                // suppressed are reported together.
                if (!_blockingThemeChangedEvents)
                    OnThemeChanged();
            }
        }
        #endregion

        #region ThemeChanged

        /// <summary> 
        /// Occurs when a theme was changed.  e.g. when a theme data value is changed.
        /// </summary> 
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
        /// Occurs when the theme is removed from its parent layer.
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
        #endregion
        #region Utility Functions

        /// <summary>
        /// Returns a duplicate copy of the current object.
        /// </summary>
        /// <returns>A deep copy of the current object.</returns>
        public object Clone()
        {

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement ele = new TeltaTro.Persistence.ThemesPersistence(doc).SaveObjectTheme(this);

            TeltaTro.Persistence.ThemesLoader loader = new TeltaTro.Persistence.ThemesLoader(doc, TeltaTro.Engine.Session.Current.Catalog);

            // Saving to XML and loading back gives a copy that shares no engine object with the
            // source, while map and table stay shared references.
            return loader.LoadObjectTheme(ele, _map, this.Table);
        }

        /// <summary>
        /// Copies the contents of the passed theme into this theme. The passed theme should be of the same type as this theme.
        /// </summary>
        public void Apply(ITheme theme)
        {
            // we need to be of the same type
            ObjectTheme ot = theme as ObjectTheme;
            // An exact runtime type match is required; a base or derived theme type is rejected
            // even though both are ObjectThemes.
            if (ot == null || ot.GetType() != GetType())
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.ApplyInvalidThemeType"));

            // now we can use the engine.  Make a copy of the theme and then pull it onto this object.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement ele;

            ele = new TeltaTro.Persistence.ThemesPersistence(doc).SaveObjectTheme(ot);
            // The loader is given this theme as its target, so the copied settings land on this
            // object. The returned reference only replaces the local parameter and changes nothing
            // for the caller.
            theme = new TeltaTro.Persistence.ThemesLoader(doc, TeltaTro.Engine.Session.Current.Catalog).LoadObjectTheme(ele, ot.Map, ot.Table, this);
        }
        #endregion

        /// <summary>
        /// Fires the ThemeChanged route. If blocking theme changed events, then this function just returns.
        /// </summary>
        internal void OnThemeChanged()
        {
            // While suppressed, both the ThemeChanged event and the legend refresh are skipped.
            if (_blockingThemeChangedEvents)
                return;

            if (_themeChangedEvent != null)
                _themeChangedEvent(this, new System.EventArgs());
            // The legend is recalculated only when events are not suppressed, so it can fall
            // behind until suppression is turned off. This line assumes a legend exists and has
            // not been released.
            _mLegend.Recalc(false);
        }

        /// <summary>
        /// Fires the Removed route.
        /// </summary>
        internal void OnRemoved()
        {
            if (_themeRemovedEvent != null)
                _themeRemovedEvent(this, new System.EventArgs());
        }

        /// <summary>
        /// Gets or sets the Data Value At MaximumSize to be used by a varied proportional symbol theme.
        /// </summary>
        public double DataValueAtSize
        {
            get
            {
                return _mObjectTheme.ValueAtMaxSize;
            }
            set
            {
                _mObjectTheme.ValueAtMaxSize = value;
                OnThemeChanged();
            }
        }

        /// <summary>
        /// Gets or sets whether the symbol is graduated by area or by diameter.
        /// </summary>
        public GraduateSizeBy GraduateSizeBy
        {
            get
            {
                return (TeltaTro.Mapping.Thematics.GraduateSizeBy)_mObjectTheme.VarySizeBy;
            }
            set
            {
                _mObjectTheme.VarySizeBy = (TeltaTro.ThematicsWrapper.eVarySizeBy)value;
                OnThemeChanged();
            }
        }

        /// <summary>
        /// Gets the theme's Legend object.
        /// </summary>
        internal TeltaTro.LegendWrapper.mInvisibleThemeLegend InvisibleLegend
        {
            get
            {
                return _mLegend;
            }
        }
        #region ISerializable Members

        /// <summary>
        /// Serialize into a serializable format
        /// </summary>
        /// <param name="info">Serialization information for this theme</param>
        /// <param name="context">Streaming context</param>
        public virtual void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // This is just use to serialize the styles to give us a blob that represents them all and is readable as XML
            TeltaTro.Persistence.ThemesPersistence persist = new TeltaTro.Persistence.ThemesPersistence(new System.Xml.XmlDocument());
            System.Xml.XmlElement element = persist.SaveObjectTheme(this);
            // Need to keep track of the theme we serialized on so we can find the table again when deserializing
            if(Layer.Map == null)
                throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.ObjectTheme.LayerMapNull"));
            // Map, layer and table aliases are stored next to the XML so the table can be found
            // again by alias at deserialization time; the XML alone does not carry it.
            info.AddValue("MapAlias", Layer.Map.Alias);
            info.AddValue("LayerAlias", Layer.Alias);
            info.AddValue("TableAlias", _table.Alias);
            info.AddValue("DataValueAtSize", this.DataValueAtSize);
            info.AddValue("Xml", element.OuterXml);
        }

        /// <summary>
        /// Initialize current theme with deserialized data
        /// </summary>
        /// <param name="info">Serialization information for this theme</param>
        /// <param name="context">Streaming context</param>
        public virtual void SetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            TeltaTro.Persistence.ThemesLoader loader;
            System.Xml.XmlDocument doc;
            System.Xml.XmlNode node;

            string xmlBlob = "";
            doc = new System.Xml.XmlDocument();
            xmlBlob = info.GetString("Xml");

            // read the node in and then load up our symbol from it.
            node = doc.ReadNode(new System.Xml.XmlTextReader(new System.IO.StringReader(xmlBlob)) { XmlResolver = null });
            loader = new TeltaTro.Persistence.ThemesLoader(doc, TeltaTro.Engine.Session.Current.Catalog);
            // Passing this as the target makes the loader write the stored settings into this
            // instance instead of building a new theme.
            loader.LoadObjectTheme(node, _map, this);
            // Runs after the loader has filled this theme from the XML, so the parent layer is
            // rebuilt from the restored settings rather than the old ones.
            _objThemeLayer.RebuildTheme();

        }

        #endregion

    }


}
