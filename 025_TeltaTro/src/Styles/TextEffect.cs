namespace TeltaTro.Styles
{
	/// <summary>
	/// Text effects.
	/// </summary>
	public enum TextEffect
	{
		/// <summary>
		/// No text effect.
		/// </summary>
		None = 0,
		Box = 16,
		Halo = 256
	}
}
