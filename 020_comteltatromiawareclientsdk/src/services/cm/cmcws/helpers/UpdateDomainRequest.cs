/*
 * Builds an update-domain request from enterprise and domain names plus a new owner, URI,
 * description, LDAP user name and password, all taken at construction. Unlike the create and
 * register requests, it sets no version.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class UpdateDomainRequest : CMCWSREquest
	{
		string m_enterprise;
		string m_domain;
		string m_owner;
		string m_uri;
		string m_desc;
		string m_ldapUser;
		string m_ldapPwd;

		/// <summary>
		/// The argument order is owner, uri, desc, ldapUser, ldapPwd; passing owner and uri in
		/// swapped positions still compiles but puts each value in the wrong field.
		/// </summary>
		internal UpdateDomainRequest(string enterpriseName, string domainName, string owner, string uri, string desc, string ldapUser, string ldapPwd)
		{
			m_enterprise=enterpriseName;
			m_domain=domainName;
			m_uri=uri;
			m_desc=desc;
			m_ldapUser=ldapUser;
			m_ldapPwd=ldapPwd;
			m_owner=owner;
		}

		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				DomainRequestType request=new DomainRequestType();

				request.UpdateDomainRequest=new DomainType();
				request.UpdateDomainRequest.enterpriseName=m_enterprise;
				request.UpdateDomainRequest.domainName=m_domain;
				request.UpdateDomainRequest.Owner=m_owner;
				request.UpdateDomainRequest.Description=m_desc;
				request.UpdateDomainRequest.Uri=m_uri;
				request.UpdateDomainRequest.Username=m_ldapUser;
				request.UpdateDomainRequest.Password=m_ldapPwd;

				return request;
			}
		}
	}
}
