namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Enumeration of the possible zoom types.</para>
	/// </summary>
	public enum ZoomType
	{
		/// <summary>
		/// <para>Causes the map to increase the map view's current magnification.</para>
		/// </summary>
		ZoomIn = 1,

		/// <summary>
		/// <para>Causes the map to decrease the map view's current magnification.</para>
		/// </summary>
		ZoomOut = 2
	}
}
