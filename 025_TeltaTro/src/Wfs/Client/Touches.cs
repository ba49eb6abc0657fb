using TeltaTro.Engine;
using TeltaTro.Wfs.Client;
using TeltaTro.Geometry;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Touches
	/// </summary>
	public class Touches : SpatialFilter
	{
        /// <summary>
        /// Touches
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="geometry"></param>
		public Touches(PropertyName propertyName, Geometry.Geometry geometry)
			: base(propertyName, geometry)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Touches tests the named property against the geometry held by the base class.
			get{return FilterType.Touches;}
		}
	}
}
