/*
 * Looks up one domain by name within an enterprise. Reading Domain passes this request and the
 * enterprise's web service attributes to CMCWSUtils.processDomainRequest. It returns the reply's
 * GetDomain, which is null when the reply, its get-domain part or that part's enterprise name is
 * missing.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class GetDomainRequest : CMCWSREquest
	{
		EnterpriseWS m_enterpise;
		string m_domain;

		internal GetDomainRequest(EnterpriseWS enterprise, string domain)
		{
			m_enterpise=enterprise;
			m_domain=domain;
		}

		internal DomainType Domain
		{
			get
			{
				DomainResponse domainResponse=CMCWSUtils.processDomainRequest(m_enterpise.CMWebserviceAttributes,this);
				return domainResponse.GetDomain;
			}
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DomainRequestType request=new DomainRequestType();

				NameType domain=new NameType();

				// The enterprise name is read from the EnterpriseWS each time the parameters are
				// built.
				domain.enterpriseName=this.m_enterpise.Name;
				domain.domainName=m_domain;

				request.GetDomainRequest=domain;
				return request;
			}
		}
	}
}
