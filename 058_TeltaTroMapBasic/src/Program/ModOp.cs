/*
 * Models the MOD operator as a binary expression node: it names itself, hands itself to a target
 * for code generation, and types its result as Integer.
 */
using System;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
/// <summary>
/// Represents MB's "MOD" operator.
/// </summary>
public class ModOp : BinaryOp
{
	#region ModOp -- Properties

	public override string Name
	{
		get { return "MOD"; }
	}

	#endregion
	#region ModOp -- Constructors

	public ModOp(Expression lhs) : base(lhs)
	{
	}

	public ModOp(Expression lhs, Expression rhs) : base(lhs,rhs)
	{
	}

	#endregion
	#region ModOp -- Code Generation

	public override void					Gen(Target target)
	{
		target.Gen(this);
	}

	#endregion
	#region ModOp -- Data Type Management

	public override DataType				ResultDataType()
	{
		// Operand types are not consulted here, unlike in MulOp.
		return IntegerType.Ref;
	}

	#endregion
}
}
