namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;

	/// <summary>
	/// A CMC WS ListContentRequest 
	/// </summary>
	internal class ListContentRequest : CMCWSREquest
	{		
		private string m_enterprise;
		private string m_domain;
		
		/// <summary>
		/// Initializes a new instance of the ListContentRequest
		/// </summary>
		/// <param name="enterpriseName">The enterprise name</param>
		/// <param name="domainName">The domain name</param>
		internal ListContentRequest(string enterpriseName, string domainName)
		{
			// Either name may be null; no validation happens here, so any check falls to the
			// server.
			m_domain = domainName;
			m_enterprise = enterpriseName;
		}

		#region Request Overrides

		/// <summary>
		/// Gets the AbstractRequestParametersType
		/// </summary>
		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				ContentRequestType contentReq = new ContentRequestType();
				ListType listReq = new ListType();
				listReq.domainName = m_domain;
				listReq.enterpriseName = m_enterprise;
				contentReq.ListContentRequest = listReq;
				return contentReq;
			}
		}

		#endregion
		
	}
}
