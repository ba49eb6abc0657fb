using System;
using System.Runtime.Serialization;

namespace TeltaTro.Wms
{
	/// <summary>
	/// Exception that is thrown when there is a problem setting-up the Wms Server
	/// </summary>
	[Serializable()]
	public class ConfigurationException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationException"/> class
		/// with a specified error message.
		/// </summary>
		/// <param name="msg">A <see cref="String"/> that describes the error.</param>
		public ConfigurationException(string msg) : base(msg)
		{
		}

		/// <summary>
		/// Initializes a new instance of the class with a specified error message
		/// and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="msg">A <see cref="String"/> that describes the error.</param>
		public ConfigurationException(string msg, Exception e) : base(msg, e)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationException"/> class
		/// </summary>
		public ConfigurationException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationException"/> class.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data. </param>
		/// <param name="context">An object that describes the source or destination of the serialized data.</param>
		protected ConfigurationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base (info, context)
		{
		}
	}
}
