using System;
using Distance = com.teltatro.miaware.clientsdk.uom.Distance;

namespace com.teltatro.miaware.clientsdk.dac.expr.impl
{

	/// <summary>
	/// Spatial filter with a distance, reported as DISTANCE_FILTER. Validation does not check the
	/// distance.
	/// </summary>
	public class DistanceFilterImpl : SpatialFilterImpl, IDistanceFilter
	{
		private Distance m_distance;

		public virtual Distance Distance
		{
			set
			{
				m_distance = value;
			}
			get
			{
				return m_distance;
			}
		}//end of Distance property
  
		public  override bool IsValid
		{
			get
			{
				return base.IsValid;
			}
		}//end of IsValid property


		public DistanceFilterImpl(System.String geometryAttribute, com.teltatro.miaware.clientsdk.common.geometry.Geometry geometry, Distance distance)
		{
			Geometry = geometry;
			GeometryAttributeColumn = geometryAttribute;
			Distance = distance;
		}//end of ctor
  
		public override FilterType FilterType
		{
			get
			{
				return com.teltatro.miaware.clientsdk.dac.expr.FilterType.DISTANCE_FILTER;
			}
		}//end of FilterType property
  

		/// <summary>
		/// MemberwiseClone is shallow, so the clone shares the same Geometry and Distance
		/// instances.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}//end of Clone method


		public override System.String ToString()
		{
			// Reads Distance.Value, so a null Distance makes ToString throw.
			return base.ToString() + "\nDistance.... ...............:" + Distance.Value;
		}//end of ToString method
    
	}//end of DistanceFilterImpl class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr.impl
