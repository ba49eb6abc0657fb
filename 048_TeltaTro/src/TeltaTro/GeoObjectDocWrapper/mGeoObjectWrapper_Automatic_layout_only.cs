namespace TeltaTro.GeoObjectDocWrapper
{
    /// <summary>A callback interface for providing notifications to geoobject document windows.
    /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
    public partial interface IObjWinCallbackWrapper
    {
        /// <summary>Notify observer that coordinate system has changed.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        void CSysChanged();
    }

    /// <summary>Specifies geoobject draw mode.
    /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
    public enum eObjWinDrawMode
    {
        /// <summary>
        /// Draw modes start at 10 rather than 0, so a default value of this enum matches neither
        /// member.
        /// </summary>
        DM_EXPAND = 10,
        DM_SHRINK = 11,
        // Names by which the engine API and other parts call these values (aliases).
        OBJWINDM_ZOOMIN = DM_EXPAND,
        OBJWINDM_ZOOMOUT = DM_SHRINK,
    }
}
