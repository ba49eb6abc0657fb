/*
 * Models the not-equals comparison as a CompareOp node named "<>", whose Gen passes the node to
 * the target's NeqOp overload so the target chooses the emitted code.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
/// <summary>
/// Represents MB's not-equals comparison operator.
/// </summary>
public class NeqOp : CompareOp
{
	#region NeqOp -- Properties

	public override string Name
	{
		get { return "<>"; }
	}

	#endregion
	#region NeqOp -- Constructors

	public NeqOp(Expression lhs) : base(lhs)
	{
	}

	public NeqOp(Expression lhs, Expression rhs) : base(lhs,rhs)
	{
	}

	#endregion
	#region NeqOp -- Code Generation

	public override void Gen(Target target)
	{
		target.Gen(this);
	}

	#endregion
}
}
