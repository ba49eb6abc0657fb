using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
/** Node for an "Activate" clause. */
public class ActivateClause {

	//The constructor
	public ActivateClause() {
		} //end ==
	//End of the constructor

	//Public methods
	public void Gen( Target target ) {
		// Double dispatch: the target picks the overload for this node type.
		target.Gen( this );
		} //end Gen
	//End of public methods

	//Accessors and mutators
	public Expression LaunchExpression {
		// Null when no launch expression was parsed.
		get{ return _launchExpression; }
		set{ _launchExpression = value; }
		} //end LaunchExpression

	/// <summary>
	/// OnLabels and OnObjects are independent flags; nothing here stops both being set.
	/// </summary>
	public bool OnLabels {
		get{ return _onLabels; }
		set{ _onLabels = value; }
		} //end OnLabels

	public bool OnObjects {
		get{ return _onObjects; }
		set{ _onObjects = value; }
		} //end OnObjects

	/// <summary>
	/// Null when no relative-path clause was given.
	/// </summary>
	public OnOffClause RelativePath {
		get{ return _relativePath; }
		set{ _relativePath = value; }
		} //end RelativePath
		//End of accessors and mutators

	//Implementation
	private Expression _launchExpression;
	private bool _onLabels;
	private bool _onObjects;
	private OnOffClause _relativePath;
	} //end ActivateClause
} //end namespace
