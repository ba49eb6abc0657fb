using System;

namespace com.teltatro.miaware.clientsdk.dac.expr
{

	/// <summary>
	/// The scalar and unit passed to the constructor are not stored. Both getters always return -1.
	/// </summary>
	public class _Distance
	{

		public _Distance(double scalar, String linearUnit)
		{
		}//end of ctor

		public int getScalarValue()
		{
			return -1;
		}//end of getScalarValue method

		public int getLinearUnit()
		{
			return -1;
		}//end of getLinearUnit method

	}//end of _Distance class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr
