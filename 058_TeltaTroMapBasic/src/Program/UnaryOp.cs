using System;
using System.Text;

using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for UnaryOp.
	/// </summary>
	public abstract class UnaryOp: Expression
	{
		/// <summary>Check data type of operand, and record error, when appropriate.</summary>
		public abstract void CheckType(TeltaTro.MapBasic.IParser parser);

		/// <summary>
		/// Operand must not be null when constructed, since the base call reads its Type.
		/// </summary>
		private Expression operand;
		public Expression Operand { get { return operand; } }
    /// <summary>
    /// Returns null, not an error, when the operand or its type is missing.
    /// </summary>
    public DataType OperandType { get { if (Operand == null) return null; else return Operand.Type; } }

		/// <summary>
		/// Type is first taken from the operand, then overwritten with ResultDataType once the
		/// operand field is set; that call needs the field assigned.
		/// </summary>
		public UnaryOp(Expression operand): base(operand.Type)
		{
			this.operand = operand;
			Type = ResultDataType();
		}

		/// <summary>Indicate that the operator failed type checking.</summary>
		public void TypeError(TeltaTro.MapBasic.IParser parser, DataType type)
		{
			// Marks the node defective before reporting, and a null type is shown as "unknown".
			NoteDefect();
			parser.SemErr(string.Format(
				"The {0} operator cannot be used with an operand of type {1}.", 
				Name, type == null ? "unknown" : type.Name));
		}

		public override string ToString()
		{
			StringBuilder buf = new StringBuilder();
			buf.Append(Name);
			buf.Append(" ");
			buf.Append(operand);
			return buf.ToString();
		}
	}
}
