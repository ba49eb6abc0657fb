namespace TeltaTro.GeoObjectDocWrapper
{
    using System.Runtime.InteropServices;

    /// <summary>Specifies the type of a view layer.
    /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
    internal enum eLayerType
    {
        /// <summary>
        /// Values 1 and 3 are not used, so numbers here are not contiguous.
        /// </summary>
        Normal = 0,
        Raster = 2,
        Seamless = 4,
        Unknown = 5,
        UserDraw = 6,
        Grid = 7,
        TileServer = 8
    }

    /// <summary>Defines a set of facilities for accessing and managing View Layer filters.
    /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
    public partial interface IViewLayerFilter
    {
       /// <summary>
       /// Returns a one-byte boolean for each view layer offered to the filter.
       /// </summary>
       [return: MarshalAs(UnmanagedType.U1)]
       bool FilterViewLayer(mViewLayer pmViewLayer);
    }

    /// <summary>Specifies the backing store state of a view layer.
    /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
    public enum emBackingStoreState
    {
        /// <summary>
        /// Off is 0, so a default value of this enum means backing store off.
        /// </summary>
        Off = 0,
        On = 1,
        Share = 2,
        // Names by which the engine API and other parts call these values (aliases).
        volatileBackingStore = Off,
    }
    
    /// <summary>Specifies the raster reprojection method.
    /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
    internal enum eRasterReprojectionMethod
    {
       /// <summary>
       /// No explicit values: NONE is 0, ALWAYS is 1, OPTIMIZED is 2, in declaration order.
       /// </summary>
       RASTER_REPROJECTION_METHOD_NONE,
       RASTER_REPROJECTION_METHOD_ALWAYS,
       RASTER_REPROJECTION_METHOD_OPTIMIZED,
       // Names by which the engine API and other parts call these values (aliases).
       reprojectUsingPixelSampling = RASTER_REPROJECTION_METHOD_ALWAYS,
    }

    /// <summary>Specifies the raster dither method.
    /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
    public enum eRasterDitherMethod
    {
       /// <summary>
       /// Starts at 1, so the default value 0 matches no dither method.
       /// </summary>
       RASTER_DITHER_METHOD_HALFTONE = 1,
       RASTER_DITHER_METHOD_ERRORDIFFUSION = 2
    }

    /// <summary>Specifies the raster reprojection resampling method.
    /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
    public enum eRasterReprojectionResamplingMethod
    {
       /// <summary>
       /// Implicit values: CC is 0 and NN is 1, so reordering these members changes what reaches
       /// the engine.
       /// </summary>
       RASTER_REPROJECTION_RESAMPLING_METHOD_CC,
       RASTER_REPROJECTION_RESAMPLING_METHOD_NN
    }

}
