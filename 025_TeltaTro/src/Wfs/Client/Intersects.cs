using TeltaTro.Engine;
using TeltaTro.Wfs.Client;
using TeltaTro.Geometry;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Intersects
	/// </summary>
	public class Intersects : SpatialFilter
	{
        /// <summary>
        /// Intersects
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="geometry"></param>
		public Intersects(PropertyName propertyName, Geometry.Geometry geometry)
			: base(propertyName, geometry)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Intersects tests the named property against the geometry held by the base class.
			get{return FilterType.Intersects;}
		}
	}
}
