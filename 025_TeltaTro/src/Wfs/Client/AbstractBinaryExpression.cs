using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Abstract Binary Expression
	/// </summary>
	public abstract class AbstractBinaryExpression : IFilter
	{
		#region Private Members
		/// <summary>
		/// Operands are ordered: Expression1 is the left side and Expression2 is the right. Both
		/// are required non-null.
		/// </summary>
		private IFilter _expression1;
		private IFilter _expression2;
		#endregion

		/// <summary>
		/// FilterType
		/// </summary>
		public abstract FilterType FilterType{get;}

		#region Constructors

		/// <summary>
		/// Binary Expression
		/// </summary>
		/// <param name="expression1"></param>
		/// <param name="expression2"></param>
		protected AbstractBinaryExpression(IFilter expression1, IFilter expression2)
		{
			// Both operands are checked here so that equality and hashing never meet a null.
			if(expression1==null)
				throw new System.ArgumentNullException("expression1", Session.Current.Resources.GetString("ArgumentNullException", "expression1"));
            
			if(expression2==null)
				throw new System.ArgumentNullException("expression2", Session.Current.Resources.GetString("ArgumentNullException", "expression2"));

			_expression1=expression1;
			_expression2=expression2;
		}
		#endregion

		#region Properties of BinaryExpression

		//serializer will construct the filter based the public readonly properties

		/// <summary>
		/// Expression1
		/// </summary>
		public IFilter Expression1
		{
			get{return _expression1;}
		}

		/// <summary>
		/// Expression2
		/// </summary>
		public IFilter Expression2
		{
            get { return _expression2; }
        }
		#endregion

		/// <summary>
		/// Equals
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if(obj==(object)this)
				return true;
			AbstractBinaryExpression binOp = obj as AbstractBinaryExpression;
			if(binOp==null)
				return false;
			// Operands are compared position by position, so (a, b) does not equal (b, a).
			return (this._expression1.Equals(binOp._expression1) && this._expression2.Equals(binOp._expression2));
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// The hash adds 37 times each operand's hash to 17. Operand hashes 3 and 5 give 17 +
			// 111 + 185 = 313.
			int hash = 17;
			hash = 37 * this._expression1.GetHashCode() + hash;
            hash = 37 * this._expression2.GetHashCode() + hash;
			return hash;
		}
	}
}
