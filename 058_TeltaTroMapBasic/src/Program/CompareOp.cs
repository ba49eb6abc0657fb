using TeltaTro.MapBasic.Symbols;
namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// Base class for comparison operators, e.g. =, <>, >, <, <=, >=
	/// </summary>
	public abstract class CompareOp : BinaryOp {
		/// <summary>
		/// Both operand getters return this single static array, so adding or removing a type
		/// changes what every comparison accepts on either side. Logical is not listed, so logical
		/// operands are not accepted by this list.
		/// </summary>
		private static DataType[] legalTypes = { FloatType.Ref, StringType.Ref, DateType.Ref, IdentifierType.Ref, ObjectType.Ref };

		/// <summary>
		/// Types which the left-hand operand must conform to.
		/// </summary>
		protected override DataType[] TypesForLHS {
			get {
				// The shared array itself is handed out, not a copy, so callers must not modify
				// it.
				return legalTypes;
			}
		}
		/// <summary>
		/// Types which the right-hand operand must conform to
		/// </summary>
		protected override DataType[] TypesForRHS {
			get {
				return legalTypes;
			}
		}
		/// <summary>
		/// Create a CompareOp operator with the given LHS operand.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		public CompareOp(Expression lhs) : base(lhs) { }
		/// <summary>
		/// Create a CompareOp operator with the given operands.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		/// <param name="rhs">The right-hand operand</param>
		public CompareOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }
		/// <summary>
		/// Returns the Logical data type
		/// </summary>
		/// <returns>Logical</returns>
		public override DataType ResultDataType() {
			// All comparison operator expressions are logical...
			return LogicalType.Ref;
		}
	}
}
