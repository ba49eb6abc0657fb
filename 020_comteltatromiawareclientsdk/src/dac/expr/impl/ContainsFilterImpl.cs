using System;
namespace com.teltatro.miaware.clientsdk.dac.expr.impl
{

	/// <summary>
	/// Spatial filter whose type is reported as CONTAINS_FILTER.
	/// </summary>
	public class ContainsFilterImpl : SpatialFilterImpl, IContainsFilter
	{

		public override bool IsValid
		{
			get
			{
				return base.IsValid;
			}
		}//end of IsValid property
    

		public ContainsFilterImpl(System.String geometryAttribute, com.teltatro.miaware.clientsdk.common.geometry.Geometry geometry)
		{
			Geometry = geometry;
			GeometryAttributeColumn = geometryAttribute;
		}//end of ctor
  

		public override FilterType FilterType
		{
			get
			{
				return com.teltatro.miaware.clientsdk.dac.expr.FilterType.CONTAINS_FILTER;
			}
		}//end of FilterType property
  

		/// <summary>
		/// MemberwiseClone is shallow, so the clone shares the same Geometry instance.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}//end of Clone method

    
	}//end of ContainsFilterImpl class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr.impl
