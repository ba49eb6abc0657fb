using TeltaTro.Geometry;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// BBOX
	/// </summary>
	public class BBOX : SpatialFilter
	{
		/// <summary>
		/// BBOX
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="box"></param>
		public BBOX(PropertyName propertyName, Envelope box)
			: base(propertyName, box)
		{
		}
		
		/// <summary>
		/// FilterType
		/// </summary>
		public override FilterType FilterType
		{
			// The box is passed to the base class as its geometry, so it takes part in equality
			// like any other geometry.
			get{return FilterType.BBOX;}
		}
	}
}
