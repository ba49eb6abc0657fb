namespace TeltaTro.Persistence
{
	/// <summary>
	/// Defines which resources are saved by name.
	/// </summary>
	[System.Flags]
	public enum NameResourcePreference
	{
		/// <summary>
		/// Flag values are OR-ed together.
		/// </summary>
		PreferNamedTables = 1,
		PreferNamedLayers = 2,
		PreferNamedMaps = 4,
		PreferNamedStyles = 8,
		/// <summary>
		/// 16 is 0x10, a single bit that no other flag uses.
		/// </summary>
		PreferNamedConnection = 16,
		None = 0,
		/// <summary>
		/// 255 sets all eight low bits.
		/// </summary>
		All = 255
	}
}
