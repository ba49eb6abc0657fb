using System;
using System.Runtime.Serialization;

namespace TeltaTro.Engine
{
    /// <summary>
	/// The timeout exception thrown when we recevies TimeOutException from TileServer.
	/// </summary>
    [Serializable]
    public class TimeoutException : ApplicationException
	{
		/// <summary>
		/// This type is in TeltaTro.Engine and is separate from System.TimeoutException, so catch
		/// clauses must name it explicitly.
		/// </summary>
		public TimeoutException() : base()
		{
		}
		public TimeoutException(string message) : base(message)
		{
		}

		/// <summary>
		/// Serialization constructor, required so that [Serializable] instances can be
		/// deserialized.
		/// </summary>
		public TimeoutException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info,context)
		{
		}
        public TimeoutException(string message, Exception innerException) : base(message,innerException)
        {
        }
	}
}
