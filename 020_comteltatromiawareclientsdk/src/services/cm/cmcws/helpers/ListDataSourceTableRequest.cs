/*
 * Builds a request to list tables, scoped to a domain and its enterprise and, when a data source
 * is given, to that data source.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class ListDataSourceTableRequest : CMCWSREquest
	{
		DomainWS	m_domain;
		DataSourceWS m_datasource;

		internal ListDataSourceTableRequest(DomainWS domain, DataSourceWS datasource)
		{
			m_domain=domain;
			m_datasource=datasource;
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				ListDataSourceTableRequestType request=new ListDataSourceTableRequestType();

				// m_domain must be non-null when the parameters are built.
				request.domainName=m_domain.Name;
				request.enterpriseName=m_domain.EnterpriseName;
				// A null data source leaves dataSourceName unset, so the request names only the
				// domain and the enterprise.
				if (m_datasource!=null)
				{
					request.dataSourceName=m_datasource.Name;
				}

				return request;
			}
		}
	}
}
