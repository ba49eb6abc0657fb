namespace TeltaTro.Raster
{
	/// <summary>
	/// Callback used to check whether a raster operation should be cancelled.
	/// </summary>
	public delegate int RECheckEscCallback();

	/// <summary>
	/// Marker values distinguishing a valid state from an invalid one.
	/// </summary>
	public enum eMagic
	{
		/// <summary>
		/// Marks an invalid state.
		/// </summary>
		Invalid = 0xBAD,
		Valid = 0xCCCC
	}
}
