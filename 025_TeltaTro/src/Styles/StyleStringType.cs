namespace TeltaTro.Styles
{
	/// <summary>
	/// Formats of style strings.
	/// </summary>
	public enum StyleStringType
	{
		/// <summary>
		/// Style string in MapBasic form.
		/// </summary>
		MapBasic = 1,
		Verbose = 2
	}
}
