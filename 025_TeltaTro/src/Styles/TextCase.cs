namespace TeltaTro.Styles
{
	/// <summary>
	/// Text case options.
	/// </summary>
	public enum TextCase
	{
		/// <summary>
		/// Text keeps its own case.
		/// </summary>
		Default = 0,
		AllCaps = 512
	}
}
