/*
 * Builds a request for an enterprise's default domain. It sends only the enterprise name given to
 * the constructor, inside an EnterpriseType on DomainRequestType.GetDefaultDomainRequest.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class GetDefaultDomain : CMCWSREquest
	{
		string		m_enterprise;

		internal GetDefaultDomain(string name)
		{
			m_enterprise=name;
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DomainRequestType request=new DomainRequestType();

				request.GetDefaultDomainRequest=new EnterpriseType();
				// A null name is passed through unchanged.
				request.GetDefaultDomainRequest.enterpriseName=m_enterprise;

				return request;
			}
		}
	}
}
