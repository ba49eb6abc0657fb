using System;
using System.Diagnostics;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// Log of the raster dialogs: messages and errors go to the trace listeners.
    /// </summary>
    public static class LogUtil
    {
        /// <summary>
        /// True when some trace listener takes the log.
        /// </summary>
        public static bool IsLoggingEnabled
        {
            get { return Trace.Listeners.Count > 0; }
        }

        public static void WriteLog(string message)
        {
            Trace.WriteLine(DateTime.Now + " " + message, "Raster");
        }

        public static void WriteLog(Exception ex)
        {
            if (ex != null)
            {
                WriteLog(ex.ToString());
            }
        }
    }
}
