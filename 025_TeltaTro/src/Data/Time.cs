using System;
using TeltaTro.UtilityWrapper;
namespace TeltaTro.Data
{
	/// <summary>
	/// Structure for TIME data in TeltaTro Professional
	/// </summary>
	[Serializable]
	public struct Time
	{
		private const int HUNDRED_NANOSECONDS_PER_MILLISEC	= 10000; // represents millisecond
		private const int HUNDRED_NANOSECONDS_PER_SEC		= 10000000; // represents second
		private const long HUNDRED_NANOSECONDS_PER_MIN		= 600000000; // represents minute
		private const long HUNDRED_NANOSECONDS_PER_HOUR		= 36000000000; // represents hour
		private const long HUNDRED_NANOSECONDS_PER_DAY		= 864000000000; // represents day
		/// <summary>
		/// Equals HUNDRED_NANOSECONDS_PER_DAY - 1, so a Time never reaches midnight of the next
		/// day.
		/// </summary>
		private const long MAX_TIME_VALUE					= 863999999999; // represents "23:59:59.9999999", 24 hours less the smallest unit

		private int _hour;				// [0-23]:hour
		private int _minute;			// [0-59]:minute
		private int _second;			// [0-59]:second
		private int _fraction;			// [0-9999999]:fraction seconds
		private long _hnanoseconds;		// hundred nanoseconds

		/// <summary>
		/// Initializes a new instance of the Time structure
		/// to the hours, minutes, seconds, and fractional seconds represented
		/// in the specified hundred nanoseconds since midnight reckoning from DateTime.Ticks.
		/// </summary>
		/// <param name="hnanosec">hundred nanosecond since midnight</param>
		public Time(long hnanosec)
		{
			// The valid range is 0 to 863999999999 inclusive, so the hour derived below always
			// falls in 0-23.
			if (hnanosec > MAX_TIME_VALUE || hnanosec < 0)
				throw new ArgumentOutOfRangeException("Time");

			// Peels off units from largest to smallest. For example, 495305000000 gives hour 13
			// with 27305000000 left, minute 45 with 305000000 left, then second 30 and fraction
			// 5000000, which is 13:45:30.5.
			long val		= hnanosec;
			_hnanoseconds	= hnanosec;
			_hour			= (int)(val / HUNDRED_NANOSECONDS_PER_HOUR);
			val				%= HUNDRED_NANOSECONDS_PER_HOUR;

			_minute			= (int)(val / HUNDRED_NANOSECONDS_PER_MIN);
			val				%= HUNDRED_NANOSECONDS_PER_MIN;

			_second			= (int)(val / HUNDRED_NANOSECONDS_PER_SEC);
			_fraction		= (int)(val % HUNDRED_NANOSECONDS_PER_SEC);


		}

		/// <summary>
		/// Initializes a new instance of the Time structure
		/// to the specified hour, minute, second and fraction
		/// </summary>
		/// <param name="hour">hour</param>
		/// <param name="minute">minute</param>
		/// <param name="second">second</param>
		/// <param name="fraction">fraction</param>
		public Time(int hour, int minute, int second, int fraction)
		{
			// A struct constructor must assign every field before it calls an instance method such
			// as IsOutRange, so the fields are zeroed first.
			_hnanoseconds	= 0;
			_fraction		= _second = _minute = _hour = 0;
			if (IsOutRange(hour, minute, second, fraction))
				throw new ArgumentOutOfRangeException("Time");

			_hour			= hour;
			_minute			= minute;
			_second			= second;
			_fraction		= fraction;
			_hnanoseconds	= HundredNanoseconds(hour, minute, second, fraction);
		}
		
		/// <summary>
		/// Initializes a new instance of the Time structure
		/// from C# DateTime class
		/// </summary>
		/// <param name="datetime">C# DateTime object</param>
		public Time(DateTime datetime)
		{
			// DateTime.Ticks counts hundred nanoseconds, and every day holds exactly
			// HUNDRED_NANOSECONDS_PER_DAY of them, so the remainder is the time of day and the
			// date is dropped.
			_hnanoseconds   = datetime.Ticks % HUNDRED_NANOSECONDS_PER_DAY;
			_hour           = datetime.Hour;
			_minute         = datetime.Minute;
			_second         = datetime.Second;
			// Every field must be assigned before the instance method HundredNanoseconds is
			// called; the real fraction is set on the next line.
			_fraction       = 0;

			// The fraction is whatever lies below the whole second. For example, 13:45:30.5 leaves
			// 5000000.
			_fraction       = (int)(_hnanoseconds - HundredNanoseconds(_hour, _minute, _second, 0));
		}

