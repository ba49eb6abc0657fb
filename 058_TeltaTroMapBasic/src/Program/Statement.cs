using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
/** One MapBasic statement. */
public abstract class Statement {
	/** Next statement in a linked list. */
	public Statement Next {
		// Statements form a singly linked list; null ends the block.
		get{ return _next; }
		set{ _next = value; }
		} //end Next

	/// <summary>
	/// Subclasses call target.Gen(this) so the target's matching overload is chosen.
	/// </summary>
	public abstract void Gen( Target target );

	//Implementation
    private Statement _next = null;
	} //end Statement
} //end namespace
