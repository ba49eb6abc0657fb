using System;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Message record that, as a MarshalByRefObject, crosses AppDomain boundaries by reference.
    /// </summary>
    public class TaskMessages : MarshalByRefObject, ITaskMessage
    {
        /// <summary>
        /// Severity defaults to Normal. Only Message can be reassigned from outside after
        /// construction.
        /// </summary>
        public TaskMessages(string message, DateTime timeStamp, MessageSeverity severity = MessageSeverity.Informational)
        {
            Severity = severity;
            Message = message;
            TimeStamp = timeStamp;
        }

        /// <summary>
        /// Current message's position in the order of messages
        /// </summary>
        public MessageSeverity Severity { get; private set; }

        /// <summary>
        /// Actual message string
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Timestamp of message
        /// </summary>
        public DateTime TimeStamp { get; private set; }
    }
}
