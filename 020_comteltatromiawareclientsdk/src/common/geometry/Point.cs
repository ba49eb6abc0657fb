using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common.geometry
{
	/// <summary>
	/// A point is a zero-dimensional geometry. 
	///
	/// The IS-A relationship:
	///		- Point IS-A Geometry
	///
	/// The HAS-A relationship:
	///		- Point HAS-A DirectPosition
	/// </summary>
	public class Point:Geometry
	{
        private DirectPosition m_DirectPosition;
		private String m_SrsName;

		/// <summary>
		/// Unmarshal constructor. The base constructor also receives the stub object, then the
		/// fields are copied again here.
		/// </summary>
		public Point(com.teltatro.miaware.clientsdk.stub.PointType pT):base(pT)
		{
			if(pT.id!=null)
				this.id = pT.id;
			// gid is copied even when null, unlike id and srsName, which keep their current values
			// when the stub has none.
			this.gid = pT.gid;
			if(pT.srsName!=null)
				this.SrsName = pT.srsName;
			if(pT.pos!=null)
				this.DirectPosition = new DirectPosition(pT.pos);
		}//end of unmarshal ctor

        public DirectPosition DirectPosition
        {
            set
            {
                m_DirectPosition = value;
            }	
            get
            {
                return m_DirectPosition;
            }
        }//end of DirectPosition property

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

		public Point()
		{
		}//end of Point ctor
		
		/// <summary>
		/// Takes the spatial reference from the position itself, so pos must not be null.
		/// </summary>
		public Point(DirectPosition pos)
		{
			this.m_DirectPosition = pos;
            this.m_SrsName = pos.srsName;
		}//end of ctor

		/// <summary>
		/// The given srs replaces the position's own srsName, and pos may be null here.
		/// </summary>
		public Point(DirectPosition pos,String srs)
		{
			this.m_DirectPosition = pos;
			this.m_SrsName = srs;
		}//end of ctor

		public PointType toXLS()
		{
			PointType pointObject = new PointType();
			if(this.id!=null)
				pointObject.id = this.id;
			// gid is written unconditionally, so a null gid is sent as null.
			pointObject.gid = this.gid;
			if(this.SrsName!=null)
				pointObject.srsName = this.SrsName;
			if(this.DirectPosition!=null)
				pointObject.pos = this.DirectPosition.toXLS();
			return pointObject;
		}
	}//end of Point class
}//end of namespace com.teltatro.miaware.clientsdk.common.geometry
