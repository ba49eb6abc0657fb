/*
 * Pattern-match filter that pairs a property name with a literal pattern. It also keeps the three
 * marker strings for a multi-character wildcard, a single character and an escape. All five parts
 * are required, and equality and the hash combine all five.
 */
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// PropertyIsLike
	/// </summary>
	public class PropertyIsLike : IFilter
	{
		#region Private Members
		private string _wildCard;
		private string _singleChar;
		private string _escape;
		private PropertyName _propertyName;
		private Literal _literal;
		#endregion

		#region Constructors

		/// <summary>
		/// PropertyIsLike
		/// </summary>
		/// <param name="wildCard"></param>
		/// <param name="singleChar"></param>
		/// <param name="escape"></param>
		/// <param name="propertyName"></param>
		/// <param name="literal"></param>
		public PropertyIsLike(string wildCard, string singleChar, string escape, PropertyName propertyName, Literal literal)
		{
			// The null checks run in the order wildCard, escape, singleChar, propertyName,
			// literal. The exception names the first null found, which differs from the order of
			// the parameters.
			if(wildCard==null)
				throw new System.ArgumentNullException("wildCard", Session.Current.Resources.GetString("ArgumentNullException", "wildCard"));
            
			if(escape==null)
				throw new System.ArgumentNullException("escape", Session.Current.Resources.GetString("ArgumentNullException", "escape"));

			if(singleChar==null)
				throw new System.ArgumentNullException("singleChar", Session.Current.Resources.GetString("ArgumentNullException", "singleChar"));
            
			if(propertyName==null)
				throw new System.ArgumentNullException("propertyName", Session.Current.Resources.GetString("ArgumentNullException", "propertyName"));

			if(literal==null)
				throw new System.ArgumentNullException("literal", Session.Current.Resources.GetString("ArgumentNullException", "literal"));

			// The marker strings are stored as given. Their length and content are not checked
			// here.
			_wildCard=wildCard;
			_singleChar=singleChar;
			_escape=escape;
			_propertyName=propertyName;
			_literal=literal;
		}
		#endregion

		#region Properties of IsLike

		//serializer will construct the filter based the public readonly properties

		/// <summary>
		/// WildCard
		/// </summary>
		public string WildCard
		{
			get{return _wildCard;}
		}

		/// <summary>
		/// SingleChar
		/// </summary>
		public string SingleChar
		{
			get{return _singleChar;}
		}

		/// <summary>
		/// Escape
		/// </summary>
		public string Escape
		{
			get{return _escape;}
		}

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
			PropertyIsLike isLikeOp = obj as PropertyIsLike;
			if(isLikeOp==null)
				return false;
			// The markers use string equality, so any case difference makes the filters unequal.
			// The property name is matched through PropertyName.Equals, which ignores the
			// namespace prefix. The literal is matched through Literal.Equals, which treats two
			// null values as equal.
			return (isLikeOp._escape.Equals(this._escape) &&
                    isLikeOp._literal.Equals(this._literal) &&
				    isLikeOp._propertyName.Equals(this._propertyName) &&
				    isLikeOp._singleChar.Equals(this._singleChar) &&
					isLikeOp._wildCard.Equals(this._wildCard));
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			int hash = 17;
			// Adds 37 times each part's hash to 17. The Literal part contributes 0 inside its own
			// hash when its value is null, so a null pattern does not throw here.
			hash = 37 * this._escape.GetHashCode() + hash;
            hash = 37 * this._literal.GetHashCode() + hash;
			hash = 37 * this._propertyName.GetHashCode() + hash;
			hash = 37 * this._singleChar.GetHashCode() + hash;
			hash = 37 * this._wildCard.GetHashCode() + hash;
			return hash;
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public FilterType FilterType
		{
            get { return FilterType.PropertyIsLike; }
        }
	}
}
