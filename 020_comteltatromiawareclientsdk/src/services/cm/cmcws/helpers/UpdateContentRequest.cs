namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;


	/// <summary>
	/// A CMC WS UpdateContentRequest 
	/// </summary>
	internal class UpdateContentRequest : CMCWSREquest
	{		
		private string m_enterprise;
		private string m_domain;
		private ContentWS m_content;
		
		/// <summary>
		/// Initializes a new instance of the UpdateContentRequest
		/// </summary>
		/// <param name="enterpriseName">The enterprise name</param>
		/// <param name="domainName">The domain name</param>
		/// <param name="content">The content to update</param>
		internal UpdateContentRequest(string enterpriseName, string domainName, ContentWS content)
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
				// Unlike the add request, the stored enterprise and domain are not applied, so the
				// converted content must already carry them.
				CMSContentType contentType = m_content.ToCMSContentType();
				contentReq.UpdateContentRequest = contentType;
				return contentReq;
			}
		}
		#endregion	
		
	}
}
