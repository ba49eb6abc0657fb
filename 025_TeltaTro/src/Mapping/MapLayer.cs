using System;

using System.Drawing;
using System.Runtime.Serialization;

using TeltaTro.GeoObjectDocWrapper;
using MapWrapper = TeltaTro.GeoObjectDocWrapper;

using TeltaTro.Geometry;
using TeltaTro.Engine;
using Rectangle = System.Drawing.Rectangle;


namespace TeltaTro.Mapping
{
    /// <summary>
    /// Represents a layer in a map; use map.Layers["xxxx"] to get a layer.
    /// </summary>
    public abstract class MapLayer : IMapLayer, IVisibilityConstraint, IViewLayerCallback 
    {
        #region variables
        /// <summary>
        /// The display name of the layer, equivalent to ViewDocument.LayerProperties.LayerLabel
        /// </summary>
        private string _name;      

        /// <summary>
        /// The unique alias of the layer, equivalent to ViewDocument.LayerProperties.Name        
        /// </summary>
        private string _alias;
        
        private event EventHandler _changedEvent;

        private bool _enabled = true;

        private bool _visibleRangeEnabled = false;
        
        /// <summary>
        /// The all-zero range in inches marks the value as unset. Initialize replaces it with one
        /// that uses the map's zoom unit.
        /// </summary>
        private VisibleRange _visibleRange = new VisibleRange(0, 0, DistanceUnit.Inch);  
        
        private LayerVolatilityHint _volatilityHint = LayerVolatilityHint.Normal;

        private TeltaTro.Engine.CustomProperties _customProperties;

        internal mViewLayer _mVL;

        internal LayersBase _parent;

        internal Map _map;
        #endregion       

        #region public members

