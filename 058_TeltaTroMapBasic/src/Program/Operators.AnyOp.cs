using System.Collections;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
/** Node for an "Any" expression. */
public class AnyOp : Expression {

	//Constructor
	public AnyOp() : base( ObjectType.Ref ) {
		} //end ==
	//End of constructor

	//Public methods
	public override void Gen( Target target ) {
		target.Gen( this );
		} //end Gen

	public void AddOperand( Expression operand ) {
		_operand.Add( operand );
		// The byte count wraps past 255 operands, and a setter can change it apart from the list.
		_count++;
		} //end AddOperand
	//End of Public methods

	public override string Name {
		get{ return "ANY"; }
		} //end Name

	public ArrayList Operands {
		get{ return _operand; }
		} //end Operands

	/** Actual parameter count. */
	public byte Count{
		get{ return _count; }
		set{ _count = value; }
		} //end get

	private ArrayList _operand = new ArrayList();
	private byte _count = 0;
	} //end AnyOp

/** Node for an "All" expression. */
public class AllOp : AnyOp {
	/// <summary>
	/// Inherits the Object type and the operand handling; only Name and dispatch differ.
	/// </summary>
	public AllOp() {} //end ==

	public override string Name {
		get{ return "ALL"; }
		} //end Name

	public override void Gen( Target target ) {
		// Overridden so the target gets the AllOp overload, not the AnyOp one.
		target.Gen( this );
		} //end Gen
	} //end AllOp
} //end namespace
