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
		All = 15,
		/// <summary>
		/// The parts a script's Apply clause names (the script interpreter, 059): Symbol and Line are
		/// the two bits of All beyond Color and Size; AllExceptLineColor is a value of its own.
		/// </summary>
		Symbol = 4,
		Line = 8,
		AllExceptLineColor = 16,
		// Names the desktop controls (006) use.
		Both = All,
		Width = Size
	}
}
