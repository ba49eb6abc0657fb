namespace TeltaTro.GeoObjectWrapper
{
    /// <summary> Specifies line type.
    /// <para>Required Namespace: TeltaTro.GeoObjectWrapper</para></summary>
    public enum eLineType
    {
        /// <summary>
        /// NONE is 0, so a default value of this enum means no line type.
        /// </summary>
        T_LINETYPE_NONE = 0,
        T_LINETYPE_SIMPLE = 1,
        T_LINETYPE_ARROW = 2,
        // Names by which the engine API and other parts call these values (aliases).
        None = T_LINETYPE_NONE,
        ARROW_NONE = T_LINETYPE_NONE,
        LINE_TYPE_NONE = T_LINETYPE_NONE,
        LI_NONE = T_LINETYPE_NONE,
        LINE_TYPE_SIMPLE = T_LINETYPE_SIMPLE,
        LI_CURVED = T_LINETYPE_SIMPLE,
        Arrow = T_LINETYPE_ARROW,
        ARROW_SINGLE = T_LINETYPE_ARROW,
        LINE_TYPE_ARROW = T_LINETYPE_ARROW,
        LI_LIMITED = T_LINETYPE_ARROW,
    }
}
