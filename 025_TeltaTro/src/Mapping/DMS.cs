using TeltaTro.GeoObjectDocWrapper;
using System;
using System.Security.Principal;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Represents an DMS (degrees minutes seconds) value.
	/// </summary>
	public class DMS
	{
		private double m_degrees;
		private double m_minutes;
		private double m_seconds;

		/// <summary>
		/// Initializes a new instance of the <b>DMS</b> class with explicit values.
		/// </summary>
		/// <param name="degrees">Desired degrees.</param>
		/// <param name="minutes">Desired minutes.</param>
		/// <param name="seconds">Desired seconds.</param>
		public DMS(double degrees, double minutes, double seconds)
		{
			this.m_degrees = degrees;
			this.m_minutes = minutes;
			this.m_seconds = seconds;
		}

		/// <summary>
		/// Initializes a new instance of the <b>DMS</b> class from the
		/// supplied decimal degrees.
		/// </summary>
		public DMS(double decDegrees)
		{
			// The cast truncates toward zero. For example, 10.5 gives 10 degrees and 30 minutes,
			// with the minutes carrying the fraction.
			this.m_degrees = (int)decDegrees;

			this.m_minutes = ((decDegrees-this.m_degrees)*60);

			// For example, 10.7525 gives 45.15 minutes and 9 seconds.
			this.m_seconds = Math.Round((this.m_minutes - (int)this.m_minutes)*60);

			// When seconds round to 60 (or -60), they carry into minutes. The minute check below
			// then carries any resulting 60 into degrees.
			if (Math.Abs(this.m_seconds) == 60)
			{
				this.m_seconds = 0;
				this.m_minutes = (int)this.m_minutes + Math.Sign(decDegrees);
			}

			if (Math.Abs((int)this.m_minutes) == 60)
			{
				this.m_minutes = 0;
				this.m_degrees += Math.Sign(decDegrees);
			}
		}

		/// <summary>
		/// Gets the string representation of the object.
		/// </summary>
		/// <returns></returns>
		public string GetStringRep()
		{
			string degreeStr = string.Format("{0}°", (int)this.m_degrees);
			// Zero parts print as empty text but keep their separating spaces. For example, 10.5
			// gives "10° 30' " with a trailing space.
			string minuteStr = (this.m_minutes != 0 ? string.Format("{0}\'", (int)this.m_minutes) : "");
			string secondStr = (this.m_seconds != 0 ? string.Format("{0}\"", (int)this.m_seconds) : "");

		    return string.Format("{0} {1} {2}", degreeStr, minuteStr, secondStr);
		}
	}
}
