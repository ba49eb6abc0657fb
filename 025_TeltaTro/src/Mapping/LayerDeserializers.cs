using System;
using System.Runtime.Serialization;
using TeltaTro.Engine;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Restores a group layer: the map is found by its alias in the session's map factory and the
	/// group by its alias in the map's layers.
	/// </summary>
	[Serializable]
	internal sealed class GroupLayerDeserializer : IObjectReference, ISerializable
	{
		private readonly GroupLayer _layer;

		private GroupLayerDeserializer(SerializationInfo info, StreamingContext context)
		{
			string mapAlias = info.GetString("_map");
			string alias = info.GetString("_alias");
			Map map = Session.Current.MapFactory[mapAlias];
			if (map == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LayerMapNotFound", alias, mapAlias));
			_layer = LayersBase.FindLayerByAlias(map.Layers, alias) as GroupLayer;
			if (_layer == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LayerMapNotFound", alias, mapAlias));
			_layer.SetObjectData(info, context);
		}

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _layer;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	}

	/// <summary>
	/// Restores a user draw layer as the developer's own subclass (stored as "UserDrawType"),
	/// through that subclass's (SerializationInfo, StreamingContext) constructor.
	/// </summary>
	[Serializable]
	internal sealed class UserDrawLayerDeserializer : IObjectReference, ISerializable
	{
		private readonly UserDrawLayer _layer;

		private UserDrawLayerDeserializer(SerializationInfo info, StreamingContext context)
		{
			Type type = (Type)info.GetValue("UserDrawType", typeof(Type));
			_layer = (UserDrawLayer)Activator.CreateInstance(type,
				System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
				null, new object[] { info, context }, null);
		}

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _layer;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	}
}
