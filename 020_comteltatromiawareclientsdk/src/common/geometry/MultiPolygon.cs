/*
 * Converts a multi-polygon between the stub MultiPolygonType and an array of Polygon objects, each
 * of which converts itself. The constructor reads a stub and toXLS writes one back. srsName, id
 * and gid are copied only when non-null, so unset values stay unset in both directions.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common.geometry
{

	public class MultiPolygon : Geometry
	{

		private Polygon[] m_Polygon;
		private string m_SrsName;

		public MultiPolygon()
		{
		}//end of ctor

		public MultiPolygon(MultiPolygonType type)
		{
			if(type.srsName != null)
				this.SrsName = type.srsName;

			if(type.id != null)
				this.id = type.id;

			if (type.gid != null)
				this.gid = type.gid;

			// An empty member array is handled like a missing one and leaves Polygon null. toXLS
			// then writes no polygonMember, so an empty list comes back as absent rather than
			// empty.
			if (type.polygonMember != null && type.polygonMember.Length>0)
			{
				this.Polygon = new Polygon[type.polygonMember.Length];
				for(int i=0; i<type.polygonMember.Length; i++)
				{
					this.Polygon[i] = new Polygon(type.polygonMember[i].Polygon);
				}
			}
		}

		public Polygon[] Polygon
		{
			set
			{
				m_Polygon = value;
			}	
			get
			{
				return m_Polygon;
			}
		}//end of Polygon property

		public String SrsName
		{
			set
			{
				m_SrsName = value;
			}
			get
			{
				return m_SrsName;
			}
		}//end of SrsName property

		public MultiPolygonType toXLS()
		{
			MultiPolygonType stubType = new MultiPolygonType();

			if(this.gid != null)
				stubType.gid = this.gid;

			if(this.id != null) 
				stubType.id = this.id;

			if(this.SrsName != null)
				stubType.srsName = this.SrsName;

			if (this.Polygon != null && this.Polygon.Length>0)
			{
				PolygonPropertyType[] tmp_Array = new PolygonPropertyType[this.Polygon.Length];

				for(int i=0; i<tmp_Array.Length; i++)
				{
					// Each Polygon gets its own property wrapper, mirroring how the constructor
					// unwraps polygonMember[i].Polygon.
					PolygonPropertyType propType = new PolygonPropertyType();
					propType.Polygon = this.Polygon[i].toXLS();
					tmp_Array[i] = propType;
				}
				stubType.polygonMember = tmp_Array;
			}

			return stubType;
		}

	}//end of MultiPolygon class
	
}//end of namespace com.teltatro.miaware.clientsdk.common.geometry
