/*
 * Builds a request that makes the named domain the default of the named enterprise. Both strings
 * come from the constructor and go into a NameType on DomainRequestType.SetDefaultDomainRequest.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class SetDefaultDomain : CMCWSREquest
	{
		string		m_enterprise;
		string      m_domain;

		/// <summary>
		/// Arguments are taken in enterprise, then domain order.
		/// </summary>
		internal SetDefaultDomain(string entepriseName, string domainName)
		{
			m_enterprise=entepriseName;
			m_domain=domainName;
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DomainRequestType request=new DomainRequestType();

				request.SetDefaultDomainRequest=new NameType();
				request.SetDefaultDomainRequest.enterpriseName=m_enterprise;
				request.SetDefaultDomainRequest.domainName=m_domain;

				return request;
			}
		}
	}
}
