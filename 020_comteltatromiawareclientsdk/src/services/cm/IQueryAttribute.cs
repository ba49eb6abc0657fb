namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// An attribute with a value, used as a parameter when searching by a query template.
	/// </summary>
	public interface IQueryAttribute : IAttribute
	{
		/// <summary>
		/// get/set the value for a query attribute
		/// The value set will be used when a query is made by the query template.
		/// </summary>
		string Value
		{
			// Held as a string whatever the attribute's data type; conversion is left to the query
			// side.
			get;set;
		}

		/// <summary>
		/// get/set wether the query should be against the primary key
		/// This query will usually combination with the attribute name and value
		/// </summary>
		bool IsPrimaryKey
		{
			// When set, the name and value pair is matched against the primary key rather than an
			// ordinary attribute.
			get;set;
		}
	}
}
