/*
 * Builds an update-data-source request from the enterprise, domain and data source names. An
 * IDataSource supplies the new description, connection and connection pool. The connection and
 * pool are converted only when present, so a null one is left unset in the request.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class UpdateDataSource : CMCWSREquest
	{
		string m_enterprise;
		string m_domain;
		string m_name;
		IDataSource m_dataSource;

		internal UpdateDataSource(string enterpriseName, string domainName, string datasourceName, IDataSource dataSource)
		{
			m_enterprise=enterpriseName;
			m_domain=domainName;
			m_name=datasourceName;
			m_dataSource=dataSource;
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DataSourceRequestType request=new DataSourceRequestType();

				DataSourceType dataSource=new DataSourceType();
				dataSource.domainName=this.m_domain;
				dataSource.enterpriseName=this.m_enterprise;
				dataSource.name=this.m_name;
				// m_dataSource must be non-null; its description is copied as given, including
				// null.
				dataSource.description=this.m_dataSource.Description;

				if (m_dataSource.Connection!=null)
				{
					// CMCWSUtils.ConvertToCMCConnection turns the SDK connection into the stub's
					// CMCConnection form.
					dataSource.CMCConnection=CMCWSUtils.ConvertToCMCConnection(m_dataSource.Connection);
				}
	
				if (m_dataSource.ConnectionPool!=null)
				{
					// The cast requires the pool to be a ConnectionPoolWS; any other pool type
					// throws InvalidCastException here.
					dataSource.connectionPool=((ConnectionPoolWS)m_dataSource.ConnectionPool).toXLS();
				}

				request.UpdateDataSourceRequest=dataSource;

				return request;
			}
		}

	}
}
