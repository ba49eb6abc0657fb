using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// The user's raster preferences as MIRasterUtility reads, sets and saves them. Only the
    /// groups and settings the raster dialogs (067) use are laid out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct RasterPreferences
    {
        public CommonPreferences Common;
        public IOPreferences IO;
        public HandlerPreferences Handler;
        public ColorPreferences Color;
        public ProcessingPreferences Processing;
        public AnalysisPreferences Analysis;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct CommonPreferences
    {
        /// <summary>Folder for the engine's temporary files.</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string TempDirectory;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct IOPreferences
    {
        /// <summary>Memory cache size in megabytes.</summary>
        public uint CacheSize;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct HandlerPreferences
    {
        /// <summary>Name of the default colour table.</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ColorTable;
        public DisplayMode DisplayMode;
        public SunShade SunShade;
        public DisplayQualityMode DisplayQualityMode;
        public uint DisplayQualityThreshold;
        [MarshalAs(UnmanagedType.I1)]
        public bool IncludeFieldsAndBands;
        [MarshalAs(UnmanagedType.I1)]
        public bool BlockAccess;
        [MarshalAs(UnmanagedType.I1)]
        public bool AlphaRender;
        public UnderviewInterpolation UnderviewInterpolationMethod;
        [MarshalAs(UnmanagedType.I1)]
        public bool SeparateCache;
        /// <summary>Display cache size in megabytes.</summary>
        public int SeparateCacheSize;
    }

    /// <summary>
    /// Default hill shading of new displays.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SunShade
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool Enable;
        public int Angle;
        public int Elevation;
        public int Intensity;
        public int Saturation;
        public int Shadow;
        public SunHighlight SunHighlight;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SunHighlight
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool Enable;
        public int Angle;
        public int Elevation;
        public int Intensity;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ColorPreferences
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool CanInterpolateSupport;
        public LegendMapping LegendMappingMethod;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ProcessingPreferences
    {
        public CreationPreferences Creation;
    }

    /// <summary>
    /// Compression of new rasters, for continuous and for image fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CreationPreferences
    {
        public CompressionPreferences Continuous;
        public CompressionPreferences Image;
        public EncodingType PredictiveEncoding;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CompressionPreferences
    {
        public RasterCompressionType CompressionType;
        public int CompressionLevel;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AnalysisPreferences
    {
        /// <summary>Whether analysis writes the extended TAB format.</summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool ExtendedTABSupport;
    }

    /// <summary>
    /// How new displays map values to colours. The preferences page lists Linear, Logarithmic,
    /// equal-width and equal-frequency histogram, in this order; the equal-frequency histogram
    /// (mode8) is saved in colour settings as histogram type 1.
    /// </summary>
    public enum DisplayMode
    {
        Linear = 0,
        Logarithmic = 1,
        Histogram = 2,
        mode8 = 3,
        Custom = 4
    }

    /// <summary>
    /// How the legend tool maps colours. Its members are the native values, which no file of the
    /// tree names.
    /// </summary>
    public enum LegendMapping
    {
    }
}
