namespace TeltaTro.Styles
{
	/// <summary>
	/// Font face styles.
	/// </summary>
	public enum FontFaceStyle
	{
		/// <summary>
		/// Upright face.
		/// </summary>
		Normal = 0,
		Italic = 2
	}
}
