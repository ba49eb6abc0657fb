/*
 * Builds a remove-domain request from either an existing DomainWS or an enterprise plus a URI and
 * owner. The constructor used decides every field. With a domain, its name, enterprise name, URI
 * and owner are sent, and the attributes come from its Enteprise. Without one, the domain name is
 * null and the enterprise supplies the name and the attributes.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class RemoveDomainRequest : CMCWSREquest
	{
		string m_uri;
		string m_owner;
		DomainWS m_domain;
		EnterpriseWS m_enterprise;

		internal RemoveDomainRequest(DomainWS domain)
		{
			m_domain=domain;
		}

		internal RemoveDomainRequest(EnterpriseWS enterprise, string uri, string owner)
		{
			m_enterprise=enterprise;
			m_owner=owner;
			m_uri=uri;
		}

		internal void Remove()
		{
			// A non-null m_domain marks the domain form; in the other form m_enterprise must be
			// set, or this line throws NullReferenceException.
			CMCWSAttributes attribs=(m_domain!=null)?m_domain.Enteprise.CMWebserviceAttributes:m_enterprise.CMWebserviceAttributes;
			DomainResponse domainResponse=CMCWSUtils.processDomainRequest(attribs,this);
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DomainRequestType request=new DomainRequestType();

				request.RemoveDomainRequest=new DomainType();
				// In the enterprise form the request carries no domain name, only the enterprise
				// name, URI and owner.
				request.RemoveDomainRequest.domainName=(m_domain!=null)?m_domain.Name:null;
				request.RemoveDomainRequest.enterpriseName=(m_domain!=null)?m_domain.EnterpriseName:m_enterprise.Name;
				request.RemoveDomainRequest.Uri=(m_domain!=null)?m_domain.Uri:m_uri;
				request.RemoveDomainRequest.Owner=(m_domain!=null)?m_domain.Owner:m_owner;

				return request;
			}
		}
	}
}
