/*
 * Declares flags choosing which polygon relations to include, an internal two-integer record, and
 * an internal enumeration of edit reasons.
 */
namespace TeltaTro.Geometry
{
	/// <summary>
	/// Flags combine by OR; InclAll, 0x07, equals all three single bits.
	/// </summary>
	[System.Flags]
	public enum IntersectTypes
	{
		/// <summary>Inlude crossing polygons.</summary>
		InclCrossings = 0x01,

		/// <summary>Inlude common polygons.</summary>
		InclCommon = 0x02,

		/// <summary>Inlude touching polygons.</summary>
		InclTouch = 0x04,

		/// <summary>Include all polygons.</summary>
		InclAll = 0x07
	}


	internal struct PolygonInfo
	{
		public int startingSection;
		public int numWithin;
	}


	internal enum eEditReason
	{
		PolygonRemoved,
		PolygonAdded,
		SectionRemoved,
		SectionAdded,
		NodesEdited,
		NodesRemoved,
		NodesAdded,
		StartPointMoved,
		EndPointMoved,
		TextProperties,
		ObjectFinished
	};
}
