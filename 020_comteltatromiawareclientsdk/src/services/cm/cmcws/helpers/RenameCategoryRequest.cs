/*
 * Builds a catalog request that renames a category within an enterprise and domain, packing the
 * names into a NameChangeType that is rebuilt on each read, with no validation of any value.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class RenameCategoryRequest:CMCWSREquest
	{
		private string m_enterpriseName;
		private string m_domainName;
		private string m_newName;
		private string m_oldName;
		
		/// <summary>
		/// The old name comes before the new one; swapping them would send the rename in the
		/// opposite direction.
		/// </summary>
		internal RenameCategoryRequest(string enterpriseName, string domainName, string oldName, string newName) {
			m_enterpriseName = enterpriseName;
			m_domainName = domainName;
			m_newName = newName;
			m_oldName = oldName;
		}

		internal override AbstractRequestParametersType RequestParameters {
		    get {
		        CatalogRequestType catReq = new CatalogRequestType();
				NameChangeType nameChange = new NameChangeType();
				nameChange.enterpriseName=m_enterpriseName;
				nameChange.domainName=m_domainName;
				nameChange.newName=m_newName;
				nameChange.originalName=m_oldName;
				catReq.RenameCatalogRequest=nameChange;
				return catReq;
		    }
		}
	}
}
