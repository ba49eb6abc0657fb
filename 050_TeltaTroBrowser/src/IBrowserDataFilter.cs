namespace TeltaTro.Browser
{
	/// <summary>
	/// IBrowserDataFilter represents a filter on browser rows. Its text (ToString) is the SQL
	/// condition; values are bound through the column filters' parameters.
	/// </summary>
	public interface IBrowserDataFilter : System.ICloneable
	{
	}
}
