/*
 * Copies the handle, MS identity, encryption, MS info and expiry from a stub HandleResponseType.
 * Each part that is missing leaves its field at its default: null for strings, the zero value for
 * enums and 0 for ExpireTime.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.gateway
{
	/// <summary>
	/// This interface describes a response from a handle request
	/// </summary>
	public class HandleResponse : com.teltatro.miaware.clientsdk.common.Response
	{
		private string m_Handle;
		private msIDType m_MSIDType;
		private string m_MSIDValue;
		private encryptionType m_encryptionType ;
		private string m_MSInfo = null;
		/// <summary>
		/// Stays 0 when the server sends no expireTime.
		/// </summary>
		private int m_expireTime;
		
		/// <summary>
		/// Constructs a handleresponse from XLS
		/// </summary>
		public HandleResponse(HandleResponseType h)
		{
			if (h.Handle != null)
				Handle = h.Handle;
			// The identity fields are filled only when the server echoed the MS information.
			if (h.InputMSInformation != null)
			{
				InputMSInformationType xmlMS= h.InputMSInformation;
				MSIDType = xmlMS.msIDType;
				MSIDValue = xmlMS.msIDValue;
				if (xmlMS.MSInfo != null)
				MSInfo = xmlMS.MSInfo;

				EncryptionType = xmlMS.encription;
			}

			if (h.expireTime != null)
			{
				// The string must be a decimal int. For example, "3600" yields 3600, while
				// non-numeric or out-of-range text makes Int32.Parse throw and aborts
				// construction.
				ExpireTime = Int32.Parse(h.expireTime);
			}
			
		}
		/// <summary>
		/// A handle that can be used in subsequent location requests
		/// </summary>
		public string Handle
		{
			get
			{
				return m_Handle;
			}
			set
			{
				m_Handle = value;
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

		public int ExpireTime
		{
			get
			{
				return m_expireTime;
			}
			set
			{
				m_expireTime = value;
			}
		}
	}
}
