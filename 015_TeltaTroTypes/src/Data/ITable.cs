using System;
using System.Collections.Generic;
using System.Windows;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Describes MapBasic Table Type 
    /// </summary>
    [MapBasicExclude]
    public interface ITable
    {
        /// <summary>
        /// Returns the default table alias.
        /// </summary>
        string Alias { get; }

        /// <summary>
        /// Returns the Table Description
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Returns the fullpath of the table
        /// </summary>
        string FullPath { get; }

        /// <summary>
        /// TableType starts at Base = 1, so a default-initialised value of 0 matches no member.
        /// </summary>
        TableType TableType { get; }

        DataFormat DataFormat { get; }

        /// <summary>
        /// Returns the table character set name
        /// </summary>
        string Charset { get; }

        /// <summary>
        /// Returns a unique identifier of a table
        /// </summary>
        string UniqueId { get; }

        /// <summary>
        /// Returns the coordinate system clause of a table
        /// </summary>
        string CoordSys { get; }

        /// <summary>
        /// Returns the coordinate system without bounds of the table
        /// </summary>
        string CoordSysWithoutBounds { get; }

        /// <summary>
        /// Returns the coordinate system name of the table.
        /// </summary>
        string CoordSysName { get; }

        /// <summary>
        /// Returns the numbers of bytes in each index block of the table.
        /// </summary>
        short BlockSize { get; }

        /// <summary>
        /// Returns the list of Column objects that describe the table columns.
        /// </summary>
        IReadOnlyList<IColumn> Columns { get; }

        /// <summary>
        /// Returns true if the table contains graphics data.
        /// </summary>
        bool IsMappable {get;}
        /// <summary>
        /// Returns true if the table is a read only table.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Returns true if the table is temporary, false for permanent tables.
        /// </summary>
        bool IsTemporary { get; }

        /// <summary>
        /// True if the table has uncommitted data using the ExecuteEditTransaction command. False for otherwise.
        /// </summary>
        /// <returns>True if the table has uncommitted data. False for otherwise.</returns>
        bool PendingEdits();

        /// <summary>
        /// Returns true if the table has been opened for Fast Editing
        /// </summary>
        bool FastEdit { get; }

        /// <summary>
        /// Returns true of the table support undo
        /// </summary>
        bool IsUndoSupported { get; }

        /// <summary>
        /// Returns the name of the table containing the mappable data for a table.
        /// </summary>
        string MappableTableName { get; }

        /// <summary>
        /// Returns the Table's dowdmost Graphical Object Type Point, Line, Text, Rect, Poly, or Ellipse.
        /// </summary>
        DominantObjectType DominantObjectType { get; }

        /// <summary>
        /// Determines if the table can be included in the Map Command where map list option has "All Tables" category. False for none.
        /// </summary>
        bool UserMap { get;}

        /// <summary>
        /// Determines if the table can be included in the Browse Command where browse list option has "All Tables" category. False for none.
        /// </summary>
        bool UserBrowse { get; }

        /// <summary>
        /// Determines if the table can be included in the Close automation, where the close categories is "All Tables". False for none.
        /// </summary>
        bool UserClose { get; }

        /// <summary>
        /// Determines if the table will show in the Mapper in-memory tables list (IMapperStore of ITable) is the nonTableType of SpatialAnalysis.
        /// </summary>
        bool UserEdit { get; }

        /// <summary>
        /// Determines if the table will be included in the "Remove All" Map options Table selection. False for none.
        /// </summary>
        bool UserRemoveMap { get;}

        /// <summary>
        /// Determines if the table will be included in the "Display All" Map options Table selection. False for none.
        /// </summary>
        bool UserDisplayMap { get;}

        /// <summary>
        /// BoundsMin and BoundsMax are distinct from CoordSysBoundsMin and CoordSysBoundsMax below.
        /// Keep the two pairs apart and do not mix corners from different pairs.
        /// </summary>
        Point BoundsMin { get; }

        Point BoundsMax { get; }

        /// <summary>
        /// Returns true if the Table or map it belongs to has Seamless Tiling. False for none or any errors.
        /// </summary>
        bool IsSeamless { get; }

        /// <summary>
        /// Returns the minimum boundary the table.
        /// </summary>
        Point CoordSysBoundsMin { get; }

        /// <summary>
        /// Returns the maximum boundary the table.
        /// </summary>
        Point CoordSysBoundsMax { get; }

        /// <summary>
        /// Returns the table Reference count, which counts the number of maps using a table, whether the table is opened by the mapper or programmer directly. This is used to determine whether the table can be closed.
        /// </summary>
        short ReferenceCount { get; }

        /// <summary>
        /// Returns true for 3D table data set.
        /// </summary>
        bool SupportsMZ { get; }

        /// <summary>
        /// Determines if the table has a Z unit of measure item set.
        /// </summary>
        bool IsZUnitSet { get; }

        /// <summary>
        /// Returns the table Z unit of measure.
        /// </summary>
        string ZUnit { get; }

        /// <summary>
        /// Returns the list of columns in Browser-ready format.
        /// </summary>
        string BrowserColumnList { get; }

        /// <summary>
        /// Determines if the table has metadata for Theming conditions. False for non-themeable tables or any errors.
        /// </summary>
        bool HasThemeMetadata { get; }

        /// <summary>
        /// Returns the table ID of the parent table of that table.
        /// </summary>
        string ParentTableId { get; }

        /// <summary>
        /// True if the table is Autodesk-based text located in the specified path. False for otherwise.
        /// </summary>
        bool IsAutodeskTextTable { get; }

        /// <summary>
        /// True if the table has a Coordinate Order Override on it.
        /// </summary>
        bool HasCoordinateOrderOverride { get; }

        /// <summary>
        /// This is a method, so it is re-evaluated on every call. Compare it with ReferenceCount,
        /// which counts the maps using the table and decides whether the table can be closed.
        /// </summary>
        bool InUse();

        /// <summary>
        /// True if the table can be persisted. It checks whether the dataset is seamless. Persisting a table involves saving the table as a tab file, and for tile data, also write a TAB metadata file for the table that contains the tile server information.
        /// </summary>
        bool CanPersist { get; }

        /// <summary>
        /// True if the table is html-based information for InfoTool.
        /// </summary>
        bool IsHtmlForInfoTool { get; }

        /// <summary>
        /// Returns the read version for the table.
        /// </summary>
        long ReadVersion { get; }

        /// <summary>
        /// Returns the edit version for the table.
        /// </summary>
        long EditVersion { get; }

        /// <summary>
        /// Returns the Combined version for EditVersion and ReadVersion i.e (long) ((cacheversion & 0XFFFFFFFF00000000) | (editversion & 0XFFFF))
        /// </summary>
        long ReadAllVersion { get; }

        /// <summary>
        /// Returns the Local code for localization. This is a table access point for the GISTableNIData.GetLocale(string pathname) property. See Externalizing MapBasic Resources.
        /// </summary>
        string Locale { get; }

        /// <summary>
        /// True if a Hidden flag is turned on for hidden tables or workspace exports.
        /// </summary>
        bool IsHidden { get; }

        /// <summary>
        /// True if table is a layer filter.
        /// </summary>
        bool IsFilter { get; }

        /// <summary>
        /// Returns the number of database connections for a linked table.
        /// </summary>
        /// <returns></returns>
        short DatabaseConnectionCount();

        /// <summary>
        /// Returns the number of schemas for a linked table.
        /// </summary>
        /// <returns></returns>
        short DatabaseSchemasCount();

        /// <summary>
        /// Returns any query used in a Set Query command.
        /// </summary>
        /// <returns></returns>
        string QueryString();

        /// <summary>
        /// Returns the row count.
        /// </summary>
        long RowCount();

        /// <summary>
        /// Adopt the global transaction for Oracle and MSSQL. Does not apply to real time connections.
        /// </summary>
        void AdoptTransactions();

        /// <summary>
        /// Returns the total number of base tables composed in a result set table.
        /// </summary>
        /// <returns></returns>
        long NumBasetables();

        /// <summary>
        /// Returns all of the base tables' aliases for the result set.
        /// </summary>
        /// <returns></returns>
        string BasetableAliases();

        /// <summary>
        /// Exposed as IReadOnlyDictionary, so this interface gives callers no way to add, change or
        /// remove metadata entries.
        /// </summary>
        IReadOnlyDictionary<string, string> Metadata { get; }

        /// <summary>
        /// bInteractive defaults to false, so a plain Close() requests the non-interactive path.
        /// Check InUse and ReferenceCount first when other maps may still use the table.
        /// </summary>
        void Close(bool bInteractive = false);
    }
}
