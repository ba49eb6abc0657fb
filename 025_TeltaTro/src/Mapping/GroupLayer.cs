/*
 * A layer that contains other layers (through LayersBase) and whose enabled flag, visible range
 * and volatility hint can take precedence over the layers beneath it. Every setter that changes a
 * value calls OnChanged, which redraws the map and then raises Changed. Effective values come from
 * GetOverridingLayer, which walks up the chain of parent GroupLayers, so the topmost ancestor that
 * flags a property supplies it. Serialization writes the fields and the parent group's alias, then
 * hands reconstruction to GroupLayerDeserializer, while SetObjectData restores the fields.
 */
using System;
using System.Drawing;

using System.Runtime.Serialization;

using TeltaTro;
using TeltaTro.Geometry;
using TeltaTro.Engine;
using TeltaTro.WindowWrapper;
using TeltaTro.Styles;

using Rectangle = System.Drawing.Rectangle;

namespace TeltaTro.Mapping
{
    [Serializable]
    public sealed class GroupLayer :
        LayersBase, IMapLayer,
        IVisibilityConstraint, ISerializable
    {
        #region Variables
        private string _alias = null;
        private string _name = null;
        private bool _visibleRangeEnabled = false;
        private TeltaTro.Engine.CustomProperties _customProperties;
        private LayersBase _parent;
        private byte _alpha = 255;
        private bool _enabled = true;
        event EventHandler _changedEvent;
        /// <summary>
        /// A range of 0 to 0 miles is only consulted once VisibleRangeEnabled is true.
        /// </summary>
        private VisibleRange _visibleRange = new VisibleRange(0, 0, DistanceUnit.Mile);
        private LayerVolatilityHint _volatilityHint = LayerVolatilityHint.Normal;
        /// <summary>
        /// Defaults to All, so a group nested inside another default group has all of its settings
        /// superseded by that ancestor.
        /// </summary>
        private OverriddenLayerProperties _overridenLayerProps = OverriddenLayerProperties.All;
        #endregion

        #region Constructors
        /// <summary>
        /// The parent stays null until SetParent is called, and IsVisible reports false until then.
        /// </summary>
        internal GroupLayer(Map Map, string Name, string Alias) : base(Map)
        {
            _name = Name;
            _alias = Alias;
        }
        #endregion

        #region Properties
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Alias
        {
            get { return _alias; }
            set
            {
                // Throws if any layer found among the map's layers already carries this alias, and
                // leaves the field unchanged in that case.
                IMapLayer existingLayer = FindLayerByAlias(map.Layers, value);
                if (existingLayer != null)
                    throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Layer.AliasNotUnique"));

                _alias = value;
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // Comparing first means assigning the same value triggers no redraw and no Changed
                // event; the other setters follow the same pattern.
                if (_enabled != value)
                {
                    _enabled = value;
                    OnChanged();
                }
            }
        }

        public bool VisibleRangeEnabled
        {
            get { return _visibleRangeEnabled; }
            set
            {
                if (_visibleRangeEnabled != value)
                {
                    _visibleRangeEnabled = value;
                    OnChanged();
                }
            }
        }

        public VisibleRange VisibleRange
        {
            get { return _visibleRange; }
            set
            {
                if (_visibleRange != value)
                {
                    _visibleRange = value;
                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Assigning the parent raises no change notification, even though the parent alters what
        /// GetOverridingLayer and IsVisible return.
        /// </summary>
        internal void SetParent(LayersBase parent)
        {
            _parent = parent;
        }

        public LayersBase Parent
        {
            get { return _parent; }
        }

        public Map Map
        {
            get { return map; }
        }

        public LayerType Type
        {
            get { return LayerType.Group; }
        }

        public TeltaTro.Engine.CustomProperties CustomProperties
        {
            get
            {
                // Created on first read, so callers, including GetObjectData, never see null here.
                if(_customProperties == null)
                    _customProperties = new TeltaTro.Engine.CustomProperties();
                
                return _customProperties;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("CustomProperties"); 
                _customProperties = value;
            }
        }

        /// <summary>
        /// This method will return the layer (this or a parent group) that is overriding a particular property.
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public IMapLayer GetOverridingLayer(OverriddenLayerProperties property)
        {
            // Starts with this layer, so it is returned when no ancestor flags the property.
            // Example: with parents G1 (Enabled), G2 (None) and G3 (All), a query for Enabled sets
            // retVal to G1, then to G3. The walk stops at the first parent that is not a
            // GroupLayer, so G3 is the result.
            IMapLayer retVal = this;
            object parent = this.Parent;
            GroupLayer parentGL = null;

            while (parent is GroupLayer)
            {
                parentGL = parent as GroupLayer;
                // The flag test matches when any requested bit overlaps the parent's flags, so a
                // combined query accepts a parent that overrides only one of its bits.
                if (parentGL != null && ((parentGL.OverriddenLayerProperties & property) != 0))
                    retVal = parentGL;

                parent = parentGL.Parent;
            }
            return retVal;
        }

        /// <summary>
        /// The effective enabled state is read from whichever layer GetOverridingLayer selects, not
        /// from this layer's own field.
        /// </summary>
        internal bool GetEnabled()
        {
            return GetOverridingLayer(OverriddenLayerProperties.Enabled).Enabled;
        }

        internal bool GetVisibleRangeEnabled()
        {
            return GetOverridingLayer(OverriddenLayerProperties.VisibleRange).VisibleRangeEnabled;
        }

        internal VisibleRange GetVisibleRange()
        {
            return GetOverridingLayer(OverriddenLayerProperties.VisibleRange).VisibleRange;
        }

        /// <summary>
        /// Returns true only when the effective hint is Animate. Both Invalidate overloads pass
        /// this value to the map.
        /// </summary>
        internal bool GetBackingStoreState()
        {
            return (GetOverridingLayer(OverriddenLayerProperties.VolatilityHint).VolatilityHint == LayerVolatilityHint.Animate);
        }

        public bool IsVisible
        {
            get
            {
                // The checks run in order: effective enabled, attached to a parent, effective
                // range switched on, then whether the current map view falls within the effective
                // range.
                if (GetEnabled() == false) 
                    return false;

                if (Parent == null) 
                    return false; // Layer not added to map
                
                if (GetVisibleRangeEnabled() == false) 
                    return true; // Not constrained - visible for any view
                
                if (this.map != null)
                {
                    if (GetVisibleRange().Within(this.map))
                        return true; // Layer constrained, but still visible for the map view range.
                }
                
                // Not visible for current view.
                return false;
            }
        }

        //Call this method when a layer changes in a way which means that
        //it should be redrawn.
        public void Invalidate()
        {
            // Uses this.map without a null check, so OnChanged, which calls this method, needs the
            // layer to be bound to a map.
            this.map.Invalidate(GetBackingStoreState());
        }

        //invalidate a portion of the map window and re-render it.
        public void Invalidate(Rectangle rectangle)
        {
            this.map.Invalidate(rectangle, GetBackingStoreState());
        }

        public LayerVolatilityHint VolatilityHint
        {
            get { return _volatilityHint; }
            set
            {
                // Enum.IsDefined rejects numbers cast to LayerVolatilityHint that match no named
                // member.
                if(!Enum.IsDefined(typeof(LayerVolatilityHint), value))
                    throw new ArgumentOutOfRangeException();

                if (_volatilityHint != value)
                {
                    _volatilityHint = value;
                    OnChanged();
                }
            }
        }

        public OverriddenLayerProperties OverriddenLayerProperties
        {
            get { return _overridenLayerProps; }
            set 
            {
                if (_overridenLayerProps != value)
                {
                    _overridenLayerProps = value;
                    OnChanged();
                }
            }
        }

        public event EventHandler Changed
        {
            add
            {
                _changedEvent += value;
            }

            remove
            {
                _changedEvent -= value;
            }
        }

        /// <summary>
        /// The map is redrawn first, even when nobody subscribes to Changed. Subscribers then
        /// receive this layer with an empty EventArgs.
        /// </summary>
        internal void OnChanged()
        {
            Invalidate();
            if (_changedEvent != null)
            {
                EventArgs args = new EventArgs();
                _changedEvent(this, args);
            }
        }
        #endregion

        // This property is an exception. Alpha is only applicable to layer grouped in a collection.
        internal byte Alpha
        {
            get { return _alpha; }
            set
            {
                // The current value is read through the property; the redraw-and-notify path is
                // the same as for the public setters.
                if (Alpha != value)
                {
                    _alpha = value;
                    OnChanged();
                }
            }
        }
        #region Methods
        public override string ToString()
        {
            return Name;
        }
        #endregion

        /// <summary>
        /// Overriden from ISerializable.<see cref="IMapObject"/>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys are written as they will be read back, and the parent is stored only by alias.
            info.AddValue ("Alias", _alias);
            info.AddValue ("Name", _name);
            // Only a parent that is a GroupLayer is recorded, by its alias; any other parent is
            // written as null.
            if (this._parent is GroupLayer)
                info.AddValue("Parent", (this._parent as GroupLayer).Alias);
            else
                info.AddValue ("Parent", null);
            info.AddValue("_enabled",  _enabled);
            info.AddValue("_visibleRange", _visibleRange);
            info.AddValue("_visibleRangeEnabled", _visibleRangeEnabled);
            info.AddValue("VolatilityHint", _volatilityHint);
            info.AddValue("OverriddenLayerProperties", _overridenLayerProps);
            // Goes through the property getter, so an empty CustomProperties object is created and
            // serialized if none was set.
            info.AddValue("CustomProperties", this.CustomProperties);

            base.GetObjectData (info, context);

            // Tells the formatter to construct a GroupLayerDeserializer rather than a GroupLayer
            // when the data is read back.
            info.SetType (typeof (GroupLayerDeserializer));
        }

        /// <summary>
        /// Restores name, volatility hint, custom properties and override flags before the base
        /// data, and the enabled flag and visible range after it; Alias and Parent are not read
        /// here.
        /// </summary>
        public override void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            _name = info.GetString("Name");
            _volatilityHint = (LayerVolatilityHint)info.GetValue("VolatilityHint", typeof(LayerVolatilityHint));
            _customProperties = (TeltaTro.Engine.CustomProperties)info.GetValue("CustomProperties", typeof(TeltaTro.Engine.CustomProperties));
            _overridenLayerProps = (OverriddenLayerProperties)info.GetValue("OverriddenLayerProperties", typeof(OverriddenLayerProperties));

            base.SetObjectData (info, context);

            _enabled = info.GetBoolean("_enabled");
            _visibleRange  = (VisibleRange)info.GetValue("_visibleRange", typeof(VisibleRange));
            _visibleRangeEnabled = info.GetBoolean("_visibleRangeEnabled");
        }
    }
}
