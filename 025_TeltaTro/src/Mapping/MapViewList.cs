namespace TeltaTro.Mapping
{
	using System;
	using System.Collections;
	using System.Runtime.Serialization;
	using TeltaTro.Engine;
	using TeltaTro.Geometry;


	/// <summary>
	/// A list of <see cref="MapView"/>s that a <see cref="Map"/> can go back and forward through to change its view.
	/// </summary>
	/// <remarks>
	/// The view list maintains a collection of <see cref="MapView"/>s that records the 
	/// extents of the viewed area.  It also records when the map is resized.  A user can navigate 
	/// to the previous view extents or to the next listed extents in the list.  Each new view is 
	/// appended to the end of the list and becomes the current view.  When the list is full, the 
	/// oldest view is removed.
	/// </remarks>
	[Serializable]
	public class MapViewList : FeatureViewerViewList, ISerializable
	{
		/// <summary>
		/// The <see cref="MapViewList"/> constructor.
		/// </summary>
		/// <param name="map">
		/// A <see cref="Map"/> whose list this is.
		/// </param>
		public MapViewList(Map map) : base(map)
		{
		}

		/// <summary>
		/// The <see cref="MapViewList"/> constructor.
		/// </summary>
		/// <param name="map">
		/// A <see cref="Map"/> whose list this is.
		/// </param>
		/// <param name="capacity">
		/// The capacity of the list of <see cref="MapView"/>s.
		/// </param>
		public MapViewList(Map map, int capacity) : base(map, capacity) 
		{
		}

		/// <summary>
		/// Gets the view at the specified index in the <see cref="MapViewList"/>.
		/// </summary>
		/// <value>
		/// The view at the specified index.
		/// </value>
		/// <overloads> A <see cref="MapViewList"/> object can return a wrapper <see cref="MapView"/> object at a specified index</overloads>
		/// <remarks>
		/// <list type="number">
		/// <item><description>Before you get a <see cref="MapView"/> you need make sure <see cref="FeatureViewer"/> is not NULL.</description></item>
		/// <item><description>Do not pass a value which outside of the bound of the list to this property, it will cause an exception thrown.</description></item>
		/// </list>
		/// </remarks>
		public new MapView this[int index]
		{
			get
			{
				// Each call builds a new MapView from the stored center and zoom, so changing the
				// returned object does not alter the list.
				FeatureViewerView feaViewer = _viewList[index] as FeatureViewerView;
				return new MapView(feaViewer.Center, feaViewer.Zoom);
			}
		}

		#region ISerialization

		/// <summary>
		/// Populate a serialization container with this object's data
		/// </summary>
		/// <param name="info">A container to serialise data </param>
		/// <param name="context"></param>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only the map's alias is stored, not the map itself; the deserializer looks the map
			// up by alias in the current session, so the alias must still resolve when loading.
			info.AddValue("Map", _featureViewer.Alias);
			info.AddValue("Current", _current);
			info.AddValue("List", _viewList);

			// The stream records the deserializer type, so deserialization runs
			// MapViewListDeserializer's constructor instead of a constructor of this class.
			info.SetType(typeof(MapViewListDeserializer));
		}

		/// <summary>
		/// Update this object's data from a serialization container
		/// </summary>
		/// <param name="info">A container to retrieve serialized data</param>
		/// <param name="context"></param>
		public virtual void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The list and index are replaced as a pair; the restored ArrayList brings its own
			// capacity, not the one this instance was built with.
			_current = info.GetInt32("Current");
			_viewList = (ArrayList)info.GetValue("List", typeof(ArrayList));
		}

		#endregion
	}

}
