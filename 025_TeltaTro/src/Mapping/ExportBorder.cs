namespace TeltaTro.Mapping
{
	/// <summary>
	/// Enumeration for toggling the border of the extent of
	/// the map when drawing to an ExportStream.
	/// </summary>
	public enum ExportBorder
	{
		/// <summary>No border argument</summary>
		Off = 0,

		/// <summary>Includes a border around the extents of the map.</summary>
		On = 1
	}
}
