namespace com.teltatro.miaware.clientsdk.services.presentation{
    /// <summary>
	/// Defines the Chart Position where the Legend should be placed relative to the layer.  Values are 
	/// 0 - CENTER, 1 - LEFT, 2 - LOWERLEFT, 3 - UPPERLEFT, 4 - RIGHT, 5 - LOWERRIGHT, 6 - UPPERRIGHT, 7 - TOP, 8 - BOTTOM.
	/// </summary>
	public class ChartPosition
	{
        /// <summary>
        /// This constant indicates that the chart should be placed on the centroid of its associated object.
        /// </summary>
		public const short CENTER = 0;
        /// <summary>
        /// This constant indicates that the chart position should be placed directly left of the centroid.
        /// </summary>
        public const short LEFT = 1;
        /// <summary>
        /// This constant indicates that the chart position should be placed at the lower left of the centroid.
        /// </summary>
		public const short LOWERLEFT = 2;
        /// <summary>
        /// This constant indicates that the chart position should be placed at the upper left of the centroid.
        /// </summary>
		public const short UPPERLEFT = 3;
        /// <summary>
        /// This constant indicates that the chart position should be placed directly to the right of the centroid.
        /// </summary>
		public const short RIGHT = 4;
        /// <summary>
        /// This constant indicates that the chart position should be placed at the lower right of the centroid.
        /// </summary>
		public const short LOWERRIGHT = 5;
        /// <summary>
        /// This constant indicates that the chart position should be placed at the upper right of the centroid.
        /// </summary>
		public const short UPPERRIGHT = 6;
        /// <summary>
        /// This constant indicates that the chart position should be placed on top of the centroid.
        /// </summary>
        public const short TOP = 7;
        /// <summary>
        /// This constant indicates that the chart position should be placed at the bottom of the centroid.
        /// </summary>
		public const short BOTTOM = 8;
		/// <summary>
		/// Instances carry no state; the constants and toXLS are all static or const.
		/// </summary>
		public ChartPosition()
		{
		}

		/// <summary>
		/// Maps the nine position constants to the stub enum. Any other value, such as -1 or 9,
		/// yields ChartPositionType.DEFAULT instead of an error. ChartLayer calls this only after
		/// alignment has been set, so its initial -1 does not arrive from there.
		/// </summary>
		public static com.teltatro.miaware.clientsdk.stub.ChartPositionType toXLS(short type)
		{
			com.teltatro.miaware.clientsdk.stub.ChartPositionType position = 
				com.teltatro.miaware.clientsdk.stub.ChartPositionType.Unknown;

			if(type == CENTER)
			{
				position = com.teltatro.miaware.clientsdk.stub.ChartPositionType.Center;
			}
			else if(type == LEFT)
			{
				position = com.teltatro.miaware.clientsdk.stub.ChartPositionType.Left;
			}
			else if(type == LOWERLEFT)
			{
				position = com.teltatro.miaware.clientsdk.stub.ChartPositionType.LowerLeft;
			}
			else if(type == UPPERLEFT)
			{
				position = com.teltatro.miaware.clientsdk.stub.ChartPositionType.UpperLeft;
			}
			else if(type == RIGHT)
			{
				position = com.teltatro.miaware.clientsdk.stub.ChartPositionType.Right;
			}
			else if(type == LOWERRIGHT)
			{
				position = com.teltatro.miaware.clientsdk.stub.ChartPositionType.LowerRight;
			}
			else if(type == UPPERRIGHT)
			{
				position = com.teltatro.miaware.clientsdk.stub.ChartPositionType.UpperRight;
			}
			else if(type == TOP)
			{
				position = com.teltatro.miaware.clientsdk.stub.ChartPositionType.Top;
			}
			else if(type == BOTTOM)
			{
				position = com.teltatro.miaware.clientsdk.stub.ChartPositionType.Bottom;
			}
			return position;
		}
	}
}
