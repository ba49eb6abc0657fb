namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;


	/// <summary>
	/// A CMC WS GetDataSource 
	/// </summary>
	internal class GetDataSource : CMCWSREquest
	{		
		private string m_enterprise;
		private string m_domain;
		private string m_name;
		
		/// <summary>
		/// Initializes a new instance of the GetDataSource
		/// </summary>
		/// <param name="enterpriseName">The enterprise name</param>
		/// <param name="domainName">The domain name</param>
		/// <param name="name">The name</param>
		internal GetDataSource(string enterpriseName, string domainName, string name)
		{
			m_enterprise = enterpriseName;
			m_domain = domainName;
			m_name = name;
		}
		
		#region Request Overrides

		/// <summary>
		/// Gets the AbstractRequestParametersType
		/// </summary>
		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				// The name, together with the enterprise and domain, identifies one data source on
				// the server.
				DataSourceRequestType dataSourceReq = new DataSourceRequestType();
				NameType nameReq = new NameType();
				nameReq.enterpriseName = m_enterprise;
				nameReq.domainName = m_domain;
				nameReq.name = m_name;
				dataSourceReq.GetDataSourceRequest = nameReq;
				return dataSourceReq;
			}
		}
		#endregion	
		
	}
}
