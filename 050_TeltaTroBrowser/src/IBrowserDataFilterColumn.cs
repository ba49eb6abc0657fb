namespace TeltaTro.Browser
{
	/// <summary>
	/// IBrowserDataFilterColumn represents a Column Filter.
	/// </summary>
	public interface IBrowserDataFilterColumn : IBrowserDataFilter
	{
		string ColumnAlias {get;}

		string Parameter {get;}

		/// <summary>
		/// Tells whether Parameter carries a value for this filter.
		/// </summary>
		bool HasParameter {get;}

		object Value {get;}
	}
}
