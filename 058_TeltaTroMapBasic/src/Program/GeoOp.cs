using TeltaTro.MapBasic.Symbols;
namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// Base class for geographical operators, e.g. CONTAINS, CONTAINS ENTIRE, CONTAINS PART
	/// </summary>
	public abstract class GeoOp : BinaryOp {
		/// <summary>
		/// Only objects are accepted, on both sides. This one static array is shared by every
		/// geographical operator.
		/// </summary>
		private static DataType[] legalTypes = { ObjectType.Ref };

		/// <summary>
		/// Types which the left-hand operand must conform to.
		/// </summary>
		protected override DataType[] TypesForLHS {
			get {
				// Returned without copying, so callers must not modify it.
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
		/// Create a GeoOp operator with the given LHS operand.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		public GeoOp(Expression lhs) : base(lhs) { }
		/// <summary>
		/// Create a GeoOp operator with the given operands.
		/// </summary>
		/// <param name="lhs">The left-hand operand</param>
		/// <param name="rhs">The right-hand operand</param>
		public GeoOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }
		/// <summary>
		/// Returns the Logical data type
		/// </summary>
		/// <returns>Logical</returns>
		public override DataType ResultDataType() {
			// All geo operator expressions are logical...
			return LogicalType.Ref;
		}
	}
}
