using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common.geometry
{

	/// <summary>
	/// Polygon with one exterior ring and optional interior rings, converting to and from
	/// PolygonType.
	/// </summary>
	public class Polygon : Geometry
	{

		private String m_srsName;
		private LinearRing[] m_interior;
		private LinearRing m_exterior;

		public Polygon()
		{
		}//end of ctor

		public Polygon(PolygonType dpt)
		{
			if(dpt.srsName!=null)
				this.srsName = dpt.srsName;

			// The interior array keeps the stub's length, and entries without a ring stay null.
			// For example, three stub entries with the middle one empty give [ring, null, ring].
			if(dpt.interior!=null && dpt.interior.Length>0)
			{
				this.Interior = new LinearRing[dpt.interior.Length];

				for(int i=0; i<this.Interior.Length; i++)
				{
					AbstractRingPropertyType ringType = dpt.interior[i];
					if(ringType!=null && ringType._Ring!=null)
						this.Interior[i] = new LinearRing((LinearRingType)ringType._Ring);
				}
			}

			// With no exterior ring the polygon is left without an Exterior.
			if(dpt.exterior!=null && dpt.exterior._Ring!=null)
				this.Exterior = new LinearRing((LinearRingType)dpt.exterior._Ring);
		
			if(dpt.id!=null)
				this.id = dpt.id;
			if(dpt.gid!=null)
				this.gid = dpt.gid;
		}//end of ctor

		public String srsName
		{
			set
			{
				m_srsName = value;
			}
			get
			{
				return m_srsName;
			}
		}//end of srsName property

		public LinearRing[] Interior
		{
			set
			{
				m_interior = value;
			}
			get
			{
				return m_interior;
			}
		}//end of Interior property
	
		public LinearRing Exterior
		{
			set
			{
				m_exterior = value;
			}
			get
			{
				return m_exterior;
			}
		}//end of Exterior property

		/// <summary>
		/// Convert the object to stub type.
		/// </summary>
		public PolygonType toXLS()
		{
			PolygonType polyType = new PolygonType();
			if(this.srsName!=null)
				polyType.srsName = this.srsName;

			if(this.Exterior!=null)
			{
				AbstractRingPropertyType rPropType = new AbstractRingPropertyType();
				rPropType._Ring = this.Exterior.toXLS();
				polyType.exterior = rPropType;
			}

			// Interior entries that are null become stub entries without a ring, as the unmarshal
			// constructor reads them.
			if(this.Interior!=null && this.Interior.Length>0)
			{
				AbstractRingPropertyType[] tmp_Array = new AbstractRingPropertyType[this.Interior.Length];

				for(int i=0; i<tmp_Array.Length; i++)
				{
					tmp_Array[i] = new AbstractRingPropertyType();
					if(this.Interior[i]!=null)
						tmp_Array[i]._Ring = this.Interior[i].toXLS();
				}
				polyType.interior = tmp_Array;
			}

			if(this.gid!=null)
				polyType.gid = this.gid;
			if(this.id!=null)
				polyType.id = this.id;
			return polyType;
		}

	}//end of Polygon class

}//end of namespace com.teltatro.miaware.clientsdk.common.geometry
