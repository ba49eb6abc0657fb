namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// This interface encapsulated properties for managing query templates on contents.
	/// </summary>
	public interface IQueryTemplate
	{

		/// <summary>
		/// get/set the name of the query template
		/// </summary>
		string Name
		{
			get;set;
		}

		/// <summary>
		/// get/set the description of this template
		/// </summary>
		string Description
		{
			get;set;
		}
	
		/// <summary>
		/// get/set the query that will be executed when this template is used
		/// </summary>
		string Query
		{
			// Parameters named in QueryParameterNames are the ones SearchByQueryTemplate fills
			// from IQueryAttribute values.
			get;set;
		}

		/// <summary>
		/// get the list of query parameters for this content query template
		/// </summary>
		string[] QueryParameterNames
		{
			// Only names are readable; the parameter objects can be set but not read back.
			get;
		}
		
		/// <summary>
		/// add query parameters to this content query template
		/// </summary>
		IAttribute[] QueryParameters
		{
			// Write-only; setting the array replaces the parameters, whereas AddQueryParameter
			// adds one at a time.
			set;
		}

		/// <summary>
		/// add a query parameter to this content query template
		/// </summary>
		void AddQueryParameter(IAttribute attribute);
		
		/// <summary>
		/// remove the parameter of this content query template
		/// </summary>
		void RemoveQueryParameter(string name);

		/// <summary>
		/// remove all parameters of this content query template
		/// </summary>
		void RemoveAllQueryParameters();
	}
}
