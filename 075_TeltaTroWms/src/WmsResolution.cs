namespace TeltaTro.Wms
{
	/// <summary>
	/// WmsResolution holds the resolution info in x and y displacement
	/// </summary>
	public class WmsResolution
	{
		private readonly double _x;
		private readonly double _y;

		/// <summary>
		/// Get the x displacement
		/// </summary>
		public double X
		{
			get
			{
				return this._x;
			}
		}

		/// <summary>
		/// Get the y displacement
		/// </summary>
		public double Y
		{
			get
			{
				return this._y;
			}
		}

		/// <summary>
		/// Initialises a new instance of the WmsResolution class with specific x and y displacement from stylesheet
		/// </summary>
		public WmsResolution(double x, double y)
		{
			this._x = x;
			this._y = y;
		}
	}
}
