/*
 * Logical OR over a list of at least two filters. Equals and GetHashCode walk the operands, so two
 * Or nodes match only when their operands match pair by pair.
 */
using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// And
	/// </summary>
	public class And : IFilter
	{
		private IList _operands;

		#region Constructors

		/// <summary>
		/// And
		/// </summary>
		/// <param name="operands"></param>
		public And(IList operands)
		{
			if(operands==null)
				throw new System.ArgumentNullException("Operands", Session.Current.Resources.GetString("ArgumentNullException", "operands"));
			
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

			if(!(obj is And))
				return false;

			And And = (And)obj;
			if(And._operands.Count != this._operands.Count)
				return false;
			for(int i = 0, n = this._operands.Count; i < n; i++)
				if(!And._operands[i].Equals(this._operands[i]))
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
			get{return FilterType.And;}
		}
	}
}
