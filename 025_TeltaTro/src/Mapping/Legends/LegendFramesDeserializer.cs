using System;
using System.Runtime.Serialization;
using TeltaTro.Engine;

namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Resolves to the live LegendFrames of the named legend rather than creating a new collection.
	/// </summary>
	[Serializable]
	sealed class LegendFramesDeserializer : IObjectReference, ISerializable
	{
		LegendFrames _legendFrames;

		private LegendFramesDeserializer(SerializationInfo info, StreamingContext context)
		{
			string mapAlias = info.GetString("MapAlias");
			string legendAlias = info.GetString("LegendAlias");

			// Check if map exists
			Map map = Session.Current.MapFactory[mapAlias];
			if (map == null)
			{
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.MapNotFound", new object[]{mapAlias}));
			}

			// Check if legend exists
			Legend legend = map.Legends[legendAlias];
			if (legend == null)
			{
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LegendNotFound", new object[]{legendAlias}));
			}

			// Get the frames in the legend
			_legendFrames = legend.Frames;

			// Set the state of the frames
			_legendFrames.SetObjectData(info, context);
		}

		/// <summary>
		/// The formatter swaps the deserializer for this collection.
		/// </summary>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// Return the fully-initialized LegendFrames
			return _legendFrames;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Nothing to do here
		}
	}
}
