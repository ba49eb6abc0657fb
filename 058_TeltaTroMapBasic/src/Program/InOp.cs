namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// InOp.
	/// </summary>
	public class InOp: AnyOp
	{
		/// <summary>
		/// Only the left operand is held here; the right side of IN is not part of this node.
		/// </summary>
		private Expression _lhs;

		/// <summary>
		/// Left hand operand of this "in" expression.
		/// </summary>
		public Expression LHS{get{return _lhs;}}

		/// <summary>
		/// Name of this operator.
		/// </summary>
		public override string Name{get{return "IN";}}

		/// <summary>
		/// The name is always "IN", whatever the operand.
		/// </summary>
		public InOp (Expression lhs)
		{
			_lhs = lhs;
		}

		/// <summary>
		/// Generate this operation.
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{ 
			target.Gen(this);
		}
	}
}
