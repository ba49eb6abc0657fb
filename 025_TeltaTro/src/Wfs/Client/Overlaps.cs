using TeltaTro.Engine;
using TeltaTro.Wfs.Client;
using TeltaTro.Geometry;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Overlaps
	/// </summary>
	public class Overlaps : SpatialFilter
	{
        /// <summary>
        /// Overlaps
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="geometry"></param>
		public Overlaps(PropertyName propertyName, Geometry.Geometry geometry)
			: base(propertyName, geometry)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Overlaps tests the named property against the geometry held by the base class.
			get{return FilterType.Overlaps;}
		}
	}
}
