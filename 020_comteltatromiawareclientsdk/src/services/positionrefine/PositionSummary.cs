namespace com.teltatro.miaware.clientsdk.services.positionrefine
{
	/// <summary>
	/// Interface describing a Position Summary
	/// </summary>
	public class PositionSummary
	{		
		private com.teltatro.miaware.clientsdk.common.Position m_Position;
		private POIAddress m_POIAddress;

		/// <summary>
		/// Creates a position summary given XLS (from server) 
		/// </summary>
		/// <param name="psType">The XLS position summary (from server)</param>
		public PositionSummary(com.teltatro.miaware.clientsdk.stub.PositionSummaryType psType)
		{
			// Either part may be missing from the reply; the matching property then stays null.
			if (psType.POIAddress != null)
				this.POIAddress = new POIAddress(psType.POIAddress);

			if (psType._Position != null)
				Position = new com.teltatro.miaware.clientsdk.common.Position((com.teltatro.miaware.clientsdk.stub.PositionType)psType._Position);
		}

		/// <summary>
		/// The refined position
		/// </summary>
		public virtual com.teltatro.miaware.clientsdk.common.Position Position
		{
			get
			{
				return m_Position;
			}
			set
			{
				m_Position = value;
			}
		}
		/// <summary>
		/// The address for the nearest point of interest for the refined position
		/// </summary>
		public virtual POIAddress POIAddress
		{
			get
			{
				return m_POIAddress;
			}
			set
			{
				m_POIAddress = value;
			}
		}
	}
}
