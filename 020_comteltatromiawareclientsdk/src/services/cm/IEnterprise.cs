namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// This is the object class which represents the top level entity in the Content Manger metadata.
	/// </summary>
	public interface IEnterprise
	{

		/// <summary>
		/// get the enterprise name
		/// </summary>
		string Name
		{
			get;
		}
		
		/// <summary>
		/// get a list of all avaliable domains for this enterprise.
		/// </summary>
		string[] AvailableDomains
		{
			// Returns domain names only; each IDomain is obtained with GetDomain.
			get;
		}

		/// <summary>
		/// retrieve the default domain which was set when the enterprise object was created.
		/// </summary>
		IDomain DefaultDomain
		{
			// Settable, so the default may differ from the one present when the enterprise object
			// was created.
			get;set;
		}
	
		// Domain methods
		/// <summary>
		/// retrieve the domain with a name
		/// </summary>
		IDomain GetDomain(string domainName);


		/// <summary>
		/// create a new domain with a name
		/// </summary>
		IDomain CreateDomain(string name, string url, string desc,  string ldapUser, string ldapPasswd);
		
		/// <summary>
		/// register a domain with this enterprise
		/// </summary>
		void RegisterDomain(IDomain domain);
		
		/// <summary>
		/// unbregister a domain from this enterprise, the domain is retained in the Content Store
		/// but is removed from this client.
		/// </summary>
		void UnregisterDomain(string domainName);
		
		/// <summary>
		/// remove a domain by name from the CMCWS, the domain is removed from metadata
		/// </summary>
		void RemoveDomainByName(string domainName);


		/// <summary>
		/// remove a domain by URI from the Content Store, the domain is removed from the metadata 
		/// and the domain is unregistered from this client.
		/// </summary>
		void RemoveDomainByUri(string uri);
	}
}
