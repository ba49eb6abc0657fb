namespace TeltaTro.Persistence
{
	/// <summary>
	/// Defines whether named connections are used.
	/// </summary>
	public enum NamedConnectionPreference
	{
		/// <summary>
		/// Use a named connection where available.
		/// </summary>
		PreferNamedConnection = 1,
		NoNamedConnection = 2
	}
}
