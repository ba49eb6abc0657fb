namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Enumeration of the bitmap formats available for export of the map's rendered image.</para>
	/// </summary>
	public enum ExportFormat
	{
        /// <summary>Windows Metafile (WMF) vector format. TeltaTro Pro images are capable of using the preferred 16-bit Aldus Enhanced Metafile (APM) format if indicated; however, the
        /// .Wmf extension suffix is still used.</summary>
        Wmf = 0,

        /// <summary>Enhanced Metafile (EMF) clipboard vector format.</summary>
        Emf = 1,

        /// <summary>Bitmap (BMP) generic file format. When dithering is enabled, 8bpp is used. Otherwise, a 24bpp format will be produced.</summary>
        Bmp = 2,

        /// <summary>Wireless Bitmap (WBMP) format. Use this format for exporting to mobile devices.</summary>
        Wbmp = 3,

        /// <summary>Graphics Interchange Format (GIF) - the preferred format for transfer of real-color images on the web, but only supports 256 colors.</summary>
        Gif = 4,

        /// <summary>Joint Photographic Group (JPEG) standard format - the preferred format for photographs.</summary>
        Jpeg = 5,

        /// <summary>Joint Photographic Group (JPEG) 2000 format.</summary>
        Jpeg2000 = 6,

        /// <summary>Portable Network Graphic (PNG) public domain format.</summary>
        Png = 7,

        /// <summary>Adobe Photoshop File (PSD) format.</summary>
        Psd = 8,

        /// <summary>Tagged Image File Format (TIFF).</summary>
        Tiff = 9,

        /// <summary>Tagged Image File Format (TIFF) CMYK.</summary>
        TiffCmyk = 10,

        /// <summary>Tagged Image File Format (TIFF) 24-bit color with LZW compression.</summary>
        TiffLzw = 11,

        /// <summary>Windows Bitmap (BMP) format.</summary>
        WindowsBmp = 12,

        /// <summary>Windows Graphics Interchange Format (GIF). GIF is the preferred format for transfer of real-color images on the web, but only supports 256 colors.</summary>
        WindowsGif = 13,

        /// <summary>Windows Joint Photographic Group (JPEG) standard format - preferred format for photographs.</summary>
        WindowsJpeg = 14,

        /// <summary>Windows Portable Network Graphic (PNG) public domain format.</summary>
        WindowsPng = 15,

        /// <summary>Windows Tagged Image File Format (TIFF) format.</summary>
        WindowsTiff = 16
    }
}
