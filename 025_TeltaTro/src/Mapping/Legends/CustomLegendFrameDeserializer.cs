/*
 * Rebuilds a custom legend frame during deserialization: it finds the map and legend through the
 * current session by their stored aliases, reads the stored rows, then either updates the matching
 * frame in that legend or creates and appends a new one. The formatter constructs this object from
 * the stored data and then calls GetRealObject, so callers receive the CustomLegendFrame and not
 * this helper.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using TeltaTro.Engine;
using TeltaTro.Styles;

namespace TeltaTro.Mapping.Legends
{
	[Serializable]
	sealed class CustomLegendFrameDeserializer : IObjectReference, ISerializable
	{
		CustomLegendFrame _frame;

		private CustomLegendFrameDeserializer(SerializationInfo info, StreamingContext context)
		{
			string mapAlias = info.GetString("MapAlias");
			string legendAlias = info.GetString("LegendAlias");
			string frameName = info.GetString("FrameName");
			string frameAlias = info.GetString("FrameAlias");
			bool singleSwatchColumn = info.GetBoolean("SingleSwatchColumn");
			bool squareSwatchWidth = info.GetBoolean("SquareSwatchWidth");

			// Check if map exists
			Map map = Session.Current.MapFactory[mapAlias];
			if (map == null)
			{
				// Stopping here ends the whole deserialization, because the frame cannot be
				// restored without its map.
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LegendFrameMapNotFound", new object[]{frameAlias, mapAlias}));
			}

			// Check if legend exists
			Legend legend = map.Legends[legendAlias];
			if (legend == null)
			{
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LegendFrameLegendNotFound", new object[]{frameAlias, legendAlias}));
			}

			int rowCount = info.GetInt32("RowCount");

			// Deserialize the LegendFrameRow's
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream ms = (MemoryStream)info.GetValue("Rows", typeof(MemoryStream));
			// The stream is read from its start, and each Deserialize call consumes one row in
			// order, so RowCount must match the number of rows written into it.
			ms.Position = 0;
			CustomLegendFrameRow[] legendRows = new CustomLegendFrameRow[rowCount];
			for (int i = 0; i < rowCount; i++)
			{
				CustomLegendFrameRow legendRow = (CustomLegendFrameRow)formatter.Deserialize(ms);
				legendRows[i] = legendRow;
			}

			// Find or create a LegendFrame
			_frame = legend.Frames[frameAlias] as CustomLegendFrame;
			// An existing custom frame with this alias keeps its identity and only takes the new
			// rows; otherwise a new frame is built and appended to the legend.
			if (_frame == null)
			{
				// The frame doesn't exist in the legend, so create one and add it
				_frame = new CustomLegendFrame(frameName, frameAlias, legend, legendRows, singleSwatchColumn, squareSwatchWidth);
				legend.Frames.Append(_frame);
			}
			else
				_frame.LegendRows = legendRows;

			// Set the state of the frame
			_frame.SetObjectData(info, context);

			legendRows = null;
			ms = null;
			formatter = null;
		}

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// Return the fully-initialized CustomLegendFrame
			return _frame;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Nothing to do here
		}
	}
}
