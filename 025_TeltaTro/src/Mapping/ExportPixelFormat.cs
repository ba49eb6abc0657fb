namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Enumeration of the color depth supported the bitmap formats available for export of the map's rendered image.</para>
	/// </summary>
	public enum ExportPixelFormat
	{
		/// <summary>8-bits, 256 colors (Bmp, Gif, Png, Tiff and Windows Bmp, Png and Tiff formats only).</summary>
		Format8bpp = 0,

		/// <summary>24-bits, 16.7 million colors.</summary>
		Format24bpp = 1
	}
}
