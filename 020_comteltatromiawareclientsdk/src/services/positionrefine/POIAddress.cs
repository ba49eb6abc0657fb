namespace com.teltatro.miaware.clientsdk.services.positionrefine
{
	/// <summary>
	/// This interface  describes address of nearest point of interest near Position
	/// </summary>
	public class POIAddress
	{
		private com.teltatro.miaware.clientsdk.common.Address m_Address;
		private com.teltatro.miaware.clientsdk.common.geometry.Point m_Point;
		private com.teltatro.miaware.clientsdk.uom.Distance m_SearchCenterDistance;

		/// <summary>
		/// Constructs a point of interest address from XLS (located on the server)
		/// </summary>
		/// <param name="poi">The XLS point of interest address (from server)</param>
		public POIAddress(com.teltatro.miaware.clientsdk.stub.POIAddressType poi)
		{
			// Each part of the server reply is optional; a missing element leaves the matching
			// property null rather than building an empty wrapper.
			if (poi.Address != null)
				Address = new com.teltatro.miaware.clientsdk.common.Address(poi.Address);

			if (poi.Point != null)
				Point = new com.teltatro.miaware.clientsdk.common.geometry.Point(poi.Point);

			// The stub spells it SearchCentre while this class exposes SearchCenter; both refer to
			// the same value.
			if (poi.SearchCentreDistance != null)
				SearchCenterDistance = new com.teltatro.miaware.clientsdk.uom.Distance(poi.SearchCentreDistance);		
		}

		public virtual com.teltatro.miaware.clientsdk.common.Address Address
		{
			get
			{
				return m_Address;
			}
			set
			{
				m_Address = value;
			}
		}
		public virtual com.teltatro.miaware.clientsdk.common.geometry.Point Point
		{
			get
			{
				return m_Point;
			}
			set
			{
				m_Point = value;
			}
		}
		public virtual com.teltatro.miaware.clientsdk.uom.Distance SearchCenterDistance
		{
			get
			{
				return m_SearchCenterDistance;
			}
			set
			{
				m_SearchCenterDistance = value;
			}
		}
	}
}
