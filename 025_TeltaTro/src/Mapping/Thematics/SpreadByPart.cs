namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Defines which attributes of a style a ranged thematic spreads.
	/// </summary>
	public enum SpreadByPart
	{
		/// <summary>
		/// Neither color nor size is spread.
		/// </summary>
		None = 0,
		/// <summary>
		/// Only color is spread.
		/// </summary>
		Color = 1,
		/// <summary>
		/// Only size is spread.
		/// </summary>
		Size = 2,
		/// <summary>
		/// The parts a script's Use clause names (the script interpreter, 059): symbol, pen, line.
		/// </summary>
		Symbol = 3,
		Pen = 4,
		Line = 5
	}
}
