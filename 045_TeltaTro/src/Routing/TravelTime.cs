using System;
using System.Globalization;

namespace TeltaTro.Routing
{
	/// <summary> 
    /// TravelTime type contains the date, time and time
    /// preference used in routing operations.
	/// </summary> 
	public class TravelTime
	{
        #region Members

        private System.DateTime _travelTime;
        private TravelTimePreference _timePreference; //which time is specified (for use in RouteSegmentMappable)
        private TeltaTro.Routing.TimeZone _timeZone;

        /// <summary>
        /// This is the length of "yyyy-MM-ddTHH:mm:ss". Any text after it is read as a signed hour
        /// offset, so "2003-03-21T16:37:00-06:00" gives an offset of -6.
        /// </summary>
        private static Int32 TIME_ZONE_START_INDEX = 19; // index where +6:00 exists in time "2003-03-21T16:37:00-06:00" 

        #endregion Members

        public TravelTime(DateTime travelTime, TravelTimePreference timePreference)
            : this(travelTime, timePreference, null)
        {
        }

        public TravelTime(DateTime travelTime, TravelTimePreference timePreference, TeltaTro.Routing.TimeZone timeZone)
        {
            _travelTime = travelTime;
            _timePreference = timePreference;
            _timeZone = timeZone;
        }

        /// <summary>
        /// Constructs a TravelTime from a time string which may carry a GMT offset.
        /// </summary>
        /// <param name="strTime"></param>
        /// <param name="pref"></param>
        public TravelTime(string strTime, TravelTimePreference pref)
        {
            // need to copy time zone into remove it from strTime
            if (strTime.Length > TIME_ZONE_START_INDEX)
            {
                // This reads exactly three characters, the sign and two hour digits, and ignores
                // the minutes. A string longer than 19 but shorter than 22 characters makes
                // Substring throw.
                Int32 offset = Convert.ToInt32(strTime.Substring(TIME_ZONE_START_INDEX, 3), CultureInfo.CurrentCulture);
                this._timeZone = new TeltaTro.Routing.TimeZone(offset);

                //now remove time zone from start Time
                strTime = strTime.Substring(0, TIME_ZONE_START_INDEX);
            }

            // This parses the remaining text with the current culture.
            this._travelTime = System.DateTime.Parse(strTime);
            this._timePreference = pref;
        }

        /// <summary>
        /// Gets travel time of this object.
        /// </summary>
        public System.DateTime Time
        {
            get { return _travelTime; }
        }

        /// <summary>
        /// Gets TravelTimePreference of this object
        /// </summary>
        public TravelTimePreference Preference
        {
            get { return _timePreference; }
        }

        /// <summary>
        /// Gets timezone of the TravelTime object.
        /// </summary>
        public TeltaTro.Routing.TimeZone TimeZone
        {
            get { return _timeZone; }
        }

        /// <summary>
        /// Gets the display string for this object.
        /// </summary>
        /// <returns>TravelTime as a string</returns>
        public override String ToString()
        {
            //Format dates per RJS 3.1 (year-month-day T hr:min:sec +/-gmt_offset)
            String dateTime = this._travelTime.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            // Without an explicit time zone, this falls back to the local offset at the
            // travel time and keeps only whole hours.
            Int32 gmtOffset = 0;

            if (this._timeZone != null)
                gmtOffset = this._timeZone.GmtOffset;
            else
                gmtOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(this._travelTime).Hours;

            // The hour is padded to two digits and the minutes are always ":00". For example, an
            // offset of -6 gives "-06:00" and 10 gives "+10:00".
            String strSign = gmtOffset < 0 ? "-" : "+";
            if (Math.Abs(gmtOffset) < 10)
                strSign += "0";
            strSign += String.Format("{0}:00", Math.Abs(gmtOffset));
            return dateTime + strSign;
        }
    }
}
