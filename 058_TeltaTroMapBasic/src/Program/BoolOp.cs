using System;
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Boolean operations are legal on logical type operands.
	/// The result is of type logical.
	/// </summary>
	public abstract class BoolOp : BinaryOp
	{
		public BoolOp(Expression lhs) : base(lhs) { }
		public BoolOp(Expression lhs, Expression rhs) : base(lhs, rhs) { }

        public override DataType ResultDataType()
        {
            return LogicalType.Ref;
        }

		/// <summary>
		/// Both sides share this single-entry array, so logical is the only type accepted for
		/// either operand.
		/// </summary>
		static DataType[] legalTypes = new DataType[] { LogicalType.Ref };

		protected override DataType[] TypesForLHS
		{
			get { return legalTypes; }
		}

		protected override DataType[] TypesForRHS
		{
			get { return legalTypes; }
		}
	}
}
