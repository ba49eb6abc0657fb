using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Or
	/// </summary>
	public class Or : IFilter
	{
		private IList _operands;

		#region Constructors

		/// <summary>
		/// Or
		/// </summary>
		/// <param name="operands"></param>
		public Or(IList operands)
		{
			if(operands==null)
				throw new System.ArgumentNullException("operands", Session.Current.Resources.GetString("ArgumentNullException", "operands"));
			
			// A list of zero or one operand throws ArgumentOutOfRangeException before anything is
			// stored.
			if(operands.Count < 2)
				throw new System.ArgumentOutOfRangeException("operands", 
                    Session.Current.Resources.GetString("TeltaTro.Wfs.Client.ListTooSmall", "operands", 2));

			_operands=operands;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Operands
		/// </summary>
		public IList Operands
		{
			get{ return _operands;}
		}
		#endregion

		#region Equals and HashCode

		/// <summary>
		/// Equals
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if(obj == (object)this)
				return true;

			// Because of this type test, an Or never equals an And, even when both hold the same
			// operands.
			if(!(obj is Or))
				return false;

			Or Or = (Or)obj;
			if(Or._operands.Count != this._operands.Count)
				return false;
			for(int i = 0, n = this._operands.Count; i < n; i++)
				if(!Or._operands[i].Equals(this._operands[i]))
					return false;

			return true;
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			int hash=17;
			// Each operand adds 37 times its hash, so operands with hashes h1 and h2 give 17 +
			// 37*h1 + 37*h2. Swapping them keeps the hash, but Equals compares by position and
			// returns false.
			foreach(IFilter op in this._operands)
				hash=37*op.GetHashCode() + hash;
			return hash;
		}
		#endregion

		/// <summary>
		/// FilterType
		/// </summary>
		public FilterType FilterType
		{
			get{return FilterType.Or;}
		}
	}
}
