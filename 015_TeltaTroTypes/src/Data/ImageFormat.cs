using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Values are fixed codes, not a sequence; for example, PNG = 64 is declared after JP2 = 74.
    /// Pass or store the number and never rely on declaration order. EMF, EMFPlus and EMFPlus_Dual
    /// share one summary, so only their Description strings and values tell them apart.
    /// </summary>
    [MapBasicExclude]
    public enum ImageFormat
    {
        /// <summary>
        /// Device independent bitmap (Windows)
        /// </summary>
        [Description("BMP")]
        BMP = 31,

        /// <summary>
        /// Windows meta file
        /// </summary>
        [Description("WMF")]
        WMF = 35,

        /// <summary>
        /// JPEG file interchange format
        /// </summary>
        [Description("JPEG")]
        JPEG = 54,

        /// <summary>
        /// JPEG 2000
        /// </summary>
        [Description("JP2")]
        JP2 = 74,

        /// <summary>
        /// PNG
        /// </summary>
        [Description("PNG")]
        PNG = 64,

        /// <summary>
        /// TIFF
        /// </summary>
        [Description("TIFF")]
        TIFF = 48,

        /// <summary>
        /// TIFF CMYK
        /// </summary>
        [Description("TIFFCMYK")]
        TIFFCMYK = 73,

        /// <summary>
        /// TIFF G4
        /// </summary>
        [Description("TIFFG4")]
        TIFFG4 = 87,

        /// <summary>
        /// TIFF LZW
        /// </summary>
        [Description("TIFFLZW")]
        TIFFLZW = 86,

        /// <summary>
        /// GeoTIFF
        /// </summary>
        [Description("GEOTIFF")]
        GEOTIFF = 89,

        /// <summary>
        /// Graphics Interchange Format (GIF)
        /// </summary>
        [Description("GIF")]
        GIF = 47,

        /// <summary>
        /// Adobe Photoshop File
        /// </summary>
        [Description("PSD")]
        PSD = 65,

        /// <summary>
        /// MetaFile
        /// </summary>
        [Description("EMF")]
        EMF = 72,

         /// <summary>
        /// MetaFile
        /// </summary>
        [Description("EMF+")]
        EMFPlus = 90,

        /// <summary>
        /// MetaFile
        /// </summary>
        [Description("EMF+DUAL")]
        EMFPlus_Dual = 91
    }
}
