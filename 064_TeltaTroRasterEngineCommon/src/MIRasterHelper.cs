using System;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Helper function
    /// </summary>
    internal class MIRasterHelper
    {
        /// <summary>
        /// Converts a time to Unix seconds, or returns the default value when no time is given.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        internal static long GetUnixTime(DateTime? time, long defaultVal)
        {
            // Returned unchanged when time is null, so callers pick the sentinel that means "no
            // time".
            long unixTime = defaultVal;
            System.DateTime dtUnixStartTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            if (time != null && time.HasValue)
            {
                // Converting to UTC first keeps local and UTC inputs equal; an Unspecified kind is
                // treated as local here.
                System.DateTime dtIn = time.Value.ToUniversalTime();
                //Get the difference between time and epock start
                System.TimeSpan tsTimeDifference = dtIn - dtUnixStartTime;
                // The cast truncates toward zero, so 1.9 seconds after the epoch gives 1 and 1.9
                // seconds before it gives -1, not -2.
                unixTime = (long)tsTimeDifference.TotalSeconds;
            }
            return unixTime;
        }
    }
}
