namespace TeltaTro.Persistence
{
	/// <summary>
	/// Defines how the area of interest of a map is saved and restored.
	/// </summary>
	public enum AreaOfInterestPreference
	{
		/// <summary>
		/// Saves the map center and zoom.
		/// </summary>
		CenterAndZoom = 1,
		CenterAndScale = 2,
		Bounds = 3,
		UseResizedMethod = 4,
		/// <summary>
		/// Has the same value, 2, as CenterAndScale, so the two names cannot be told apart.
		/// </summary>
		ScaleAndZoom = 2
	}
}
