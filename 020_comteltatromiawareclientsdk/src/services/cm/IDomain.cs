using System;

namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// Methods and properties for creating, retrieving, updating and 
	/// deleting content manager domains.
	/// </summary>
	public interface IDomain
	{
		/// <summary>
		/// gets the name of this domain
		/// </summary>
		string Name
		{
			get;
		}
        /// <summary>
        /// gets the owner of this domain
        /// </summary>
		string Owner
		{
			get;
		}
		
		/// <summary>
		/// gets the description of this domain
		/// </summary>
		string Description
		{
			get;
		}
		
		/// <summary>
		/// gets the user name for this domain
		/// </summary>
		string UserName
		{
			get;
		}

		/// <summary>
		/// gets the user password for this domain
		/// </summary>
		string UserPassword
		{
			// Exposes the domain password as a plain string to any caller that holds the domain.
			get;
		}
		
		/// <summary>
		/// gets the uri for this domain
		/// </summary>
		string Uri
		{
			get;
		}

		/// <summary>
		/// gets the version of this domain
		/// </summary>
		string Version
		{
			get;
		}

		/// <summary>
		/// gets the enterprise name for this domain
		/// </summary>
		string EnterpriseName
		{
			get;
		}

		/// <summary>
		/// returns a list of all available categories in this domain
		/// </summary>
		ICategory[] AvailableCategories
		{
			get;
		}
		
		/// <summary>
		/// returns a list of all available contents in this domain
		/// </summary>
		IContent[] AvailableContents
		{
			get;
		}

		/// <summary>
		/// returns a list of all available datasource in this domain
		/// </summary>
		IDataSource[] AvailableDataSources
		{
			get;
		}
		
		/// <summary>
		/// returns a list of all available users in this domain
		/// </summary>
		string[] AvailableUsers
		{
			get;
		}
	
		/// <summary>
		/// Update the domain params
		/// </summary>
		void UpdateDomain(string url, string desc, string ldapUser, string ldapPasswd);
		
		/// <summary>
		/// Update the domain
		/// </summary>
		void UpdateDomain(string url);

		// DataSource methods
		/// <summary>
		/// add a datasource
		/// </summary>
		void AddDataSource(IDataSource dataSource);
		
		/// <summary>
		/// rename a datasource
		/// </summary>
		void RenameDataSource(string oldName, string newName);
		
		/// <summary>
		/// remove a datasource by name
		/// </summary>
		void RemoveDataSource(string dataSourceName);
		
		/// <summary>
		/// update a datasource
		/// </summary>
		void UpdateDataSource(string dataSourceName, IDataSource newDataSource);
		
		/// <summary>
		/// get a datasource by name
		/// </summary>
		IDataSource GetDataSource(string name);

		// Content Methods
		/// <summary>
		/// get a content by name
		/// </summary>
		IContent GetContent(string name);
		
		/// <summary>
		/// add a content
		/// </summary>
		void AddContent(IContent content);
		
		/// <summary>
		/// rename a content
		/// </summary>
		void RenameContent(string oldName, string newName);
		
		/// <summary>
		/// remove a content
		/// </summary>
		void RemoveContent(string contentName);
		
		/// <summary>
		/// update a content
		/// </summary>
		void UpdateContent(IContent content);

		// Category methods
		/// <summary>
		/// add a category
		/// </summary>
		void AddCategory(ICategory category);
		
		/// <summary>
		/// rename a category
		/// </summary>
		void RenameCategory(string oldName, string newName);
		
		/// <summary>
		/// remove a category
		/// </summary>
		void RemoveCategory(string categoryName);
		
		/// <summary>
		/// get a category
		/// </summary>
		ICategory GetCategory(string name);

		/// <summary>
		/// update a category
		/// </summary>
		void UpdateCategory(ICategory category);
	}
}
