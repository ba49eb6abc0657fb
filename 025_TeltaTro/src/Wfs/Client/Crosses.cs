using TeltaTro.Engine;
using TeltaTro.Wfs.Client;
using TeltaTro.Geometry;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Crosses
	/// </summary>
	public class Crosses : SpatialFilter
	{
        /// <summary>
        /// Crosses
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="geometry"></param>
		public Crosses(PropertyName propertyName, Geometry.Geometry geometry)
			: base(propertyName, geometry)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Crosses tests the named property against the geometry held by the base class.
			get{return FilterType.Crosses;}
		}
	}
}
