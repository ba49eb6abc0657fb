namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;


	/// <summary>
	/// A CMC WS UpdateCategoryRequest 
	/// </summary>
	internal class UpdateCategoryRequest : CMCWSREquest
	{		
		private CategoryWS m_category;
		
		/// <summary>
		/// Initializes a new instance of the UpdateCategoryRequest
		/// </summary>
		/// <param name="category">The CategoryWS to update</param>
		internal UpdateCategoryRequest(CategoryWS category)
		{
			m_category = category;
		}

		#region Request Overrides

		/// <summary>
		/// Gets the AbstractRequestParametersType
		/// </summary>
		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				// The getter builds a new parameter object on every read, so each access reflects
				// the category's state at that moment.
				CatalogRequestType catalogReqParams = new CatalogRequestType();
                // The update is sent in the add-category shape; the server matches the existing
                // category by the fields this conversion fills in.
                catalogReqParams.UpdateCategoryRequest = m_category.ToAddCategoryRequestType();
				return catalogReqParams;
			}
		}

		#endregion		
	}
}
