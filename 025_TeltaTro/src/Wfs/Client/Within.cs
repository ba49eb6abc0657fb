using TeltaTro.Geometry;
using TeltaTro.Engine;
using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Within
	/// </summary>
	public class Within : SpatialFilter
	{
        /// <summary>
        /// Within
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="geometry"></param>
		public Within(PropertyName propertyName, Geometry.Geometry geometry)
			: base(propertyName, geometry)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Within tests the named property against the geometry held by the base class.
			get{return FilterType.Within;}
		}
	}
}
