using System;
using com.teltatro.miaware.clientsdk.dac.attribute;

namespace com.teltatro.miaware.clientsdk.dac.expr
{

	/// <summary>
	/// Raised when a scalar parameter in a filter has no value assigned.
	/// </summary>
	public class UnresolvedScalarParameterException : com.teltatro.miaware.clientsdk.common.miAwareException
	{
		private IScalarAttributeParameter m_param;

		/// <summary>
		/// Create an exception </summary>
		/// <param name="param"> The parameter causing the problem </param>
		/// <param name="message"> </param>
		public UnresolvedScalarParameterException(com.teltatro.miaware.clientsdk.dac.attribute.IScalarAttributeParameter param, System.String message) : base(message)
		{
			m_param = param;
		}//end of ctor

		/// <summary>
		/// Create an exception 
		/// </summary>
		/// <param name="param"> The parameter causing the problem </param>
		/// <param name="message"> </param>
		/// <param name="list"></param>
		public UnresolvedScalarParameterException(IScalarAttributeParameter param, string message, params object[] list) : base(message, list)
		{
			m_param = param;
		}//end of ctor

		/// <returns> Returns the ScalarAttributeParameter </returns>
		public virtual IScalarAttributeParameter ScalarAttributeParameter
		{
			get
			{
				return m_param;
			}
		}//end of ScalarAttributeParameter property

	}//end of UnresolvedScalarParameterException class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr
