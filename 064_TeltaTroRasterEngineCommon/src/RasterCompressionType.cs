namespace TeltaTro.RasterEngine.Common
{
	/// <summary>
	/// RasterCompressionType
	/// </summary>
	public enum RasterCompressionType
	{
        ///<summary>
        /// No compression of any type
        ///</summary>
        NONE = -1,

        ///<summary>
        /// Generic Zlib compression
        ///</summary>
        ZIP = 0,
        ///<summary>
        /// Generic LZMA compression
        ///</summary>
        LZMA = 1,
        ///<summary>
        /// Generic Portable Network Graphics (PNG); lossless
        ///</summary>
        PNG = 2,
        ///<summary>
        /// Generic JPEG; lossy
        ///</summary>
        JPEG = 3,
        /// <summary>
        /// Generic LZ4 compression
        /// </summary>
        LZ4 = 4,

        /// <summary>
        /// Balanced compression; equates to ZIP
        /// </summary>
        DataBalanced = 50,
        /// <summary>
        /// Speed optimised compression; equates to NONE
        /// </summary>
        DataSpeed = 51,
        /// <summary>
        /// Space optimised compression; equates to LZMA
        /// </summary>
        DataSpace = 52,
        /// <summary>
        /// Balanced compression for imagery; equates to JPEG
        /// </summary>
        ImageBalanced = 53,
        /// <summary>
        /// Speed optimised compression for imagery; equates to NONE
        /// </summary>
        ImageSpeed = 54,
        /// <summary>
        /// Space optimised compression for imagery; equates to PNG
        /// </summary>
        ImageSpace = 55,
        /// <summary>
        /// Balanced, lossy compression for imagery; equates to JPEG with quality enhancements
        /// </summary>
        ImageLossyBalanced = 56,
        /// <summary>
        /// Speed optimised, lossy compression for imagery; equates to JPEG with all quality settings disabled - fastest JPEG provided
        /// </summary>
        ImageLossySpeed = 57,
        /// <summary>
        /// Space optimised, lossy compression for imagery; equates to performing SMIR lossy white-removal + JPEG with quality enhancements
        /// </summary>
        ImageLossySpace = 58,

        ///<summary>
        /// TIFF Uncompressed data
        ///</summary>
        TIFF_NONE = 1000,
        ///<summary>
        /// TIFF CCITT modified Huffman RLE
        ///</summary>
        TIFF_CCITTRLE = 1001,
        ///<summary>
        /// TIFF CCITT Group 3 fax
        ///</summary>
        TIFF_CCITTFAX3 = 1002,
        ///<summary>
        /// TIFF CCITT T.4
        ///</summary>
        TIFF_T4 = 1003,
        ///<summary>
        /// TIFF CCITT Group 4 fax
        ///</summary>
        TIFF_CCITTFAX4 = 1004,
        ///<summary>
        /// TIFF CCITT T.6
        ///</summary>
        TIFF_CCITT_T6 = 1005,
        ///<summary>
        /// TIFF Lempel-Ziv & Welch
        ///</summary>
        TIFF_LZW = 1006,
        ///<summary>
        /// TIFF Original Jpeg
        ///</summary>
        TIFF_OJPEG = 1007,
        ///<summary>
        /// TIFF
        ///</summary>
        TIFF_JPEG = 1008,
        ///<summary>
        /// TIFF Zlib-Deflate
        ///</summary>
        TIFF_ADOBE_DEFLATE = 1009,
        ///<summary>
        /// TIFF T.85
        ///</summary>
        TIFF_T85 = 1010,
        ///<summary>
        /// TIFF T.43
        ///</summary>
        TIFF_T43 = 1011,
        ///<summary>
        /// TIFF NeXT 2-Bit encoding
        ///</summary>
        TIFF_NEXT = 1012,
        ///<summary>
        /// TIFF CCITT modified Huffman RLE with word alignment
        ///</summary>
        TIFF_CCITTRLEW = 1013,
        ///<summary>
        /// TIFF Macintosh RLE
        ///</summary>
        TIFF_PACKBITS = 1014,
        ///<summary>
        /// TIFF ThunderScan RLE
        ///</summary>
        TIFF_THUNDERSCAN = 1015,
        ///<summary>
        /// TIFF IT8CTPAD
        ///</summary>
        TIFF_IT8CTPAD = 1016,
        ///<summary>
        /// TIFF IT8LW
        ///</summary>
        TIFF_IT8LW = 1017,
        ///<summary>
        /// TIFF IT8MP
        ///</summary>
        TIFF_IT8MP = 1018,
        ///<summary>
        /// TIFF IT8BL
        ///</summary>
        TIFF_IT8BL = 1019,
        ///<summary>
        /// TIFF Pixar film
        ///</summary>
        TIFF_PIXARFILM = 1020,
        ///<summary>
        /// TIFF Pixar log
        ///</summary>
        TIFF_PIXARLOG = 1021,
        ///<summary>
        /// TIFF Zlib-Deflate
        ///</summary>
        TIFF_DEFLATE = 1022,
        ///<summary>
        /// TIFF Kodak Digital Camera Systems
        ///</summary>
        TIFF_DCS = 1023,
        ///<summary>
        /// TIFF ISO JBIG
        ///</summary>
        TIFF_JBIG = 1024,
        ///<summary>
        /// TIFF Logarithmic Luminance
        ///</summary>
        TIFF_SGILOG = 1025,
        ///<summary>
        /// TIFF SGI 24 Bit Logarithmic Luminance
        ///</summary>
        TIFF_SGILOG24 = 1026,
        ///<summary>
        /// TIFF JPEG2000 test encoding
        ///</summary>
        TIFF_JP2000 = 1027,
        ///<summary>
        /// TIFF LZMA test encoding
        ///</summary>
        TIFF_LZMA = 1028,

        // Members the raster dialogs (067) name; numbered after the ones above.
        Default = 1029,
        FlashPix = 1030,
        JPEG2000 = 1031,
        LZ4Fast = 1032,
        LZ4High = 1033,
        Lossless = 1034,
        LosslessRLE = 1035,
        LuraW = 1036,
        MrSID = 1037,
        Progressive = 1038,
        SGI = 1039,
        Selective = 1040,
        WebP = 1041
    }
}
