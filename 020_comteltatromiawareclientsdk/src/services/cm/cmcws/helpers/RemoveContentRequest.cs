namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;


	/// <summary>
	/// A CMC WS RemoveContentRequest 
	/// </summary>
	internal class RemoveContentRequest : CMCWSREquest
	{		
		private string m_enterprise;
		private string m_domain;
		private string m_name;
		
		/// <summary>
		/// Initializes a new instance of the RemoveContentRequest
		/// </summary>
		/// <param name="enterpriseName">The enterprise name</param>
		/// <param name="domainName">The domain name</param>
		/// <param name="name">The name</param>
		internal RemoveContentRequest(string enterpriseName, string domainName, string name)
		{
			m_domain = domainName;
			m_enterprise = enterpriseName;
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
				// Same NameType shape as a get; assigning it to RemoveContentRequest is what makes
				// this a delete.
				ContentRequestType contentReq = new ContentRequestType();
				NameType nameReq = new NameType();
				nameReq.domainName = m_domain;
				nameReq.enterpriseName = m_enterprise;
				nameReq.name = m_name;
				contentReq.RemoveContentRequest = nameReq;
				return contentReq;
			}
		}
		#endregion	
		
	}
}
