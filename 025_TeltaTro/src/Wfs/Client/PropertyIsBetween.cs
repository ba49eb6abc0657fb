/*
 * Range filter with an expression, a lower boundary and an upper boundary, none of which may be
 * null. Equals and GetHashCode combine all three parts.
 */
using TeltaTro.Engine;
using System;
using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// PropertyIsBetween
	/// </summary>
	public class PropertyIsBetween : IFilter
	{
		#region Private Members
		private IFilter _expression;
		private IFilter _lowerBoundary;
		private IFilter _upperBoundary;
		#endregion

		#region Constructors

		/// <summary>
		/// PropertyIsBetween
		/// </summary>
		/// <param name="expression"></param>
		/// <param name="lowerBoundary"></param>
		/// <param name="upperBoundary"></param>
		public PropertyIsBetween(IFilter expression, IFilter lowerBoundary, IFilter upperBoundary)
		{
			// The checks run in this order, so when several arguments are null, the exception
			// names the first one: expression, then lowerBoundary, then upperBoundary.
			if(expression==null)
				throw new System.ArgumentNullException("expression", Session.Current.Resources.GetString("ArgumentNullException", "expression"));
            
			if(lowerBoundary==null)
				throw new System.ArgumentNullException("lowerBoundary", Session.Current.Resources.GetString("ArgumentNullException", "lowerBoundary"));

			if(upperBoundary==null)
				throw new System.ArgumentNullException("upperBoundary", Session.Current.Resources.GetString("ArgumentNullException", "upperBoundary"));

			_expression=expression;
			_lowerBoundary=lowerBoundary;
			_upperBoundary=upperBoundary;
		}
		#endregion

		#region Properties of PropertyIsBetween

		//serializer will construct the filter based the public readonly properties

		/// <summary>
		/// Lower Boundary
		/// </summary>
		public IFilter LowerBoundary
		{
			get{return _lowerBoundary;}
		}

		/// <summary>
		/// Upper Boundary
		/// </summary>
		public IFilter UpperBoundary
		{
			get{return _upperBoundary;}
		}

		/// <summary>
		/// Expression
		/// </summary>
		public IFilter Expression
		{
			get{return _expression;}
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
			PropertyIsBetween isBetween = obj as PropertyIsBetween;
			if(isBetween==null)
				return false;
            			
			// Each part is compared with its own kind of part. A filter whose boundaries are
			// swapped is therefore unequal, even though the two filters have the same hash.
			return (isBetween._expression.Equals(this._expression) &&  
				isBetween._lowerBoundary.Equals(this._lowerBoundary) && 
				isBetween._upperBoundary.Equals(this._upperBoundary));
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Gives 17 + 37*(hExpression + hLower + hUpper), so exchanging any two parts leaves
			// the value unchanged.
			int hash = 17;
			hash = 37 * this._expression.GetHashCode() + hash;
			hash = 37 * this._lowerBoundary.GetHashCode() + hash;
			hash = 37 * this._upperBoundary.GetHashCode() + hash;
			return hash;
		}

		/// <summary>
		/// FilterType
		/// </summary>
		public FilterType FilterType
		{
			get{return FilterType.PropertyIsBetween;}
		}
	}
}
