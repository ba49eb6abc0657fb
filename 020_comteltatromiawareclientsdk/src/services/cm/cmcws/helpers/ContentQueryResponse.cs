namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.common;
	/// <summary>
	/// This represents a response to a content query request.
	/// </summary>
	internal class ContentQueryResponse : Response
	{
		private com.teltatro.miaware.clientsdk.stub.ContentQueryResponseType m_xlsResponse;

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="response">An XLS ContentQueryResponseType</param>
		public ContentQueryResponse(com.teltatro.miaware.clientsdk.stub.ContentQueryResponseType response)
		{
			m_xlsResponse = response;
		}

		#region Response methods
		/// <summary>
		/// This object is used to return a search result in a Feature Collection
		/// </summary>
		internal com.teltatro.miaware.clientsdk.stub.FeatureCollectionType FeatureCollection
		{
			get
			{
				// Null is returned when the response or its search part is absent, such as for
				// insert, update or delete.
				return (XLSResponse != null && XLSResponse.SearchContentResponse != null) ? XLSResponse.SearchContentResponse.FeatureCollection : null;
			}
		}
		#endregion

		private com.teltatro.miaware.clientsdk.stub.ContentQueryResponseType XLSResponse 
		{
			get
			{
				return m_xlsResponse;
			}
		}
	}
}
