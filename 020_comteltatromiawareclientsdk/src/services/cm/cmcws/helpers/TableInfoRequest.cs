/*
 * Builds a request for information about one table of a data source. The domain and enterprise
 * names are resolved through the data source's Domain when the parameters are built.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class TableInfoRequest : CMCWSREquest
	{
		DataSourceWS m_datasource;
		string		 m_tableName;

		internal TableInfoRequest(DataSourceWS datasource, string tableName)
		{
			m_datasource=datasource;
			m_tableName=tableName;
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				GetTableInfoRequestType request=new GetTableInfoRequestType();

				// m_datasource and its Domain must be non-null by the time RequestParameters is
				// read.
				request.domainName=m_datasource.Domain.Name;
				request.enterpriseName=m_datasource.Domain.EnterpriseName;
				request.dataSourceName=m_datasource.Name;
				request.tableName=m_tableName;

				return request;
			}
		}
	}
}
