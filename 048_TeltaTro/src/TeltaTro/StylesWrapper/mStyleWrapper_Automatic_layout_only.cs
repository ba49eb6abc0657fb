namespace TeltaTro.StylesWrapper
{
    using System;

    /// <summary>Specifies the type of styles.
    /// <para>Required Namespace: TeltaTro.StylesWrapper</para></summary>
    internal enum STYLE_TYPE
    {
        NULL_STYLE = 0,
        POINT_STYLE = 1,
        LINE_STYLE = 2,
        AREA_STYLE = 3,
        TEXT_STYLE = 4,
        COLLECT_STYLE = 5,
        GRID_STYLE = 6,
        IMAGE_STYLE = 7,
        // Names by which the engine API and other parts call these values (aliases).
        STYLEPOINT = POINT_STYLE,
        STYLELINE = LINE_STYLE,
        STYLEFILL = AREA_STYLE,
        STYLETEXT = TEXT_STYLE,
        STYLECOLLECTION = COLLECT_STYLE,
        STYLEGRID = GRID_STYLE,
        STYLERASTER = IMAGE_STYLE,
    }

    /// <summary>Specifies the units of pen width.
    /// <para>Required Namespace: TeltaTro.StylesWrapper</para></summary>
    public enum mPenWidthUnits
    {
        PEN_WIDTH_PIXELS = 0,
        PEN_WIDTH_POINTS = 1
    }

    public enum mSymbolType
    {
        VectorSymbolType = 0,
        FontSymbolType = 1,
        EffSymbolType = 2,
        // Names by which the engine API and other parts call these values (aliases).
        VectorSymbol = VectorSymbolType,
        eVector = VectorSymbolType,
        mVECTOR_SYMBOL = VectorSymbolType,
        mSymbolTypeVector = VectorSymbolType,
        TrueTypeFontSymbol = FontSymbolType,
        eFont = FontSymbolType,
        mFONT_SYMBOL = FontSymbolType,
        mSymbolTypeFont = FontSymbolType,
        BitmapSymbol = EffSymbolType,
        mSymbolTypeBitmap = EffSymbolType,
    }

    /// <summary>Constants for testing against a valid range in pen width.
    /// <para>Required Namespace: TeltaTro.StylesWrapper</para></summary>
    internal enum mPenConstants
    {
        /// <summary>
        /// Inclusive bounds: pen width 0 to 2047 and pen pattern 0 to 127.
        /// </summary>
        MinPenWidth = 0,
        MaxPenWidth = 2047,
        MinPenPat = 0,
        MaxPenPat = 127
    }

    /// <summary>Constants for testing against a valid range in brush pattern.
    /// <para>Required Namespace: TeltaTro.StylesWrapper</para></summary>
    internal enum mBrushConstants
    {
        /// <summary>
        /// Brush pattern codes must lie between 0 and 255 inclusive.
        /// </summary>
        MinBrushPat = 0,
        MaxBrushPat = 255
    }

    /// <summary>Constants for testing against a valid range for symbol.
    /// <para>Required Namespace: TeltaTro.StylesWrapper</para></summary>
    internal enum mSymbolConstants
    {
        /// <summary>
        /// Inclusive bounds: symbol code 0 to 32767, size 1 to 240, angle -3600 to 3600.
        /// </summary>
        MinSymbolCode = 0,
        MaxSymbolCode = 32767,
        MinSymbolSize = 1,
        MaxSymbolSize = 240,
        MinSymbolAngle = -3600,
        MaxSymbolAngle = 3600
    }

    /// <summary>Constants for testing against a valid range for font.
    /// <para>Required Namespace: TeltaTro.StylesWrapper</para></summary>
    internal enum mFontConstants
    {
        /// <summary>
        /// Inclusive bounds: font size 1 to 999 and font style 0 to 32767.
        /// </summary>
        MinFontSize = 1,
        MaxFontSize = 999,
        MinFontStyle = 0,
        MaxFontStyle = 32767
    }

    /// <summary>Constant specifies the pattern used in a brush.
    /// <para>Required Namespace: TeltaTro.StylesWrapper</para></summary>
    [Flags]
    internal enum mPatternStyle
    {
        /// <summary>
        /// Although marked Flags, these are sequential codes, not bits: PAT_HORZ (3) equals
        /// PAT_HOLLOW | PAT_SOLID, so combining members gives another member.
        /// </summary>
        PAT_NONE = 0,
        PAT_HOLLOW = 1,
        PAT_SOLID = 2,
        PAT_HORZ = 3,
        PAT_VERT = 4,
        PAT_FDIAG = 5,
        PAT_BDIAG = 6,
        PAT_CROSS =7,
        PAT_DIAGCROSS =8,
        PAT_RUBBER =9,
        PAT_SPECIAL =10
    }
}
