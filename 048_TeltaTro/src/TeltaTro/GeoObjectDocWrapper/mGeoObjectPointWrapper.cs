/*
 * Declares callback interfaces: one that may alter a feature's style or tool settings from an
 * array of AllType values, one that reads and sets a view layer's visibility, zoom range and
 * backing-store state, and one that handles layout-frame properties looked up by a string key.
 * Every bool result and bool parameter here is marshaled as a single byte (U1).
 */
namespace TeltaTro.GeoObjectDocWrapper
{
    using System.Drawing;
    using System.Runtime.InteropServices;
    using TeltaTro.AllTypeWrapper;
    using TeltaTro.CoordSysWrapper;
    using TeltaTro.GeoObjectWrapper;
    using TeltaTro.Geometry;
    using TeltaTro.ToolsWrapper;

    internal partial interface IFeatureStyleModifierWrapper
    {
        string Name { get; set; }

        bool Enabled { [return: MarshalAs(UnmanagedType.U1)] get; }

        string[] GetExpressions();

        void BeginDraw();

        void EndDraw();

        /// <summary>
        /// One overload receives a style with its STYLE_TYPE, the other a tool-settings array; both
        /// get the same AllType values array and return a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Modify(
            TeltaTro.StylesWrapper.mAllStyle style,
            TeltaTro.StylesWrapper.STYLE_TYPE type,
            TeltaTro.AllTypeWrapper.AllType[] values);

        [return: MarshalAs(UnmanagedType.U1)]
        bool Modify(
            TeltaTro.StylesWrapper.mStyleToolSettingsArray tools,
            TeltaTro.AllTypeWrapper.AllType[] values);
    }

    public partial interface IViewLayerCallback
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsVisible();

        /// <summary>
        /// Each setting comes as a pair: the overload with a new value sets it and still returns a
        /// value of the same type, while the parameterless one reads it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Enabled([MarshalAs(UnmanagedType.U1)]bool bNewValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool Enabled();

        [return: MarshalAs(UnmanagedType.U1)]
        bool ZoomLayered([MarshalAs(UnmanagedType.U1)]bool bNewValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool ZoomLayered();

        double ZoomMin(double dNewValue);

        double ZoomMin();

        double ZoomMax(double dNewValue);

        double ZoomMax();

        DistanceUnit ZoomUnits(DistanceUnit unitNewValue);

        DistanceUnit ZoomUnits();

        /// <summary>Returns the backing store state of the layer.
        /// <para>Required Return</para>
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        emBackingStoreState BackingStoreState();
    }

    internal partial interface IManagedLayoutFeatureProperties
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasDropShadow(string strKey);

        int DropShadowHorizontalOffset(string strKey);

        int DropShadowVerticalOffset(string strKey);

        void RepositionPort(string strKey, ref LRect lrectClient);

        void RemovePort(string strKey);

        void DrawInactiveView(string strKey,
            Graphics gr, 
            ref LRect lrectClient, 
            [MarshalAs(UnmanagedType.U1)]bool printing);

        void ScrollRulers(int xDisplacement, int yDisplacement);
    }
}
