using System;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
/// <summary>
/// Represents MB's "*" operator.
/// </summary>
public class MulOp : BinaryOp
{
	#region MulOp -- Properties

	public override string Name
	{
		get { return "*"; }
	}

	#endregion
	#region MulOp -- Constructors

	public MulOp(Expression lhs) : base(lhs)
	{
	}

	public MulOp(Expression lhs, Expression rhs) : base(lhs,rhs)
	{
	}

	#endregion
	#region MulOp -- Code Generation

	public override void					Gen(Target target)
	{
		target.Gen(this);
	}

	#endregion
	#region MulOp -- Data Type Management

	public override DataType				ResultDataType()
	{
		DataType	lht	= LHSType;
		DataType	rht	= RHSType;

		// Integer is tested before Float, so operands that can become both yield Integer. An
		// Identifier operand matches either side, e.g. Integer * Identifier gives Integer.
		if (lht != null && rht != null)
		{
			// If both Integers, return Integer.  If both floats, return floats.
			//
			if ((lht.CanBecome(IntegerType.Ref) && rht.CanBecome(IntegerType.Ref))
				|| (lht.CanBecome(IntegerType.Ref) && rht.CanBecome(IdentifierType.Ref))
				|| (lht.CanBecome(IdentifierType.Ref) && rht.CanBecome(IntegerType.Ref)))
			{
				return IntegerType.Ref;
			}

			if ((lht.CanBecome(FloatType.Ref) && rht.CanBecome(FloatType.Ref))
				|| (lht.CanBecome(FloatType.Ref) && rht.CanBecome(IdentifierType.Ref))
				|| (lht.CanBecome(IdentifierType.Ref) && rht.CanBecome(FloatType.Ref)))
			{
				return FloatType.Ref;
			}
		}

		// Fall back by returning the right operand's type if it can become
		// the left one's, otherwise the left operand's type.
		//
		if (rht != null && rht.CanBecome(lht))
			return rht;

		return lht;
	}

	#endregion
}
}