        /// <summary>
        /// The display name of the layer
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// The unique alias of the layer
        /// </summary>
        public string Alias
        {
            get { return this._alias; }
            set
            {
                // The alias can be assigned freely before the layer joins a map. Once the layer
                // has a map and an alias, the alias is fixed.
                if (this._map != null && this._alias != null)
                {
                    throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("Layer.CantSetAlias"));
                }
                this._alias = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the layer should be drawn in the map
        /// </summary>
        public bool Enabled
        {
            get { return this._enabled; }
            set
            {                
                if ((this._enabled != value))
                {
                    this._enabled = value;
                    if (_mVL != null)
                    {
                       if ( _enabled == true )
                       {
                           if ( null != _map )
                           {
                               // This only runs when the layer becomes enabled, and only if the
                               // view has tile server layers and no WMS layers. Pixel sampling is
                               // then selected for raster reprojection.
                               if ( null != _map.ViewDoc && _map.ViewDoc.HasTileServerLayers() && !_map.ViewDoc.HasWMSLayers() )
                               {
                                   _map.ViewDoc.RasterReprojectionMethod(_map.Window,
                                       TeltaTro.GeoObjectDocWrapper.eRasterReprojectionMethod.reprojectUsingPixelSampling);
                               }
                               // Asks the view layer to refresh for the current window straight
                               // away.
                               _mVL.ViewChanged(_map.Window);
                           }
                       }                       
                    }   
                    this.OnChanged();
                }
            }
        }        

        /// <summary>
        /// Gets or sets whether VisibleRange is enabled
        /// </summary>
        public bool VisibleRangeEnabled
        {
            get { return this._visibleRangeEnabled; }
            set
            {                
                if ((this._visibleRangeEnabled != value))
                {
                    this._visibleRangeEnabled = value;
                    this.OnChanged();
                }
            }
        }        

        /// <summary>
        /// Gets or sets the visible ranges
        /// </summary>
        public VisibleRange VisibleRange
        {
            get { return this._visibleRange; }
            set
            {                
                if ((this._visibleRange != value))
                {
                    this._visibleRange = value;
                    this.OnChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets the current parent collection of the layer
        /// </summary>        
        public LayersBase Parent
        {            
            get {return this._parent ;}           
        }

        /// <summary>
        /// Gets the current map that contains the layer
        /// </summary>        
        public Map Map
        {            
            get { return this._map; }
        }

        /// <summary>
        /// Return true if this layer is enabled, and the current zoom level is within the
        /// layer's visible bounds
        /// </summary>        
       
        public bool IsVisible 
        {
            get 
            {                
                if (this._mVL == null) { return false; }

                // Uses the effective enabled state, which may come from an overriding group higher
                // up the tree.
                if (!this.InheritedEnabled) { return false; }

                // A layer with no parent collection is never visible, even when it is enabled.
                if (this.Parent == null) { return false; }

                // With no effective range in force, visibility does not depend on zoom.
                if (!this.InheritedVisibleRangeEnabled) { return true; }

                if ((this._map != null) && (this.InheritedVisibleRange.Within(this._map))) { return true; }

                return false;
            }
        }

        /// <summary>
        /// Returns the layer in the collection hierarchy above this layer that overrides the setting 
        /// of the particular property determined by the property parameter.
        /// </summary>  
        public IMapLayer GetOverridingLayer(OverriddenLayerProperties property)
        {
            // The layer answers for itself unless some GroupLayer ancestor has the property flag
            // set. The walk goes all the way to the top, so the topmost such ancestor wins over
            // nearer ones.
            IMapLayer overridingLayer = this;

            object parentLayer = this.Parent;
            GroupLayer currentLayer = null;

            // Walk up the hierarchy of collections, the last parent of the
            // tree (but not the 'Maps' collection) identified by
            // the override attribute is the overriding layer.
            while (parentLayer is GroupLayer)
            {
                currentLayer = parentLayer as GroupLayer;
                if (currentLayer != null)
                {
                    if ((currentLayer.OverriddenLayerProperties & property) != 0)
                    {
                        overridingLayer = currentLayer;
                    }
                }
                // The walk ends at the first parent that is not a GroupLayer.
                parentLayer = (currentLayer).Parent;
            }

            return overridingLayer;
        }
        
        /// <summary>
        /// Gets or sets whether whether the QueryMapFeatures should consult the in-memory 
        /// or local file-based backing store.
        /// </summary>
        public LayerVolatilityHint VolatilityHint
        {
            get { return this._volatilityHint; }
            set
            {
                // Rejects values cast from integers that are not members of LayerVolatilityHint.
                if (!Enum.IsDefined(typeof(LayerVolatilityHint), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                if (this._volatilityHint != value)
                {
                    this._volatilityHint = value;
                    this.OnChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the custom properties of the layer.
        /// </summary>
        public TeltaTro.Engine.CustomProperties CustomProperties
        {
            get
            {
                // Created lazily, so the getter never returns null. The setter refuses null for
                // the same reason.
                if (this._customProperties == null)
                    this._customProperties = new TeltaTro.Engine.CustomProperties();

                return this._customProperties;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("CustomProperties");
                }
                this._customProperties = value;
            }
        }

        public virtual void Invalidate()
        {
            // Do not invalide map if layer was not initialized (eg if map layer was closed earlier)
            if (_mVL == null)
                return;

            // A volatile backing store forces a full redraw, since there is no retained image to
            // reuse.
            bool fullRedraw = (this._mVL.BackingStoreState() == emBackingStoreState.volatileBackingStore);
            _map.Invalidate(fullRedraw);
        }        

        public virtual void Invalidate(Rectangle rectangle)
        {
            // Do not invalide map if layer was not initialized (eg if map layer was closed earlier)
            if (_mVL == null)
                return;
            
            bool fullRedraw = (this._mVL.BackingStoreState() == emBackingStoreState.volatileBackingStore);
            _map.Invalidate(rectangle, fullRedraw);
        }

        // Override the ToString so it displays the name of the layer
        public override string ToString()
        {
            return this.Name;
        }
        #endregion
        #region changed event        

        /// <summary>
        /// Adds an EventHandler to the list ensure that the handler is notified when the
        /// layer's properties are changed. 
        /// </summary>
        public event EventHandler Changed
        {            
            add
            {                
                this._changedEvent += value;
            }
            remove
            {
                this._changedEvent -= value;
            }
        }

        #endregion

        #region alpha
        
        internal byte Alpha
        {
            get { return _alpha; }
            set
            {
                // The value is stored even when there is no view layer. It is only pushed to the
                // view layer, and only raises Changed, when one exists.
                if (Alpha != value)
                {
                    _alpha = value;
                    if (_mVL != null)
                    {
                        _mVL.Alpha = value;
                        this.OnChanged();
                    }
                }
            }

        }
        private byte _alpha = 255;
        #endregion
        #region IViewLayerCallback Members
        /// <summary>
        /// <para>
		/// This callback function returns true if the layer should be drawn. 
        /// </para>
		/// <para>
		/// The function returns false if the layer itself is invisible.
        /// </para>
		/// </summary>
		/// <returns>true if the layer should be drawn otherwise return false</returns>
        bool IViewLayerCallback.IsVisible()
        {
            return IsVisible;
        }

        /// <summary>
        /// <para>
		/// This callback function returns the layer's visibility status, defaulting to true.
        /// </para>
		/// <para>
        /// For example: Since we are using .NET framework, ViewDocument routine 
        /// IsVisible can't be overridden. As a result, we use this call back function to 
        /// get an indication from the user program if the layer is invisible. 
        /// </para>
        /// </summary>
        /// <returns>
        /// Returns true if the layer is marked visible which is the default value.
        /// </returns>
        bool IViewLayerCallback.Enabled()
        {
            return InheritedEnabled;
        }

        bool IViewLayerCallback.Enabled(bool bNewValue)
        {
            // This writes to the overriding group if there is one, so changing it here can affect
            // sibling layers too.
            InheritedEnabled = bNewValue;
            return InheritedEnabled;
        }

        /// <summary>
        /// <para>
		/// This callback function returns true if the layer has its own zoom range, default to false.
        /// </para>
		/// <para>
		/// Data sources usually have their own min/max zoom settings defined by user and can be exposed thru ViewDocument routines like GetLayerZoomMin
        /// </para>
		/// <para>
		/// However, other types of layers, e.g. raster overlays and WMS layer, their levels of detail may not be exposed as their counterparts in ViewDocument. To remedy this, these callbacks are added.
        /// </para>
        /// </summary>
        /// <returns>
        /// Returns true if users set the min and max zoom range for the layer.
        /// </returns>
        bool IViewLayerCallback.ZoomLayered()
        {
            return InheritedVisibleRangeEnabled;
        }

        bool IViewLayerCallback.ZoomLayered(bool bNewValue)
        {
            InheritedVisibleRangeEnabled = bNewValue;
            return InheritedVisibleRangeEnabled;
        }

        /// <summary>
        /// <para>
		/// This callback function is expects to return the layer minimum zoom level.
        /// </para>
        /// </summary>
        /// <returns>
        /// <br>Returns the min zoom level. The value must be &gt;= 0.0.</br>
        /// </returns>
        double IViewLayerCallback.ZoomMin()
        {
            return InheritedVisibleRange.RangeStart;
        }

        /// <summary>
        /// VisibleRange is copied, changed and then written back as a whole. That way the setter's
        /// change check and OnChanged run on the layer that owns the range.
        /// </summary>
        double IViewLayerCallback.ZoomMin(double dNewValue)
        {
            VisibleRange range = InheritedVisibleRange;
            range.RangeStart = dNewValue;
            InheritedVisibleRange = range;
            return InheritedVisibleRange.RangeStart;
        }

        /// <summary>
        /// <para>
		/// This callback function is expects to return the layer max zoom level.
        /// </para>
        /// </summary>
        /// <returns>
        /// <br>Returns the max zoom level. The value must be &gt; 0.0.</br>
        /// </returns>
        double IViewLayerCallback.ZoomMax()
        {
            return InheritedVisibleRange.RangeEnd;
        }

        double IViewLayerCallback.ZoomMax(double dNewValue)
        {
            VisibleRange range = InheritedVisibleRange;
            range.RangeEnd = dNewValue;
            InheritedVisibleRange = range;
            return InheritedVisibleRange.RangeEnd;
        }

        /// <summary>
        /// <para>
		/// This callback function is expects to return the layer zoom level unit.
        /// </para>
        /// </summary>
        /// <returns>
        /// Returns the zoom unit.
        /// </returns>
        TeltaTro.Geometry.DistanceUnit IViewLayerCallback.ZoomUnits()
        {
            return InheritedVisibleRange.Unit;
        }

        TeltaTro.Geometry.DistanceUnit IViewLayerCallback.ZoomUnits(TeltaTro.Geometry.DistanceUnit unitNewValue)
        {
            VisibleRange range = InheritedVisibleRange;
            range.Unit = unitNewValue;
            InheritedVisibleRange = range;
            return InheritedVisibleRange.Unit;
        }

        /// <summary>
        /// <para>
		/// This callback function returns how the backing store should be managed for this layer, typically redrawn each time or persisted (e.g. layer rarely changes or never goes away).
        /// </para>
        /// </summary>
        /// <returns>
        /// <br>Returns the layer volatility hint</br>
        /// </returns>
        MapWrapper.emBackingStoreState IViewLayerCallback.BackingStoreState()
        {
            // The volatility hint is returned directly as the backing store state, which depends
            // on the two enums lining up member for member.
            return (emBackingStoreState)InheritedVolatilityHint;
        }

        #endregion
        #region private members
        internal virtual void Initialize(Map map, LayersBase parent)
        {            
            this._map = map;
            this.SetParent(parent);

            // If no visible range settings are specified the default is the current map scale and units
            if (_visibleRange == new VisibleRange(0, 0, DistanceUnit.Inch))
            {
                _visibleRange = new VisibleRange(0, 0, map.Zoom.Unit);
            }
        }
        internal void SetParent(LayersBase parent)
        {            
            this._parent = parent;
        }

        internal mViewLayer Internal
        {
            get { return this._mVL; }
        }
        
        internal virtual void ReleaseResources()
        {            
            if (this._mVL != null)
            {
                // A position of -1 means the view layer is no longer in the document. It is still
                // disposed.
                int position = this._map.ViewDoc.GetViewLayerPosition(this._mVL);              
                if (position != -1)
                    this._map.ViewDoc.RemoveViewLayer(_map.Window, position);                
                this._mVL.Dispose();                
                this._mVL = null;
                // The map and parent links are cleared only when a view layer existed. After this,
                // Invalidate does nothing and IsVisible returns false.
                this._map = null;
                this._parent = null;
            }
        }

        internal void OnChanged()
        {
            // Invalidates before notifying, so handlers see the map already marked for redraw.
            this.Invalidate();
            if(this._changedEvent != null)
            {                
                EventArgs args = new EventArgs();
                this._changedEvent(this, args);
            }
        }

        /// <summary>
        /// Reads and writes go to the overriding group layer when there is one, otherwise to this
        /// layer.
        /// </summary>
        internal bool InheritedEnabled
        {
            get
            {
                return GetOverridingLayer(OverriddenLayerProperties.Enabled).Enabled;
            }
            set
            {
                GetOverridingLayer(OverriddenLayerProperties.Enabled).Enabled = value;
            }
        }

        internal bool InheritedVisibleRangeEnabled
        {
            get
            {
                return GetOverridingLayer(OverriddenLayerProperties.VisibleRange).VisibleRangeEnabled;
            }
            set
            {
                GetOverridingLayer(OverriddenLayerProperties.VisibleRange).VisibleRangeEnabled = value;
            }
        }

        internal VisibleRange InheritedVisibleRange
        {
            get
            {
                return GetOverridingLayer(OverriddenLayerProperties.VisibleRange).VisibleRange;
            }
            set
            {
                GetOverridingLayer(OverriddenLayerProperties.VisibleRange).VisibleRange = value;
            }
        }

        /// <summary>
        /// Read-only because the volatility hint is controlled by whichever layer overrides it.
        /// </summary>
        internal LayerVolatilityHint InheritedVolatilityHint
        {
            get
            {
                return GetOverridingLayer(OverriddenLayerProperties.VolatilityHint).VolatilityHint;
            }
        }
        #endregion

        #region public abstracts
        public abstract LayerType Type
        {
            get;
        }
        #endregion

        #region Serialization
        internal MapLayer() 
        {
        }

        internal MapLayer(string Name, string Alias)
        {            
            if (Alias != null)
                this._alias = Alias;

            if (Name != null)
                this._name = Name;
        }
        
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (this._map == null)
            {
                throw new SerializationException(
                    TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.LayerMapNotFound", this._alias, this.GetType().ToString()));
            }
            info.AddValue("_name", this._name);
            info.AddValue("_alias", this._alias);
            if(this._parent is GroupLayer)
                info.AddValue("_parent", ((GroupLayer)this._parent).Alias);
            else
                info.AddValue("_parent", null);
            info.AddValue("_enabled", this._enabled);
            info.AddValue("_visibleRange", this._visibleRange);
            info.AddValue("_visibleRangeEnabled", this._visibleRangeEnabled);
            // After the check above, the map is never null here, so the empty-string branch is not
            // reached.
            if(this._map == null)
                info.AddValue("_map", "");
            else
                info.AddValue("_map", this._map.Alias);
            info.AddValue("VolatilityHint", this._volatilityHint);
            info.AddValue("CustomProperties", this.CustomProperties );
        }
        
        /// <summary>
        /// The alias, parent and map are not restored here. They are set when the layer is attached
        /// to a map.
        /// </summary>
        public virtual void SetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {      
            this._name = info.GetString("_name");
            this._enabled = info.GetBoolean("_enabled");
            this._visibleRange = (VisibleRange)info.GetValue("_visibleRange", typeof(VisibleRange));
            this._visibleRangeEnabled = info.GetBoolean("_visibleRangeEnabled");              
            this._customProperties = (TeltaTro.Engine.CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));
            this._volatilityHint = (LayerVolatilityHint)info.GetValue("VolatilityHint", typeof(LayerVolatilityHint));
        }
        #endregion
    }
}
