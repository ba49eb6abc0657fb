/*
 * Builds the catalog listing request for one enterprise and domain, optionally below a parent
 * category; the two-argument constructor passes null as the parent.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class ListCategoryRequest:CMCWSREquest
	{
		private string m_enterpriseName;
		private string m_domainName;
		private string m_parentCategory;
		
		internal ListCategoryRequest(string enterpriseName, string domainName):this(enterpriseName,domainName,null){}
		
		internal ListCategoryRequest(string enterpriseName, string domainName, string parentCategory) {
			m_enterpriseName = enterpriseName;
		    m_domainName = domainName;
		    m_parentCategory = parentCategory;
		}
		
		internal override AbstractRequestParametersType RequestParameters {
		    get {
				CatalogRequestType CatReq = new CatalogRequestType();
			    ListCatalogRequestType listReq = new ListCatalogRequestType();
				listReq.enterpriseName=m_enterpriseName;
				listReq.domainName=m_domainName;
				// A null or empty parent leaves catalogName unset, so the request is not scoped to
				// a parent category.
				if ( null != m_parentCategory && m_parentCategory.Length > 0 )
					listReq.catalogName=m_parentCategory;
				// Every request built here asks for the full listing.
				listReq.full = true;
	
				CatReq.ListCatalogRequest=listReq;
				return CatReq;
		    }
		}
	}
}
