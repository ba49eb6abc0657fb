/*
 * Builds a register-domain request carrying the domain's name, enterprise, URI, owner, user name,
 * password, version and description, all captured at construction. Register passes this request
 * and the enterprise's web service attributes to CMCWSUtils.processDomainRequest. Register returns
 * nothing to its caller.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class RegisterDomainRequest : CMCWSREquest
	{
		string m_domainName;
		string m_uri;
		string m_owner;
		string m_user;
		string m_passwd;
		string m_version;
		string m_desc;
		EnterpriseWS m_enterprise;

		/// <summary>
		/// The description comes before the user name and password in the parameter list, so
		/// callers must pass the arguments in that order even though the fields are assigned in a
		/// different order.
		/// </summary>
		internal RegisterDomainRequest(EnterpriseWS enterprise, string domainName, string domainUri, string domainOwner, string domainDesc, string ldapUser, string ldapPasswd, string domainVersion)
		{
			m_enterprise=enterprise;
			m_domainName=domainName;
			m_uri=domainUri;
			m_owner=domainOwner;
			m_user=ldapUser;
			m_passwd=ldapPasswd;
			m_version=domainVersion;
			m_desc=domainDesc;
		}

		internal void Register()
		{
			DomainResponse domainResponse=CMCWSUtils.processDomainRequest(m_enterprise.CMWebserviceAttributes,this);
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DomainRequestType request=new DomainRequestType();

				request.RegisterDomainRequest=new DomainType();
				request.RegisterDomainRequest.domainName=m_domainName;
				// The enterprise name comes from the EnterpriseWS and is read when the parameters
				// are built, not at construction.
				request.RegisterDomainRequest.enterpriseName=m_enterprise.Name;
				request.RegisterDomainRequest.Uri=m_uri;
				request.RegisterDomainRequest.Owner=m_owner;
				request.RegisterDomainRequest.Username=m_user;
				request.RegisterDomainRequest.Password=m_passwd;
				request.RegisterDomainRequest.Version=m_version;
				request.RegisterDomainRequest.Description=m_desc;

				return request;
			}
		}
	}
}
