namespace com.teltatro.miaware.clientsdk.services.cm
{
	/// <summary>
	/// Every  content in the Content Manager is refined by a set of attributes that 
	/// define a content. A content attribute links the content attribute with a specific
	/// column in a database table. In addition, a content attribute specifies the data type of that column.
	/// </summary>
	public interface IContentAttribute : IAttribute
	{
		///<summary>
		/// get/set the name of the database table in this content attributes
		/// refers to.
		///</summary>
		string SourceName
		{
			// Together with the attribute name this ties the attribute to a database column; the
			// name itself comes from IAttribute.
			get;set;
		}

		/// <summary>
		/// Get/set whether or not this content attribute is a primary key
		/// </summary>
		bool IsPrimaryKey
		{
			// Insert and update rely on this flag, since both require every primary key to be
			// declared among the content attributes and given a value.
			get;set;
		}
	}
}
