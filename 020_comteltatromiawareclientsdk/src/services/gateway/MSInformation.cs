/*
 * Base class holding a mobile station's identity, session, encryption and MS info. Session,
 * encryption and MS info each have a Specified flag, which lets converters tell an unset value
 * from an enum default. The setters for Session, EncryptionType and MSInfo raise their flags
 * automatically. The flags can also be set or cleared directly, without touching the values.
 */
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.gateway
{
	/// <summary>
	/// Summary description for MSInformation.
	/// </summary>
	public class MSInformation
	{
		private sessionType m_session;
		/// <summary>
		/// True once Session is assigned; readers such as GatewayRequest check this flag before
		/// copying the session.
		/// </summary>
		private bool m_isSessionSpecified;
		private string m_MSIDValue;
		private msIDType m_MSIDType;
		private encryptionType m_encryptionType;
		/// <summary>
		/// Starts false, so the zero value of encryption is not sent until EncryptionType is
		/// assigned.
		/// </summary>
		private bool m_isEncryptionTypeSpecified = false;
		private bool m_isMSInfoSpecified=false;
		private string m_MSInfo;

		public virtual sessionType Session
		{
			get
			{
				return m_session;
			}
			set
			{
				m_session = value;
				m_isSessionSpecified = true;
			}
		}
		public virtual bool isSessionSpecified
		{
			get
			{
				return m_isSessionSpecified;
			}
			set
			{
				m_isSessionSpecified = value;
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

		public msIDType MSIDType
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

		public encryptionType EncryptionType
		{
			get
			{
				return m_encryptionType;
			}
			set
			{
				m_encryptionType = value;
				isEncryptionTypeSpecified = true;
			}
		}

		public bool isEncryptionTypeSpecified
		{
			get
			{
				return m_isEncryptionTypeSpecified;
			}
			set
			{
				m_isEncryptionTypeSpecified = value;
			}
		}
		
		public bool isMSInfoSpecified
		{
			get
			{
				return m_isMSInfoSpecified;
			}
			set
			{
				m_isMSInfoSpecified = value;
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
				// Assigning null leaves the flag unchanged. For example, setting "x" and then null
				// keeps isMSInfoSpecified true with a null MSInfo.
				if (m_MSInfo!=null)
				{
					isMSInfoSpecified=true;
				}
			}
		}
	}
}
