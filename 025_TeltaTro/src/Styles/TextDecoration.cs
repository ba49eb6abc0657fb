namespace TeltaTro.Styles
{
	/// <summary>
	/// Text decorations.
	/// </summary>
	[System.Flags]
	public enum TextDecoration
	{
		/// <summary>
		/// Flag values may be combined. All is 12, Underline | Strikeout.
		/// </summary>
		None = 0,
		Underline = 4,
		Strikeout = 8,
		All = 12
	}
}
