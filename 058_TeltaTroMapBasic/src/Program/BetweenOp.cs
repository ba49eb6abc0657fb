/*
 * Models the MapBasic test "value BETWEEN low AND high" over three operands: it hands code
 * generation to the target, reports a type error when the operand types are known and not all
 * numeric, and always yields a logical result.
 */
using System;
using System.Text;
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class BetweenOp : TernaryOp
	{
		public override string Name
		{
			get { return "BETWEEN"; }
		}

		public BetweenOp(Expression operand1, Expression operand2, Expression operand3)
			: base(operand1, operand2, operand3)
		{ }

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

		public override void CheckTypes(IParser parser)
		{
			DataType type1 = Operand1 != null ? Operand1.Type : null;
			DataType type2 = Operand2 != null ? Operand2.Type : null;
			DataType type3 = Operand3 != null ? Operand3.Type : null;

			// The check runs only when all three operand types are known, so a null operand or
			// type raises no error here.
			if (type1 != null && type2 != null && type3 != null)
				if (!(type1.IsNumeric && type2.IsNumeric && type3.IsNumeric))
					TypeError(parser, type1, type2, type3);					
		}

		public override TeltaTro.MapBasic.Symbols.DataType ResultDataType()
		{
			return LogicalType.Ref;
		}

		public override string ToString()
		{

			// Operands a, 1 and 5 render as "a BETWEEN 1 AND 5".
			StringBuilder sb = new StringBuilder();
			sb.Append(Operand1);
			sb.Append(" BETWEEN ");
			sb.Append(Operand2);
			sb.Append(" AND ");
			sb.Append(Operand3);
			return sb.ToString();
		}
	}
}
