/*
 * Exposes one enterprise's domains through web-service calls. Each method either builds a request
 * helper that carries this object or its name, or passes a request to
 * CMCWSUtils.processDomainRequest together with the attributes given at construction; every call
 * shares those attributes. CreateDomain relies on GetDomain returning null for an unknown name,
 * then registers what it creates through the private RegisterDomain overload. RemoveDomainByName
 * unregisters a domain before sending the remove request. Lookups report absence by returning null
 * rather than by throwing.
 */
using System;

using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
    /// <summary>
    /// This is a concrete class implementing the IEnterprise interface.
    /// </summary>
    /// <seealso cref="com.teltatro.miaware.clientsdk.services.cm.IEnterprise">IEnterprise</seealso>
    public class EnterpriseWS: IEnterprise {
				/// <summary>
				/// Sent as the enterprise name in the unregister and default-domain requests built
				/// below.
				/// </summary>
				private string m_name;
				/// <summary>
				/// Its user value is passed to the create request in CreateDomain and to the remove
				/// request in RemoveDomainByUri.
				/// </summary>
				private CMCWSAttributes m_wsAttributes;
				
				/// <summary>
				/// Constructor
				/// </summary>
				public EnterpriseWS(string name, CMCWSAttributes wsAttributes) {
				    m_name = name;
				    m_wsAttributes = wsAttributes;
				}
				
				public string Name {
				    get {
				        return m_name;
				    }
				}
				
				public string[] AvailableDomains {
				    get {
                        string[] domainsArray = null;
				        // Each read sends a fresh list request and nothing is cached, so two reads
				        // can return different arrays.
				        DomainNameListType domainNameListType = ( new ListDomainRequest( this ) ).DomainList;
				        // Returns null, not an empty array, when the list or its name entries are
				        // missing or empty.
				        if ( domainNameListType != null && domainNameListType.Name != null && domainNameListType.Name.Length > 0 ) {
                            domainsArray = new string[ domainNameListType.Name.Length ];
                            int j = 0;
                            foreach ( com.teltatro.miaware.clientsdk.stub.NameType XLSlistDomainName in domainNameListType.Name ) {
                                domainsArray[ j++ ] = XLSlistDomainName.name;
                            }
                        }
                        return domainsArray;
				    }
				}

                /// <summary>
                /// Returns null when the server gives no domain for the name; CreateDomain uses
                /// this for its existence check.
                /// </summary>
                public IDomain GetDomain(string domainName)  {
                    Validator.AssertIsNotNull( domainName, "domainName" );
                    IDomain domain = null;
                    DomainType domainType = ( new GetDomainRequest( this, domainName ) ).Domain;
                    if ( domainType != null ) {
                        domain = new DomainWS( this, domainType );
                    }
                    return domain;
                }

                public IDomain CreateDomain(string name, string url, string desc, string user, string passwd)  {
                    Validator.AssertIsNotNull( name, "name" );
                    Validator.AssertIsNotNull( url, "url" );
                    Validator.AssertIsNotNull( desc, "desc" );
                    // Checking first turns a duplicate name into a miAwareException with key
                    // domain.exists and the name as its argument, before any create request is
                    // sent.
                    if (GetDomain(name) != null) {
                        throw new miAwareException("domain.exists", new object[]{name});
                    }
                    IDomain result = null;
                    // The url goes through CMCWSUtils.GetFileUri, the configured user is passed
                    // alongside desc, user and passwd, and the version string is fixed.
                    DomainType domainType = ( new CreateDomainRequest( this, name, CMCWSUtils.GetFileUri( url ), m_wsAttributes.user, desc, user, passwd, "2.0" ) ).Domain;
                    if (domainType != null) {
                        result = new DomainWS(this, domainType);
                        // A created domain is registered at once; if the create returns no domain,
                        // nothing is registered and null comes back.
                        RegisterDomain(result);
                    }
                    return result;
                }

                public void RegisterDomain(IDomain domain)  {
                    Validator.AssertIsNotNull( domain, "domain" );
                    // Reads every field through the IDomain interface, so any implementation can
                    // be registered, not only DomainWS.
                    RegisterDomain( domain.Name, domain.Uri, domain.Owner, domain.Description, domain.UserName, domain.UserPassword, domain.Version );
                }

                public void UnregisterDomain(string name)  {
                    Validator.AssertIsNotNull( name, "name" );
                    // Sends the enterprise and domain names without first checking that the domain
                    // exists.
                    CMCWSUtils.processDomainRequest( m_wsAttributes, new UnregisterDomain( Name, name ) );
                }

                /**
                 * Get the Default Domain
                 */
                public IDomain DefaultDomain{
                    get {
                        IDomain domain = null;
                        DomainResponse response = CMCWSUtils.processDomainRequest( m_wsAttributes, new GetDefaultDomain( Name ) );
                        NameType param = response.GetDefaultDomain;
                        // The default is returned as a name and resolved with a second request
                        // through GetDomain, so a name the server no longer finds yields null.
                        domain = ( null != param ) ? GetDomain( param.domainName ) : null;
                        return domain;
                    }
                     set{
                        Validator.AssertIsNotNull( value, "domain" );
                        // Only the name of the assigned domain is sent.
                        CMCWSUtils.processDomainRequest( m_wsAttributes, new SetDefaultDomain( Name, value.Name ) );
                    }
                }

                public void RemoveDomainByName(string name)  {
                    Validator.AssertIsNotNull( name, "name" );
                    // An unknown name is ignored; for a known one the domain is unregistered first
                    // and then removed.
                    IDomain dom = GetDomain(name);
                    if (dom != null)  {
                        UnregisterDomain(name);
                        // The cast holds because GetDomain builds only DomainWS instances.
                        CMCWSUtils.processDomainRequest(m_wsAttributes,
                                new RemoveDomainRequest((DomainWS)dom));
                    }
                }

                public void RemoveDomainByUri(string uri) {
                    Validator.AssertIsNotNull( uri, "uri" );
                    // Unlike RemoveDomainByName, this path does no lookup and no unregister step;
                    // the uri is converted the same way as in CreateDomain.
                    uri = CMCWSUtils.GetFileUri( uri );
                    new RemoveDomainRequest(this, uri, CMWebserviceAttributes.user).Remove();
                }
                
				internal CMCWSAttributes CMWebserviceAttributes {
					get {
					    return m_wsAttributes;
					}
				}

				private void RegisterDomain(string domainName, string uri, string owner, string desc, string user,
                    string passwd, string version) {
                    // The assertion for domainName reports the argument as "domain".
                    Validator.AssertIsNotNull( domainName, "domain" );
				    Validator.AssertIsNotNull( uri, "uri" );
				    new RegisterDomainRequest(this, domainName, uri, owner, desc,
                        user, passwd, version ).Register();
				}
    }
}
