/*
 * Models OR as a BoolOp node named "OR"; Gen hands the node to the target's OrOp overload, leaving
 * the emitted form to each target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
/// <summary>
/// Represents MB's OR operator.
/// </summary>
public class OrOp : BoolOp
{
	#region OrOp -- Properties

	public override string Name
	{
		get { return "OR"; }
	}

	#endregion
	#region OrOp -- Constructors

	public OrOp(Expression lhs) : base(lhs)
	{
	}

	public OrOp(Expression lhs, Expression rhs) : base(lhs,rhs)
	{
	}

	#endregion
	#region OrOp -- Code Generation

	public override void Gen(Target target)
	{
		target.Gen(this);
	}

	#endregion
}
}
