/*
 * Builds the request that adds a data source. Each read of RequestParameters copies the stored
 * DataSourceWS into a new DataSourceType inside a DataSourceRequestType. The enterprise and domain
 * names come from the data source's Domain, so Domain must be non-null.
 */
namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;


	/// <summary>
	/// A CMC WS AddDataSource 
	/// </summary>
	internal class AddDataSource : CMCWSREquest
	{		
		private DataSourceWS m_dataSource;
		
		/// <summary>
		/// Initializes a new instance of the AddDataSource
		/// </summary>
		/// <param name="dataSource">The DataSourceWS to add</param>
		internal AddDataSource(DataSourceWS dataSource)
		{
			m_dataSource = dataSource;
		}

		#region Request Overrides

		/// <summary>
		/// Gets the AbstractRequestParametersType
		/// </summary>
		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DataSourceRequestType dataSourceReq = new DataSourceRequestType();

				DataSourceType dataSourceType = new DataSourceType();
				dataSourceType.domainName = m_dataSource.Domain.Name;
				dataSourceType.enterpriseName = m_dataSource.Domain.EnterpriseName;
				dataSourceType.name = m_dataSource.Name;
				dataSourceType.description = m_dataSource.Description;
				// Connection and pool are optional. Each is converted only when present; otherwise
				// its field stays unset.
				if (m_dataSource.Connection != null)
				{
					dataSourceType.CMCConnection = CMCWSUtils.ConvertToCMCConnection(m_dataSource.Connection);
				}
				if (m_dataSource.ConnectionPool != null)
				{
					// The cast requires the pool to be a ConnectionPoolWS. Any other
					// implementation throws InvalidCastException.
					dataSourceType.connectionPool = ((ConnectionPoolWS)m_dataSource.ConnectionPool).toXLS();
				}

				dataSourceReq.AddDataSourceRequest = dataSourceType;
				return dataSourceReq;
			}
		}

		#endregion
	}
}
