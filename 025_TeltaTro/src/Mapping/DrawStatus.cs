namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Enumeration of the possible draw sequence states.</para>
	/// </summary>
	public enum DrawStatus
	{
		/// <summary>This is the first draw in the draw-sequence.</summary>
		BeginDraw = 1,
		/// <summary>This is the last draw in the draw-sequence.</summary>
		EndDraw = 2,
		/// <summary>The draw was cancelled before completion.</summary>
		DrawCancelled = 3
	}
}
