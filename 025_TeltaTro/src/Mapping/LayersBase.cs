using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// An ordered collection of map layers, top layer first: the layers of a map, or the layers of
	/// a group layer. Inserting a layer attaches it to the map (its native view layer is created
	/// and placed in the map's document), removing it releases it.
	/// </summary>
	[Serializable]
	public abstract class LayersBase : IEnumerable
	{
		internal Map map;
		private readonly List<IMapLayer> _layers = new List<IMapLayer>();
		private bool _blockEvents;

		protected LayersBase(Map map)
		{
			this.map = map;
		}

		#region Events

		public event CollectionEventHandler Added;
		public event CollectionEventHandler Removed;
		public event CollectionEventHandler Moved;
		public event CollectionEventHandler RemovedAll;

		/// <summary>While true the collection raises no events (used while layers are moved between parents).</summary>
		internal bool BlockEvents
		{
			get { return _blockEvents; }
			set { _blockEvents = value; }
		}

		private void Raise(CollectionEventHandler handler, object item, int position)
		{
			if (!_blockEvents && handler != null)
				handler(this, new CollectionEventArgs(item, position));
		}

		#endregion

		#region Access

		public int Count
		{
			get { return _layers.Count; }
		}

		public IMapLayer this[int index]
		{
			get { return _layers[index]; }
		}

		/// <summary>The layer of this collection (not of its groups) with the alias, compared without case.</summary>
		public IMapLayer this[string alias]
		{
			get
			{
				foreach (IMapLayer layer in _layers)
				{
					if (string.Compare(layer.Alias, alias, true) == 0)
						return layer;
				}
				return null;
			}
		}

		public int IndexOf(IMapLayer layer)
		{
			return _layers.IndexOf(layer);
		}

		public bool Contains(IMapLayer layer)
		{
			return _layers.Contains(layer);
		}

		public IEnumerator GetEnumerator()
		{
			return _layers.GetEnumerator();
		}

		/// <summary>The layer with the alias in layers or in any of its groups, or null.</summary>
		internal static IMapLayer FindLayerByAlias(LayersBase layers, string alias)
		{
			if (layers == null || alias == null)
				return null;
			foreach (IMapLayer layer in layers._layers)
			{
				if (string.Compare(layer.Alias, alias, true) == 0)
					return layer;
				IMapLayer found = FindLayerByAlias(layer as LayersBase, alias);
				if (found != null)
					return found;
			}
			return null;
		}

		#endregion

		#region Changes

		/// <summary>Adds the layer at the top and returns its position.</summary>
		public int Add(IMapLayer layer)
		{
			Insert(0, layer);
			return 0;
		}

		/// <summary>Adds the layer at the bottom and returns its position.</summary>
		public int Append(IMapLayer layer)
		{
			Insert(_layers.Count, layer);
			return _layers.Count - 1;
		}

		public void Insert(int index, IMapLayer layer)
		{
			if (layer == null)
				throw new ArgumentNullException("layer");
			if (index < 0 || index > _layers.Count)
				throw new ArgumentOutOfRangeException("index");
			if (layer.Alias != null && FindLayerByAlias(map.Layers, layer.Alias) != null)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Layer.AliasNotUnique"));
			_layers.Insert(index, layer);
			Attach(layer);
			Raise(Added, layer, index);
			OnLayerInserted(layer, index);
		}

		/// <summary>Creates a group layer at the position.</summary>
		public GroupLayer InsertGroup(int index, string name, string alias)
		{
			GroupLayer group = new GroupLayer(map, name, alias);
			Insert(index, group);
			return group;
		}

		public GroupLayer AppendGroup(string name, string alias)
		{
			return InsertGroup(_layers.Count, name, alias);
		}

		public void Remove(IMapLayer layer)
		{
			int index = _layers.IndexOf(layer);
			if (index >= 0)
				RemoveAt(index);
		}

		/// <summary>Removes the layer of this collection with the alias, if there is one.</summary>
		public void Remove(string alias)
		{
			IMapLayer layer = this[alias];
			if (layer != null)
				Remove(layer);
		}

		public void RemoveAt(int index)
		{
			IMapLayer layer = _layers[index];
			_layers.RemoveAt(index);
			Detach(layer);
			Raise(Removed, layer, index);
		}

		public void Move(int fromIndex, int toIndex)
		{
			IMapLayer layer = _layers[fromIndex];
			_layers.RemoveAt(fromIndex);
			_layers.Insert(toIndex, layer);
			Detach(layer);
			Attach(layer);
			Raise(Moved, layer, toIndex);
		}

		/// <summary>Moves the layer at <paramref name="fromIndex"/> into another collection (or within this one).</summary>
		public void Move(int fromIndex, LayersBase destination, int toIndex)
		{
			if (destination == this)
			{
				Move(fromIndex, toIndex);
				return;
			}
			IMapLayer layer = _layers[fromIndex];
			RemoveAt(fromIndex);
			destination.Insert(toIndex, layer);
		}

		public void Clear()
		{
			while (_layers.Count > 0)
			{
				IMapLayer layer = _layers[_layers.Count - 1];
				_layers.RemoveAt(_layers.Count - 1);
				Detach(layer);
			}
			Raise(RemovedAll, null, -1);
		}

		/// <summary>Called after a layer has been inserted and attached.</summary>
		internal virtual void OnLayerInserted(IMapLayer layer, int index)
		{
		}

		private void Attach(IMapLayer layer)
		{
			MapLayer mapLayer = layer as MapLayer;
			GroupLayer group = layer as GroupLayer;
			if (mapLayer != null)
			{
				mapLayer.Initialize(map, this);
				if (mapLayer.Internal != null)
					map.ViewDoc.InsertViewLayer(map.Window, mapLayer.Internal, NativePosition(mapLayer));
			}
			else if (group != null)
			{
				group.SetParent(this);
				foreach (IMapLayer child in group._layers)
					group.Attach(child);
			}
		}

		private static void Detach(IMapLayer layer)
		{
			MapLayer mapLayer = layer as MapLayer;
			GroupLayer group = layer as GroupLayer;
			if (mapLayer != null)
				mapLayer.ReleaseResources();
			else if (group != null)
			{
				foreach (IMapLayer child in group._layers)
					Detach(child);
				group.SetParent(null);
			}
		}

		/// <summary>The position of a layer among all native view layers of the map, top first.</summary>
		private int NativePosition(MapLayer target)
		{
			int position = 0;
			return CountAbove(map.Layers, target, ref position) ? position : -1;
		}

		private static bool CountAbove(LayersBase layers, MapLayer target, ref int position)
		{
			foreach (IMapLayer layer in layers._layers)
			{
				if (ReferenceEquals(layer, target))
					return true;
				LayersBase group = layer as LayersBase;
				if (group != null)
				{
					if (CountAbove(group, target, ref position))
						return true;
				}
				else if (((MapLayer)layer).Internal != null)
					position++;
			}
			return false;
		}

		#endregion

		#region Enumeration

		public MapLayerEnumerator GetMapLayerEnumerator()
		{
			return GetMapLayerEnumerator(null, MapLayerEnumeratorOptions.Default);
		}

		public MapLayerEnumerator GetMapLayerEnumerator(IMapLayerFilter filter)
		{
			return GetMapLayerEnumerator(filter, MapLayerEnumeratorOptions.Default);
		}

		public MapLayerEnumerator GetMapLayerEnumerator(MapLayerEnumeratorOptions options)
		{
			return GetMapLayerEnumerator(null, options);
		}

		/// <summary>
		/// The layers that pass the filter, top first (or bottom first with ReverseOrder); with
		/// Recurse the layers of groups follow their group.
		/// </summary>
		public MapLayerEnumerator GetMapLayerEnumerator(IMapLayerFilter filter, MapLayerEnumeratorOptions options)
		{
			ArrayList list = new ArrayList();
			Collect(list, filter, (options & MapLayerEnumeratorOptions.DoNotRecurse) == 0
				&& (options & MapLayerEnumeratorOptions.Recurse) != 0, (options & MapLayerEnumeratorOptions.SkipInvisibleLayers) != 0);
			if ((options & MapLayerEnumeratorOptions.ReverseOrder) != 0)
				list.Reverse();
			return new MapLayerEnumerator(list);
		}

		private void Collect(ArrayList list, IMapLayerFilter filter, bool recurse, bool skipInvisible)
		{
			foreach (IMapLayer layer in _layers)
			{
				if (skipInvisible && !layer.IsVisible)
					continue;
				if (filter == null || filter.IncludeLayer(layer))
					list.Add(layer);
				LayersBase group = layer as LayersBase;
				if (recurse && group != null)
					group.Collect(list, filter, true, skipInvisible);
			}
		}

		/// <summary>The tables of the feature layers that pass the filter.</summary>
		public ITableEnumerator GetTableEnumerator(IMapLayerFilter filter, MapLayerEnumeratorOptions options)
		{
			ArrayList tables = new ArrayList();
			foreach (IMapLayer layer in GetMapLayerEnumerator(filter, options))
			{
				FeatureLayer featureLayer = layer as FeatureLayer;
				if (featureLayer != null && featureLayer.Table != null && !tables.Contains(featureLayer.Table))
					tables.Add(featureLayer.Table);
			}
			return new TableEnumerator(tables);
		}

		public ITableEnumerator GetTableEnumerator()
		{
			return GetTableEnumerator(null);
		}

		public ITableEnumerator GetTableEnumerator(IMapLayerFilter filter)
		{
			return GetTableEnumerator(filter, MapLayerEnumeratorOptions.Default);
		}

		/// <summary>The first label layer, or null.</summary>
		public LabelLayer GetLabelLayer()
		{
			foreach (IMapLayer layer in GetMapLayerEnumerator())
			{
				if (layer is LabelLayer)
					return (LabelLayer)layer;
			}
			return null;
		}

		/// <summary>The first label layer; one with the name and alias is added at the top when there is none.</summary>
		public LabelLayer GetLabelLayer(string name, string alias)
		{
			LabelLayer layer = GetLabelLayer();
			if (layer == null)
			{
				layer = new LabelLayer(name, alias);
				Add(layer);
			}
			return layer;
		}

		/// <summary>The union of the bounds of the feature layers, in the map's display coordinate system.</summary>
		public DRect Bounds
		{
			get
			{
				DRect bounds = new DRect();
				bounds.InitForMerging();
				CoordSys display = map.GetDisplayCoordSys();
				foreach (IMapLayer layer in GetMapLayerEnumerator())
				{
					FeatureLayer featureLayer = layer as FeatureLayer;
					if (featureLayer == null || featureLayer.Table == null)
						continue;
					foreach (Column column in featureLayer.Table.TableInfo.Columns)
					{
						GeometryColumn geometry = column as GeometryColumn;
						if (geometry == null)
							continue;
						DRect rect = geometry.Bounds;
						if (geometry.CoordSys != null)
							Session.Current.CoordSysFactory.CreateCoordinateTransform(geometry.CoordSys, display).CoordSys1ToCoordSys2(ref rect);
						bounds.MergeRects(rect);
					}
				}
				return bounds;
			}
		}

		#endregion

		#region Serialization

		/// <summary>Saves the layers of the collection.</summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Layers", _layers.ToArray(), typeof(IMapLayer[]));
		}

		/// <summary>Adds the saved layers to the collection.</summary>
		public virtual void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			IMapLayer[] layers = (IMapLayer[])info.GetValue("Layers", typeof(IMapLayer[]));
			if (layers == null)
				return;
			foreach (IMapLayer layer in layers)
			{
				if (layer != null && !_layers.Contains(layer))
					Append(layer);
			}
		}

		#endregion
	}
}
