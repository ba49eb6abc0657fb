using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	/// <summary>
	/// A CMC WS CategoryAccessRequest
	/// </summary>
	internal class CategoryAccessRequest : CMCWSREquest
	{		
		private CategoryWS m_category;
		private CMCContentAccessWS m_access;
		private string[] m_users = null;

		/// <summary>
		/// Initializes a new instance of the CategoryAccessRequest
		/// </summary>
		/// <param name="content">The CategoryWS for which to get access</param>
		internal CategoryAccessRequest(CategoryWS content)
		{
			m_category = content;
		}

		/// <summary>
		/// Initializes a new instance of the CategoryAccessRequest with an access to set
		/// </summary>
		/// <param name="content">The CategoryWS for which the access is set</param>
		/// <param name="access">The CMCContentAccessWS to set</param>
		internal CategoryAccessRequest(CategoryWS content, CMCContentAccessWS access) : this(content)
		{
			m_access = access;
		}

		/// <summary>
		/// Initializes a new instance of the CategoryAccessRequest with an access to remove
		/// </summary>
		/// <param name="content">The CategoryWS for which the access is set</param>
		/// <param name="users">The users to remove from the access list</param>
		internal CategoryAccessRequest(CategoryWS content, string[] users) : this(content)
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
				CatalogRequestType catalogReqParams = new CatalogRequestType();
				AccessRequestType accessRequest = new AccessRequestType();
				// Enterprise, domain and name identify the category on the server; a null Domain
				// throws here before any request is built.
				accessRequest.enterpriseName = m_category.Domain.EnterpriseName;
				accessRequest.domainName = m_category.Domain.Name;
				accessRequest.name = m_category.Name;
				// set or remove access rights
				if (m_access != null)
				{
					accessRequest.accessPrivilege = m_access.ToAccessPrivilegeType();
				}
				else if ((m_users != null) && (m_users.Length > 0))
				{
					// An empty user array is treated like no array, so nothing is removed and the
					// request becomes a plain read.
					string[] removeList = new string[m_users.Length];
					for(int i=0;i<m_users.Length;i++)
					{
						removeList[i] = m_users[i];
					}
					accessRequest.removeAccessPrivilege = removeList;
				}

				catalogReqParams.CatalogAccessRequest = accessRequest;
				return catalogReqParams;
			}
		}

		#endregion
	}
}
