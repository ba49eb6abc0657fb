namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.common;
	using com.teltatro.miaware.clientsdk.stub;

	/// <summary>
	/// This represents a response to a content request. This wraps an XLS Response object into
	/// a CM Response object
	/// </summary>
	internal class ContentResponse : Response
	{
		private com.teltatro.miaware.clientsdk.stub.ContentResponseType m_xlsResponse;

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="response">An XLS ContentResponseType</param>
		public ContentResponse(com.teltatro.miaware.clientsdk.stub.ContentResponseType response)
		{
			m_xlsResponse = response;
		}

		#region Response methods
		/// <summary>
		/// This object is used to return a CMS Content
		/// </summary>
		internal CMSContentType GetContent
		{
			get
			{
				// Each getter returns null when the server filled a different part, so callers
				// must check for null after list, get and access calls.
				return (XLSResponse != null && XLSResponse.GetContentResponse != null) ? XLSResponse.GetContentResponse : null;
			}

		}

		/// <summary>
		/// This object is used to return a list of CMS Content names.
		/// </summary>
		internal NameListType ListContent
		{
			get
			{
				return (XLSResponse != null && XLSResponse.ListContentResponse != null) ? XLSResponse.ListContentResponse : null;
			}
		}

		/// <summary>
		/// This object is used to return an Access status.
		/// </summary>
		internal AccessResponseType ContentAccessResponse
		{
			get
			{
				return (XLSResponse != null && XLSResponse.ContentAccessResponse != null) ? XLSResponse.ContentAccessResponse : null;
			}
		}
		#endregion

		private ContentResponseType XLSResponse 
		{
			get
			{
				return m_xlsResponse;
			}
		}
	}
}
