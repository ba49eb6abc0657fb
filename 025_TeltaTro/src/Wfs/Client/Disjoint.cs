using TeltaTro.Engine;
using TeltaTro.Wfs.Client;
using TeltaTro.Geometry;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Disjoint
	/// </summary>
	public class Disjoint : SpatialFilter
	{
        /// <summary>
        /// Disjoint
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="geometry"></param>
		public Disjoint(PropertyName propertyName, Geometry.Geometry geometry)
			: base(propertyName, geometry)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Disjoint tests the named property against the geometry held by the base class.
			get{return FilterType.Disjoint;}
		}
	}
}
