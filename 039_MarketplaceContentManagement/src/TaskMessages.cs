/*
 * Immutable message record holding text, timestamp and severity, which defaults to Informational.
 * Deriving from MarshalByRefObject lets it be used by reference across application domains.
 */
using System;
using TeltaTro.Types;

namespace MarketplaceContentManagement
{
    public class TaskMessages : MarshalByRefObject,ITaskMessage
    {
        public TaskMessages(string message, DateTime timeStamp,MessageSeverity severity = MessageSeverity.Informational)
        {
            this.Severity = severity;
            this.Message = message;
            this.TimeStamp = timeStamp;
        }

        public MessageSeverity Severity { get;  }

        public string Message { get; }
        public DateTime TimeStamp { get; }
    }
}
