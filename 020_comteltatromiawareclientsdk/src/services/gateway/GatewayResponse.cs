/*
 * Builds a client-side gateway response from a stub SLIAType. ID is taken from requestID. Location
 * type, SRS name, priority, quality of position and MS information come from
 * OutputGatewayParameters. When those parameters are absent, the fields keep their defaults:
 * CURRENT, null, NORMAL, null and a null OutputMSInformation.
 */
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.gateway
{
	/// <summary>
	/// This interface describes the response to a gateway service
	/// </summary>
	public class GatewayResponse : com.teltatro.miaware.clientsdk.common.Response
	{
		/// <summary>
		/// Holds the requestID echoed back in the SLIAType.
		/// </summary>
		private string m_ID;
		/// <summary>
		/// CURRENT remains whenever the response carries no OutputGatewayParameters.
		/// </summary>
		private locationType m_locationType = locationType.CURRENT;
		private string m_RequestedSRSName = null;
		/// <summary>
		/// NORMAL remains whenever the response carries no OutputGatewayParameters.
		/// </summary>
		private priorityType m_priorityType = priorityType.NORMAL;
		private QualityOfPosition m_qop = null;
		private OutputMSInformation m_OutputMSInformation;

		public virtual string ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				m_ID = value;
			}
		}

		public virtual locationType LocationType
		{
			get
			{
				return m_locationType;
			}
			set
			{
				m_locationType = value;
			}
		}

		public virtual string RequestedSRSName
		{
			get
			{
				return m_RequestedSRSName;
			}
			set
			{
				m_RequestedSRSName = value;
			}
		}

		public virtual priorityType Priority
		{
			get
			{
				return m_priorityType;
			}
			set
			{
				m_priorityType = value;
			}
		}

		public virtual QualityOfPosition RequestedQOP
		{
			get
			{
				return m_qop;
			}
			set
			{
				m_qop = value;
			}
		}
		public OutputMSInformation OutputMSInformation
		{
			get {return m_OutputMSInformation;}
	        set {m_OutputMSInformation = value;}
		}
		/// <summary>
		/// Creates Gateway response from XLS
		/// </summary>
		public GatewayResponse(com.teltatro.miaware.clientsdk.stub.SLIAType sl)
		{
		
			this.ID = sl.requestID;
			// OutputMSInformation reads OutputGatewayParameters without a null check, so it is
			// built only when those parameters are present.
			this.OutputMSInformation = sl.OutputGatewayParameters != null ? new OutputMSInformation(sl.OutputGatewayParameters) : null;
			// This check guards every remaining read of OutputGatewayParameters.
			if (sl.OutputGatewayParameters != null)
			{
				m_locationType = sl.OutputGatewayParameters.locationType;
				m_RequestedSRSName = sl.OutputGatewayParameters.requestedsrsName;
				m_priorityType = sl.OutputGatewayParameters.priority;
				// The stub QoP is wrapped only when present, so RequestedQOP stays null otherwise.
				if (sl.OutputGatewayParameters.RequestedQoP != null)
					m_qop = new QualityOfPosition(sl.OutputGatewayParameters.RequestedQoP);
			}
		}
	}
}
