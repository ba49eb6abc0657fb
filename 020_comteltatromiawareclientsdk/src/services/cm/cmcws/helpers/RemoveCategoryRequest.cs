/*
 * Builds a catalog request that removes one category, identified by its enterprise, domain and
 * category name packed into a NameType. The values are passed through as given, with no null
 * checks, and a new body is built on each read.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class RemoveCategoryRequest:CMCWSREquest
	{
		private string m_enterpriseName;
		private string m_domainName;
		private string m_name;
		
		internal RemoveCategoryRequest(string enterpriseName, string domainName, string name) {
			m_enterpriseName = enterpriseName;
			m_domainName = domainName;
			m_name = name;
		}

		internal override AbstractRequestParametersType RequestParameters {
		    get {
		        CatalogRequestType CatReq = new CatalogRequestType();
				NameType nType = new NameType();
				nType.enterpriseName=m_enterpriseName;
				nType.domainName=m_domainName;
				nType.name=m_name;
				CatReq.RemoveCatalogRequest=nType;
				return CatReq;
		    }
		}
	}
}
