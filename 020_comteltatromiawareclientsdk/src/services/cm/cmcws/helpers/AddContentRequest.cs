namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;


	/// <summary>
	/// A CMC WS AddContentRequest 
	/// </summary>
	internal class AddContentRequest : CMCWSREquest
	{		
		private string m_enterprise;
		private string m_domain;
		private ContentWS m_content;
		
		/// <summary>
		/// Initializes a new instance of the AddContentRequest
		/// </summary>
		/// <param name="enterpriseName">The enterprise name</param>
		/// <param name="domainName">The domain name</param>
		/// <param name="content">The ContentWS</param>
		internal AddContentRequest(string enterpriseName, string domainName, ContentWS content)
		{
			m_domain = domainName;
			m_enterprise = enterpriseName;
			m_content = content;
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
				// Enterprise and domain come from the constructor and override whatever the
				// conversion sets.
				CMSContentType contentType = m_content.ToCMSContentType();
				// set so the server can find it.
				contentType.domainName = m_domain;
				contentType.enterpriseName = m_enterprise;
				contentReq.AddContentRequest = contentType;
				return contentReq;
			}
		}

		#endregion
	}
}
