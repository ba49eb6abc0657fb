/*
 * Builds an add-domain request from an enterprise and the domain's name, URL, owner, description,
 * user name, password and version, all stored by the constructor. Reading Domain passes this
 * request, whose RequestParameters override builds the payload, to CMCWSUtils.processDomainRequest
 * together with the enterprise's web service attributes. It returns the reply's AddDomain, which
 * is null when the reply or its add-domain part is missing.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class CreateDomainRequest : CMCWSREquest
	{
		string m_name;
		string m_url;
		string m_owner;
		string m_desc;
		string m_user;
		string m_passwd;
		string m_version;

		EnterpriseWS m_enterpise;

		internal CreateDomainRequest(EnterpriseWS enterprise, string domainName, string domainUrl, string domainOwner, string domainDesc, string ldapUser, string LdapPasswd, string domainVersion)
		{
			m_enterpise=enterprise;

			m_name		=domainName;
			m_url		=domainUrl;
			m_owner		=domainOwner;
			m_desc		=domainDesc;
			m_user		=ldapUser;
			m_passwd	=LdapPasswd;
			m_version	=domainVersion;
		}

		internal DomainType Domain
		{
			get
			{
				// Each read of Domain calls processDomainRequest again, because the result is not
				// cached.
				DomainResponse domainResponse=CMCWSUtils.processDomainRequest(m_enterpise.CMWebserviceAttributes,this);
				return domainResponse.AddDomain;
			}
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DomainRequestType request=new DomainRequestType();

				request.AddDomainRequest=new DomainType();
				// The enterprise name is read from the EnterpriseWS each time the parameters are
				// built.
				request.AddDomainRequest.enterpriseName=m_enterpise.Name;
				request.AddDomainRequest.domainName=m_name;
				request.AddDomainRequest.Owner=m_owner;
				request.AddDomainRequest.Uri=m_url;
				request.AddDomainRequest.Description=m_desc;
				request.AddDomainRequest.Username=m_user;
				request.AddDomainRequest.Password=m_passwd;
				request.AddDomainRequest.Version=m_version;

				return request;
			}
		}
	}
}
