namespace TeltaTro.Data
{
	/// <summary> 
	/// An enumeration describing the type of column
	/// </summary>
	[System.Flags]
	public enum ColumnType
	{
		/// <summary> 
		/// An enumeration used to specify the type of column
		/// </summary>
		Physical = 0,
	
		/// <summary>
		/// Create a temporary physical column.
		/// </summary>
		TemporaryPhysical = 1,

		/// <summary>
		/// Create an expression (computed) column.
		/// </summary>
		Expression = 2,

		/// <summary>
		/// Create a Pseudo column 
		/// </summary>
		Pseudo = 3
	}
}
