namespace TeltaTro.Browser
{
	/// <summary>
	/// IBrowserDataFilterConditional represents conditional filters (AND,OR etc.).
	/// </summary>
	public interface IBrowserDataFilterConditional : IBrowserDataFilter
	{
		/// <summary>
		/// Child filters joined by this filter's condition.
		/// </summary>
		IBrowserDataFilter[] Filters {get;}
	}
}
