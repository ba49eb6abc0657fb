namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// Describes a table of a datasource.
	/// </summary>
	public interface ITableInfo
	{
		/// <summary>
		/// retrieves the name of the results
		/// </summary>
		string Name
		{
			get;
		}

		/// <summary>
		/// retrieves the coordinate system of the results
		/// </summary>
		string CoordSys
		{
			get;
		}

		/// <summary>
		/// retrieves a list of content attributes for the results
		/// </summary>
		IContentAttribute[] ContentAttributes
		{
			// Describes the table's columns as content attributes, which can be copied into a
			// content's attribute list.
			get;
		}

		/// <summary>
		/// retrieves a list of the geometry attributes for the results
		/// </summary>
		IAttribute[] GeometryAttributes
		{
			get;
		}
	}
}
