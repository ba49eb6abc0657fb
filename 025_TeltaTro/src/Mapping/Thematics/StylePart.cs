namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Defines which parts of a style a thematic modifies.
	/// </summary>
	public enum StylePart
	{
		/// <summary>
		/// Only the color is modified.
		/// </summary>
		Color = 1,
		Size = 2,
		/// <summary>
		/// 15 sets the low four bits, which covers Color and Size.
		/// </summary>
		All = 15
	}
}
