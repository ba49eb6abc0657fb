/*
 * Builds an unregister-domain request naming the enterprise and domain given to the constructor.
 * Only these two strings are carried, in a NameType on DomainRequestType.UnregisterDomainRequest.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class UnregisterDomain : CMCWSREquest
	{
		string		m_enterprise;
		string      m_domain;

		internal UnregisterDomain(string entepriseName, string domainName)
		{
			m_enterprise=entepriseName;
			m_domain=domainName;
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DomainRequestType request=new DomainRequestType();

				// Unlike the register request, no URI, owner, credentials or version are included.
				request.UnregisterDomainRequest=new NameType();
				request.UnregisterDomainRequest.enterpriseName=m_enterprise;
				request.UnregisterDomainRequest.domainName=m_domain;

				return request;
			}
		}
	}
}
