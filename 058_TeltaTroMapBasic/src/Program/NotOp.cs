using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for NotOp.
	/// </summary>
	public class NotOp: UnaryOp
	{
		#region Public Methods

		public override string Name { get { return "NOT"; } }

		/// <summary>Construct a negation operator.</summary>
		public NotOp(Expression operand): base(operand)
		{
		}


		/// <summary>Check data type of operand, and record error, when appropriate.</summary>
		public override void CheckType(TeltaTro.MapBasic.IParser parser)
		{
			DataType opType = OperandType;
			// Accepts any operand whose type can become Logical, not only Logical itself.
			if (opType==null || !opType.CanBecome(LogicalType.Ref)) TypeError(parser, opType);
		}

		public override void Gen(Target target) { target.Gen(this); }

		/// <summary>Tell what the resulting data type of this expression is.</summary>
		public override DataType ResultDataType() { return LogicalType.Ref; }

		#endregion
	}
}
