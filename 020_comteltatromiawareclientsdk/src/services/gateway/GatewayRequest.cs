/*
 * Holds the settings for a gateway location request and turns them into a stub RequestType in
 * toXLS. The header fields come from the base Request. The gateway settings go into an
 * InputGatewayParametersType, which is wrapped in an SLIRType. The MS information and the quality
 * of position are converted by their own toXLS methods, and only when they are non-null. Setting
 * LocationType or RequestedSRSName also raises the matching Specified flag, but ResponseType is
 * sent only when isResponseTypeSpecified has been set separately.
 */
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.gateway
{
	/// <summary>
	/// Description of GatewayRequest
	/// </summary>
	public class GatewayRequest : Request
	{

		/// <summary>
		/// When this stays null, toXLS produces no RequestedQoP element.
		/// </summary>
		private QualityOfPosition m_qop = null;
		private InputMSInformation m_MSInfo = null;
		/// <summary>
		/// NORMAL is what goes out if Priority is never assigned, because toXLS copies it
		/// unconditionally.
		/// </summary>
		private priorityType m_priorityType = priorityType.NORMAL;
		private bool m_LocationTypeSpecified = false;
		private locationType m_locationType = locationType.CURRENT;
		private string m_RequestedSRSName = null;
		private bool m_isRequestedSRSNameSpecified = false;
		private bool m_isResponseTypeSpecified = false;
		/// <summary>
		/// Setting ResponseType does not raise m_isResponseTypeSpecified, so callers must set
		/// isResponseTypeSpecified as well or the value is dropped from the request.
		/// </summary>
		private responseType m_ResponseType;
		private bool m_prioritySpecified = false;
				
		private bool m_isVersionSpecified = false;
		/// <summary>
		/// Written to param.ver on every call, so "1.0" is sent unless ServiceVersion is changed.
		/// </summary>
		private string m_ServiceVersion = "1.0";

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
		public virtual InputMSInformation InputMSInformation
		{
			get
			{
				return m_MSInfo;
			}
			set
			{
				m_MSInfo = value;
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

		public bool isLocationTypeSpecified
		{
			get
			{
				return this.m_LocationTypeSpecified;
			}
			set
			{
				m_LocationTypeSpecified=value;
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
				// Assigning a location type, even CURRENT, marks it as specified.
				m_LocationTypeSpecified = true;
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
				// Assigning null here still marks the SRS name as specified.
				m_isRequestedSRSNameSpecified = true;
			}
		}

		public bool isRequestedSRSNameSpecified
		{
			get
			{
				return m_isRequestedSRSNameSpecified;
			}
			set
			{
				m_isRequestedSRSNameSpecified = value;
			}
		}

		public bool isResponseTypeSpecified
		{
			get
			{
				return m_isResponseTypeSpecified;
			}
			set
			{
				m_isResponseTypeSpecified = value;
			}
		}

		public virtual responseType ResponseType
		{
			get
			{
				return m_ResponseType;
			}
			set
			{
				m_ResponseType = value;
			}
		}

		public bool isPrioritySpecified
		{
			get
			{
				return m_prioritySpecified;
			}
			set
			{
				m_prioritySpecified = value;
			}
		}

		public bool isVersionSpecified
		{
			get
			{
				return m_isVersionSpecified;
			}
			set
			{
				m_isVersionSpecified = value;
			}
		}

		public virtual string ServiceVersion
		{
			get
			{
				return m_ServiceVersion;
			}
			set
			{
				m_ServiceVersion = value;
			}
		}

		/// <summary>
		/// Converts the Gateway Request to XLS
		/// </summary>
		/// <returns>A request in RequestType</returns>
		public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
		{
			// gateway request		
			// create XLS request type 
			RequestType request = new RequestType();
			// The header values come from the inherited Request members.
			request.methodName = MethodName;
			request.requestID = RequestID;
			request.version = Version;
			request.maximumResponses = MaximumResponses;

			SLIRType gwReq = new SLIRType();

			// Leaves gwReq.responseType at its stub default unless the flag is true.
			if (isResponseTypeSpecified)
			{
				gwReq.responseType = ResponseType;
			}
			
			// set the input gateway parameters
			InputGatewayParametersType param = new InputGatewayParametersType();
			// Priority and LocationType are copied whatever their Specified flags say, so an
			// untouched request sends NORMAL and CURRENT.
			param.priority = Priority;
			param.locationType = LocationType;

			if (this.InputMSInformation != null)
			{
				InputMSIDSType type = new InputMSIDSType();
				// The session goes on the InputMSIDSType wrapper and is read from m_MSInfo, the
				// same object InputMSInformation returns; it is left out when isSessionSpecified
				// is false.
				if (this.InputMSInformation.isSessionSpecified)
				{
					type.sessionSpecified = true;
					type.session = m_MSInfo.Session;
				}
				
				// This is a virtual call, so an InputMSInformationEx instance produces its
				// extended stub type with the vendor.
				type.InputMSInformation = InputMSInformation.toXLS();
				param.InputMSIDS = type;
			}
			if (RequestedQOP != null)
				param.RequestedQoP = RequestedQOP.toXLS();

			param.ver = ServiceVersion;
			// Copied even when null; isRequestedSRSNameSpecified is not consulted here.
			param.requestedsrsName = RequestedSRSName;

			gwReq.InputGatewayParameters = param;

			request._RequestParameters = gwReq;

			return request;
		}
	}
}
