using System;
using System.Runtime.Serialization;
using TeltaTro.Engine;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// The layers of a map, top layer first. The view moves to the first feature layer that is
	/// added to an empty map.
	/// </summary>
	[Serializable]
	public sealed class Layers : LayersBase, ISerializable
	{
		/// <summary>While true, adding the first layer leaves the view as it is (workspace and geoset loading set it).</summary>
		internal bool _dontZoomToFirstLayer;

		internal Layers(Map map) : base(map)
		{
		}

		internal override void OnLayerInserted(IMapLayer layer, int index)
		{
			FeatureLayer featureLayer = layer as FeatureLayer;
			if (!_dontZoomToFirstLayer && featureLayer != null && Count == 1)
				map.SetView(featureLayer);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("map", map.Alias);
			base.GetObjectData(info, context);
			info.SetType(typeof(LayersDeserializer));
		}
	}

	/// <summary>
	/// Restores the layers of a map: the map is found by its alias in the session's map factory.
	/// </summary>
	[Serializable]
	internal sealed class LayersDeserializer : IObjectReference, ISerializable
	{
		private readonly Layers _layers;

		private LayersDeserializer(SerializationInfo info, StreamingContext context)
		{
			string alias = info.GetString("map");
			Map map = Session.Current.MapFactory[alias];
			if (map == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LayerMapNotFound", "(collection)", alias));
			_layers = map.Layers;
			_layers.SetObjectData(info, context);
		}

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _layers;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	}
}
