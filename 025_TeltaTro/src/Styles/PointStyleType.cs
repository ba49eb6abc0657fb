namespace TeltaTro.Styles
{
	/// <summary>
	/// Types of point styles.
	/// </summary>
	public enum PointStyleType
	{
		/// <summary>
		/// Symbol drawn from a TrueType font.
		/// </summary>
		TrueTypeFont = 0,
		Bitmap = 1,
		SimpleVector = 2
	}
}
