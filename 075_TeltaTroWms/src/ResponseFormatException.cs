using System;
using System.Runtime.Serialization;
using System.IO;

namespace TeltaTro.Wms
{
	/// <summary>
	/// The response from the WMS server is not what it should be for any number of reasons
	/// </summary>
	[Serializable]
	public class ResponseFormatException : ApplicationException
	{
		/// <summary>
		/// Keep a reference to the response stream to make debugging easier
		/// </summary>
		private Stream _responseStream;

		/// <summary>
		/// Get/Set The response from the server in a stream.  Will be null for some situations.
		/// </summary>
		public Stream ResponseStream
		{
			// The exception holds the caller's stream by reference and never reads, rewinds or
			// disposes it, so whoever set it still owns it.
			get { return _responseStream; }
			set { _responseStream = value; }
		}

		/// <summary>
		/// Construct with a message
		/// </summary>
		/// <param name="msg">The message for this exception</param>
		public ResponseFormatException(string msg) : base(msg)
		{
		}

		/// <summary>
		/// Construct with a message and the original exception
		/// </summary>
		/// <param name="msg">The message for this exception</param>
		/// <param name="e">The original Exception causing this Exception</param>
		public ResponseFormatException(string msg, Exception e) : base(msg, e)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ResponseFormatException()
		{
		}
		/// <summary>
		/// Constructor, just for completeness
		/// </summary>
		/// <param name="information"></param>
		/// <param name="context"></param>
		protected ResponseFormatException (SerializationInfo information, StreamingContext context):base(information, context)
		{
		}
	}
}
