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
        T_LINETYPE_ARROW = 2
    }
}
