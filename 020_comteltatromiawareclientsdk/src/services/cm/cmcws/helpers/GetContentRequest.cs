namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;


	/// <summary>
	/// A CMC WS GetContentRequest 
	/// </summary>
	internal class GetContentRequest : CMCWSREquest
	{		
		private string m_enterprise;
		private string m_domain;
		private string m_name;
		
		/// <summary>
		/// Initializes a new instance of the GetContentRequest
		/// </summary>
		/// <param name="enterpriseName">The enterprise name</param>
		/// <param name="domainName">The domain name</param>
		/// <param name="name">The name</param>
		internal GetContentRequest(string enterpriseName, string domainName, string name)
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
				// Get and remove both send a NameType, told apart only by the field it is assigned
				// to.
				ContentRequestType contentReq = new ContentRequestType();
				NameType nameReq = new NameType();
				nameReq.domainName = m_domain;
				nameReq.enterpriseName = m_enterprise;
				nameReq.name = m_name;
				contentReq.GetContentRequest = nameReq;
				return contentReq;
			}
		}
		#endregion	
		
	}
}
