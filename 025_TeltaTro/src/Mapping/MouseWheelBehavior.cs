namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Enumeration of the action to take when the mouse wheel rotates.</para>
	/// </summary>
	public enum MouseWheelBehavior
	{
		/// <summary>
		/// <para>Disables mouse wheel action.</para>
		/// </summary>
		None = 0,
		
		/// <summary>
		/// <para>Zooms in or out of the map.</para>
		/// </summary>
		Zoom = 1,

		/// <summary>
		/// <para>Zooms in or out of the map when used with the CONTROL key and scrolls up or down otherwise.</para>
		/// </summary>
		ZoomScroll = 2
	}
}
