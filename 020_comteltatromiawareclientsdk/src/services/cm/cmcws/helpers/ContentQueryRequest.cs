namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	/// <summary>
	/// A CMCWS ContentQueryRequest
	/// </summary>
	internal class ContentQueryRequest : CMCWSREquest
	{
		private object m_reqItem;

		#region Constructors
		/// <summary>
		/// Private so that only the four typed constructors can set the item, which limits it to
		/// the types RequestParameters dispatches on.
		/// </summary>
		private ContentQueryRequest(object obj)
		{
			m_reqItem = obj;
		}

		/// <summary>
		/// Initializes a new instance of the ContentQueryRequest with a DeleteContentQueryRequestType
		/// </summary>
		/// <param name="delete">A DeleteContentQueryRequestType to execute in the request</param>
		internal ContentQueryRequest(com.teltatro.miaware.clientsdk.stub.DeleteContentQueryRequestType delete) : this((object)delete)
		{

		}

		/// <summary>
		/// Initializes a new instance of the ContentQueryRequest with an UpdateContentQueryRequestType
		/// </summary>
		/// <param name="update">An UpdateContentQueryRequestType to execute in the request</param>
		internal ContentQueryRequest(com.teltatro.miaware.clientsdk.stub.UpdateContentQueryRequestType update) : this((object)update)
		{

		}

		/// <summary>
		/// Initializes a new instance of the ContentQueryRequest with an InsertContentQueryRequestType
		/// </summary>
		/// <param name="insert">A InsertContentQueryRequestType to execute in the request</param>
		internal ContentQueryRequest(com.teltatro.miaware.clientsdk.stub.InsertContentQueryRequestType insert) : this((object)insert)
		{

		}

		/// <summary>
		/// Initializes a new instance of the ContentQueryRequest with a SearchContentQueryRequestType
		/// </summary>
		/// <param name="search">A SearchContentQueryRequestType to execute in the request</param>
		internal ContentQueryRequest(com.teltatro.miaware.clientsdk.stub.SearchContentQueryRequestType search) : this((object)search)
		{

		}
		#endregion Constructors

		#region Request Overrides
		/// <summary>
		/// Gets the AbstractRequestParametersType to make the request
		/// </summary>
		internal override com.teltatro.miaware.clientsdk.stub.AbstractRequestParametersType RequestParameters
		{
			get
			{
				com.teltatro.miaware.clientsdk.stub.ContentQueryRequestType reqType = new com.teltatro.miaware.clientsdk.stub.ContentQueryRequestType();
				// Exactly one branch matches the stored item, so only one of the four request
				// fields is set on the outgoing parameters.
				if (m_reqItem is com.teltatro.miaware.clientsdk.stub.SearchContentQueryRequestType)
				{
					reqType.SearchContentRequest = (com.teltatro.miaware.clientsdk.stub.SearchContentQueryRequestType)m_reqItem;
				}
				else if (m_reqItem is com.teltatro.miaware.clientsdk.stub.UpdateContentQueryRequestType)
				{
					reqType.UpdateContentRequest = (com.teltatro.miaware.clientsdk.stub.UpdateContentQueryRequestType)m_reqItem;
				}
				else if (m_reqItem is com.teltatro.miaware.clientsdk.stub.InsertContentQueryRequestType)
				{
					reqType.InsertContentRequest = (com.teltatro.miaware.clientsdk.stub.InsertContentQueryRequestType)m_reqItem;
				}
				else if (m_reqItem is com.teltatro.miaware.clientsdk.stub.DeleteContentQueryRequestType)
				{
					reqType.DeleteContentRequest = (com.teltatro.miaware.clientsdk.stub.DeleteContentQueryRequestType)m_reqItem;
				}
				return reqType;
			}
		}

		#endregion
	}
}
