using System;

namespace com.teltatro.miaware.clientsdk.dac.expr
{

	/// <summary>
	/// Thrown when two scalar parameters share a name, compared without regard to case.
	/// </summary>
	public class DuplicateParamNameException : com.teltatro.miaware.clientsdk.common.miAwareException
	{

		/// <summary>
		/// Create an exception </summary>
		/// <param name="message"> </param>
		public DuplicateParamNameException(System.String message) : base(message)
		{
		}//end of ctor

		/// <summary>
		/// Create an exception
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="list"></param>
		public DuplicateParamNameException(System.String msg, params object[] list) : base(msg, list)
		{
		}//end of ctor

		/// <summary>
		/// Create an exception
		/// </summary>
		/// <param name="message"></param>
		/// <param name="cause"></param>
		public DuplicateParamNameException(System.String message, System.Exception cause) : base(message, cause)
		{
		}//end of ctor

		/// <summary>
		/// Create an exception
		/// </summary>
		/// <param name="cause"></param>
		public DuplicateParamNameException(System.Exception cause) : base("", cause)
		{
		}//end of ctor

	}//end of DuplicateParamNameException class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr
