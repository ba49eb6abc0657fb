using System;

namespace TeltaTro.Raster
{
	/// <summary>
	/// The exception that is thrown when a raster operation fails.
	/// </summary>
	public class RasterException : System.ApplicationException
	{
		/// <summary>
		/// Standard constructor set so this exception can be thrown with or without a message and
		/// inner cause.
		/// </summary>
		public RasterException()
		{
		}

		public RasterException(string message)
			: base(message)
		{
		}

		public RasterException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
