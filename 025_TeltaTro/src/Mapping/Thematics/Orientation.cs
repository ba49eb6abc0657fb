namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Possible orientations of thematic items with respect to their anchor point.
	/// </summary>
	public enum Orientation
	{
		/// <summary>
		/// Item centred on its anchor point.
		/// </summary>
		CenterCenter = 0,
		TopLeft = 1,
		TopCenter = 2,
		TopRight = 3,
		CenterLeft = 4,
		CenterRight = 5,
		BottomLeft = 6,
		BottomCenter = 7,
		BottomRight = 8,
		// Names the script engine (061) uses.
		Top = TopCenter,
		Left = CenterLeft,
		Center = CenterCenter,
		Right = CenterRight,
		Bottom = BottomCenter
	}
}
