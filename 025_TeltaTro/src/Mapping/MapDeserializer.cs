/*
 * Rebuilds a map during deserialization. It reuses the session's map with the stored alias, or
 * creates one, then lets that map read the rest of the data. The formatter receives that map
 * rather than this object.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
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
	[Serializable]
	internal sealed class MapDeserializer : IObjectReference, ISerializable
	{
		private MapDeserializer(SerializationInfo info, StreamingContext context)
		{
			string alias = info.GetString("Alias");
			string name = info.GetString("Name");
			Size size = (Size)info.GetValue("Size", typeof(Size));

			// Creating through the factory also appends the new map to the session's collection
			// and raises its Added event, so later alias lookups find it.
			MapFactory factory = Session.Current.MapFactory;
			_map = factory[alias];
			if (_map == null)
			{
				_map = factory.CreateEmptyMap(name, alias, size);
			}
			else
			{
				_map.Name = name;
				if (_map.Size != size)
					_map.Size = size;
			}
			_map.SetObjectData(info, context);
		}

		private Map _map;

		#region IObjectReference Members

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _map;
		}

		#endregion

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}
}
