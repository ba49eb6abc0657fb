using System;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {

/** One expression in a MapBasic program. */
public abstract class Expression {
	/// <summary>
	/// A null type marks a no-operation expression.
	/// </summary>
	public Expression( DataType type ) {
		_type = type;
		} //end ==

	/** Operator name or function name, used mostly for debugging. */
	public abstract string Name{get;}
	public abstract void Gen( Target target );

	/// <summary>
	/// BinaryOp calls this whenever RHS is assigned, so an override must tolerate partly built
	/// operands.
	/// </summary>
	public virtual DataType ResultDataType(){
		return _type;
		} //end ResultDataType

	/** Type of an expression.  If this expression is a no-oparation, the type will be null. */
	public virtual DataType Type{
		get{ return _type; }
		set{ _type = value; }
		} //end get

	/// <summary>
	/// False by default; variable nodes override it.
	/// </summary>
	public virtual bool IsaVariable{
		get{ return false; }
		} //end

	public bool Defective{
		get{ return defective; }
		} //end

	/// <summary>
	/// Once set, the defect flag is never cleared.
	/// </summary>
	protected void NoteDefect() {
		defective = true;
		} //end

	//Implementation
	private bool defective = false;
	private DataType _type;
	} //end Expression
} //end namespace
