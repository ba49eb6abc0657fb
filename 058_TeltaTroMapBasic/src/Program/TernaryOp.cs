using System;
using System.Text;

namespace TeltaTro.MapBasic.Program {
	/*
	*	Defines the TernaryOp class
	*/
	public abstract class  TernaryOp : Expression {
		private Expression  operand1;
		private Expression  operand2;
		private Expression  operand3;

		/// <summary>
		/// Each subclass checks its three operand types and reports through the parser.
		/// </summary>
		public abstract void  CheckTypes( IParser  parser );

		public Expression  Operand1 {
			get {
				return  operand1;
			}
		}
		public Expression  Operand2 {
			get {
				return  operand2;
			}
		}
		public Expression  Operand3 {
			get {
				return  operand3;
			}
		}

		/// <summary>
		/// The base is given the first operand's type only for construction; it is then replaced by
		/// the subclass result type.
		/// </summary>
		public TernaryOp( Expression  operand1, Expression  operand2, Expression  operand3 ) : base( operand1.Type ) {
			this.operand1 = operand1;
			this.operand2 = operand2;
			this.operand3 = operand3;
			Type = ResultDataType();
		}
		// Operations

		public void  TypeError( IParser  parser, TeltaTro.MapBasic.Symbols.DataType  leftType, TeltaTro.MapBasic.Symbols.DataType  middleType, TeltaTro.MapBasic.Symbols.DataType  rightType ) {
			parser.SemErr( string.Format( "The {0} operator cannot be used with a left operand of type {1}, a middle operand of type {2} and a right operand of type {3}.", Name, leftType.Name, middleType.Name, rightType.Name ) );
		}

		/// <summary>
		/// Writes the name between the first two operands only, e.g. "a BETWEEN b c".
		/// </summary>
		public override String ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append( operand1 );
			sb.Append( " " );
			sb.Append( Name );
			sb.Append( " " );
			sb.Append( operand2 );
			sb.Append( " " );
			sb.Append( operand3 );

			return sb.ToString();
		}
	}
}
