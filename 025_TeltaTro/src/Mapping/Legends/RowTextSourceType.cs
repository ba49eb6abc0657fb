namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Defines the type of label source for a legend row's text.
	/// </summary>
	public enum RowTextSourceType
	{
		/// <summary>Specifies that the row text comes from an expression.</summary>
		Expression = 0,
		
		/// <summary>Specifies that the row text comes from a style name pattern.</summary>
		StyleNamePattern = 1
	}
}
