using System;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Drawing;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;

using TeltaTro.Text;
using TeltaTro.Styles;
using LDW = TeltaTro.GeoObjectDocWrapper;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// The LabelLayer class represents a layer in the View that uses <see cref="TeltaTro.Mapping.LabelSource"/> objects to control
	///  the rendering of <see cref="TeltaTro.Mapping.Label"/>s.  LabelLayers share many common properties with <see cref="TeltaTro.Mapping.TableLayer">TableLayers</see>.
	///  LabelLayers do not contain features.  They are special "layers" that are built specifically to render Labels and return Label information.
	/// </summary>
	/// <seealso cref="TeltaTro.Mapping.LabelSource"/>
	/// <seealso cref="TeltaTro.Mapping.TableLayer"/>
    [System.Serializable]
    public sealed class LabelLayer : MapLayer, ISerializable, LDW.IViewLayerCallback
    {
        /// <summary>
        /// Constructor for a LabelLayer.
        /// </summary>
        public LabelLayer() : this(null, null) { }
        /// <summary>
        /// The constructor for a LabelLayer.
        /// </summary>
        /// <param name="name">Name a layer so that it can be retrieved easily from a layers enumeration.</param>
        public LabelLayer(string name) : this(name, null) { }
        /// <summary>
        /// The constructor for a LabelLayer.
        /// </summary>
        /// <param name="name">Name a layer so that it can be retrieved easily from a layers enumeration.</param>
        /// <param name="alias">Alias name a layer so that it can be retrieved easily from a layers enumeration.</param>
        public LabelLayer(string name, string alias)
            : base(name, alias)
        {
            // Any edit to the source collection (change, add, move, remove, clear) raises
            // OnChanged for the whole layer.
            _sources = new LabelSources(this);
            _sources.ItemChanged += new CollectionEventHandler(OnSourceChanged);
            _sources.Added += new CollectionEventHandler(OnSourceAdded);
            _sources.Moved += new CollectionEventHandler(OnSourceMoved);
            _sources.Removed += new CollectionEventHandler(OnSourceRemoved);
            _sources.RemovedAll += new CollectionEventHandler(OnSourceRemovedAll);
        }

        internal void OnSourceChanged(object sender, CollectionEventArgs args) { OnChanged(); }
        internal void OnSourceAdded(object sender, CollectionEventArgs args) { OnChanged(); }
        internal void OnSourceMoved(object sender, CollectionEventArgs args) { OnChanged(); }
        internal void OnSourceRemoved(object sender, CollectionEventArgs args) { OnChanged(); }
        internal void OnSourceRemovedAll(object sender, CollectionEventArgs args) { OnChanged(); }

        internal override void Initialize(Map map, LayersBase parent)
        {
            base.Initialize(map, parent);
            // Subscribed here and unsubscribed in ReleaseResources. Keep the pair together, or
            // repeated Initialize calls leave duplicate handlers on the map.
            map.ViewChangedEvent += new ViewChangedEventHandler(OnMapViewChangedEvent);
            // Both fields refer to the same internal label layer created against the map's view
            // document.
            _mVL = _vlayer = new LDW.mLabelLayer(null, map.ViewDoc, this);
            _sources.Initialize();
        }

        private LDW.mLabelLayer _vlayer;

        internal LDW.mLabelLayer InternalLabelLayer
        {
            get { return _vlayer; }
        }

        internal override void ReleaseResources()
        {
            this.Map.ViewChangedEvent -= new ViewChangedEventHandler(OnMapViewChangedEvent);
            _sources.Deinitialize();
            // Once this is null, Invalidate, ClearSelection and Refresh do nothing until the layer
            // is initialized again.
            _vlayer = null;
            base.ReleaseResources();
        }

        /// <summary>
        /// Returns the type of layer.
        /// </summary>
        public override LayerType Type
        {
            get { return LayerType.Label; }
        }

        /// <summary>
        /// Redraws the layer.
        /// </summary>
        public override void Invalidate()
        {
            // Before Initialize or after ReleaseResources this returns without invalidating the
            // base layer either.
            if (_vlayer == null)
                return;
            _vlayer.Invalidate();
            base.Invalidate();
        }

        /// <summary>
        /// Redraws an area of a layer.
        /// </summary>
        /// <param name="rectangle">A rectangle describing the bounds of the area to be redrawn.</param>
        public override void Invalidate(System.Drawing.Rectangle rectangle)
        {
            if (_vlayer == null)
                return;
            LRect lRectangle = new LRect(rectangle);
            _vlayer.Invalidate(lRectangle);
            base.Invalidate(rectangle);
        }

		LabelSources _sources;
        /// <summary>
        /// Collection of label sources on this map layer.
        /// </summary>
        /// <remarks>
        /// This property represents a collection of <see cref="TeltaTro.Mapping.LabelSource"/> within the LabelLayer and determines
        /// what should be rendered. Each <see cref="TeltaTro.Mapping.LabelSource"/> describes how Label objects should be generated given a 
        /// particular query.
        /// </remarks>
        /// <seealso cref="TeltaTro.Mapping.LabelSources"/>
        public LabelSources Sources
        {
            get { return _sources; }
        }
        
        void OnMapViewChangedEvent(object sender, ViewChangedEventArgs e)
        {
            // A view change only affects sources that are enabled and have modifiers. One match is
            // enough to raise OnChanged once, hence the break.
            foreach (LabelSource source in _sources)
                if (source.Enabled && source.Modifiers.Count > 0)
                {
                    OnChanged();
                    break;
                }
        }

		#region Serialization 
		/// <summary>
		/// Implements ISerializable to store LabelLayer details to the serialization stream.
		/// </summary>
		/// <param name="info">Serialization stream</param>
		/// <param name="context">Context of the serialization</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			//layer specific stuff...
			base.GetObjectData(info, context);
			// The sources are serialized into their own MemoryStream and stored under "Sources".
			// SetObjectData reads them back under the same name.
			BinaryFormatter sf = new BinaryFormatter();
			MemoryStream memoryThing = new MemoryStream();
			sf.Serialize(memoryThing, _sources);
			info.AddValue("Sources", memoryThing);
			memoryThing = null;
			// Deserialization is redirected to LabelLayerDeserializer, so the layer is resolved
			// against the live map instead of being created directly.
			info.SetType(typeof(LabelLayerDeserializer));
		}

		/// <summary>
		/// Restores the LabelLayer from the serialization stream.
		/// </summary>
		/// <param name="info">Serialization infomation stream</param>
		/// <param name="context">Streaming context</param>
		public override void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.SetObjectData(info, context);
			BinaryFormatter sf = new BinaryFormatter();
			MemoryStream memoryThing = (MemoryStream)info.GetValue("Sources", typeof(MemoryStream));
			// The stream position is rewound because it is not at the start when read back.
			memoryThing.Position = 0;
			_sources = (LabelSources)sf.Deserialize(memoryThing);
			// The restored collection is pointed back at this layer as its owner.
			_sources._layer = this;
			memoryThing = null;
			sf = null;
		}

        /// <summary>
        /// A string representation of this object
        /// </summary>
        /// <returns>String describing layer</returns>
        /// <remarks>Simply returns the name of the layer in its current form.</remarks>
        public override string ToString()
        {
            return Name;
        }

		#endregion

		/// <summary>
        /// Clears the selection for all LabelSources in this layer.
        /// </summary>
        public void ClearSelection()
        {
            if (_vlayer != null)
                _vlayer.DeselectAll();
        }

        /// <summary>
        /// Forces the map to regenerate all labels for the view.
        /// </summary>
        public void Refresh()
        {
            if (_vlayer != null && _map != null && this.IsVisible)
                _vlayer.Refresh(_map.Window);
        }
	}

	[Serializable()]
	internal sealed class LabelLayerDeserializer:IObjectReference,ISerializable
	{
		//layer being deserialized
		LabelLayer _layer;
		/// <summary>
		/// Resolves the layer by map name, parent alias and alias. An existing LabelLayer with the
		/// same parent is reused. Any other layer with that alias is removed and a new LabelLayer
		/// is added. Throws SerializationException if the map or the named parent is missing.
		/// </summary>
		private LabelLayerDeserializer(SerializationInfo info, StreamingContext context)
		{
			string alias = info.GetString("_alias");
			string mapName = info.GetString("_map");
			string layerName = info.GetString("_name");
			string parentAlias = info.GetString("_parent");

			LayersBase parentLayer = null;
		
			Map myMap = Session.Current.MapFactory[mapName];
			
			// A null parent alias means the layer belongs directly to the map's layer collection.
			if(myMap != null)
			{
				//Get the parent collection: either the map's layers or the one found by alias
				if(parentAlias == null)
					parentLayer = myMap.Layers;
				else
				{
					parentLayer = (LayersBase.FindLayerByAlias(myMap.Layers, parentAlias) as LayersBase);
					if(parentLayer == null)
						throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LayerParentNotFound", parentAlias, alias));
				}
				IMapLayer retLayer = myMap.Layers[alias];
				if(retLayer != null)
				{
					if((retLayer.Parent == parentLayer) && (retLayer is LabelLayer))
							_layer = (LabelLayer)retLayer;
					else
					{
						//Remove the pre-existing layer with the same alias, whatever its type
						myMap.Layers.Remove(alias);	
						retLayer = null;
						_layer = null;
					}
				}
				if(retLayer == null)
				{
					_layer = new LabelLayer(layerName, alias);
					parentLayer.Add(_layer);
					retLayer = _layer;
				}
				
			}
			else
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LayerMapNotFound", alias, mapName));
			// _layer is non-null here on every path that does not throw.
			_layer.SetObjectData(info, context);
		}
			
		#region IObjectReference Members
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// The formatter substitutes the resolved LabelLayer for this deserializer object.
			return _layer;
		}
		#endregion

		#region ISerializable Members

		/// <summary>
		/// Left empty because this type only appears on the reading side.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}
}
