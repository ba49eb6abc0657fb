using System;
namespace TeltaTro.Geometry
{
	/// <summary>
	/// The <see href="Distance"/> data type is used to represent distances.
	/// This type may be useful for giving the DistanceType and DistanceUnit a
	/// "common heading". The DistanceType and DistanceUnit are used in various
	/// methods relating to either interpretation of a distance value or for
	/// such things as 'Buffer' and 'Offset'.
	/// </summary>
	[Serializable]
	public struct Distance
	{
		/// <summary>
		/// Never negative: both the constructor and the Value setter reject values below zero. The
		/// default struct value is 0 in whatever unit is numbered zero.
		/// </summary>
		private double _value;
		private DistanceUnit _unit;

		/// <summary>
		/// This constructor allows you to construct a 'Distance' in units
		/// other than linear Earth units. However, it is for Linear Distances.
		/// </summary>
		///
		/// <param name="value">The linear distance value.</param>
		/// <param name="unit">The
		/// <see cref="TeltaTro.Geometry.DistanceUnit">TeltaTro.Geometry.DistanceUnit</see>
		/// of the distance.</param>
		/// 
		public Distance(double value, DistanceUnit unit)
		{
			// Zero is allowed. NaN also gets through, because comparing NaN with zero is false.
			if (value < 0.0)
				throw new ArgumentOutOfRangeException("value");
			if (!Enum.IsDefined(typeof(DistanceUnit),unit))
				throw new ArgumentOutOfRangeException("unit");
			_value = value;
			_unit = unit;
		}

		/// <summary>
		/// Property for the distance, which is a linear distance value. The value
		/// gets set to the current distance type which when trying to get it back
		/// it may not be same distance type as used to set the distance value.
		/// </summary>
		public double Value
		{
			get
			{
				return _value;
			}
			set
			{
				if( value < 0.0 )
					throw new ArgumentOutOfRangeException("Value");
				_value = value;
			}
		}

		/// <summary>
		/// Property that defines the unit of measurement for the distance value.
		/// The unit value gets set to the current distance type which when trying
		/// to get it back it may not be same distance type as used to set the
		/// distance value.
		/// </summary>
		public DistanceUnit Unit
		{
			get { return _unit; }
			set
			{
				// Only defined units are accepted, which rules out values made by casting
				// arbitrary integers.
				if( !Enum.IsDefined(typeof(DistanceUnit),value))
					throw new ArgumentOutOfRangeException();
				_unit = value;
			}
		}
		/// <summary>
		/// Override of the ToString method to print out the linear distance values.
		/// </summary>
		public override string ToString()
		{
			// Number and unit are printed with the current culture, so the decimal separator
			// depends on the locale, for example "2,5 " in place of "2.5 ".
			return _value.ToString()+" "+ _unit.ToString();
		}
	}
}
