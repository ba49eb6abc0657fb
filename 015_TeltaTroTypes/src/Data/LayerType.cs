using System;
namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Describes MapBasic Layer Type
    /// </summary>
    [Flags]
    [MapBasicExclude]
    public enum LayerType
    {
        /// <summary>
        /// Cosmetic is 0, so HasFlag(Cosmetic) is true for every value. Test for it with ==
        /// instead. Each later member is a distinct bit that can be combined with |.
        /// </summary>
        Cosmetic = 0,
        Display = 1,
        Grid = 2,
        Raster = 4,
        Theme = 8,
        WMS = 16,
        TileServer = 32,
        Gridline = 64,
        Group = 128,
        StyleOverride = 256,
        LabelOverride = 512,
        ThemeCategory = 1024,
        // The kinds below are the host's finer layer kinds that the proxies test for.
        Unknown = 0x800,
        None = 0x1000,
        FeatureTable = 0x2000,
        Drawing = 0x4000,
        Trace = 0x8000,
        RangeBearing = 0x10000,
        RangePointThemeLine = 0x20000,
        Legend = 0x40000,
        MESquare = 0x80000,
        WmsTiled = 0x100000,
        WorkspaceTableFromMapCatalog = 0x200000,
        Ogr = 0x400000,
        Miml = 0x800000,
        XYZTiled = 0x1000000,
        CloudImagery = 0x2000000
    }
}
