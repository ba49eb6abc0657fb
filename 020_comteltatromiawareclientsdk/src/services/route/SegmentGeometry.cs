using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	///<summary>
	/// This class specifies which geometry is returned for the route segments.
	///</summary>
	public class SegmentGeometry
	{
		private string m_type = null;

		private const string _ALL = "ALL";
		private const string _END = "END";

		/// <summary>This type will represent the overall geometry of the route </summary>
		public static readonly SegmentGeometry ALL = new com.teltatro.miaware.clientsdk.services.route.SegmentGeometry(_ALL);
		/// <summary>This will restrict the geometry to return at the end of each segment </summary>
		public static readonly SegmentGeometry END = new com.teltatro.miaware.clientsdk.services.route.SegmentGeometry(_END);

		/// <summary>Constructor</summary>
		public SegmentGeometry()
		{}

		/// <summary> PRIVATE; Constructor</summary>
		internal SegmentGeometry(String type)
		{
			// Any non-null string is accepted here, but toXLS only maps exactly "ALL" or "END",
			// compared case-sensitively. Anything else throws there.
			if (type != null)
			{
				this.m_type = type;
			}
			else
			{
				throw new System.Exception("Invalid type:NULL!");
			}
		}
		
		/// <summary> PRIVATE; Constructor</summary>
		internal SegmentGeometry(SegmentGeometryType sgt)
		{
			// Only the ALL and END XLS values map. Any other value throws.
			if (SegmentGeometryType.ALL.Equals(sgt))
			{
				this.m_type = _ALL;
			}
			else if (SegmentGeometryType.END.Equals(sgt))
			{
				this.m_type = _END;
			}
			else
			{
				throw new System.Exception("common.NoneXLSObject");
			}
		}

		/// <summary> Return the SegmentGeometry type</summary>
		public virtual String Type
		{
			get
			{
				return m_type;
			}
            
		}

		/// <summary> PRIVATE; Converts the SegmentGeometry value to the equivalent XLS SegmentGeometryType value.</summary>
		internal SegmentGeometryType toXLS()
		{
			SegmentGeometryType sgt;
			// An instance from the default constructor has a null type and also throws here.
			if (_ALL.Equals(this.Type))
			{
				sgt = SegmentGeometryType.ALL;
			}
			else if (_END.Equals(this.Type))
			{
				sgt = SegmentGeometryType.END;
			}
			else
			{
				throw new System.Exception("common.NoneXLSObject");
			}
			return sgt;
		}
		
		/// <summary> Return the string representation of this SegmentGeometry </summary>
		public override String ToString()
		{
			return m_type;
		}

	} // End of class
} // End of namespace