		/// <summary>
		/// Internal construct to create an instance of the Time structure
		/// from TeltaTro.UtilityWrapper.mmiTIME class
		/// </summary>
		/// <param name="time">wrapper time object</param>
		internal Time(mmiTime time)
		{		
			// Splits the total into parts the same way as the constructor that takes a long.
			if (time != null)
			{
				this._hnanoseconds = time.TotalHundredNanoseconds();
				long nanosec = this._hnanoseconds;

				this._hour   = (int)(nanosec / HUNDRED_NANOSECONDS_PER_HOUR);
				nanosec %= HUNDRED_NANOSECONDS_PER_HOUR;

				this._minute = (int)(nanosec / HUNDRED_NANOSECONDS_PER_MIN);
				nanosec %= HUNDRED_NANOSECONDS_PER_MIN;

				this._second = (int)(nanosec / HUNDRED_NANOSECONDS_PER_SEC);
				this._fraction = (int)(nanosec % HUNDRED_NANOSECONDS_PER_SEC);
			}
			else
			{
				throw new ArgumentNullException("Time");
			}
		}

		/// <summary>
		/// Returns C# DateTime object converted from TeltaTro Time object to
		/// be compartible to C# DateTime object
		/// </summary>
		/// <returns>C# DateTime object</returns>
		public DateTime DateTime()
		{			
			// The ticks alone make a DateTime on 0001-01-01 at this time of day.
			return new DateTime(_hnanoseconds); 
		}

		/// <summary>
		/// Implicitly converts TeltaTro Time Object to C# DateTime object
		/// </summary>
		/// <param name="time">TeltaTro structure named Time</param>
		/// <returns>C# DateTime object</returns>
		public static implicit operator DateTime(Time time)
		{
			return new DateTime(time._hnanoseconds);
		}

		/// <summary>
		/// Implicitly converts C# DateTime object into TeltaTro structure named Time
		/// </summary>
		/// <param name="datetime">C# DateTime object</param>
		/// <returns>TeltaTro.Data object, Time</returns>
		public static implicit operator Time(DateTime datetime)
		{
			return new Time(datetime);
		}

		/// <summary>
		/// Retrieves the hours property
		/// </summary>
		public int Hour
		{
			get
			{
				return _hour;
			}
		}

		/// <summary>
		/// Retrieves the minutes property
		/// </summary>
		public int Minute
		{
			get
			{ 
				return _minute;
			}
		}

		/// <summary>
		/// Retrieves the seconds property
		/// </summary>
		public int Second
		{
			get
			{
				return _second;
			}
		}

		/// <summary>
		/// Retrieves the fraction seconds property
		/// </summary>
		public int Fraction
		{
			get
			{
				return _fraction;
			}
		}
		
		/// <summary>
		/// Retrieves the Total Hundred Nanoseconds property
		/// </summary>
		public long TotalHundredNanoseconds
		{
			get
			{
				return this._hnanoseconds;
			}
		}

		/// <summary>
		///  Checks the time whether it is out of range values
		/// </summary>
		/// <param name="hour">hour</param>
		/// <param name="minute">minute</param>
		/// <param name="second">second</param>
		/// <param name="fraction">fraction</param>
		/// <returns>boolean flag</returns>
		private bool IsOutRange(int hour, int minute, int second, int fraction)
		{
			// All bounds are inclusive: hours 0-23, minutes and seconds 0-59, fraction 0-9999999.
			if(hour <= 23 && hour >= 0 && 
				minute <= 59 && minute >= 0 &&
				second <= 59 && second >= 0 && 
				fraction <= 9999999 && fraction >= 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Calculates Hundred Nanoseconds block using hours, minutes, seconads and fraction
		/// </summary>
		/// <param name="hours">hour</param>
		/// <param name="minutes">minute</param>
		/// <param name="seconds">second</param>
		/// <param name="fraction">fraction</param>
		/// <returns>composited value of Hundred Nanoseconds</returns>
		private long HundredNanoseconds(int hours, int minutes, int seconds, int fraction)
		{
			// The constants are long, so each product is computed as long. 23 hours alone is
			// 828000000000, which would overflow int.
			return hours * HUNDRED_NANOSECONDS_PER_HOUR + 
				minutes * HUNDRED_NANOSECONDS_PER_MIN + 
				seconds * HUNDRED_NANOSECONDS_PER_SEC + 
				fraction;
		}
		
		/// <summary>
		/// Orders by the total hundred nanoseconds and returns only -1, 0 or 1.
		/// </summary>
		public int CompareTo(Time time)
		{
			if(TotalHundredNanoseconds > time.TotalHundredNanoseconds)
				return 1;
			else if(TotalHundredNanoseconds == time.TotalHundredNanoseconds)
				return 0;
			else
				return -1;
		}

		public override string ToString()
		{
			// The current culture's long time pattern decides the text, and common patterns leave
			// out fractional seconds.
			DateTime datetime = new DateTime(this._hnanoseconds);
			return datetime.ToLongTimeString();
		}
	}
}
