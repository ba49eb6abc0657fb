/*
 * Lists the domains of an enterprise. Reading DomainList passes this request, whose parameters
 * carry only the enterprise name, to CMCWSUtils.processDomainRequest with the enterprise's web
 * service attributes. It returns the reply's domain list, or null if the reply or its list part is
 * absent.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class ListDomainRequest : CMCWSREquest
	{
		EnterpriseWS m_enterrise;

		internal ListDomainRequest(EnterpriseWS enterrise)
		{
			m_enterrise=enterrise;
		}

		internal DomainNameListType DomainList
		{
			get
			{
				DomainResponse domainResponse=CMCWSUtils.processDomainRequest(m_enterrise.CMWebserviceAttributes,this);
				return domainResponse.ListDomain;
			}
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DomainRequestType request=new DomainRequestType();

				EnterpriseType enterprise=new EnterpriseType();

				enterprise.enterpriseName=this.m_enterrise.Name;

				request.ListDomainRequest=enterprise;
				return request;
			}
		}
	}
}
