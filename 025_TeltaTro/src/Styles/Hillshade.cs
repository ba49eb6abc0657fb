namespace TeltaTro.Styles
{
	using System;

	/// <summary>
	/// Specifies the properties for the hillshading <see cref="Hillshade"/> object.
	/// The hillshading object is associated as attribute to the Grid rendering style object.
	/// </summary>
	public class Hillshade : System.ICloneable
	{
		/// <summary>
		/// Stored without range checks; any int is accepted for all three settings.
		/// </summary>
		int _horizontalangle;
		int _verticalangle;
		int _verticalscalefactor;

		/// <summary>
		/// Constructor. Creates a <see cref="Hillshade"/> object with specified absolute horizontal sunlight 
		/// angle, and absolute vertical sunlight angle, and vertical scale factor.
		/// </summary>
		/// <param name="horizontalangle">The absolute horizontal sunlight angle.</param>
		/// <param name="verticalangle">The absolute vertical sunlight angle.</param>
		/// <param name="verticalscalefactor">The vertical scale factor.</param>
		public Hillshade(int horizontalangle, int verticalangle, int verticalscalefactor)
		{
			_horizontalangle = horizontalangle;
			_verticalangle = verticalangle;
			_verticalscalefactor = verticalscalefactor;
		}

		/// <summary>
		/// Constructor. Creates a new Hillshade object from an existing one. The new object is a copy of the passed in one.
		/// </summary>
		/// <param name="hillshade">The <see cref="Hillshade" /> object to copy.</param>
		public Hillshade(Hillshade hillshade)
			: this(hillshade.HorizontalAngle, hillshade.VerticalAngle, hillshade.VerticalScaleFactor)
		{
		}

		/// <summary>
		/// Constructor. Creates a new Hillshade object with default property values.
		/// </summary>
		public Hillshade()
			: this(135, 45, 50)
		{
		}
		/// <summary>
		/// Gets or sets the absolute horizontal sunlight angle.
		/// </summary>
		public int HorizontalAngle
		{
			get { return _horizontalangle; }
			set { _horizontalangle = value; }
		}

		/// <summary>
		/// Gets or sets the absolute vertical sunlight angle.
		/// </summary>
		public int VerticalAngle
		{
			get { return _verticalangle; }
			set { _verticalangle = value; }
		}

		/// <summary>
		/// Gets or sets the vertical scale factor.
		/// </summary>
		public int VerticalScaleFactor
		{
			get { return _verticalscalefactor; }
			set { _verticalscalefactor = value; }
		}

		///<summary>
		///Tests for equality between this and other objects.
		///</summary>
		///<param name="obj">The object to test for equality.</param>
		///<returns>True if the objects are equal; otherwise false.</returns>
		public override bool Equals(object obj)
		{
			// check values equals
			Hillshade hillshade = obj as Hillshade;
			if (hillshade == null)
				return false;

			if ((HorizontalAngle == hillshade.HorizontalAngle) &&
				(VerticalAngle == hillshade.VerticalAngle) &&
				(VerticalScaleFactor == hillshade.VerticalScaleFactor))
			{
				return true;
			}
			else
				return false;

		}

		/// <summary>
		/// Returns a hash value for a Hillshade based on the value of the object.
		/// </summary>
		/// <returns>The hash code value.</returns>
		public override int GetHashCode()
		{
			int rslt;
			// XOR of the three ints; swapping two equal-type values, such as 45 and 135, gives the
			// same hash.
			rslt = _horizontalangle ^ _verticalangle ^ _verticalscalefactor;
			return rslt;
		}

		/// <summary>
		/// Returns the string representation of this <c>Hillshade</c> object.
		/// </summary>
		/// <returns>String representation of this <c>Hillshade</c> object.</returns>
		public override string ToString()
		{
			// Only the type name; the verbose overload lists the values.
			return base.ToString();
		}

		/// <summary>
		/// Returns the <c>string</c> representation of this <c>Hillshade</c> object.
		/// The string returned depends on the <c>StyleStringType</c> value.  The string type
		/// can be Mapbasic or verbose.
		/// </summary>
		/// <param name="stringType">The <c>StyleStringType</c> that represents 
		/// the string returned.</param>
		/// <returns><c>String</c> representing the <c>Hillshade</c> object.</returns>
		public string ToString(StyleStringType stringType)
		{
			if (stringType == StyleStringType.Verbose)
			{
				return base.ToString() + "\n" +
				String.Format("HorizontalAngle: {0}\nVerticalAngle: {1}\nVerticalScaleFactor: {2}\n",
				_horizontalangle, _verticalangle, _verticalscalefactor);
			}
			// Only the verbose form has content; MapBasic and others give an empty string.
			return "";
		}


		/// <summary>
		/// Compares two Hillshades for equality.
		/// </summary>
		/// <param name="lhs">The left hand side hillshade.</param>
		/// <param name="rhs">The right hand side hillshade.</param>
		/// <returns>True if they are equal, false otherwise.</returns>
		public static bool operator ==(Hillshade lhs, Hillshade rhs)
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
		/// Compares two Hillshades for inequality.
		/// </summary>
		/// <param name="lhs">The left hand side hillshade.</param>
		/// <param name="rhs">The right hand side hillshade.</param>
		/// <returns>True if they are not equal, false otherwise.</returns>
		public static bool operator !=(Hillshade lhs, Hillshade rhs)
		{
			return !(lhs == rhs);
		}

		#region ICloneable Members
		/// <summary>
		/// Returns a copy of this <c>Hillshade</c> object.
		/// </summary>
		/// <returns>A new <c>Hillshade</c> copy of this object.</returns>
		public object Clone()
		{
			return new Hillshade(HorizontalAngle, VerticalAngle, VerticalScaleFactor);
		}
		#endregion
	}
}
