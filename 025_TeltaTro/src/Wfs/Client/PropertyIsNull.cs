using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// PropertyIsNull
	/// </summary>
	public class PropertyIsNull : IFilter
	{
		#region Private Members
		/// <summary>
		/// Exactly one of these is set, depending on which constructor was used, and the other
		/// stays null.
		/// </summary>
		private PropertyName _propertyName;
		private Literal _literal;
		#endregion

		#region Constructors

		/// <summary>
		/// PropertyIsNull
		/// </summary>
		/// <param name="propertyName"></param>
		public PropertyIsNull(PropertyName propertyName)
		{
			// This form tests a property, and it leaves the literal null.
			if(propertyName==null)
				throw new System.ArgumentNullException("propertyName", Session.Current.Resources.GetString("ArgumentNullException", "propertyName"));
			_propertyName=propertyName;
		}

		/// <summary>
		/// PropertyIsNull
		/// </summary>
		/// <param name="literal"></param>
		public PropertyIsNull(Literal literal)
		{
			// This form tests a literal value, and it leaves the property name null.
			if(literal==null)
				throw new System.ArgumentNullException("literal", Session.Current.Resources.GetString("ArgumentNullException", "literal"));
			_literal=literal;
		}

		#endregion

		#region Properties of IsNull

		//serializer will construct the filter based the public readonly properties

		/// <summary>
		/// PropertyName
		/// </summary>
		public PropertyName PropertyName
		{
			get{return _propertyName;}
		}

		/// <summary>
		/// Literal
		/// </summary>
		public Literal Literal
		{
            get { return _literal; }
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
			PropertyIsNull isNullOp=obj as PropertyIsNull;
			if(isNullOp==null)
				return false;
           			
			// The branch follows which field the other instance filled: a null literal means the
			// property-name form.
			if(isNullOp._literal==null)
				return (isNullOp._propertyName.Equals(this._propertyName));
			else        			
				return (isNullOp._literal.Equals(this._literal));
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			int hash = 17;
			// The hash uses whichever field is set, so each form hashes only its own value.
			if(_literal==null)
				hash = 37 * this._propertyName.GetHashCode() + hash;
			else
				hash = 37 * this._literal.GetHashCode() + hash;
			return hash;
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public FilterType FilterType
		{
            get { return FilterType.PropertyIsNull; }
        }
	}
}
