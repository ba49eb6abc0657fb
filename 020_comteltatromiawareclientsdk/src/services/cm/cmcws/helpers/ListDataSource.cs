namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;


	/// <summary>
	/// A CMC WS ListDataSource 
	/// </summary>
	internal class ListDataSource : CMCWSREquest
	{		
		private string m_enterprise;
		private string m_domain;
		/// <summary>
		/// Initializes a new instance of the ListDataSource
		/// </summary>
		/// <param name="enterpriseName">The enterprise name</param>
		/// <param name="domainName">The domain name</param>
		internal ListDataSource(string enterpriseName, string domainName)
		{
			m_enterprise = enterpriseName;
			m_domain = domainName;
		}
		#region Request Overrides

		/// <summary>
		/// Gets the AbstractRequestParametersType
		/// </summary>
		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				// Same list shape as content listing, but placed in a data source request.
				DataSourceRequestType dataSourceReq = new DataSourceRequestType();
				ListType listReq = new ListType();
				listReq.enterpriseName = m_enterprise;
				listReq.domainName = m_domain;
				dataSourceReq.ListDataSourceRequest = listReq;
				return dataSourceReq;
			}
		}
		#endregion	
		
	}
}
