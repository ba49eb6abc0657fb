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
        ThemeCategory = 1024
    }
}
