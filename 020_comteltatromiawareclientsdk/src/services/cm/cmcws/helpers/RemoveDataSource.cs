/*
 * Builds a remove-data-source request that names the data source only by the enterprise, domain
 * and data source strings given to the constructor. These are placed in a NameType on
 * DataSourceRequestType.RemoveDataSourceRequest.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class RemoveDataSource : CMCWSREquest
	{
		string m_enterprise;
		string m_domain;
		string m_name;

		internal RemoveDataSource(string enterpriseName, string domainName, string datasourceName)
		{
			m_enterprise=enterpriseName;
			m_domain=domainName;
			m_name=datasourceName;
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DataSourceRequestType request=new DataSourceRequestType();

				// No other object is consulted here, and null names are passed through unchanged.
				NameType dataSource=new NameType();
				dataSource.domainName=this.m_domain;
				dataSource.enterpriseName=this.m_enterprise;
				dataSource.name=this.m_name;
	
				request.RemoveDataSourceRequest=dataSource;

				return request;
			}
		}

	}
}
