using System;
using System.Text;
using System.Runtime.Serialization;
using TeltaTro.Engine;
using TeltaTro.Data;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Represents a tool filter, which allows the user to explicitly include or exclude any source layer in the Map and
	/// specify an override filter, which keeps its own state filter for tool filtering any source layers.
	/// </summary>
	[Serializable]
	public class ToolFilter : IMapLayerFilter, ISerializable
	{
		/// <summary>
		/// Only this Map's layer collection is read and written for the include state, so with no
		/// Map every explicit-include call throws.
		/// </summary>
		private Map _map;
		private IMapLayerFilter _initialStateFilter;
		private IMapLayerFilter _overrideFilter;
		private string _customPropertyName;
		/// <summary>
		/// Backing delegate for Changed; raised for per-layer state changes and when either child
		/// filter is replaced.
		/// </summary>
		private MapLayerFilterChangedEventHandler _changedEvent;

		/// <summary>
		/// Creates a new ToolFilter object.
		/// </summary>
		/// <param name="map">Map object to get the layers from.</param>
		/// <param name="initialStateFilter">Source layer filter object to test against when reading the CustomProperty.</param>
		/// <param name="overrideFilter">Filter object to override the ToolFilter.</param>
		/// <param name="customPropertyName">CustomProperty name that stores the layer include state the filter is applied to.</param>
		/// <param name="layersExplicitlyIncluded">If the CustomProperty has not be previously initialized,
		/// those layers that should be included when the initialStateFilter is tested.</param>
		public ToolFilter(Map map, IMapLayerFilter initialStateFilter, IMapLayerFilter overrideFilter, string customPropertyName,
			params IMapLayer[] layersExplicitlyIncluded)
		{
			if(customPropertyName == null)
				throw new System.ArgumentNullException();

			// Stored before the Map setter runs, because that setter reads and writes the custom
			// property under this name.
			_customPropertyName = customPropertyName;

			if(initialStateFilter == null)
				throw new System.ArgumentNullException();

			// Must be set before the Map setter, which asks this filter for the state of every
			// layer not yet marked.
			_initialStateFilter = initialStateFilter;
			_overrideFilter = overrideFilter;

			// Assigning through the property hooks the layer collection events and seeds the state
			// of existing layers.
			Map = map;

			// Runs after seeding, so these layers end up included even where the initial state
			// filter left them out.
			if(layersExplicitlyIncluded != null)
			{
				for(int n = 0; n < layersExplicitlyIncluded.Length; n ++)
					SetExplicitInclude(layersExplicitlyIncluded[n], true);
			}
		}

		// It is expected that callers will have already established that featureViewer has a valid _map or
		// _mapLayout reference; there is nothing that can be done here (no one can be watching and the caller
		// was here precisely because it expected to be able to identify the underlying problem immediately)
		// so here we do not attempt to report any error
		internal ToolFilter(FeatureViewer featureViewer, IMapLayerFilter initialStateFilter, IMapLayerFilter overrideFilter,
			string customPropertyName, params IMapLayer[] layersExplicitlyIncluded)
		{
			if(customPropertyName == null)
				throw new System.ArgumentNullException();

			// Stored before the Map setter for the same reason as in the public constructor.
			_customPropertyName = customPropertyName;

			if(initialStateFilter == null)
				throw new System.ArgumentNullException();

			_initialStateFilter = initialStateFilter;
			_overrideFilter = overrideFilter;

			// Since the FeatureViewer base class encapsulates both Map and MapLayout, we can cast it to a Map object;
			// this means the ToolFilter cannot be constructed using a MapLayout, but the constructor accepts
			// a Map or a MapLayout and this additional constructor version will either fill in a Map reference or not.
			// If it does not, the ToolFilter is created without a Map reference, which will cause enumerations
			// initiated within the Map class to fail, when the layer GUIDS are, by definition, filtered out.
			Map = featureViewer as Map;

			if(layersExplicitlyIncluded != null)
			{
				for(int n = 0; n < layersExplicitlyIncluded.Length; n ++)
					SetExplicitInclude(layersExplicitlyIncluded[n], true);
			}
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~ToolFilter()
		{
			// Runs on the finalizer thread and walks the Map's layers to detach handlers.
			RemoveLayersEventHandlers();
		}

		/// <summary>
		/// Set or get the Map object the filter gets its layers from.
		/// </summary>
		public Map Map
		{
			get
			{
				return _map;
			}
			set
			{
				// Handlers come off the old Map before the swap so the old collections stop
				// calling back into this filter.
				RemoveLayersEventHandlers();
				_map = value;
				AddLayersEventHandlers();

				//If the filter has already been provided with layers that should be activated when
				// the filter runs, use that functionality to preactivate any layers that do not yet
				// have their CustomProperty initialized
				if(_map != null)
				{
					// Only layers with no stored state are seeded; states already saved on a layer
					// are kept.
					foreach(IMapLayer mapLayer in _map.Layers)
					{
						if(!HasExplicitInclude(mapLayer))
							SetExplicitInclude(mapLayer, _initialStateFilter.IncludeLayer(mapLayer));
					}
				}
			}
		}

		/// <summary>
		/// Event raised when the filter changes state. Can be called by both the filter (by calling SetExplicitInclude)
		/// or the OverrideFilter (when it changes). This event is especially helpful when connected to the <see cref="ToolShow"/>
		/// or <see cref="ToolToggle"/> Tools.
		/// </summary>
		public event MapLayerFilterChangedEventHandler Changed
		{
			add{_changedEvent += value;}
			remove{_changedEvent -= value;}
		}

		/// <summary>
		/// Raised for a single layer; addingLayer is true when the layer had no stored state before
		/// this write.
		/// </summary>
		private void OnChange(IMapLayer iMapLayer, bool addingLayer, bool includeLayer)
		{
			if(_changedEvent != null)
				_changedEvent(this, new MapLayerFilterChangedEventArgs(iMapLayer, addingLayer, includeLayer));
		}

		/// <summary>
		/// Raised when the filter as a whole changes, such as a new initial state or override
		/// filter.
		/// </summary>
		private void OnChange(IMapLayerFilter iMapLayerFilter)
		{
			if(_changedEvent != null)
				_changedEvent(this, new MapLayerFilterChangedEventArgs(iMapLayerFilter));
		}

		private void AddLayersEventHandlers()
		{
			if(_map != null)
			{
				// Group layers hold their own collections, so every nested group is hooked as well
				// to catch layers added inside them.
				_map.Layers.Added += new CollectionEventHandler(Layers_Added);
				_map.Layers.Removed += new CollectionEventHandler(Layers_Removed);

				FilterByLayerType groupLayerTypeFilter = new FilterByLayerType(LayerType.Group);
				MapLayerEnumerator groupLayers = _map.Layers.GetMapLayerEnumerator(groupLayerTypeFilter, MapLayerEnumeratorOptions.Recurse);

				foreach(GroupLayer groupLayer in groupLayers)
				{
					groupLayer.Added += new CollectionEventHandler(Layers_Added);
					groupLayer.Removed += new CollectionEventHandler(Layers_Removed);
				}
			}
		}

		private void RemoveLayersEventHandlers()
		{
			if(_map != null)
			{
				// Removing a new delegate works because delegates compare equal by target and
				// method.
				_map.Layers.Added -= new CollectionEventHandler(Layers_Added);
				_map.Layers.Removed -= new CollectionEventHandler(Layers_Removed);

				FilterByLayerType groupLayerTypeFilter = new FilterByLayerType(LayerType.Group);
				MapLayerEnumerator groupLayers = _map.Layers.GetMapLayerEnumerator(groupLayerTypeFilter, MapLayerEnumeratorOptions.Recurse);

				foreach(GroupLayer groupLayer in groupLayers)
				{
					groupLayer.Added -= new CollectionEventHandler(Layers_Added);
					groupLayer.Removed -= new CollectionEventHandler(Layers_Removed);
				}
			}
		}

		/// <summary>
		/// Called by source layer collection to test if a layer should be included in the collection enumerator.
		/// </summary>
		/// <param name="layer">The layer to test against the filter.</param>
		/// <returns></returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			// Reading the state can write it too: a layer with no stored value is seeded from the
			// initial state filter.
			bool includeLayer = GetExplicitInclude(layer);

			// The override is only asked when the stored state says include, giving stored state
			// AND override.
			if(_overrideFilter != null && includeLayer)
				includeLayer = _overrideFilter.IncludeLayer(layer);

			return includeLayer;
		}

		/// <summary>
		/// Get or set the initial state filter. The initial state filter is used when a source layer has not had it's 
		/// CustomProperty initialized.
		/// </summary>
		public IMapLayerFilter InitialStateFilter
		{
			get
			{
				return _initialStateFilter;
			}
			set
			{
				if(value == null)
					throw new System.ArgumentNullException();

				_initialStateFilter = value;
				// Existing layers keep their stored state; only layers without a value will use
				// the new filter.
				OnChange(this);
			}
		}

		/// <summary>
		/// Get or set the override filter. The override filter, if provided, is used (AND'ed) with the state of the 
		/// CustomProperty.
		/// </summary>
		public IMapLayerFilter OverrideFilter
		{
			get
			{
				return _overrideFilter;
			}
			set
			{
				// Null is allowed and means the stored state alone decides.
				_overrideFilter = value;
				OnChange(this);
			}
		}

		private object GetCustomProperty(IMapLayer layer)
		{
			object customProperty = null;

			if(_map != null)
			{
				try
				{
					// Looked up by alias in the Map's own collection; a missing layer or property
					// yields null.
					customProperty = _map.Layers[layer.Alias].CustomProperties[_customPropertyName];
				}
				catch
				{
				}
			}

			return customProperty;
		}

		internal bool HasExplicitInclude(IMapLayer layer)
		{
			// A stored false still counts as explicit; only a missing value counts as not set.
			return GetCustomProperty(layer) != null;
		}
		
		/// <summary>
		/// Returns true if the state of the source layer CustomProperty is true,
		/// and false otherwise.
		/// </summary>
		/// <param name="layer">The source layer to get the state for.</param>
		/// <returns></returns>
		public bool GetExplicitInclude(IMapLayer layer)
		{
			bool includeLayer = false;
			object customProperty = GetCustomProperty(layer);

			if(customProperty != null)
			{
				// The stored value is taken to be a bool, as SetExplicitInclude always writes one.
				includeLayer = ((bool) customProperty);
			}
			else if(_initialStateFilter != null)
			{
				includeLayer = _initialStateFilter.IncludeLayer(layer);
				// The computed state is written back, so later calls give the same answer even if
				// the initial filter changes.
				SetExplicitInclude(layer, includeLayer);
			}

			return includeLayer;
		}

		/// <summary>
		/// When using ToolFilters to filter source layers for use by External Tools, this method is used to set whether to 
		/// manipulate the layer that has the ToolFilter applied to it.
		/// </summary>
		/// <param name="layer">The layer whose CustomProperty to set.</param>
		/// <param name="includeLayer">The state of the tool.</param>
		public void SetExplicitInclude(IMapLayer layer, bool includeLayer)
		{
            //here we must not use layer.Map, because layer belong to maplayout only
            //and if use layer.Map it cannot find layer (it try to find it according to view)
            if (_map!= null)
			{
				// Checked before the write so listeners can tell a first-time value from a changed
				// one.
				bool addingLayer = !_map.Layers[layer.Alias].CustomProperties.Contains(_customPropertyName);
				_map.Layers[layer.Alias].CustomProperties[_customPropertyName] = includeLayer;
				OnChange(layer, addingLayer, includeLayer);
			}
			else
			{
				throw new ArgumentNullException();
			}
		}

		private void Layers_Added(object sender, TeltaTro.Engine.CollectionEventArgs e)
		{
			IMapLayer iMapLayer = e.Item as IMapLayer;

			// Keeps state a layer already carries, such as one moved between groups, and seeds
			// only new ones.
			if(!HasExplicitInclude(iMapLayer))
				SetExplicitInclude(iMapLayer, _initialStateFilter.IncludeLayer(iMapLayer));

			// New group layers are hooked too, so layers added inside them are seeded as well.
			if(iMapLayer is GroupLayer)
			{
				((GroupLayer) iMapLayer).Added += new CollectionEventHandler(Layers_Added);
				((GroupLayer) iMapLayer).Removed += new  CollectionEventHandler(Layers_Removed);
			}
		}

		private void Layers_Removed(object sender, TeltaTro.Engine.CollectionEventArgs e)
		{
			GroupLayer groupLayer = e.Item as GroupLayer;

			// Only group layers carry handlers to detach; stored states on removed layers are left
			// as they are.
			if(groupLayer != null)
			{
				groupLayer.Removed -= new  CollectionEventHandler(Layers_Removed);
				groupLayer.Added -= new CollectionEventHandler(Layers_Added);

				FilterByLayerType groupLayerTypeFilter = new FilterByLayerType(LayerType.Group);
				// Nested groups inside the removed group are unhooked as well, matching how they
				// were hooked.
				MapLayerEnumerator groupLayers = groupLayer.GetMapLayerEnumerator(groupLayerTypeFilter, MapLayerEnumeratorOptions.Recurse);

				foreach(GroupLayer gl in groupLayers)
				{
					gl.Removed -= new  CollectionEventHandler(Layers_Removed);
					gl.Added -= new CollectionEventHandler(Layers_Added);
				}
			}
		}

		/// <summary>
		/// Returns the CustomPropertyName used to read/write the layer's state in the source document table.
		/// </summary>
		public string CustomPropertyName
		{
			get
			{
				return _customPropertyName;
			}
		}

		/// <summary>
		/// Tests to see if two filter objects are the same.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if(obj == this)
				return true;

			ToolFilter filter = obj as ToolFilter;

			if(filter == null)
				return false;

			// Two filters on the same Map, property name and child filters count as equal even if
			// they are different instances.
			if
			(
				Object.Equals(_customPropertyName, filter._customPropertyName) &&
				Object.Equals(_map, filter._map) &&
				Object.Equals(_initialStateFilter, filter._initialStateFilter) &&
				Object.Equals(_overrideFilter, filter._overrideFilter)
			)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the hash code for the object, allowing it to be used in Hashtable objects.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			int hash = 17;

			// Fields combine as hash*37+value from 17; a null Map adds 0 and a null override is
			// skipped.
			hash = hash * 37 + (_map == null ? 0 : _map.GetHashCode());
			hash = hash * 37 + _customPropertyName.GetHashCode();
			hash = hash * 37 + _initialStateFilter.GetHashCode();

			if(_overrideFilter != null)
				hash = hash * 37 + _overrideFilter.GetHashCode();

			return hash;
		}

		/// <summary>
		/// Performed by the Serialization process. If you wish to customize what and how information is serializes, this is the
		/// place to code this customization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only the Map alias is stored; on load the Map is looked up by that alias in the
			// current session.
			info.AddValue("Map", (_map == null ? "" : _map.Alias));
			info.AddValue("InitialStateFilter", _initialStateFilter);
			info.AddValue("OverrideFilter", _overrideFilter);
			info.AddValue("CustomPropertyName", _customPropertyName);
		}

		/// <summary>
		/// Performed by the Serialization process.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ToolFilter(SerializationInfo info, StreamingContext context)
		{
			string mapAlias = info.GetString("Map");

			// An empty alias means no Map was attached when the filter was written.
			if(mapAlias != "")
			{
				_map = Session.Current.MapFactory[mapAlias];

				if(_map == null)
					throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.MapLayerFilterMapNotFound", mapAlias));

				// Handlers are hooked but existing layers are not seeded, unlike the Map setter.
				AddLayersEventHandlers();
			}

			_customPropertyName = info.GetString("CustomPropertyName");
			_initialStateFilter = (IMapLayerFilter)info.GetValue("InitialStateFilter", typeof(IMapLayerFilter));
			_overrideFilter = (IMapLayerFilter)info.GetValue("OverrideFilter", typeof(IMapLayerFilter));
		}
	}
}
