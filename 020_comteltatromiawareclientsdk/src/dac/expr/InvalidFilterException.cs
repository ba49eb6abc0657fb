using System;

namespace com.teltatro.miaware.clientsdk.dac.expr
{

	/// <summary>
	/// Raised when a filter fails validation. It keeps the offending filter so callers can inspect
	/// it.
	/// </summary>
	public class InvalidFilterException : com.teltatro.miaware.clientsdk.common.miAwareException
	{
		private IFilter m_filter = null;

		/// <summary>
		/// Create an exception </summary>
		/// <param name="filter"> offending Filter </param>
		/// <param name="message"> </param>
		public InvalidFilterException(IFilter filter, System.String message) : base(message)
		{
			m_filter = filter;
		}//end of ctor

		/// <summary>
		/// Create an exception 
		/// </summary>
		/// <param name="filter"> offending Filter </param>
		/// <param name="message"> </param>
		/// <param name="list"></param>
		public InvalidFilterException(IFilter filter, string message, params object[] list) : base(message, list)
		{
			m_filter = filter;
		}//end of ctor

		/// <summary>
		/// Create an exception
		/// </summary>
		/// <param name="filter"> offending Filter </param>
		/// <param name="message"></param>
		/// <param name="cause"></param>
		public InvalidFilterException(IFilter filter, System.String message, System.Exception cause) : base(message, cause)
		{
			m_filter = filter;
		}//end of ctor

		/// <summary>
		/// Create an exception
		/// </summary>
		/// <param name="filter"> offending Filter </param>
		/// <param name="cause"></param>
		public InvalidFilterException(IFilter filter, System.Exception cause) : base("", cause)
		{
			m_filter = filter;
		}//end of ctor

		/// <returns> Returns the filter that threw this exception </returns>
		public virtual IFilter Filter
		{
			get
			{
				return m_filter;
			}
		}//end of Filter property

	}//end of InvalidFilterException class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr
