// Stand-in for the host's error logger (Briberio.Common.Utils), which is also the log the host hands its
// plug-ins (IApplicationLogger): writes each entry to the trace listeners.
using System;
using System.Diagnostics;
using Briberio.Clients.SharedCode.ApplicationServicesAPI;

namespace Briberio.Common.Utils.ErrorHandler
{
    public static class Logger
    {
        public static ErrorLogger GetLogger(Type type)
        {
            return new ErrorLogger(type);
        }
    }

    public class ErrorLogger : IApplicationLogger
    {
        private readonly string _name;

        public ErrorLogger(Type type)
        {
            _name = type.Name;
        }

        public void Error(Exception exception, string message)
        {
            Trace.TraceError("{0}: {1}: {2}", _name, message, exception);
        }

        public void Debug(Exception exception, string message)
        {
            Trace.WriteLine(string.Format("{0}: {1}: {2}", _name, message, exception));
        }

        public void Info(string message)
        {
            Trace.TraceInformation("{0}: {1}", _name, message);
        }
    }
}
