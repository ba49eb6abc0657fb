/*
 * Stands in for MapFactory, whose GetObjectData names this type. On deserialization it hands the
 * stored data to the session's existing map collection, which drops maps missing from the data and
 * reorders the rest. The formatter then gets that collection instead of this object.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using TeltaTro.Engine;


namespace TeltaTro.Mapping
{
	[Serializable]
	internal sealed class MapFactoryDeserializer : IObjectReference, ISerializable
	{
		#region Members

		private MapFactoryDeserializer(SerializationInfo info, StreamingContext context)
		{
			_mapfactory = TeltaTro.Engine.Session.Current.MapFactory;
			_mapfactory.SetObjectData(info, context);
		}

		private MapFactory _mapfactory;

		#endregion

		#region IObjectReference Members

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _mapfactory;
		}

		#endregion

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}
}
