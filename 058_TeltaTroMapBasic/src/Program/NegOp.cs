using System.Text;

using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for NegOp.
	/// </summary>
	public class NegOp: UnaryOp
	{
		#region Public Methods

		/// <summary>
		/// Prints with no space before the operand, for example "-x".
		/// </summary>
		public override string Name { get { return "-"; } }

		/// <summary>Construct an negative operator.</summary>
		public NegOp(Expression operand): base(operand)
		{
		}


		/// <summary>Check data type of operand, and record error, when appropriate.</summary>
		public override void CheckType(TeltaTro.MapBasic.IParser parser)
		{
			// A missing operand type counts as an error, not as a pass.
			DataType opType = OperandType;	
			if (opType == null || !opType.IsNumeric) TypeError(parser, opType);
		}

		public override void Gen(Target target) { target.Gen(this); }

		/// <summary>Tell what the resulting data type of this expression is.</summary>
		public override DataType ResultDataType() 
		{
			// Keeps the numeric operand's own type; any other type gives null, which CheckType
			// then reports.
			DataType opType = OperandType;
			if (opType!=null && opType.IsNumeric) return opType;
			return null;
		}
		public override string ToString()
		{
			StringBuilder buf = new StringBuilder();
			buf.Append(Name);
			buf.Append(Operand);
			return buf.ToString();
		}

		#endregion
	}
}
