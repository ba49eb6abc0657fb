using System;
using System.Runtime.Serialization;

namespace TeltaTro.Ogc
{
	/// <summary>
    /// This exception is thrown when an issue takes place in a middle of the OGC transaction and the transaction 
    /// cannot be completed successfully.
	/// </summary>
	[Serializable]
    public class OgcException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OgcException"/> class.
		/// </summary>
        public OgcException() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="OgcException"/> class with a specified 
		/// error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
        public OgcException(string message): base(message) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="OgcException"/> class with a specified 
		/// error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current 
		/// exception. If the innerException parameter is not a null Nothing reference, 
		/// the current exception is raised in a catch block that handles the inner exception.</param>
        public OgcException(string message, Exception innerException): base(message, innerException) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="OgcException"/> class with serialized 
		/// data.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object that holds the 
		/// serialized object data about the exception being thrown.</param>
		/// <param name="context">A <see cref="StreamingContext"/> containing contextual 
		/// information about the source or destination of the exception.</param>
        protected OgcException(SerializationInfo info, StreamingContext context): base(info, context) {}
	}
}
