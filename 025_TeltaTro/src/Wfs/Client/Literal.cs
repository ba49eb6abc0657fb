using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Literal
	/// </summary>
	public class Literal:IFilter
	{
		/// <summary>
		/// The value may be null, and equality treats two null literals as equal.
		/// </summary>
		private string _value;

		/// <summary>
		/// Literal
		/// </summary>
		/// <param name="value"></param>
		public Literal(string value)
		{
			_value=value;
		}

		/// <summary>
		/// Value
		/// </summary>
		public string Value
		{
			get{return _value;}
		}

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
		public override bool Equals(object obj)
		{
			if(obj==(object)this)
				return true;
			Literal literal=obj as Literal;
			if(literal==null)
				return false;
            
			// A null value equals only another null value. This branch avoids calling Equals on
			// null.
			if(literal._value==null)
			{
				if(this._value==null)
					return true;
				else
					return false;
			}
			return (literal._value.Equals(this._value));
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// A null value hashes to 17, which matches the rule that null equals null.
			return 37 * (this._value == null ? 0 : this._value.GetHashCode()) + 17;
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public FilterType FilterType
		{
			get{ return FilterType.Literal; }
		}
	}
}
