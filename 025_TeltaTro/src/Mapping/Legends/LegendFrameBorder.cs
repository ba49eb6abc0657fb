namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Enumeration for border state of a legend frame.
	/// </summary>
	public enum LegendFrameBorder
	{
		/// <summary>
		/// No border displayed.
		/// </summary>
		Off = 0,
		/// <summary>
		/// Border is displayed.
		/// </summary>
		On = 1,
		// Names the desktop controls (006) use.
		None = Off,
		Rectangle = On
	}
}
