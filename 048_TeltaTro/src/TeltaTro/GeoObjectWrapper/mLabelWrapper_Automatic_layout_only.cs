namespace TeltaTro.GeoObjectWrapper
{
    /// <summary>Specifies label visibility.
    /// <para>Required Namespace: TeltaTro.GeoObjectWrapper</para></summary>
    internal enum eLabelVisibility
    {
        /// <summary>
        /// Values are not in declaration order: OFF is -1, ON is 1, and ON_ZOOM is 0, so a default
        /// value of this enum means ON_ZOOM rather than OFF.
        /// </summary>
        LABEL_VIS_OFF = -1,
        LABEL_VIS_ON = 1,
        LABEL_VIS_ON_ZOOM = 0,
        // Names by which the engine API and other parts call these values (aliases).
        LABEL_VISIBLE_USING_ZOOM = LABEL_VIS_ON_ZOOM,
        LABEL_VISIBLE = LABEL_VIS_ON,
        LABEL_INVISIBLE = LABEL_VIS_OFF,
    }

    /// <summary>Specifies label justification.
    /// <para>Required Namespace: TeltaTro.GeoObjectWrapper</para></summary>
    public enum eTextJustify
    {
        T_JUSTIFY_LEFT = 0,
        T_JUSTIFY_CENTER = 1,
        T_JUSTIFY_RIGHT = 2,
        T_JUSTIFY_FULL = 3,
        // Names by which the engine API and other parts call these values (aliases).
        Left = T_JUSTIFY_LEFT,
        Center = T_JUSTIFY_CENTER,
        Right = T_JUSTIFY_RIGHT,
        TEXT_JUSTIFY_LEFT = T_JUSTIFY_LEFT,
        TEXT_JUSTIFY_CENTER = T_JUSTIFY_CENTER,
        TEXT_JUSTIFY_RIGHT = T_JUSTIFY_RIGHT,
        TEXT_JUSTIFY_ENDPOINT = T_JUSTIFY_FULL,
    }

    /// <summary>Specifies intercharacter spacing.
    /// <para>Required Namespace: TeltaTro.GeoObjectWrapper</para></summary>
    public enum eTextSpacing
    {
        T_SPACING_1 = 0,
        T_SPACING_1POINT5 = 1,
        T_SPACING_2 = 2,
        // Names by which the engine API and other parts call these values (aliases).
        Single = T_SPACING_1,
        OnePointFive = T_SPACING_1POINT5,
        Double = T_SPACING_2,
        eTHExact = T_SPACING_1,
    }

    /// <summary>Specifies label position.
    /// <para>Required Namespace: TeltaTro.GeoObjectWrapper</para></summary>
    public enum eLabelPosition
    {
        /// <summary>
        /// Center-center is 0; the other eight positions run row by row from top left (1) to bottom
        /// right (8).
        /// </summary>
        LABEL_CTR_CTR = 0,
        LABEL_TOP_LEFT = 1,
        LABEL_TOP_CTR = 2,
        LABEL_TOP_RT = 3,
        LABEL_CTR_LEFT = 4,
        LABEL_CTR_RT = 5,
        LABEL_BOT_LEFT = 6,
        LABEL_BOT_CTR = 7,
        LABEL_BOT_RT = 8
    }

    /// <summary>Specifies label path position.
    /// <para>Required Namespace: TeltaTro.GeoObjectWrapper</para></summary>
    internal enum eLabelAlong
    {
        /// <summary>
        /// NONE is 0, so a default value of this enum means not placed along a path.
        /// </summary>
        LABEL_ALONG_NONE = 0,
        LABEL_ALONG_ONE_SEGMENT = 1,
        LABEL_ALONG_MULTI_SEGMENTS = 2,
        // Names by which the engine API and other parts call these values (aliases).
        Fixed = LABEL_ALONG_NONE,
        Along = LABEL_ALONG_ONE_SEGMENT,
        LABEL_ALONG_POINT = LABEL_ALONG_NONE,
        LABEL_ALONG_LINE = LABEL_ALONG_ONE_SEGMENT,
        LA_SCREEN = LABEL_ALONG_NONE,
        LA_LINE = LABEL_ALONG_ONE_SEGMENT,
        LA_BASELINE = LABEL_ALONG_MULTI_SEGMENTS,
    }
}
