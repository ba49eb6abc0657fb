/*
 * Builds a rename-data-source request inside a DataSourceRequestType. It carries the enterprise
 * and domain names with the data source's current and new names, all strings fixed at
 * construction.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class RenameDataSource : CMCWSREquest
	{
		string m_enterprise;
		string m_domain;
		string m_oldName;
		string m_newName;

		/// <summary>
		/// oldName must be the data source's current name, because it is sent as originalName;
		/// newName is sent unchanged.
		/// </summary>
		internal RenameDataSource(string enterpriseName, string domainName, string oldName, string newName)
		{
			m_enterprise=enterpriseName;
			m_domain=domainName;
			m_oldName=oldName;
			m_newName=newName;
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DataSourceRequestType request=new DataSourceRequestType();

				NameChangeType dataSource=new NameChangeType();
				dataSource.domainName=this.m_domain;
				dataSource.enterpriseName=this.m_enterprise;
				dataSource.originalName=m_oldName;
				dataSource.newName=m_newName;

				request.RenameDataSourceRequest=dataSource;
	
				return request;
			}
		}

	}
}
