/*
 * Exposes tables and selections by building MapBasic command text and sending it through the
 * command controller, then looking the resulting table up in its Tables collection. Opening,
 * selecting and closing all go through RunMapBasicCommand or EvalMapBasicCommand. Most methods
 * turn an ExternalException from the controller into a MapBasicException. VerifySqlSyntax parses
 * SQL locally, checks clause structure per statement type, and only then passes each statement to
 * the core controller. As a MarshalByRefObject whose InitializeLifetimeService returns null, an
 * instance can be used across application domains with a lease that never expires.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using TeltaTro.Commands;
using TeltaTro.Controls.ViewModels;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using TeltaTroPro;
using TeltaTro.Application.Properties;

namespace TeltaTro.Application
{
	/// <summary>
	/// Deriving from MarshalByRefObject means callers in another application domain receive a proxy
	/// rather than a copy.
	/// </summary>
	class TeltaTroCatalog : MarshalByRefObject, ICatalog
    {
        /// <summary>
        /// Fields marked NonSerialized are excluded if the object is serialized.
        /// </summary>
        [NonSerialized]
        private ICommandController _controller;
        [NonSerialized]
        private readonly ITeltaTroApplication _teltaTroApplication;
	    /// <summary>
	    /// Created once in the constructor; every lookup by name or path goes through this
	    /// collection.
	    /// </summary>
	    private Tables _tables;

        /// <summary>
        /// True only when every bit of mask is set; for example flags 5 with mask 4 gives 5 &amp; 4
        /// = 4, true, while mask 2 gives 0, false.
        /// </summary>
        private bool HasOpenTableFlag(int optionFlags, OpenTableFlags mask)
        {
            return (optionFlags & (int)mask) == (int)mask;
        }

        /// <summary>
        /// Doubles each double quote so the value can sit inside a MapBasic quoted literal: a"b
        /// becomes a""b. Null stays null and concatenates as empty text.
        /// </summary>
        private static string EscapeMapBasicString(string value)
        {
            return value?.Replace("\"", "\"\"");
        }
        
        /// <summary>
        /// Both dependencies are stored as given, without null checks.
        /// </summary>
        public TeltaTroCatalog(ITeltaTroApplication teltaTroApplication, ICommandController controller)
        {
            _controller = controller;
            _teltaTroApplication = teltaTroApplication;
            _tables = new Tables(); 
        }
        #region ICatalog members

        public ITables Tables => _tables;

        #endregion

        #region ICatalog member methods

        /// <summary>
        /// Builds script metadata from the file system only; the file's contents are not read.
        /// </summary>
        public ITeltaTroScript LoadQuery(string file)
        {
            // Load Query Data
            if (string.IsNullOrWhiteSpace(file))
            {
                // Empty or whitespace paths are rejected before any file access.
                throw new ArgumentException("", "file");
            }

            try
            {
                // Create TeltaTroScript
                var script = new TeltaTroScript
                {
                    FilePath = file,
                    Name = Path.GetFileNameWithoutExtension(file),
                    IsModified = false,
                    Created = File.GetCreationTime(file),
                    LastAccessed = File.GetLastAccessTime(file)
                };
                return script;
            }
            catch (Exception ex)
            {
                // Errors from the file lookups are printed to the console and the method returns
                // null instead of throwing.
                Console.WriteLine(ex);
            }
            return null;
        }

        /// <summary>
        /// Returning null gives this remoting object an infinite lease.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #endregion

        public ITable OpenTable(string tablePath, string alias, bool bInteractive)
        {
            try
            {
                // With path roads.tab, alias R and interactive set, this sends: open table
                // "roads.tab" as R interactive. The table is then looked up by path, so it must
                // have been registered by the command.
                _controller.RunMapBasicCommand("open table \"" + EscapeMapBasicString(tablePath) + "\" " + (string.IsNullOrWhiteSpace(alias) ? string.Empty : "as " + alias) + " " + (bInteractive ? "interactive" : string.Empty), false, false);
                return _tables.GetByPath(tablePath);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                throw new MapBasicException(ex.Message, ex.ErrorCode);
            }
        }

        public ITable OpenTable(string tablePath, int optionFlags, string alias, string password)
        {
            try
            {
                // Every option is appended with its own leading space whether or not it is
                // present, so unused options leave extra spaces in the command.
                string command = "open table \"" + EscapeMapBasicString(tablePath) + "\" " + (string.IsNullOrWhiteSpace(alias) ? string.Empty : "as " + alias);
                command += " " + (HasOpenTableFlag(optionFlags, OpenTableFlags.Interactive) ? "Interactive" : string.Empty);
                command += " " + (HasOpenTableFlag(optionFlags, OpenTableFlags.Hide) ? "Hide" : string.Empty);
                command += " " + (HasOpenTableFlag(optionFlags, OpenTableFlags.ReadOnly) ? "ReadOnly" : string.Empty);
                command += " " + (HasOpenTableFlag(optionFlags, OpenTableFlags.NoIndex) ? "NoIndex" : string.Empty);
                command += " " + (HasOpenTableFlag(optionFlags, OpenTableFlags.DenyWrite) ? "DenyWrite" : string.Empty);
                // The password is quoted and escaped like the path.
                command += " " + (string.IsNullOrWhiteSpace(password) ? string.Empty : "password \"" + EscapeMapBasicString(password) + "\"");

                _controller.RunMapBasicCommand(command, false, false);
                return _tables.GetByPath(tablePath);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                throw new MapBasicException(ex.Message, ex.ErrorCode);
            }
        }

        /// <summary>
        /// Any failure, including a result that is not an integer, yields 0.
        /// </summary>
        public int SelectionCount()
        {
            try
            {
                // Return the number of selected, visible rows. 
                return int.Parse(_controller.EvalMapBasicCommand("selectioninfo(3)", false, false));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public ITable SelectionBaseTable()
        {
            ITable table = null;
            // With no selected rows the base table is not queried and null is returned.
            if (this.SelectionCount() != 0)
            {
                try
                {
                    // Return the name of the selection base table. 
                    var tablename = _controller.EvalMapBasicCommand("selectioninfo(1)", false, false);
                    // An empty or whitespace name means no table; otherwise the name is resolved
                    // through _tables.
                    table = string.IsNullOrWhiteSpace(tablename) ? null : _tables[tablename];
                }
                catch (System.Runtime.InteropServices.ExternalException ex)
                {
                    throw new MapBasicException(ex.Message, ex.ErrorCode);
                }
            }
            return table;
        }

        public bool IsSelectionNew
        {
            get
            {
                try
                {
                    // True only when the result, upper-cased, is exactly "T".
                    return _controller.EvalMapBasicCommand("SelectionInfo(SEL_INFO_ISNEW)", false, false).ToUpper() == "T";
                }
                catch (System.Runtime.InteropServices.ExternalException ex)
                {
                    throw new MapBasicException(ex.Message, ex.ErrorCode);
                }
            }
        }

        public ITable ConvertSelectionToTable()
        {
            // Return the name of the table created from the last selection. 
            try
            {
                var result = _controller.EvalMapBasicCommand("selectioninfo(2)", false, false);
                // Empty or whitespace results give null; otherwise the name is looked up in
                // _tables.
                return string.IsNullOrWhiteSpace(result) ? null : _tables[result];
            }
            catch (ExternalException ex)
            {
                throw new MapBasicException(ex.Message, ex.ErrorCode);
            }
        }

        /// <summary>
        /// Gets the hidden table.
        /// </summary>
        /// <param name="hiddenTableAlias">Alias of the hidden table.</param>
        /// <returns>The hidden table, if found; otherwise null.</returns>
        public ITable HiddenTable(string hiddenTableAlias)
        {
            // The table is built directly with a new Table and Init instead of coming from
            // _tables, and any exception along the way gives null.
            ITable result = null;

            try
            {
                // Validate input, and visibility.
                if (!string.IsNullOrWhiteSpace(hiddenTableAlias) &&
                    (string.Compare(_controller.EvalMapBasicCommand("TableInfo(" + hiddenTableAlias + ", 57)", false, false),
                        "T", StringComparison.CurrentCultureIgnoreCase) == 0))
                {
                    result = new Table(_controller, hiddenTableAlias);
                    // Initialize the table.
                    ((Table)result).Init();
                }
            }
            catch
            {
                // Suppress exceptions, just return a null table.
                result = null;
            }
            return result;
        }

        public void CloseAllTables(bool bInteractive)
        {
            bool anyFailure = false;
            string result = string.Empty;
            // Walking from the last index down keeps unvisited indices valid if closing a table
            // removes it from the collection.
            for (int i = _tables.Count - 1; i >= 0; i--)
            {
                try
                {
                    _tables[i]?.Close(bInteractive);
                }
                catch (ExternalException ex)
                {
                    anyFailure = true;
                    // Every table is attempted; each failure message is appended on a new line and
                    // all are reported together in one MapBasicException with code 0.
                    result += "\n" + ex.Message;
                }
            }
            if (anyFailure)
                throw new MapBasicException(result, 0);
        }
        /// <summary>
        /// Position is 0 until set; a failed check puts it at the BeginIndex of the offending
        /// clause when that clause exists, and success sets it to -1. The first statement that
        /// fails a check ends the method.
        /// </summary>
        public bool VerifySqlSyntax(string sql, out string message, out int position)
        {
            if (sql == null)
            {
                throw new ArgumentNullException("sql");
            }
            // Parse errors other than ExternalException are not caught here and reach the caller.
            position = 0;
            try
            {
                var sqlDoc = SqlParser.Parse(sql);
                if (sqlDoc.ScriptType == ScriptType.Select)
                {
                    foreach (var select in sqlDoc.SelectStatements)
                    {
                        var from = select.From;
                        if (from == null || from.Tables?.Count == 0)
                        {
                            message = Resources.SQLVerify_NoTableFrom;
                            if (from != null)
                                position = from.BeginIndex;
                            return false;
                        }
                        // A select over more than one table must have a non-empty WHERE clause.
                        if (from.Tables?.Count > 1)
                        {
                            var where = select.Where;
                            if (where == null || string.IsNullOrWhiteSpace(where.ClauseText))
                            {
                                message = Resources.SQLVerify_NoWhereClause;
                                if (select.Where != null)
                                    position = select.Where.BeginIndex;
                                return false;
                            }
                        }
                        var whereClause = select.Where;
                        // For any select, a WHERE clause that is present but blank is rejected.
                        if (whereClause != null && string.IsNullOrWhiteSpace(whereClause.ClauseText))
                        {
                            message = Resources.SQLVerify_EmptyWhereClause;
                            if (select.Where != null)
                                position = select.Where.BeginIndex;
                            return false;
                        }

                        (MapBasicCommand.CommandController as ICoreController)?.VerifySqlSyntax(select.ClauseText, (int)sqlDoc.ScriptType);
                    }
                }
                else if (sqlDoc.ScriptType == ScriptType.Insert)
                {
                    foreach (var select in sqlDoc.InsertStatements)
                    {
                        var into = select.Into;
                        if (into == null || into.Tables?.Count == 0)
                        {
                            message = Resources.SQLVerify_NoTableInto;
                            if (select.Into != null)
                                position = select.Into.BeginIndex;
                            return false;
                        }
                        if (into.Tables?.Count == 1)
                        {
                            // The read-only check runs only for a single INTO table that is found
                            // in _tables.
                            var tab = _tables[into.Tables[0].Name];
                            if (tab != null && tab.IsReadOnly)
                            {
                                message = Resources.SQLVerify_TableReadonly;
                                if (select.Into != null)
                                    position = select.Into.BeginIndex;
                                return false;
                            }
                        }
                        (MapBasicCommand.CommandController as ICoreController)?.VerifySqlSyntax(select.ClauseText, (int)sqlDoc.ScriptType);
                    }
                }
                else if (sqlDoc.ScriptType == ScriptType.Delete)
                {
                    foreach (var select in sqlDoc.DeleteStatements)
                    {
                        var from = select.From;
                        if (from == null || from.Tables?.Count == 0)
                        {
                            message = Resources.SQLVerify_NoTableFrom;
                            if (select.From != null)
                                position = select.From.BeginIndex;
                            return false;
                        }
                        // For deletes, the read-only and blank-WHERE checks run only when exactly
                        // one table is named.
                        if (from.Tables?.Count == 1)
                        {
                            var tab = _tables[from.Tables[0].Name];
                            if (tab != null && tab.IsReadOnly)
                            {
                                message = Resources.SQLVerify_TableReadonly;
                                if (select.From != null)
                                    position = select.From.BeginIndex;
                                return false;
                            }
                            var where = select.Where;
                            if (where != null && string.IsNullOrWhiteSpace(where.ClauseText))
                            {
                                message = Resources.SQLVerify_EmptyWhereClause;
                                if (select.Where != null)
                                    position = select.Where.BeginIndex;
                                return false;
                            }
                        }
                        (MapBasicCommand.CommandController as ICoreController)?.VerifySqlSyntax(select.ClauseText, (int)sqlDoc.ScriptType);
                    }
                }
                else if (sqlDoc.ScriptType == ScriptType.Update)
                {
                    foreach (var select in sqlDoc.UpdateStatements)
                    {
                        // Updates need a table, then a writable single table, then a non-blank
                        // SET, then a WHERE that is not blank if present.
                        var table = select.Table;
                        if (table == null || table.Tables?.Count == 0)
                        {
                            message = Resources.SQLVerify_NoTable;
                            if (select.Table != null)
                                position = select.Table.BeginIndex;
                            return false;
                        }
                        if (table.Tables?.Count == 1)
                        {
                            var tab = _tables[table.Tables[0].Name];
                            if (tab != null && tab.IsReadOnly)
                            {
                                message = Resources.SQLVerify_TableReadonly;
                                if (select.Table != null)
                                    position = select.Table.BeginIndex;
                                return false;
                            }
                        }
                        var set = select.Set;
                        if (set == null || string.IsNullOrWhiteSpace(set.ClauseText))
                        {
                            message = Resources.SQLVerify_EmptySetClause;
                            if (select.Set != null)
                                position = select.Set.BeginIndex;
                            return false;
                        }
                        var where = select.Where;
                        if (where != null && string.IsNullOrWhiteSpace(where.ClauseText))
                        {
                            message = Resources.SQLVerify_EmptyWhereClause;
                            if (select.Where != null)
                                position = select.Where.BeginIndex;
                            return false;
                        }
                        (MapBasicCommand.CommandController as ICoreController)?.VerifySqlSyntax(select.ClauseText, (int)sqlDoc.ScriptType);
                    }
                }

                // Also reached for script types other than these four, which get no checks.
                message = null;
                position = -1;
                return true;
            }
            catch (ExternalException ex)
            {
                // Errors raised by the core controller's verification come back as the message,
                // with position 0.
                message = ex.Message;
                position = 0;
                return false;
            }
        }
        public ITable Select(string sql)
        {
            if (sql == null)
            {
                throw new ArgumentNullException("sql");
            }

            try
            {
                var parsedSql = SqlParser.Parse(sql);
                if (parsedSql.ScriptType != ScriptType.Select)
                {
                    // Only a single-type select script may be run; anything else is rejected
                    // before execution.
                    throw new InvalidOperationException();
                }

                _controller.RunMapBasicCommand(sql, false, false);

                // Select statements usually produce results in a table named "Selection". 
                // However, when a Into clause is used, the results are in the specified
                // table, and when a Hide clause is also specified, the results are in a hidden table with that name.
                string tableName = "Selection";
                Sql parsedSelect = null;
                try
                {
                    // A failure in this second parse is swallowed, leaving the result table name
                    // as Selection.
                    parsedSelect = SqlParser.Parse(sql);
                }
                catch { }
                bool isTableHidden = false;
                if (parsedSelect?.SelectStatements?.Count > 0)
                {
                    // Only the last select statement decides the result table; for example, an
                    // INTO clause whose text is Q together with a HIDE clause leads to
                    // HiddenTable("Q").
                    var selectStmt = parsedSelect.SelectStatements[parsedSelect.SelectStatements.Count - 1];
                    string tableClauseName = selectStmt.Into?.ClauseText;
                    isTableHidden = selectStmt.Hide != null;
                    if (string.Compare(tableClauseName, "Selection", StringComparison.OrdinalIgnoreCase) != 0 && !string.IsNullOrWhiteSpace(tableClauseName))
                    {
                        tableName = tableClauseName;
                    }
                }
                ITable result = null;
                if (string.Compare(tableName, "Selection", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    result = this.ConvertSelectionToTable();
                }
                else if (isTableHidden)
                {
                    result = this.HiddenTable(tableName);
                }
                else
                {
                    // A named, non-hidden result is looked up in the Tables collection.
                    result = this.Tables[tableName];
                }

                return result;
            }
            catch (ExternalException ex)
            {
                // Unlike the other methods, the error code is reported as 0 rather than taken from
                // the exception.
                throw new MapBasicException(ex.Message, 0);
            }
        }
    }
}
