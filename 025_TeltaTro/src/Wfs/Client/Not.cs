using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Not
	/// </summary>
	public class Not:IFilter
	{
		/// <summary>
		/// This negates a single required operand.
		/// </summary>
		private IFilter _operand;

		#region Constructors

		/// <summary>
		/// Not
		/// </summary>
		/// <param name="operand"></param>
		public Not(IFilter operand)
		{
			if(operand==null)
				throw new System.ArgumentNullException("operand", Session.Current.Resources.GetString("ArgumentNullException", "operand"));
			_operand=operand;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Operand
		/// </summary>
		public IFilter Operand
		{
			get{return _operand;}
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

			if(!(obj is Not))
				return false;

			Not Not = (Not)obj;
			return (Not._operand.Equals(this._operand));
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// The hash is the single operand's hash scaled by 37 plus 17, which matches the Equals
			// rule.
			return 37 * _operand.GetHashCode() + 17; 
		}
		#endregion

		/// <summary>
		/// FilterType
		/// </summary>
		public FilterType FilterType
		{
            get { return FilterType.Not; }
        }
	}
}
