using System;
using TeltaTro.UtilityWrapper;
namespace TeltaTro.Data
{
	/// <summary>
	/// Structure for DATE data in TeltaTro Professional
	/// </summary>
	[Serializable]
	public struct Date
	{
		/// <summary>
		/// Always holds midnight of the date, because every constructor builds it from year, month
		/// and day only.
		/// </summary>
		private DateTime _dateTime;

		/// <summary>
		/// Initializes a new instance of the Date structure
		/// to a specified date
		/// </summary>
		/// <param name="datetime">C# DateTime object</param>
		public Date(DateTime datetime)
		{
			// Drops the time of day so that two Dates on the same day compare equal.
			this._dateTime= new DateTime(datetime.Year, datetime.Month, datetime.Day);
		}

		/// <summary>
		/// Initializes a new instance of the Date structure
		/// to the specified year, month and day
		/// </summary>
		/// <param name="year">a year</param>
		/// <param name="month">a month</param>
		/// <param name="day">a day</param>
		public Date(int year, int month, int day)
		{
			// The DateTime constructor throws ArgumentOutOfRangeException for an impossible date,
			// such as February 30.
			this._dateTime = new DateTime(year, month, day);
		}
		
		internal Date(mmiDATE date)
		{
			this._dateTime = new DateTime((int)(date.y), (int)(date.m), (int)(date.d));
		}

		/// <summary>
		/// Returns the DateTime object converted from
		/// TeltaTro Date object to be compartible to DateTime object
		/// </summary>
		/// <returns>C# DateTime object</returns>
		public DateTime DateTime()
		{
			return this._dateTime;
		}

		/// <summary>
		/// Implicitly converts TeltaTro Date object into C# DateTime object
		/// </summary>
		/// <param name="date">TeltaTro structure named Date</param>
		/// <returns>C# DateTime object</returns>
		public static implicit operator DateTime(Date date)
		{
			return date._dateTime;
		}

		/// <summary>
		/// Implicitly converts C# DateTime object into TeltaTro structure named Date
		/// </summary>
		/// <param name="datetime">C# DateTime object</param>
		/// <returns>TeltaTro.Data object, Date</returns>
		public static implicit operator Date(DateTime datetime)
		{
			return new Date(datetime);
		}

		/// <summary>
		/// Retrieves the year property
		/// </summary>
		public int Year
		{
			get
			{
				return this._dateTime.Year;
			}
		}

		/// <summary>
		/// Retrieves the month property
		/// </summary>
		public int Month
		{
			get
			{
				return this._dateTime.Month;
			}
		}

		/// <summary>
		/// Retrieves the day property
		/// </summary>
		public int Day
		{
			get
			{
				return this._dateTime.Day;
			}
		}

		public override string ToString()
		{
			// "d" is the current culture's short date pattern, so the text varies by culture.
			return _dateTime.ToString("d");
		}
		
		public int CompareTo(Date date)
		{
			// Because the time part is always midnight, comparing ticks compares whole days.
			if(this._dateTime.Ticks > date._dateTime.Ticks)
				return 1;
			else if(this._dateTime.Ticks == date._dateTime.Ticks)
				return 0;
			else
				return -1;
		}
	}
}
