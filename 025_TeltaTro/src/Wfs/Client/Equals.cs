using TeltaTro.Geometry;
using TeltaTro.Engine;
using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Equals
	/// </summary>
	public class Equals : SpatialFilter
	{
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="geometry"></param>
		public Equals(PropertyName propertyName, Geometry.Geometry geometry)
			: base(propertyName, geometry)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// This is the spatial Equals filter, and it is distinct from object.Equals.
			get{return FilterType.Equals;}
		}
	}
}
