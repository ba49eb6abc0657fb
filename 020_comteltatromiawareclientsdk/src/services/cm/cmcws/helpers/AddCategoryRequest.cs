/*
 * Wraps a category in a catalog request: each read of RequestParameters puts the category's own
 * AddCategoryRequest conversion into a new CatalogRequestType.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class AddCategoryRequest:CMCWSREquest
	{
		private CategoryWS m_category;
		
		internal AddCategoryRequest(CategoryWS category) {
			m_category = category;
		}

		internal override AbstractRequestParametersType RequestParameters {
		    get {
		        CatalogRequestType catReq = new CatalogRequestType();
		        catReq.AddCategoryRequest = m_category.ToAddCategoryRequestType();
		        return catReq;
		    }
		}
	}
}
