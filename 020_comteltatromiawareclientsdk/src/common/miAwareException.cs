/*
 * Exception type for the SDK. Its message text is looked up as a key in the SDK's message
 * resources and may be formatted with arguments. Every constructor passes its text through
 * GetLocalizedMessage before it reaches the base Exception, then copies the final Message into
 * ServiceMessage. Callers may replace ServiceMessage without changing Message.
 */
namespace com.teltatro.miaware.clientsdk.common
{
    using System;
    using System.Resources;

    /// <summary>
    /// Class for exceptions in the SDK
    /// </summary>	
    public class miAwareException : Exception
    {
        private string m_Message;

        /// <summary>
        /// The cast selects the params overload and passes a null array, not an array holding one
        /// null. A bare null would be ambiguous with the Exception overload.
        /// </summary>
        public miAwareException(string err) : this(err, (object[])null)
        {
        }

        public miAwareException(string msg, params object[] list) : base(GetLocalizedMessage(msg, list))
        {
            m_Message = this.Message;
        }

        /// <summary>
        /// Passes an empty argument array, so the resource text is used without formatting.
        /// </summary>
        public miAwareException(string msg, Exception cause) : base(GetLocalizedMessage(msg, new object[0]), cause)
        {
            m_Message = this.Message;
        }

        public string ServiceMessage
        {
            get
            {
                return m_Message;
            }

            set
            {
                this.m_Message = value;
            }
        }

        /// <summary>
        /// Treats message as a resource key. Example: if the key maps to "Bad value {0}" and list
        /// is {5}, the result is "Bad value 5". A missing or empty entry, or a lookup or format
        /// that throws, returns message itself.
        /// </summary>
        private static string GetLocalizedMessage(string message, params object[] list)
        {
            string fmt = message;
            try
            {
                string bundleMsg = EnvinsaSDKMessages.ResourceManager.GetString(message);
                if (bundleMsg != null && bundleMsg.Length > 0)
                {
                    // Without arguments the resource text is returned as it is, so braces in it
                    // are not parsed.
                    fmt = (list != null && list.Length > 0) ? string.Format(bundleMsg, list) : bundleMsg;
                }
            }
            catch (Exception)
            {
            }
            return fmt;
        }
    }
}
