/*
 * Builds a data-source access request naming the data source, its domain and its enterprise. It
 * may also grant an access privilege or list users whose privilege is removed. The constructor
 * used decides the payload: the CMCAccessWS form sets accessPrivilege, the user-array form sets
 * removeAccessPrivilege, and the one-argument form sets neither.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class DataSourceAccessRequest : CMCWSREquest
	{
		DataSourceWS m_datasource;
		CMCAccessWS m_access;
		string[] m_users;

		internal DataSourceAccessRequest(DataSourceWS datasource)
		{
			m_datasource=datasource;
		}

		internal DataSourceAccessRequest(DataSourceWS datasource, CMCAccessWS access) : this(datasource)
		{
			m_access=access;
		}

		internal DataSourceAccessRequest(DataSourceWS datasource, string[] users) : this(datasource)
		{
			m_users=users;
		}
		
		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DataSourceRequestType request=new DataSourceRequestType();

				AccessRequestType accessRequest=new AccessRequestType();

				accessRequest.domainName=this.m_datasource.Domain.Name;
				accessRequest.enterpriseName=this.m_datasource.Domain.EnterpriseName;
				accessRequest.name=this.m_datasource.Name;

				// An access object takes precedence over users, though each constructor sets at
				// most one of the two.
				if (m_access!=null)
				{
					accessRequest.accessPrivilege=m_access.ToAccessPrivilegeType();
				}
				else if (m_users!=null && m_users.Length>0)
				{
					// Copies the caller's array, so later changes to it do not alter this request;
					// an empty array sends no removal list.
					string[] users=new string[m_users.Length];
					for (int i=0; i<m_users.Length;i++)
						users[i]=m_users[i];

					accessRequest.removeAccessPrivilege=users;
				}

				request.DataSourceAccessRequest=accessRequest;

				return request;
			}
		}
	}
}
