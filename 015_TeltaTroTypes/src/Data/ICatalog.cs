using System;
using System.Linq;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// This is an interface that provides access to tables and tables structure for the catalog.
    /// </summary>
    [MapBasicExclude]
    public interface ICatalog
    {
        /// <summary>
        /// Returns an ITables collection that provides access to all open tables in the TeltaTro Data Catalog.
        /// </summary>
        [MapBasicAlias("CatalogTables")]
        ITables Tables { get; }

        /// <summary>
        /// Gets a table that has already been opened (from within TeltaTro and opened against a DLL workspace) or opens the table when it is not yet accessible to the TeltaTro application.
        /// NOTE: 1) When opening a raster file with an MBG raster driver, it will appear as two separate tables. One is the .ti file. The other is the .mbg file.
        /// </summary>
        ITable OpenTable(string tablePath, string alias = null, bool bInteractive = false);

        /// <summary>
        /// Gets a table that has already been opened (from within TeltaTro and opened against a DLL workspace) or opens the table when it is not yet accessible to the TeltaTro application.
        /// </summary>
        ITable OpenTable(string tablePath, int optionFlags, string alias = null,
                                string password = null);

        /// <summary>
        /// Creates a new table from the current selection.
        /// </summary>
        ITable ConvertSelectionToTable();

        /// <summary>
        /// Returns the number of currently selected records.
        /// </summary>
        int SelectionCount();

        /// <summary>
        /// Returns the base table alias for the currently selected records. Returns null if there is no base table.
        /// </summary>
        ITable SelectionBaseTable();

        /// <summary>
        /// Returns true when the currently selected records (Selection table) were selected within the last user session.
        /// Returns false if the currently selected records (Selection table) were selected within this session.
        /// </summary>
        bool IsSelectionNew { get; }

        /// <summary>
        /// Returns a Table which is not visible to the TeltaTro user.
        /// Subsequent update access to such a hidden table is provided through the ActiveTable Object.
        /// Hidden tables are closed when a SELECT statement operates on a table, or when an existing query table is activated.
        /// Because hidden tables can share an alias with a user table, where possible, it is recommended that unique names are chosen for the hidden table's.
        /// </summary>
        ITable HiddenTable(string hiddenTableAlias);

        /// <summary>
        /// Closes all Data Catalog tables, including ones in use by TeltaTro MapCatalog.
        /// This will prompt for table or workspace changes, but there is no way to prompt for form changes.
        /// </summary>
        void CloseAllTables(bool bInteractive = false);

        /// <summary>
        /// Checks if the given SQL string is valid.
        /// If the SQL is valid, message will contain some information on the SQL comparison operators used, and position will be 0.
        /// If the SQL is invalid, message will contain the reason why, and position will contain the character number in the string that the problem lies in.
        /// TeltaTro will report error of position starting at 1 instead of 0. etc
        /// </summary>
        bool VerifySqlSyntax(string sql, out string message, out int position);

        /// <summary>
        /// Create a new tableset form a sql string.
        /// </summary>
        ITable Select(string sql);
    }
}
