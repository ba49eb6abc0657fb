using TeltaTro.Geometry;
using TeltaTro.Engine;
using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Contains
	/// </summary>
	public class Contains : SpatialFilter
	{
        /// <summary>
        /// Contains
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="geometry"></param>
		public Contains(PropertyName propertyName, Geometry.Geometry geometry)
			: base(propertyName, geometry)
		{
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// Contains tests the named property against the geometry held by the base class.
			get{return FilterType.Contains;}
		}
	}
}
