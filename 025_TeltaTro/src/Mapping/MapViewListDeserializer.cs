namespace TeltaTro.Mapping
{
	using System;
	using System.Runtime.Serialization;
	using TeltaTro.Engine;

	/// <summary>
	/// Deserializer for <see cref="MapViewList"/>
	/// </summary>
	/// <remarks>
	/// A <see cref="MapViewList"/> is serialized as this type. On deserialization the 
	/// <see cref="Map"/> is looked up by its alias, a new <see cref="MapViewList"/> is 
	/// created for it and the saved views are restored into that list, which is then 
	/// returned as the real object.
	/// </remarks>
  	[Serializable]
	internal class MapViewListDeserializer : IObjectReference, ISerializable
	{
		/// <summary>
		/// The deserialized view list
		/// </summary>
		protected MapViewList _mvlist;
		
		/// <summary>
		/// De-Serialization constructor
		/// </summary>
		protected MapViewListDeserializer( SerializationInfo info, StreamingContext context)
		{
			// The key names must match those written by MapViewList.GetObjectData.
			string mapAlias = info.GetString("Map");
			// A fresh MapViewList is created so that it subscribes to the map's events, which
			// cannot be serialized.
			Map map = Session.Current.MapFactory[mapAlias];
			if (map != null)
				_mvlist = new MapViewList(map);	
			else
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.MapViewListMapNotFound",mapAlias));
			// Replacing the views after construction discards any first view that the constructor
			// added.
			_mvlist.SetObjectData(info, context);
		}

		#region IObjectReference Members

		/// <summary>
		/// The formatter swaps this placeholder for the rebuilt list, so references in the graph
		/// point at the MapViewList.
		/// </summary>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _mvlist;
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Left empty because this type is only ever read from a stream, never written.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}
}
