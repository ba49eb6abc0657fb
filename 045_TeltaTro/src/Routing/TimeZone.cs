/*
 * Holds a fixed whole-hour GMT offset, zero by default, which TravelTime reads from and writes
 * into time strings.
 */
using System;

namespace TeltaTro.Routing
{
    public class TimeZone
    {
        private Int32 _gmtOffset;

        public TimeZone()
            : this(0)
        {
        }

        public TimeZone(Int32 gmtOffset)
        {
            _gmtOffset = gmtOffset;
        }

        /// <summary>
        /// Read-only; TravelTime.ToString prints it as hours, so -6 becomes "-06:00".
        /// </summary>
        public Int32 GmtOffset
        {
            get { return _gmtOffset; }
        }
    }
}
