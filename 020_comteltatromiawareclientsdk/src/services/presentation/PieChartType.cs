using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	public class PieChartType
	{
		/// <returns>
		/// draw the full circle
		/// </returns>

		public const short FULL = 0;
		
		/// <returns>
		/// draw the half circle
		/// </returns>

		public const short HALF = 1;

		/// <summary> 
		/// default constructor
		/// </summary>
		
		public PieChartType()
		{
		}


		/// <returns>
		/// A stub representation.
		/// </returns>

		public static com.teltatro.miaware.clientsdk.stub.PieChartTypeType toXLS(short type)
		{
			// Only FULL (0) and HALF (1) are mapped. Any other value, such as 2, yields NONE.
			PieChartTypeType typeType = PieChartTypeType.Unknown;
			if(type == FULL)
			{
				typeType = PieChartTypeType.Full;
			} 
			else if (type == HALF)
			{
				typeType = PieChartTypeType.Half;
			}
			return typeType;
		}
	}
}
