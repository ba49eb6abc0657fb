/*
 * Builds a request to list the users of a domain, using the domain's name and enterprise name read
 * from the DomainWS when the parameters are built.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class ListUserRequest : CMCWSREquest
	{
		DomainWS m_domain;
		internal ListUserRequest(DomainWS domain)
		{
			m_domain=domain;
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				ListUserRequestType request=new ListUserRequestType();

				request.domainName=m_domain.Name;
				request.enterpriseName=m_domain.EnterpriseName;

				return request;
			}
		}
	}
}
