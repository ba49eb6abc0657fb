using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// An open table of the host, as the raster dialogs need it.
    /// </summary>
    public interface IMiTable
    {
        string TableAlias { get; }

        string TableFileName { get; }

        /// <summary>The raster file a raster table shows; empty for other tables.</summary>
        string ImageFileName { get; }

        string CoordsysClause { get; }

        string CoOrdinateName { get; }

        bool IsMappable { get; }

        bool IsVectorTable { get; }

        bool IsRasterImage { get; }

        TableDataFormat TableDataFormat { get; }

        IList<ColumnDetail> Columns { get; }

        /// <summary>Height of the table's extent in <paramref name="coordSys"/>.</summary>
        double GetTableHeight(string coordSys);

        /// <summary>Width of the table's extent in <paramref name="coordSys"/>.</summary>
        double GetTableWidth(string coordSys);
    }

    /// <summary>
    /// A host table read through MapBasic's TableInfo and ColumnInfo (attribute numbers as the
    /// add-in API's Table uses them).
    /// </summary>
    public class MiTable : IMiTable
    {
        private const int TabInfoType = 3;
        private const int TabInfoColumnCount = 4;
        private const int TabInfoMappable = 5;
        private const int TabInfoPath = 19;
        private const int TabInfoCoordSysClause = 29;
        private const int TabInfoCoordSysName = 30;
        private const int TabInfoDataFormat = 47;
        private const int TableTypeBase = 1;
        private const int TableTypeImage = 4;

        public MiTable(string tableAlias)
        {
            TableAlias = tableAlias;
        }

        public string TableAlias { get; private set; }

        public string TableFileName => TableInfo(TabInfoPath);

        public string ImageFileName => IsRasterImage ? MiMapBasicUtility.EvalMapBasicCommand(string.Format("RasterTableInfo({0}, RASTER_TAB_INFO_IMAGE_NAME)", TableAlias)) : string.Empty;

        public string CoordsysClause => TableInfo(TabInfoCoordSysClause);

        public string CoOrdinateName => TableInfo(TabInfoCoordSysName);

        public bool IsMappable => IsTrue(TableInfo(TabInfoMappable));

        public bool IsVectorTable => IsMappable && TableType == TableTypeBase;

        public bool IsRasterImage => TableType == TableTypeImage;

        public TableDataFormat TableDataFormat => (TableDataFormat)int.Parse(TableInfo(TabInfoDataFormat), CultureInfo.InvariantCulture);

        public IList<ColumnDetail> Columns
        {
            get
            {
                int count = int.Parse(TableInfo(TabInfoColumnCount), CultureInfo.InvariantCulture);
                var columns = new List<ColumnDetail>();
                for (int i = 1; i <= count; i++)
                {
                    columns.Add(new ColumnDetail
                    {
                        ColumnNum = i,
                        Name = ColumnInfo(i, 1),
                        ColumnType = (ColumnType)int.Parse(ColumnInfo(i, 3), CultureInfo.InvariantCulture)
                    });
                }

                return columns;
            }
        }

        public double GetTableHeight(string coordSys)
        {
            return Extent(coordSys, "MaxY") - Extent(coordSys, "MinY");
        }

        public double GetTableWidth(string coordSys)
        {
            return Extent(coordSys, "MaxX") - Extent(coordSys, "MinX");
        }

        private int TableType => int.Parse(TableInfo(TabInfoType), CultureInfo.InvariantCulture);

        private string TableInfo(int attribute)
        {
            return MiMapBasicUtility.EvalMapBasicCommand(string.Format("TableInfo({0}, {1})", TableAlias, attribute));
        }

        private string ColumnInfo(int column, int attribute)
        {
            return MiMapBasicUtility.EvalMapBasicCommand(string.Format("ColumnInfo(\"{0}\", \"COL{1}\", {2})", TableAlias, column, attribute));
        }

        private double Extent(string coordSys, string edge)
        {
            if (!string.IsNullOrEmpty(coordSys))
            {
                MiMapBasicUtility.ExecuteMapBasicCommand("Set " + coordSys);
            }

            return double.Parse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("TableInfo({0}, TAB_INFO_{1})", TableAlias, edge.ToUpperInvariant())), CultureInfo.InvariantCulture);
        }

        private static bool IsTrue(string value)
        {
            return string.Equals(value, "T", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Questions about the tables open in the host.
    /// </summary>
    public class TableUtility
    {
        /// <summary>
        /// True when the table of the given file is open in the host with unsaved edits.
        /// </summary>
        public bool IsTableDirty(string tableFileName)
        {
            var table = MiUtility.Instance.TableList.FirstOrDefault(t => string.Equals(t.TableFileName, tableFileName, StringComparison.OrdinalIgnoreCase));
            return table != null && string.Equals(MiMapBasicUtility.EvalMapBasicCommand(string.Format("TableInfo({0}, TAB_INFO_EDITED)", table.TableAlias)), "T", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>A column of a host table.</summary>
    public class ColumnDetail
    {
        public int ColumnNum { get; set; }

        public string Name { get; set; }

        public ColumnType ColumnType { get; set; }
    }

    /// <summary>
    /// The column types of host tables (MapBasic's column type numbers), with the other names the
    /// raster dialogs use for them.
    /// </summary>
    public enum ColumnType
    {
        Char = 1,
        Character = Char,
        Decimal = 2,
        Integer = 3,
        Int = Integer,
        SmallInt = 4,
        DateType = 5,
        Logical = 6,
        Float = 8,
        TimeType = 37,
        DateTimeType = 38,
        LargeInt = 39,
        Long = LargeInt
    }

    /// <summary>
    /// The storage of a host table (TableInfo's data format); the dialogs tell tables read in place
    /// (native, random access) from rasters and other formats.
    /// </summary>
    public enum TableDataFormat
    {
        Unknown = 0,
        Table = 5,
        Raster = 6,
        Random = 14,
        Mrr = 18,
        RasterTable = 19,
        MIGTable = 20,
        ESRIGrid = 21
    }
}
