namespace TeltaTro.Styles
{
	/// <summary>
	/// Options for drawing bitmap symbols.
	/// </summary>
	[System.Flags]
	public enum BitmapStyles
	{
		/// <summary>
		/// Flag values may be combined. All is 7, the OR of the three flags.
		/// </summary>
		None = 0,
		ShowWhiteBackground = 1,
		ApplyColor = 2,
		NativeSize = 4,
		All = 7
	}
}
