using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
///<summary>Node for an aggregation.</summary>
public abstract class Aggregation : Expression {
	/// <summary>
	/// Starts with no type; a subclass or later code must assign one.
	/// </summary>
	public Aggregation( string name ) : base( null ) {
		_name = name;
		} //end ==

	public override string Name {
		get{ return _name; }
		} //end Name

	/** "true" means apply the aggregation to all records in the Selection
		with a given Group By key, divided by the total number of records
		in a Selection.  "false" means apply the aggregation to all records
		with a Selection with a given Group By key, multiplied by the
		base multiplier of the Selection for that Group.
	*/
	public bool Proportion{
		get{ return _proportion; }
		set{ _proportion = value; }
		} //end get

	/// <summary>
	/// For example "Proportion Sum" when Proportion is set.
	/// </summary>
	public override string ToString() {
		if ( _proportion ) return "Proportion " + _name;
		return _name;
		} //end

	//Implementation
	private string _name;
	private bool _proportion;
	} //end Aggregation
} //end namespace
