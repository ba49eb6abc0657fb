using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.uom
{
    /// <summary>
    /// The time of a position: when it begins, for how long, and its UTC offset.
    /// </summary>
    public class Time
    {
        private readonly DateTime m_begin;
        private readonly string m_duration;
        private readonly string m_utcOffset;

        public Time(TimeType tt)
        {
            m_begin = tt.begin;
            m_duration = tt.duration;
            m_utcOffset = tt.utcOffset;
        }

        public TimeType toXLS()
        {
            TimeType tt = new TimeType();
            tt.begin = m_begin;
            tt.duration = m_duration;
            tt.utcOffset = m_utcOffset;
            return tt;
        }
    }
}
