namespace TeltaTro.Mapping
{
	/// <summary>
	/// Enumeration for the level of anti-aliasing applied during a Map draw.
	/// </summary>
	public enum SmoothingMode
	{
		/// <summary>
		/// No anti-aliasing.
		/// </summary>
		None = 0,
        /// <summary>
        /// Anti-aliasing.
        /// </summary>
		AntiAlias = 1
	}
}
