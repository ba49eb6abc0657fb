using System;
using System.Runtime.Serialization;
using TeltaTro.Styles;

namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Re-creates and de-serializes CustomLegendFrameRow (used in TeltaTro.CoreEngine library)
	/// </summary>
	[Serializable]
	sealed class CustomLegendFrameRowDeserializer : IObjectReference, ISerializable
	{
		/// <summary>
		/// Rebuilds the row through its public constructor so that the style is non-null and its
		/// Changed event is hooked.
		/// </summary>
		CustomLegendFrameRow _row;

		private CustomLegendFrameRowDeserializer(SerializationInfo info, StreamingContext context)
		{
			string label = info.GetString("Label");
			CompositeStyle style = (CompositeStyle)info.GetValue("Style", typeof(CompositeStyle));

			// The constructor throws if Style was stored as null.
			_row = new CustomLegendFrameRow(style, label);
			_row.SetObjectData(info, context);
		}

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// Return the fully-initialized CustomLegendFrameRow
			return _row;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Nothing to do here
		}
	}
}
