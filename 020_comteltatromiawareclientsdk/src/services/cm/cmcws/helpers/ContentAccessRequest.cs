using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	/// <summary>
	/// A CMC WS ContentAccessRequest
	/// </summary>
	internal class ContentAccessRequest : CMCWSREquest
	{		
		private ContentWS m_content;
		private ICMCContentAccess m_access;
		private string[] m_users = null;

		/// <summary>
		/// Initializes a new instance of the ContentAccessRequest
		/// </summary>
		/// <param name="content">The ContentWS for which to get access</param>
		internal ContentAccessRequest(ContentWS content)
		{
			m_content = content;
		}

		/// <summary>
		/// Initializes a new instance of the ContentAccessRequest with an access to set
		/// </summary>
		/// <param name="content">The ContentWS for which the access is set</param>
		/// <param name="access">The CMCContentAccessWS to set</param>
		internal ContentAccessRequest(ContentWS content, ICMCContentAccess access) : this(content)
		{
			m_access = access;
		}

		/// <summary>
		/// Initializes a new instance of the ContentAccessRequest with an access to remove
		/// </summary>
		/// <param name="content">The ContentWS for which the access is set</param>
		/// <param name="users">The users to remove from the access list</param>
		internal ContentAccessRequest(ContentWS content, string[] users) : this(content)
		{
			m_users = users;
		}

		#region Request Overrides

		/// <summary>
		/// Gets the AbstractRequestParametersType
		/// </summary>
		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				ContentRequestType contentReq = new ContentRequestType();
				AccessRequestType accessRequest = new AccessRequestType();
				// A null Domain throws here before any request is built.
				accessRequest.enterpriseName = m_content.Domain.EnterpriseName;
				accessRequest.domainName = m_content.Domain.Name;
				accessRequest.name = m_content.Name;
				// set or remove access rights
				if (m_access != null)
				{
					// The cast throws if the interface is implemented by some type other than
					// CMCContentAccessWS.
					accessRequest.accessPrivilege = ((CMCContentAccessWS)m_access).ToAccessPrivilegeType();
				}
				else if ((m_users != null) && (m_users.Length > 0))
				{
					string[] removeList = new string[m_users.Length];
					for(int i=0;i<m_users.Length;i++)
					{
						removeList[i] = m_users[i];
					}
					accessRequest.removeAccessPrivilege = removeList;
				}

				contentReq.ContentAccessRequest = accessRequest;
				return contentReq;
			}
		}

		#endregion
	}
}
