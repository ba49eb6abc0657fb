using System;
using com.teltatro.miaware.clientsdk.dac.expr;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// Methods and properties for creating, retrieving, updating and deleting contents
	/// </summary>
	public interface IContent
	{
		#region Public Properties

		/// <summary>
		/// get the parent domain 
		/// </summary>
		IDomain Domain
		{
			// Read-only here, so a content cannot be moved to another domain through this
			// interface; the domain is fixed by whoever supplies the object.
			get;
		}
	    /// <summary>
		/// get/set the name of this content.
		/// </summary>
		string Name
		{
			// Domain.RenameContent and GetContent take a content name, so changing this value
			// alone changes the key the domain sees.
			get;set;
		}

		/// <summary>
		/// get/set the description of this content.
		/// </summary>
		string Description
		{
			get;set;
		}

		/// <summary>
		/// get/set the datasource this content refers to
		/// </summary>
		IDataSource DataSource
		{
			get;set;
		}

		/// <summary>
		/// get/set spatial column  information for this content.
		/// </summary>
		ISpatialColumn SpatialColumn
		{
			// Carries the input and output coordinate system names the search methods can override
			// through their CS arguments.
			get;set;
		}
		
		/// <summary>
		/// Get/set the name of the database table that consist of actual content.
		/// </summary>
		string TableName
		{
			// Feature inserts, updates and deletes on this content act on the table named here
			// through its datasource.
			get;set;
		}

		/// <summary>
		/// this method returnes an array of the attributes in this content
		/// </summary>
		// Array with all attributes of a content
		IContentAttribute[] ContentAttributes
		{
			// Returns the whole attribute set as an array; the per-name add and remove methods
			// below are the granular alternative to replacing it wholesale.
			get;set;
		}

		/// <summary>
		/// This method gets an statice filter for this content 
		/// </summary> 
		IFilter StaticFilter
		{
			// This filter is separate from the filters passed to the search methods and from the
			// named filter templates.
			get;set;
		}

		/// <summary>
		/// gets all query templates for this content
		/// </summary>
		IQueryTemplate[] QueryTemplates 
		{
			// Templates set here are the ones SearchByQueryTemplate looks up by name.
			get;set;
		}

		/// <summary>
		/// gets a list of all filter templates names for this content
		/// </summary>
		string[] FilterTemplateNames
		{
			// Only names are exposed here; the template objects themselves are fetched one at a
			// time through GetFilterTemplate.
			get;
		}

		/// <summary>
		/// gets a list of all permissions for this content.
		/// </summary>
		ICMCContentAccess[] Permissions
		{
			// Read-only array; permissions change only through SetPermission and RemovePermission,
			// which key on the user name.
			get;
		}
		#endregion Public Properties

		#region Public Methods
		/// <summary>
		/// Add a content attribute to this content.
		/// </summary>
		void AddContentAttribute(IContentAttribute attribute);

		/// <summary>
		/// Remove a content attribute from this content
		/// </summary>
		void RemoveContentAttribute(string name);


		/// <summary>
		/// Remove all the content attribute from this content
		/// </summary>
		void RemoveAllContentAttribute();

		/// <summary>
		///  Add a filter template to this content
		/// </summary>
		void AddFilterTemplate(IFilterTemplate filterTemplate);

		/// <summary>
		/// Gets a filter template of this content by name
		/// </summary>
		IFilterTemplate GetFilterTemplate(string name);

		/// <summary>
		/// Removes a filter template from this content
		/// </summary>
		void RemoveFilterTemaplte(string name);

		/// <summary>
		/// Remove all filter templates from this content
		/// </summary>
		void RemoveAllFilterTemplates();

		/// <summary>
		/// add a query template to this content
		/// </summary>
		void AddQueryTemplate(IQueryTemplate queryTemplate);

		/// <summary>
		/// remove all query templates from this content
		/// </summary>
		void RemoveAllQueryTemplates();

		/// <summary>
		/// Remove a query templates to this content
		/// </summary>
		void RemoveQueryTemplate(string name);

		/// <summary>
		/// set a permission to this content.
		/// </summary>
		void SetPermission(ICMCContentAccess permissions);

		/// <summary>
		/// remove a permission to this content
		/// </summary>
		void RemovePermission(string userName);

		/// <summary>
		/// get a permission of this content
		/// </summary>
		ICMCContentAccess GetPermission(string userName);

		/// <summary>
		/// This method updates the content to the 
		/// base depending
		/// </summary>
		void UpdateContent();


		/// <summary>
		/// this methods inserts a content featue
		/// It is mandatory that all primary keys has non-null values, note primary
		/// keys be explicitly specified by the attributes in the content
		/// </summary>
		void InsertFeatures(FeatureCollection featureCollection);

		/// <summary>
		/// this method updates features in this content
		/// IT is mandatory that primary keys are provided, note primary 
		/// keys must be explicitly specified in the content
		/// </summary>
		void UpdateFeatures(FeatureCollection featureCollection);

		/// <summary>
		/// This method deletes content features
		/// </summary>
		void DeleteFeatures(IFilter filter);

		/// <summary>
		/// This method searches features in this content, based on simple filter given
		/// t is possible to query on any attributes defined in this content
		/// </summary>
		FeatureCollection SearchByFilter(ISimpleFilter sfilter,string requestCS, string responseCS);
		
		// Search with a simple filter and a spatial filter
		/// <summary>
		/// This method searches features in this content based on a simple filters and spatial filter
		/// filters can be combined using AND, OR
		/// It is possible to query on any attributes defined in this content.
		/// </summary>
		FeatureCollection SearchByFilter(ISimpleFilter cfilter, ISpatialFilter spfilter, IFilter filter,string requestCS, string responseCS);
		
		// Search with a combine filter
		/// <summary>
		/// This method searches features in this content based on a compound filters
		/// filters can be combined using AND, OR
		/// It is possible to query on any attributes defined in this content.
		/// </summary>
		FeatureCollection SearchByFilter(ICombineFilter cfilter,string requestCS, string responseCS);

		/// <summary>
		/// This method searches features in this content based on compound filters and spatial filter.
		/// filters can be combined using AND, OR
		/// It is possible to query on any attributes defined in this content.
		/// </summary>
		FeatureCollection SearchByFilter(ICombineFilter cfilter, ISpatialFilter spfilter, IFilter filter, string requestCS, string responseCS);


		/// <summary>
		/// this method returns a feature collectino with cell values using the passThroughQuery parameter
		/// The response is stored in the returned featureCollection object.
		/// </summary>
		FeatureCollection SearchByPassThroughQuery(string passThroughQuery);

		/// <summary>
		/// This method searches features in the content, based on a content query template.
		/// </summary>
		FeatureCollection SearchByQueryTemplate(string queryName, IQueryAttribute[] attributes,bool returnSpatialColumn,string requestCS, string responseCS);

	#endregion
	}


}
