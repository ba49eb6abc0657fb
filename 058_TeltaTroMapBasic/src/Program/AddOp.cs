using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	// ================================================================================================
	//
	// Concrete classes (that actually get instantiated in the parse tree walk) that support binary operators
	//
	// ================================================================================================

	/// <summary>
	/// AddOp.
	/// </summary>
	public class AddOp : BinaryOp {
		private static DataType [] legalTypes = { FloatType.Ref, StringType.Ref, DateType.Ref };

		public override string Name { get { return "+"; } }

		protected override DataType [] TypesForRHS { get { return legalTypes; } }

		protected override DataType [] TypesForLHS { get { return legalTypes; } }

		public AddOp (Expression lhs) : base(lhs) 
		{
		}

		public AddOp (Expression lhs, Expression rhs) : base(lhs, rhs)
		{
		}

		public override void Gen(Target target) 
		{
			// Passes this node back so the target picks the code it emits for addition.
			target.Gen(this);
		}

		public override DataType ResultDataType() 
		{
			DataType lhs = LHSType;
			DataType rhs = RHSType;
			// If either operand type is unknown, a placeholder numeric type is returned instead of
			// a real sum type.
			if (lhs != null && rhs != null) 
			{ 
				if (lhs == DateType.Ref && rhs.IsNumeric)
					// e.g. "s_date + 10"
					return DateType.Ref;
				// Tested before the float case so two whole-number operands keep an integer sum
				// rather than widen to float.
				if (lhs.CanBecome(IntegerType.Ref) && rhs.CanBecome(IntegerType.Ref))
					return IntegerType.Ref;
				if (lhs.IsNumeric && rhs == DateType.Ref)
					// e.g. "10 + s_date"
					return DateType.Ref;
				else if (lhs.IsNumeric && rhs.IsNumeric) 
						return FloatType.Ref;
				else if (lhs == StringType.Ref && rhs == StringType.Ref)
					return StringType.Ref;
				else
					// This is technically not allowed, but there's no need to give three errors (e.g. "NAN", "wrong type for first operand", "wrong type for second operand")
					return StringType.Ref;
			} 
			else
				return NumericType.Ref;		// dummy
		}
	}
}
