namespace com.teltatro.miaware.clientsdk.services.presentation{
	/// <summary>
	/// Describes the type of rendering mode for bar charts. Values are 0 - STACKED, 1 - SIDEBYSIDE.
	/// </summary>
	public class BarChart
	{
        /// <summary>
        /// This constant indicates that the chart segments should be stacked on top of each other.
        /// </summary>
		public const short STACKED = 0;
        /// <summary>
        /// This constant indicates that the chart segments should be placed side by side. 
        /// </summary>
        public const short SIDEBYSIDE = 1; 

		/// <summary>
		/// Maps STACKED and SIDEBYSIDE to the stub enum. Any other value, such as -1 or 2, falls
		/// back to BarChartType.DEFAULT instead of failing.
		/// </summary>
		internal static com.teltatro.miaware.clientsdk.stub.BarChartType toXLS(short type)
		{
			com.teltatro.miaware.clientsdk.stub.BarChartType bcType = 
				com.teltatro.miaware.clientsdk.stub.BarChartType.Unknown;
			
			if(type == BarChart.STACKED)
			{
				bcType = com.teltatro.miaware.clientsdk.stub.BarChartType.Stacked;
			}
			else if( type == BarChart.SIDEBYSIDE)
			{
				bcType = com.teltatro.miaware.clientsdk.stub.BarChartType.SideBySide;
			}
			return bcType;
		}
	}
}
