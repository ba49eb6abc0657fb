namespace TeltaTro.Styles
{
	using System;
	using System.Drawing;
	

	/// <summary>
	/// Specifies a class used for a Grid style <see cref="Inflection"/> object.
	/// Inflection class holds a color and an inflection value.  
	/// The color is drawn if the grid value falls on the inflection point.  
	/// If the grid value is between two inflection values, the color is interpolated.  
	/// If a grid value falls outside the boundaries defined by the inflection array,  
	/// the color selected is the value closest in value to the endpoint.
	/// </summary>
	/// <example>If you have the following inflections: "Value: 0, blue" and "Value: 13, green" then  
	/// a grid value of 13 will be green.  A grid value of 8 will be cyan.  
	/// A grid value of 13 will be green.  A grid value of -10 will be blue  
	/// (since -10 is below the minimum inflection value of 0), and a grid value 
	/// of 156 will be yellow (since 156 is above the maximum inflection value 0f 13). 
	/// </example>
	public class Inflection : System.ICloneable
	{
		/// <summary>
		/// No ordering or range is enforced here; GridStyle only limits how many inflections there
		/// are.
		/// </summary>
		double _inflectionvalue;
		System.Drawing.Color _inflectioncolor;

		/// <summary>
		/// Constructor. Creates a new Inflection object, storing inflectionvalue and color.
		/// </summary>	
		public Inflection(double inflectionvalue, System.Drawing.Color color)
		{
			_inflectionvalue = inflectionvalue;
			_inflectioncolor = color;
		}

		/// <summary>
		/// The inflection value. 
		/// </summary>
		public double Value
		{
			get { return _inflectionvalue; }
            set { _inflectionvalue = value; }
		}

		/// <summary>
		/// The inflection color. 
		/// </summary>
		public System.Drawing.Color Color
		{
			get { return _inflectioncolor; }
            set { _inflectioncolor = value; }
		}

		///<summary>
		///Returns the string representation of the <c>Inflection</c> object.
		///</summary>
		///<returns>string object representing the <c>Inflection</c> object.</returns>
		public override string ToString()
		{
			return String.Format("{0, 10} = {1}", _inflectionvalue, _inflectioncolor);
		}

		///<summary>
		///Tests for equality between this and other objects.
		///</summary>
		///<param name="obj">The object to test for equality.</param>
		///<returns>True if the objects are equal; otherwise false.</returns>
		public override bool Equals(object obj)
		{
			// Inflection has its own == operator; the two values here are typed Inflection and
			// object, so this line compares references.
			if (this == obj)
				return true;
			// check value equals
			Inflection value = obj as Inflection;
			if (value == null)
				return false;

			// Exact double comparison: values that differ only by rounding are unequal.
			if (Value == value.Value &&
				Color == value.Color)
			{
				return true;
			}
			else
				return false;

		}

		/// <summary>
		/// Returns a hash value for a Inflection based on the value of the object.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			int rslt;
			// XOR of both fields, matching the fields compared in Equals.
			rslt = _inflectionvalue.GetHashCode() ^ _inflectioncolor.GetHashCode();
			return rslt;
		}
		/// <summary>
		/// Compares two Inflections for equality.
		/// </summary>
		/// <param name="lhs">The left hand side inflection.</param>
		/// <param name="rhs">The right hand side inflection.</param>
		/// <returns>True if they are equal, false otherwise.</returns>
		public static bool operator ==(Inflection lhs, Inflection rhs)
		{
			// If both are null, or both are same instance, return true
			if ((object)lhs == null && (object)rhs == null)
				return true;
			// If either is null, return false
			if ((object)lhs == null || (object)rhs == null)
				return false;
			// Return true if the rest of the fields match:
			return lhs.Equals(rhs);
		}

		/// <summary>
		/// Compares two Inflections for inequality.
		/// </summary>
		/// <param name="lhs">The left hand side inflection.</param>
		/// <param name="rhs">The right hand side inflection.</param>
		/// <returns>True if they are not equal, false otherwise.</returns>
		public static bool operator !=(Inflection lhs, Inflection rhs)
		{
			return !(lhs == rhs);
		}

		#region ICloneable Members
		/// <summary>
		/// Returns a new inflection that is a copy of this inflection.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			return new Inflection(this.Value, this.Color);
		}
		#endregion
	}
}
