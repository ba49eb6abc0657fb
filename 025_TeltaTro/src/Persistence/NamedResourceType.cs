namespace TeltaTro.Persistence
{
	/// <summary>
	/// Types of named resources.
	/// </summary>
	public enum NamedResourceType
	{
		/// <summary>
		/// Types of resource that can be referenced by name.
		/// </summary>
		Table = 0,
		Layer = 1,
		Style = 2,
		Map = 3,
		Connection = 4
	}
}
