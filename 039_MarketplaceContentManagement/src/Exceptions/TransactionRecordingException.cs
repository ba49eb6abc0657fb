using System;

namespace MarketplaceContentManagement.Exceptions
{
    /// <summary>
    /// Exception specific to transaction recording information
    /// </summary>
    public class TransactionRecordingException : Exception
    {
        /// <summary>
        /// Exception specific to Transaction recording errors
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">optional inner exception</param>
        public TransactionRecordingException(string message, Exception innerException = null) :
               base(message, innerException)
        {
        }
    }
}
