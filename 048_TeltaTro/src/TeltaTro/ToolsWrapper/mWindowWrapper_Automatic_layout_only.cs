namespace TeltaTro.ToolsWrapper
{
    using System.Runtime.InteropServices;
    using TeltaTro.GeoObjectDocWrapper;

    /// <summary>
    /// Provides a set of data used by the right-click add tool.
    /// </summary>
    internal partial interface IAddToolData
    {
        /// <summary>
        /// Supplies the layer and the point, line, area and text styles used by the add tool.
        /// </summary>
        TeltaTro.GeoObjectDocWrapper.mGeoObjectVLayer GetGeoObjectVLayer();
        TeltaTro.StylesWrapper.ISymbol GetPntStyle();
        TeltaTro.StylesWrapper.mPen GetLineStyle();
        TeltaTro.StylesWrapper.mAreaStyle GetAreaStyle();
        TeltaTro.StylesWrapper.mTextStyle GetTextStyle();
    }

    /// <summary>
    /// Provides a set of data used by interactive tools.
    /// </summary>
    internal partial interface IToolData
    {
        /// <summary>
        /// Snap mode and info tip mode come back as one-byte booleans to match the native side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetSnapMode();
        short GetSnapTolerance();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetInfoTipMode();

        IViewLayerFilter GetVLFilterInfoTip();
        IViewLayerFilter GetVLFilterSnap();
        /// <summary>
        /// Search layer is passed in; the layer where the expression was found is returned through
        /// the ref parameter.
        /// </summary>
        string GetInfoTipExpression(TeltaTro.GeoObjectDocWrapper.mGeoObjectVLayer pmgeoobjectvlayerSearch, ref TeltaTro.GeoObjectDocWrapper.mGeoObjectVLayer ppmgeoobjectvlayerFound);
    }
}
