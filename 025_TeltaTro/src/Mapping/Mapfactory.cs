using System;
using System.Collections ;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using System.Data ;
using System.Drawing ;
using TeltaTro.Engine;
using System.Windows.Forms;
using TeltaTro.Mapping.Legends ; 
using TeltaTro.Geometry;
using Leadtools;
using Leadtools.Drawing;
using Session = TeltaTro.Engine.Session;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// The collection of maps in the session, and the factory that creates them.
	/// </summary>
	[Serializable]
	public sealed class MapFactory : CollectionBase, ISerializable
	{
		#region Construction

		//We don't currently implement IDisposable in this class because we
		//don't hold any unmanaged resources.

		/// <summary>
		/// This is only called by the session
		/// </summary>
		internal MapFactory()
		{
		}

		#endregion

		#region Event Stuff
		/// <summary>
		/// Handlers are kept in private fields behind the event accessors and are raised only when
		/// someone has subscribed.
		/// </summary>
		CollectionEventHandler _addedEvent ;
		CollectionEventHandler _removedEvent ;
		CollectionEventHandler _movedEvent ;

		//-------------------------------------------------------------
		// Validate Methods (For doing validation based on type)
		//-------------------------------------------------------------
		/// <summary>
		/// Validates the value inserted (or added) into the collection.
		/// </summary>
		/// <param name="value">The value being added</param>
		protected override void OnValidate(Object value)
		{
			// This runs for inserts made through List. Create bypasses it by writing to InnerList.
			if(null == value) 
			{
				throw new ArgumentNullException("value", Session.Current.Resources.GetString("ArgumentNullException", "value"));
			}

			if ( !( value is Map )) 
			{
				throw new InvalidCastException(Session.Current.Resources.GetString("InvalidCastException", value.GetType().FullName, typeof(Map).FullName));
			}
		}

		//-------------------------------------------------------------
		// Insert Methods (For handling new member adds)
		//-------------------------------------------------------------
		/// <summary>
		/// Handles the callback for a value being inserted into the List
		/// The Map collection does not currently support Insert as we must always add to
		/// the end of the collection.
		/// </summary>
		/// <param name="index">The index being used to add at</param>
		/// <param name="value">The value being inserted</param>
		protected override void OnInsert(int index, Object value)
		{
			//We do not support inserting at any position, ALWAYS append
			throw new NotSupportedException();
		}

		//-------------------------------------------------------------
		// Remove Methods (For handling removing members)
		//-------------------------------------------------------------
		/// <summary>
		/// Handles the callback for a value being set in the List
		/// </summary>
		/// <param name="index">The index being used to set at</param>
		/// <param name="oldValue">The original value being used</param>
		/// <param name="newValue">The new value being used to replace the old value</param>
		protected override void OnSet(int index, Object oldValue, Object newValue)
		{
			// Replacing a map by index is not supported.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Handles the callback for a value being removed from the List
		/// </summary>
		/// <param name="index">The index of the value being removed</param>
		/// <param name="value">The value being removed</param>
		protected override void OnRemove(int index, Object value)
		{
			if ( value == null ) 
			{
				throw new ArgumentNullException("map");
			}
		}


		/// <summary>
		/// Handles the callback for a value being removed from the List
		/// </summary>
		/// <param name="index">The index of the value being removed</param>
		/// <param name="value">The value being removed</param>
		protected override void OnRemoveComplete(int index, Object value)
		{
			// Removed handlers run before the map's resources are released.
			this.OnRemoved(value, index);

			//	release the map's resources
            (value as Map).ReleaseResources();
        }

		/// <summary>
		/// Clear is called when the Clear method is invoked on the collection..
		/// </summary>
		protected override void OnClear()
		{
			// Maps are removed one at a time through Remove, so each one raises Removed and
			// releases its resources, and the base clear then finds an empty list. Count is
			// re-read on each pass.
			for (int nCount = List.Count; nCount > 0; nCount = List.Count ) 
			{
				Remove(this[0]);
			}
		}

		/// <summary>
		/// Handles the callback for clearing a List
		/// </summary>
		protected override void OnClearComplete()
		{
			//	Do nothing on Clear Complete.  We raise the event on the remove Map
		}

		#region Events
		/// <summary>
		/// Occurs when map added to the list
		/// </summary>
		public event CollectionEventHandler Added 
		{
			add
			{
				_addedEvent += value ;
			}
			remove
			{
				_addedEvent -= value ;
			}
		}

		/// <summary>
		/// Occurs when map removed from the list
		/// </summary>
		public event CollectionEventHandler Removed 
		{
			add
			{
				_removedEvent += value ;
			}
			remove
			{
				_removedEvent -= value ;
			}
		}

		/// <summary>
		/// Occurs when map moved in the list
		/// </summary>
		public event CollectionEventHandler Moved 
		{
			add
			{
				_movedEvent += value ;
			}
			remove
			{
				_movedEvent -= value ;
			}
		}

		private void OnAdded( Object Item , int Position ) 
		{
			if( _addedEvent != null )
			{
				CollectionEventArgs e = new CollectionEventArgs( Item , Position ) ;
				_addedEvent( this , e ) ;
			}
		}

		private void OnRemoved( Object Item , int Position ) 
		{
			if( _removedEvent != null ) 
			{
				CollectionEventArgs e = new CollectionEventArgs( Item , Position ) ;
				_removedEvent( this , e ) ;
			}
		}

		private void OnMoved( Object Item , int Position ) 
		{
			if( _movedEvent != null )
			{
				CollectionEventArgs e = new CollectionEventArgs( Item , Position ) ;
				_movedEvent( this , e ) ;
			}
		}

		#endregion

		#endregion

		#region Members

		#region Factory Methods
		/// <summary>
		/// Create a Map
		/// </summary>
		/// <param name="size">Size of map</param>
		/// <returns>The new map</returns>
		public Map CreateEmptyMap(Size size)
		{
			const string alias = null ;
			const string name = null;
			IntPtr hWnd = IntPtr.Zero;
			MapLoader mapLoader = null;

			// A null name and alias make Create generate both.
			return Create(name, alias, hWnd, size, mapLoader);
		}

		/// <summary>
		/// Create a Map
		/// </summary>
		///<param name="name">Name of map</param>
		///<param name="alias">Alias of map</param>
		/// <param name="size">Size of map</param>
		/// <returns>The new map</returns>
		public Map CreateEmptyMap(string name, string alias, Size size)
		{
			IntPtr hWnd = IntPtr.Zero;
			MapLoader mapLoader = null;

			return Create(name, alias, hWnd, size, mapLoader);
		}

		/// <summary>
		/// Create a Map
		/// </summary>
		/// <param name="handle">Handle to Device context of a Window</param>
		/// <param name="size">Size of map</param>
		/// <returns>The new map</returns>
		public Map CreateEmptyMap(IntPtr handle, Size size)
		{
			const string alias = null;
			const string name = null;
			MapLoader mapLoader = null;

			return Create(name, alias, handle, size, mapLoader);
		}

		/// <summary>
		/// Create a Map
		/// </summary>
		///<param name="name">Name of map</param>
		///<param name="alias">Alias of map</param>
		/// <param name="handle">Handle to Device context of a Window</param>
		/// <param name="size">Size of map</param>
		/// <returns>The new map</returns>
		public Map CreateEmptyMap(string name, string alias, IntPtr handle, Size size)
		{
			MapLoader mapLoader = null;

			return Create(name, alias, handle, size, mapLoader);
		}

		/// <summary>
		/// Create a Map
		/// </summary>
		/// <param name="file">The source file</param>
		/// <param name="handle">Handle to Device context of a Window</param>
		/// <param name="size">Size of map</param>
		/// <returns>The new map</returns>
		public Map CreateFromFile(string file, IntPtr handle, Size size)
		{
			MapLoader mapLoader = MapLoader.CreateFromFile(file);
			if (mapLoader == null)
			{
				string strMsg = Session.Current.Resources.GetString("TeltaTro.Mapping.MapFactory.UnknownFileType"); //$NON-NLS-1$
				throw new ApplicationException(strMsg);
			}

			return Create(null, null, handle, size, mapLoader);
		}

		/// <summary>
		/// Create a Map
		/// </summary>
		/// <param name="handle">Handle to Device context of a Window</param>
		/// <param name="size">Size of map</param>
		/// <param name="mapLoader">Map Loader</param>
		/// <returns>The new map</returns>
		public Map Create(IntPtr handle, Size size, MapLoader mapLoader)
		{
			const string name = null;
			const string alias = null;
 
			return Create(name, alias, handle, size, mapLoader);
		}

		/// <summary>
		/// Create a Map
		/// </summary>
		///<param name="name">Name of map</param>
		///<param name="alias">Alias of map</param>
		/// <param name="handle">Handle to Device context of a Window</param>
		/// <param name="size">Size of map</param>
		/// <param name="mapLoader">Map Loader</param>
		/// <returns>The new map</returns>
		public Map Create(string name, string alias, IntPtr handle, Size size, MapLoader mapLoader)
		{
			string finalName = name;
			string finalAlias = alias;

			// Copy Alias to name where necessary
			if (alias == null)
			{
				// Generated aliases skip any alias already in use, compared without regard to
				// case.
				finalAlias = GetNextName(Session.Current.Resources.GetString("Map.Name") , false); //$NON-NLS-1$
			}
			else if (FindMapByAlias(alias, false) != null)
			{
				// A given alias must be unique among the permanent maps, compared without regard
				// to case. Temp maps are not checked.
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Map.AliasNotUnique"));
			}

			if (name == null)
			{
				// When no name is given, the name defaults to the alias.
				if (finalAlias != null)
					finalName = finalAlias;
				else
					finalName = GetNextName(Session.Current.Resources.GetString("Map.Name") , false); //$NON-NLS-1$
			}

			// Create the Map
			Map map = new Map(finalName, finalAlias, handle, size, this);

			// Is there a loader to be used?
			if (mapLoader != null) 
			{
				// Load the file
				map.Load(mapLoader);
			}

			// Add the map into the collection and event
			int position = this.Count;
			// Writing to InnerList skips OnValidate and OnInsert, which rejects every insert, so
			// this is the only way a map gets added. Because loading runs first, a load that
			// throws never reaches the collection or the Added event.
			InnerList.Insert(position, map);
			OnAdded(map, position);

			// Return the loaded map
			return map;
		}

		#region FeatureRenderer Factory Method
		/// <summary>
		/// Create a FeatureRenderer object representing an area of a map. Used with the FeatureFactory class to retrieve
		/// cosmetic info.
		/// </summary>
		/// <param name="name">the name of the feature renderer</param>
		/// <param name="alias">The alias of the feature renderer</param>
		/// <param name="handle">handle</param>
		/// <param name="size">size</param>
		/// <param name="coordSys">Coordinate system</param>
		/// <returns>the new FeatureRenderer</returns>
		public FeatureRenderer CreateFeatureRenderer(string name, string alias, IntPtr handle,  Size size, CoordSys coordSys)
		{
			string finalName = name;
            string finalAlias = alias;

			// Copy Alias to name where necessary
			if (alias == null)
			{
                // Feature renderers use their own counter and their own name format.
                finalAlias = GetNextName(Session.Current.Resources.GetString("Map.FeatureRendererName"), true); //$NON-NLS-1$
			}
			else if (FindMapByAlias(alias, true) != null)
			{
				// Uniqueness is checked only against other temp maps.
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Map.AliasNotUnique"));
			}

			if (name == null)
			{
				if (finalAlias != null)
					finalName = finalAlias;
				else
                    finalName = GetNextName(Session.Current.Resources.GetString("Map.FeatureRendererName"), true); //$NON-NLS-1$
			}

			// Create the Map
			FeatureRenderer map = new FeatureRenderer(finalName, finalAlias, handle, size, this, coordSys);
			// Temp maps are not indexed, counted or serialized, and they raise no Added event.
			_tempMaps.Add(map);
			return map;
		}

		#endregion

		#endregion

		#region Internals

		internal void ClearTempMaps()
		{
			// No Removed event is raised for temp maps.
			foreach (Map map in _tempMaps)
			{
				map.ReleaseResources();
			}
			_tempMaps.Clear();
		}

		#endregion

		#region Indexers

		/// <summary>
		/// Provides indexed access by numerical order to the collection of Maps
		/// </summary>
		public Map this[int index]
		{
			get
			{
				return (Map)List[index];
			}
		}

		/// <summary>
		/// Provides indexed access by string alias to the collection of Maps
		/// </summary>
		///<param name="index">The alias of the map to find</param>
		public Map this[string index]
		{
			get
			{
				// Lookup ignores case and covers permanent maps only. An unknown alias returns
				// null.
				return FindMapByAlias(index, false);
			}
		}

		#endregion

		#region Find By

		/// <summary>
		/// This is the handler for finding a map in the Maps collection by alias
		/// </summary>
		Map FindMapByAlias(string alias, bool isTempMap)
		{
			IList mapsToLookAt = isTempMap ? _tempMaps : List;
			foreach (Map map in mapsToLookAt) 
			{
				// Two null strings compare equal, so a null alias matches a map whose alias is
				// null.
				if (string.Compare(map.Alias,  alias, true) == 0) 
					return map;
			}
			return null;
		}

		#endregion

		#region RemoveMap

		/// <summary>
		/// Remove a map from the collection.
		/// It is OK to remove the active map
		/// </summary>
		public void Remove(Map map)
		{
			if (null == map)
			{
				throw new ArgumentNullException("map");
			}
			
			try
			{
				// CollectionBase.Remove throws ArgumentException for a map not in the list. That
				// case falls through to removing the map from the temp maps.
				List.Remove(map);
			}
			catch 
			{
				_tempMaps.Remove(map);
			}
			map.ReleaseResources();
		}

		/// <summary>
		/// Remove a map from the collection 
		/// </summary>
		public void Remove(string alias)
		{
			if (null == alias)
			{
				throw new ArgumentNullException("alias", Session.Current.Resources.GetString("ArgumentNullException", "alias"));
			}
			Map map = this[alias];
			if(null != map)
			{
				Remove(map);
			}
			else
			{
				// Unlike the string indexer, removing an unknown alias throws.
				throw new ArgumentException(Session.Current.Resources.GetString("ArgumentNotFound", "alias", alias), "alias");
			}
		}
		#endregion

		#region Reordering & IndexOf

		/// <summary>
		/// Validates that a given index is within bounds.  This is not static because
		/// we don't want any subclasses to bypass our validation controls.  If we did,
		/// our internal collection stuff could blow up.
		/// </summary>
		/// <param name="index">Index to validate</param>
		/// <param name="argumentName">what to call it in case validation fails</param>
		private void ValidateIndex(int index, string argumentName)
		{
			// The valid range is 0 to Count - 1.
			if (index < 0 || index >= InnerList.Count)
			{
				throw new ArgumentOutOfRangeException(argumentName,
													  index,
													   Session.Current.Resources.GetString("ArgumentOutOfRangeException", argumentName, index, 0, InnerList.Count));
			}
		}

		/// <summary>
		/// Moves a map from one index to another in the collection 
		/// </summary>
		/// <param name="fromIndex">The starting index</param>
		/// <param name="toIndex">The destination index</param>
		public void Move(int fromIndex, int toIndex)
		{
			ValidateIndex(fromIndex, "fromIndex");
			ValidateIndex(toIndex, "toIndex");

			Map map = this[fromIndex];
			// Working on InnerList moves the map without OnRemove or OnInsert, so no Removed or
			// Added event fires and nothing is released. With three maps, Move(0, 2) puts the
			// first map last.
			InnerList.RemoveAt(fromIndex);
			InnerList.Insert(toIndex, map);

			OnMoved(map, toIndex);
		}

		/// <summary>
		/// Returns the index of the given map in the collection
		/// </summary>
		/// <param name="map">The map whose index should be returned</param>
		/// <returns>The position of the map within the collection</returns>
		public int IndexOf(Map map)
		{
			return List.IndexOf(map);
		}

		/// <summary>
		/// Determines whether the given map is in the collection
		/// </summary>
		/// <param name="map">The map to look for</param>
		/// <returns>True if the map is in the collection</returns>
		public bool Contains(Map map)
		{
			return List.Contains(map);
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Serializes the maps in the collection.
		/// </summary>
		/// <remarks>Serializes objects using binary serialization and then uses MapFactoryDeserializer 
		/// to control post deserialization.</remarks>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			BinaryFormatter f = new BinaryFormatter();
			MemoryStream mStream = new MemoryStream();

			int iCount = this.Count;
			// The count tells SetObjectData how many maps to read back from the shared stream.
			info.AddValue("Count", iCount);

			for (int i=0; i < iCount; i ++)
				f.Serialize(mStream, this[i]);

			info.AddValue("Maps", mStream);

			mStream = null;
			f = null;

			// Reading therefore constructs MapFactoryDeserializer, which merges into the session's
			// existing factory.
			info.SetType(typeof(MapFactoryDeserializer));
		}

		/// <summary>
		/// Restores the collection from serialized data.
		/// </summary>
		/// <remarks>Controls the deserilization of this collection.</remarks>
		public void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			int iCount = info.GetInt32("Count");
			BinaryFormatter f = new BinaryFormatter();
			MemoryStream mStream = (MemoryStream)info.GetValue("Maps", typeof(MemoryStream));

			// The stream was left at its end after writing, so reading must start from the
			// beginning.
			mStream.Position = 0;

			Map[] maps = new Map[iCount];

			for (int i=0; i < iCount; i++)
				maps[i] = (Map)f.Deserialize(mStream);

			//Remove extra maps.						
			for (int j=(Count -1); j >= 0; j--)
			{
				// The loop runs backwards, so removing a map does not shift the indices still to
				// be visited.
				bool bValid = false;
				Map map = this[j];
			
				foreach (Map m in maps)
				{
					// Maps are matched by reference, not by Equals.
					if (map == m)
					{
						bValid = true;
						break;
					}
				}
				if (!bValid)
				{
					Remove(map);
				}
			}

			//fix order
			for (int i = 0; i < iCount; i++)
			{
				// Once positions 0 to i - 1 are in place, maps[i] sits at i or later. Every
				// deserialized map must already be in this collection, otherwise IndexOf returns
				// -1 and Move throws.
				int j = IndexOf(maps[i]);
				if ( j != i)
					Move(j, i);	
			}

			maps = null;
			mStream = null;
			f = null;
		}

		#endregion

		#region Private members
		/// <summary>
		/// The counters only grow, so a generated name is not reused after its map is removed.
		/// </summary>
		private int _mapNameCounter;
		private int _tempMapNameCounter;
		private ArrayList _tempMaps = new ArrayList();

		/// <summary>
		/// Creates a unique name based on the format string provided. 
		/// </summary>
		/// <param name="prefix">format string for the default name</param>
		/// <returns></returns>
		internal string GetNextName(string prefix, bool isTempMap)
		{
			string nextName = null;
			do
			{
				string str = prefix;
				// Each attempt takes the next counter value. With a format such as "Map{0}" and
				// "Map1" already taken, the result is "Map2".
				int i = isTempMap ? ++_tempMapNameCounter : ++_mapNameCounter;

				// prefix must be a composite format string, with the counter filling {0}.
				nextName = string.Format(str, i);
			} while (FindMapByAlias(nextName, isTempMap) != null);

			return nextName;
		}

		#endregion Private members

		#endregion
	}
}
