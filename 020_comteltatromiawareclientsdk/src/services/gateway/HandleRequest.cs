/*
 * Collects a mobile station identity, an encryption type, MS info, a vendor and an expiry time.
 * toXLS converts them into a RequestType whose parameters are a HandleRequestType. The string
 * fields are written only when non-null. MSIDType and EncryptionType are enums and are always
 * written, so if never assigned they go out as the enum's zero value.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.gateway
{
	/// <summary>
	/// Description of HandleRequest
	/// </summary>
	public class HandleRequest : Request
	{
		private string m_Vendor = null;
		/// <summary>
		/// Kept as a string here; HandleResponse parses the returned expiry into an int.
		/// </summary>
		private string m_ExpireTime = null;
		/// <summary>
		/// Has no Specified flag; the zero value is sent when unset.
		/// </summary>
		private msIDType m_MSIDType;
		private string m_MSIDValue;
		private encryptionType m_encryptionType ;
		private string m_MSInfo = null;

		public virtual string Vendor
		{
			get
			{
				return m_Vendor;
			}
			set
			{
				m_Vendor = value;
			}
		}

		public virtual string ExpireTime
		{
			get
			{
				return m_ExpireTime;
			}
			set
			{
				m_ExpireTime = value;
			}
		}

		public virtual msIDType MSIDType
		{
			get
			{
				return m_MSIDType;
			}
			set
			{
				m_MSIDType = value;
			}
		}

		public virtual string MSIDValue
		{
			get
			{
				return m_MSIDValue;
			}
			set
			{
				m_MSIDValue = value;
			}
		}

		public encryptionType EncryptionType
		{
			get
			{
				return m_encryptionType;
			}
			set
			{
				m_encryptionType = value;
			}
		}

		public virtual string MSInfo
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

		/// <summary>
		/// Converts the Handle Request to XLS
		/// </summary>
		/// <returns>A request in RequestType</returns>
		public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
		{
			// create XLS request type 
			RequestType request = new RequestType();	
			
			// set the request parameter
			request.methodName = MethodName;
			request.requestID = RequestID;
			request.version = Version;
			request.maximumResponses = MaximumResponses; 
			
			// set the handlerequest element
			HandleRequestType handleRequestParam = new HandleRequestType();			


			// Uses the extended stub type because it is the one carrying the vendor field.
			InputMSInformationTypeEx inputXLS = new InputMSInformationTypeEx();
			inputXLS.msIDType = MSIDType;

			if (MSIDValue != null)
				inputXLS.msIDValue = MSIDValue;

			// Sent unconditionally, unlike MSInformation, which tracks whether encryption was
			// specified.
			inputXLS.encription = EncryptionType;

			if (MSInfo != null)
				inputXLS.MSInfo = MSInfo;

			if (Vendor != null)
				inputXLS.vendor = Vendor;
		
			handleRequestParam.InputMSInformation = inputXLS;

			// The expiry belongs to the HandleRequestType itself, not to the nested MS
			// information.
			if (ExpireTime != null)
				handleRequestParam.expireTime = ExpireTime;

			// The HandleRequestType becomes the request's parameter payload.
			request._RequestParameters = handleRequestParam;

			return request;
		}
	}
}
