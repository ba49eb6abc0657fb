namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Specifies the type of data represented by the RasterBand object.
    /// </summary>
    public enum RasterBandDataType
    {
        ///<summary>
        /// Unknown/undefined.
        ///</summary>
        UndefinedData = 0,
        ///<summary>
        /// Unknown/undefined
        ///</summary>
        NullData = 1,
        ///<summary>
        /// Unknown/undefined
        ///</summary>
        EmptyData = 2,

        /// <summary>
        /// Array of 8-bit Boolean value [Int8; 0=false, else true]
        /// 
        /// Conditions:
        /// Must have zero 2D samples at runtime (group band implies array)
        /// Max length: Any
        /// XML Palette: Accepted (boolean)
        /// </summary>
        Int8Boolean = 10,

        /// <summary>
        /// Array of 32-bit Boolean values - /// [Int32; 0=false, else true]
        /// 
        /// Conditions:
        /// Must have zero 2D samples at runtime (group band implies array)
        /// Max length: Any
        /// XML Palette: Accepted (boolean)
        /// </summary>
        Int32Boolean = 11,

        /// <summary>
        /// Array of single-bit unsigned integers
        /// 
        /// Conditions:
        /// Must have zero 2D samples at runtime (group band implies array)
        /// Max length: Any
        /// XML Palette: Accepted (int, int-enum)
        /// </summary>
        OneBitData = 20,

        /// <summary>
        /// Array of 2-bit unsigned integers
        /// 
        /// Conditions:
        /// Must have zero 2D samples at runtime (group band implies array)
        /// Max length: 1..16384
        /// XML Palette: Accepted (int, int-enum)
        /// </summary>
        TwoBitData = 21,

        /// <summary>
        /// Array of 4-bit unsigned integers
        /// 
        /// Conditions:
        /// Must have zero 2D samples at runtime (group band implies array)
        /// Max length: 1..8192
        /// XML Palette: Accepted (int, int-enum)
        /// </summary>
        FourBitData = 22,

        ///<summary>
        /// Array of unsigned/bitmap 8-bit integers
        ///</summary>
        UnsignedInt8 = 30,
        ///<summary>
        /// Array of unsigned 16-bit integers
        ///</summary>
        UnsignedInt16 = 31,
        ///<summary>
        /// Array of unsigned 32-bit integers
        ///</summary>
        UnsignedInt32 = 32,
        ///<summary>
        /// Array of unsigned 64-bit integers
        ///</summary>
        UnsignedInt64 = 33,

        ///<summary>
        /// Array of signed 8-bit integers.
        ///</summary>
        SignedInt8 = 40,
        ///<summary>
        /// Array of signed 16-bit integers.
        ///</summary>
        SignedInt16 = 41,
        ///<summary>
        /// Array of signed 32-bit integers.
        ///</summary>
        SignedInt32 = 42,
        ///<summary>
        /// Array of signed 64-bit integers.
        ///</summary>
        SignedInt64 = 43,

        /// <summary>
        /// Signed 8-bit value used as a character.
        /// </summary>
        CharInt8 = 44,

        ///<summary>
        /// Array of 16-bit real numbers (IEEE 754-2008 binary16).
        ///</summary>
        Real16Bit = 50,
        ///<summary>
        /// Array of single float logarithmic data
        ///</summary>
        RealSingle = 51,
        ///<summary>
        /// Array of double float logarithmic [float:8] data
        ///</summary>
        RealDouble = 52,
        ///<summary>
        /// Array of extended float data
        ///</summary>
        RealExtended = 53,

        ///<summary>
        /// Array of 16-bit signed integers.
        ///</summary>
        ComplexInt16 = 60,
        ///<summary>
        /// Array of 32-bit signed integers.
        ///</summary>
        ComplexInt32 = 61,
        ///<summary>
        /// Array of 32-bit signed real numbers (single-precision float)
        ///</summary>
        ComplexRealSingle = 62,
        ///<summary>
        /// Array of 64-bit signed real numbers (double-precision float)
        ///</summary>
        ComplexRealDouble = 63,

        /// <summary>
        /// Date and time stored as an OLE Automation date.
        /// </summary>
        DateTimeOle = 70,
        /// <summary>
        /// Date and time stored as a 64-bit value.
        /// </summary>
        DateTime64 = 71,

        /// <summary>
        /// String bands; the encoding is named by the member, and no 81 is defined.
        /// </summary>
        AsciiString = 80,
        UTF8String = 82,
        UTF16String = 83,
        UTF32String = 84,

        ///<summary>
        /// RGB Red Band
        ///</summary>
        Red = 100,
        ///<summary>
        /// RGB Green Band
        ///</summary>
        Green = 101,
        ///<summary>
        /// RGB Blue Band
        ///</summary>
        Blue = 102,

        ///<summary>
        /// Luminance.
        ///</summary>
        Grey = 103,

        ///<summary>
        /// Array of unsigned 8-bit integers alpha values for channel-less images
        ///</summary>
        Alpha = 104,

        ///<summary>
        /// RGB Red Band with alpha
        ///</summary>
        RedAlpha = 105,
        ///<summary>
        /// RGB Green Band with alpha
        ///</summary>
        GreenAlpha = 106,
        ///<summary>
        /// RGB Blue Band with alpha
        ///</summary>
        BlueAlpha = 107,
        ///<summary>
        /// Luminance with alpha
        ///</summary>
        GreyAlpha = 108,

        /// <summary>
        /// RGB 3D array band
        /// </summary>
        RedGreenBlue = 109,

        /// <summary>
        /// RGBA 3D array band
        /// </summary>
        RedGreenBlueAlpha = 110,

        /// <summary>
        /// BGR 3D array band
        /// </summary>
        BlueGreenRed = 111,

        /// <summary>
        /// BGRA 3D array band
        /// </summary>
        BlueGreenRedAlpha = 112,

        /// <summary>
        /// Single components of HSI, HSL and HSV colour, grouped by model.
        /// </summary>
        HSIHue = 113,
        HSISaturation = 114,
        HSIIntensity = 115,
        HSLHue = 116,
        HSLSaturation = 117,
        HSLLightness = 118,
        HSVHue = 119,
        HSVSaturation = 120,
        HSVValue = 121,

        /// <summary>
        /// HSI 3D array band
        /// </summary>
        HSI = 122,

        /// <summary>
        /// HSL 3D array band
        /// </summary>
        HSL = 123,

        /// <summary>
        /// HSV 3D array band
        /// </summary>
        HSV = 124,

        /// <summary>
        /// HSIA 3D array band
        /// </summary>
        HSIA = 125,

        /// <summary>
        /// HSLA 3D array band
        /// </summary>
        HSLA = 126,

        /// <summary>
        /// HSVA 3D array band
        /// </summary>
        HSVA = 127,

        /// <summary>
        /// Grey ramps at 1, 2, 4 and 8 bits; Black and White name the end the ramp starts from.
        /// </summary>
        BlackGrey1      = 128,
        BlackGrey2      = 129,
        BlackGrey4      = 130,
        BlackGrey8      = 131,
        WhiteGrey1      = 132,
        WhiteGrey2      = 133,
        WhiteGrey4      = 134,
        WhiteGrey8      = 135,


        // Members the raster dialogs (067) name; numbered after the ones above.

        BitmapColor = 136,

        BitmapColorAlpha = 137,

        Boolean = 138,

        Cb_int8 = 139,

        Cb_uint8 = 140,

        Cb_vector_int8 = 141,

        Cbb_layer = 142,

        ColorRGB = 143,

        Date = 144,

        DateTime128 = 145,

        Decimal128 = 146,

        DecimalComplex = 147,

        DoubleIeee754R128 = 148,

        FloatComplex = 149,

        FloatIeee754R128 = 150,

        Float_AWXYZ = 151,

        Float_W = 152,

        Float_W_XYZ = 153,

        Float_X = 154,

        Float_XYZ = 155,

        Float_Y = 156,

        NulPaddedString = 157,

        PaletteIndex = 158,

        PaletteWithAlpha = 159,

        RasterBandDataTypeCategorical = 160,

        RasterBandDataTypeClassIndex = 161,

        RasterBandDataTypeColour = 162,

        RasterBandDataTypeLabel = 163,

        RasterBandDataTypeLabelIndex = 164,

        RasterBandDataTypePalette = 165,

        Rgb = 166,

        RgbA = 167,

        RgbSquare = 168,

        Rgba = 169,

        Rgba_premultiplied = 170,

        Rgbx = 171,

        Rgbx_premultiplied = 172,

        Time = 173,

        Unsigned10BitRgb = 174,

        Unsigned12BitRgb = 175,

        Unsigned16BitBayer = 176,

        Unsigned2BitPalette = 177,

        Unsigned32BitBayer = 178,

        Unsigned32BitRgb = 179,

        Unsigned32BitRgba = 180,

        Unsigned64BitBayer = 181,

        Unsigned8BitPalette = 182,

        Unsigned8BitRgb = 183,

        YArbQ = 184,

        YArbQA = 185,

        YCbCr = 186,

        YCbCrA = 187

    }
}
