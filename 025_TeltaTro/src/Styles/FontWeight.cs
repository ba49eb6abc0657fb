namespace TeltaTro.Styles
{
	/// <summary>
	/// Font weights.
	/// </summary>
	public enum FontWeight
	{
		/// <summary>
		/// Weight value used for normal text.
		/// </summary>
		Normal = 200,
		Bold = 400
	}
}
