using System;
using System.Text;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Data type constants
    /// </summary>
    [MapBasicExclude]
    public enum DataFormat
    {
        /// <summary>Not supported.</summary>
        None = 0,
        /// <summary>dBase file format</summary>
        DBase = 1,
        /// <summary>Not supported</summary>
        Lotus = 2,
        /// <summary>Comma-delimited, Tab-delimited, or custom-delimited format</summary>
        Ascii = 3,
        /// <summary>Excel file format</summary>
        Excel = 4,
        /// <summary>TeltaTro TAB/MIF (Native) format</summary>
        Native = 5,
        /// <summary>Raster Image tables</summary>
        Raster = 6,
        /// <summary>Obsolete, ODBC Access Database</summary>
        Dao = 8,
        /// <summary>TeltaTro query tables</summary>
        Query = 9,
        /// <summary>TeltaTro rdb connections</summary>
        Rdb = 10,
        /// <summary>TeltaTro TAB/MIF (NativeX) format</summary>
        NativeX = 14,
        /// <summary>TeltaTro Geopackage tables.</summary>
        Geopackage = 15,
        /// <summary>ESRI Shape tables.</summary>
        Shape = 16,
        /// <summary>OGR tables.</summary>
        OGR = 17,
    }
}
