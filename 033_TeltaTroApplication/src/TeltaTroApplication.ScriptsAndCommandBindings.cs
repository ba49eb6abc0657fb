/*
 * Runs saved scripts and shows their results, collects user input through a modal dialog, hosts
 * user controls as windows, and builds WPF command bindings. RunScript loads a file and passes it
 * to ExecuteScript. ExecuteScript fills script variables from an InputDialog, builds a MapBasic
 * command from ScriptType and DMBSOutputType, finds the table the script produced, then opens
 * browser or map windows and applies the friendly name, style, labels and zoom. Input shows the
 * same dialog for caller-supplied dictionaries and writes the answers back through
 * ProcessOutputVariables. InitializeCommandBindings binds every command enum found by reflection,
 * keeping the enum type list in a static property and reusing the collection built with default
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.AddIn.Pipeline;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.Controls.Dialogs;
using TeltaTro.Controls.Models;
using TeltaTro.Controls.ViewModels;
using TeltaTro.Data;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using System.Data;
using Microsoft.Win32;

namespace TeltaTro.Application
{
    internal partial class TeltaTroApplication : ITeltaTroApplicationInternal
    {
        /// <summary>
        /// Load and execute the Sql script with associated SqlScriptSettings (*.sqs) file
        /// </summary>
        /// <returns>Returns <c>true</c> if script loaded and executed successfully</returns>
        public bool RunScript(string file)
        {
            // Every exception is caught here, including the MapBasicException that ExecuteScript
            // throws, and is reported as a severe error through CoreController.SetError, so
            // callers only ever see true or false.
            try
            {
                var script = Scripts.LoadScript(file);

                // LoadScript returning null is turned into a FileNotFoundException carrying the
                // file name, so it takes the same error-reporting path as a load failure.
                if (script == null)
                {
                    throw new FileNotFoundException(null, file);
                }

                // The returned table is discarded. ExecuteScript returns null without throwing
                // when the feature is unlicensed or the variable dialog is cancelled, and in those
                // cases this method still returns true.
                ExecuteScript(script, true);

            }
            catch(Exception ex)
            {
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(),
                                                        ConstantsC.STR_ERR_RUN_SCRIPT(),
                                                        ex.Message,
                                                        null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Execute the Sql script with associated SqlScriptSettings (*.sqs) file
        /// </summary>
        /// <param name="script">Script to execute</param>
        /// <param name="promptForVariables">Whether to prompt user for variables (if any)</param>
        /// <returns>Resulting ITable of the script</returns>
        public ITable ExecuteScript(ITeltaTroScript script, bool promptForVariables = true)
        {
            // The null check is outside the try block, so this ArgumentNullException reaches the
            // caller as is rather than being rewrapped as a MapBasicException.
            if (script == null)
            {
                throw new ArgumentNullException("script");
            }

            // When SQL scripts aren't licensed, the method returns null before touching the error
            // state, so errors from an earlier run are not cleared.
            if (!IsFeatureLicensed(ConstantsC.EnableSqlScripts()))
            {
                return null;
            }

            MICore.Instance.CoreController.ClearErrors();

            try
            {
                if (script.HasVariables)
                {
                    if (promptForVariables)
                    {
                        // The dialog model is built from the script itself. A result that is false
                        // or null (cancelled or closed) ends the run with null before any command
                        // is sent.
                        var inputDialogModel = InputDialogModel.CreateModel(script, Catalog, Windows, Maps);
                        var inputDialog = new InputDialog(Windows, Catalog, Maps, inputDialogModel);
                        var result = inputDialog.ShowModalDialog(MainHwnd, true);
                        if (result != true)
                        {
                            return null;
                        }

                        // Values are copied by position: the i-th dialog variable goes to the i-th
                        // script variable, so the model must list them in the same order and count
                        // as script.Variables. With promptForVariables false, each variable keeps
                        // the Value it already had.
                        var i = 0;
                        foreach (var var in script.Variables)
                        {
                            var.Value = inputDialogModel.Variables[i++].MapBasicValue;
                        }
                    }
                }

                // selectionTable starts as "Selection", and later steps compare against that word.
                // It stays "Selection" when no branch below names a target table, and the current
                // selection is then used.
                ITable resultingTable = null;
                var selectionTable = "Selection";
                Sql atScript = null;
                // Parse failures are swallowed and atScript stays null. Every later use goes
                // through ?. guards, so an unparsable script just falls back to the default table
                // name.
                try
                {
                    atScript = SqlParser.Parse(script.ScriptTextComplete);
                }
                catch { }
                if (script.ScriptType == ScriptType.Python)
                {
                    // Python code runs only if TeltaTroProApplication.Instance is non-null. No
                    // branch further down names a table for Python scripts, so their result comes
                    // from the selection.
                    TeltaTroProApplication.Instance?.ExecutePythonCode(script.ScriptTextComplete, script.FilePath);
                    script.LastAccessed = DateTime.Now;
                }
                else if (script.ScriptType == ScriptType.Table)
                {
                    // Table scripts run SQL on a DBMS connection and write the rows into a local
                    // table. bReplaceTable means an open table with the target name is closed
                    // first; it is true only when rows aren't being appended.
                    selectionTable = script.OutputTable;
                    var bReplaceTable = !script.AppendRows;
                    if (string.IsNullOrEmpty(selectionTable))
                    {
                        // With no output table configured, the name comes from the last SELECT's
                        // first FROM table, alias preferred. Nothing is replaced in this case; a
                        // free name is found further down instead.
                        bReplaceTable = false;
                        if (atScript?.SelectStatements?.Count > 0)
                        {
                            var atSelect = atScript.SelectStatements[atScript.SelectStatements.Count - 1];

                            selectionTable = atSelect.From?.Tables[0].Alias;
                            if (string.IsNullOrEmpty(selectionTable))
                            {
                                selectionTable = atSelect.From?.Tables[0].Name;
                            }
                            if (!string.IsNullOrEmpty(selectionTable))
                            {
                                // Any schema prefix is cut at the last dot, and quote characters
                                // are then stripped. For example, dbo."Parcels" with a
                                // double-quote ConnectionQuote gives Parcels. A name without a
                                // dot, or one ending in a dot, is kept whole and not stripped.
                                var ich = selectionTable.LastIndexOf(".") + 1;
                                if (ich > 0 && selectionTable.Length > ich)
                                {
                                    selectionTable = selectionTable.Substring(ich)?.Replace(script.ConnectionQuote, "");
                                }
                            }
                            if (string.IsNullOrEmpty(selectionTable))
                            {
                                // Used when the FROM clause yields neither an alias nor a name.
                                selectionTable = "DBMS_Query1";
                            }
                        }
                    }
                    // The friendly name keeps the name as derived, before MapBasic's
                    // PathToTableName$ converts it into the table name used for every catalog
                    // lookup and command below.
                    script.OutputTable = selectionTable;
                    var outputFriendlyName = selectionTable;
                    script.OutputFriendlyName = outputFriendlyName;
                    selectionTable = this.EvalMapBasicCommand("PathToTableName$(\"" + selectionTable + "\")");
                    var firstTable = Catalog.Tables[selectionTable];
                    // When replacing, the existing table is closed before any command runs, so the
                    // fetch or link below can reuse the same name.
                    if (firstTable != null && bReplaceTable)
                    {
                        firstTable.Close(true);
                    }
                    var sqlText = script.ScriptText;
                    resultingTable = Catalog.Tables[selectionTable];
                    // When the name is taken and nothing may be replaced or appended, a numbered
                    // name is tried instead. Trailing digits become the first number. For example,
                    // DBMS_Query1 already open gives base DBMS_Query, tries DBMS_Query1, then
                    // picks DBMS_Query2, with friendly name "DBMS_Query1 2". A name without digits
                    // starts at 1.
                    if (resultingTable != null && !bReplaceTable && !script.AppendRows)
                    {
                        var rx = System.Text.RegularExpressions.Regex.Match(selectionTable, @"\d+$");
                        var firstNumber = 1;
                        if (rx.Success)
                        {
                            firstNumber = int.Parse(selectionTable.Substring(selectionTable.Length - rx.Length));
                            selectionTable = selectionTable.Substring(0, selectionTable.Length - rx.Length);
                        }
                        int n;
                        // At most 100 candidates are tried. If all of them exist, selectionTable
                        // stays the base name with its digits removed.
                        for (n = 0; n < 100; n++)
                        {
                            resultingTable = Catalog.Tables[string.Format("{0}{1}", selectionTable, firstNumber + n)];
                            if (resultingTable == null)
                            {
                                selectionTable = string.Format("{0}{1}", selectionTable, firstNumber + n);
                                break;
                            }
                        }

                        outputFriendlyName = string.Format("{0} {1}", outputFriendlyName, firstNumber + n);
                        script.OutputFriendlyName = outputFriendlyName;
                    }
                    foreach (var var in script.Variables)
                    {
                        // Logical, Date, Float, Integer, SmallInt and Table values are inserted as
                        // they are. Every other type is wrapped in double quotes, with inner
                        // quotes doubled.
                        var bQuote = true;
                        string varValue = var.Value;
                        switch (var.Type)
                        {
                            case ScriptVariableType.Logical:
                                bQuote = false;
                                break;
                            case ScriptVariableType.Date:
                                bQuote = false;
                                break;
                            case ScriptVariableType.Float:
                                bQuote = false;
                                break;
                            case ScriptVariableType.Integer:
                                bQuote = false;
                                break;
                            case ScriptVariableType.SmallInt:
                                bQuote = false;
                                break;
                            case ScriptVariableType.Table:
                                bQuote = false;
                                break;
                        }
                        if (var.Value != null)
                        {
                            if (bQuote)
                            {
                                varValue = "\"" + var.Value.Replace("\"", "\"\"") + "\"";
                            }
                        }
                        // Substitution is plain text replacement of the variable's name wherever
                        // it appears in ScriptText. A null Value removes those occurrences,
                        // because String.Replace treats a null replacement as empty.
                        sqlText = sqlText.Replace(var.Name, varValue);
                    }
                    // Line breaks are flattened and double quotes doubled so the SQL can sit
                    // inside a quoted MapBasic string. A variable already quoted as "a" becomes
                    // ""a"", which MapBasic reads back as "a".
                    sqlText = sqlText.Replace("\r\n", " ").Replace("\"", "\"\"");
                    var cxnNumber = script.ConnectionNumber;
                    var limitClause = "";
                    if (script.LimitRows)
                    {
                        // The row limit is formatted with the invariant culture so the number
                        // contains no group separators.
                        limitClause = " LIMIT " + script.RowLimit.ToString("D", System.Globalization.CultureInfo.InvariantCulture);
                    }

                    if (script.DMBSOutputType == "Linked" && !script.AppendRows)
                    {
                        // Linked output (new rows only) links the query as a remote table. The
                        // .tab file goes in the remote-table preference folder, named after
                        // selectionTable.
                        var tableOutPath = this.EvalMapBasicCommand(
                            "GetPreferencePath$(PREFERENCE_PATH_REMOTETABLE)");
                        tableOutPath = System.IO.Path.Combine(tableOutPath, selectionTable + ".tab");

                        var serverCommand = String.Format(
                            @"server {0} link table ""{1}"" toolkit ""{2}"" into  ""{3}"" File ""{4}"" type NATIVEX charset ""UTF-8"" showmakemappabledlg off{5} friendlyname ""{6}""",
                            cxnNumber, sqlText, script.ToolKit, selectionTable, tableOutPath, limitClause,
                            outputFriendlyName);
                        MapBasicCommand.CommandController.RunMapBasicCommand(serverCommand, false, true);
                        script.LastAccessed = DateTime.Now;
                    }
                    else if (script.DMBSOutputType == "Live" && !script.AppendRows)
                    {
                        // Live output registers the query as a cached ODBC table under the
                        // remote-table folder and then opens it.
                        var tableOutPath = this.EvalMapBasicCommand(
                            "GetPreferencePath$(PREFERENCE_PATH_REMOTETABLE)");
                        tableOutPath = System.IO.Path.Combine(tableOutPath, selectionTable + ".tab");

                        var serverCommand = String.Format(
                            @"register table ""{0}"" type ODBC Connection Handle {1} toolkit ""{2}"" CACHE ON Behavior 1 {3} table ""{4}"" into  ""{5}"" showmakemappabledlg off  friendlyname ""{6}"" open table ""{7}""  ",
                            selectionTable, cxnNumber, script.ToolKit, limitClause, sqlText, tableOutPath,
                            outputFriendlyName, tableOutPath);
                        MapBasicCommand.CommandController.RunMapBasicCommand(serverCommand, false, true);
                        script.LastAccessed = DateTime.Now;
                    }
                    else if (script.DMBSOutputType == "Linked" && script.AppendRows)
                    {
                        // Linked output with AppendRows appends the query result to the existing
                        // linked table.
                        var serverCommand = "server append " + selectionTable + " \"" + sqlText + "\"";
                        MapBasicCommand.CommandController.RunMapBasicCommand(serverCommand, false, true);
                        script.LastAccessed = DateTime.Now;
                    }
                    else
                    {
                        // Every other combination ends up here, including Live with AppendRows or
                        // any other DMBSOutputType. The rows are fetched into a native table in
                        // the table preference folder.
                        var tableOutPath = this.EvalMapBasicCommand(
                            "GetPreferencePath$(PREFERENCE_PATH_TABLE)");
                        tableOutPath = System.IO.Path.Combine(tableOutPath, selectionTable + ".tab");

                        var csys = "(auto)";
                        // The coordinate system is detected automatically. A configured CoordSys
                        // value X is passed as "(auto, X)".
                        if (!string.IsNullOrEmpty(script.CoordSys))
                        {
                            csys = "(auto, " + script.CoordSys + ")";
                        }
                        // The append keyword is added only when appending and a table with this
                        // name was open before the run.
                        var append = script.AppendRows && firstTable != null ? " append " : "";
                        // Builds a small MapBasic program that declares a statement handle,
                        // executes the SQL on the connection, fetches the result into the file,
                        // and releases the handle.
                        var serverCommand =
                            string.Format(
                                "dim stmnt as integer\r\nstmnt = server_execute({0}, \"{1}\")\r\nserver stmnt fetch into \"{2}\" {3} FILE \"{4}\"{5}\r\nundim stmnt\r\n",
                                cxnNumber, sqlText, selectionTable, csys, tableOutPath, append
                                );
                        MapBasicCommand.CommandController.RunMapBasicCommand(serverCommand, false, true);
                        script.LastAccessed = DateTime.Now;
                    }
                }
                else
                {
                    // Select, Update, Delete, Insert and Unknown scripts run their full text
                    // directly as MapBasic.
                    MapBasicCommand.CommandController.RunMapBasicCommand(script.ScriptTextComplete, false, true);
                    script.LastAccessed = DateTime.Now;
                }

                // Set only for "select update for" scripts. It makes them behave like Select
                // scripts when browsing, and limits restyling of an existing layer.
                var scriptBindsToSelectionTable = false;
                if (script.ScriptType == ScriptType.Select)
                {
                    if (atScript?.SelectStatements?.Count > 0)
                    {
                        var sIntoClause = atScript.SelectStatements[atScript.SelectStatements.Count - 1].Into?.ClauseText;

                        // A Select's INTO target replaces the default only when it is non-blank
                        // and isn't "Selection" in any letter case.
                        if (string.Compare(sIntoClause, "Selection", StringComparison.OrdinalIgnoreCase) != 0 && !string.IsNullOrWhiteSpace(sIntoClause))
                        {
                            selectionTable = sIntoClause;
                        }
                    }
                }
                else if (script.ScriptType == ScriptType.Update)
                {
                    if (atScript?.UpdateStatements?.Count > 0)
                    {
                        // For Update, Delete and Insert scripts, the table named in the last
                        // statement of that kind is treated as the result.
                        selectionTable = atScript.UpdateStatements[atScript.UpdateStatements.Count - 1].Table.ClauseText;
                    }
                }
                else if (script.ScriptType == ScriptType.Delete)
                {
                    if (atScript?.DeleteStatements?.Count > 0)
                    {
                        selectionTable = atScript.DeleteStatements[atScript.DeleteStatements.Count - 1].From.ClauseText;
                    }
                }
                else if (script.ScriptType == ScriptType.Insert)
                {
                    if (atScript?.InsertStatements?.Count > 0)
                    {
                        selectionTable = atScript.InsertStatements[atScript.InsertStatements.Count - 1].Into.ClauseText;
                    }
                }
                else if (script.ScriptType == ScriptType.Unknown)
                {
                    if (script.ScriptTextComplete.StartsWith("select update for ", StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            // The table name runs up to the first space. For example, "select
                            // update for Parcels where x" gives Parcels. Text with no space makes
                            // Substring throw, the name falls back to "Selection", and
                            // scriptBindsToSelectionTable stays false.
                            var selUpdTabName = script.ScriptTextComplete.Remove(0, "select update for ".Length);
                            selectionTable = selUpdTabName.Substring(0, selUpdTabName.IndexOf(' '));
                            scriptBindsToSelectionTable = true;
                        }
                        catch
                        {
                            selectionTable = "Selection";
                        }
                    }
                }

                // The selection is turned into a table only when it will be browsed or mapped.
                // Otherwise resultingTable keeps its earlier value, which is null for every
                // non-Table script.
                if (string.Compare(selectionTable, "Selection", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (script.BrowseOutput || script.MapOutput)
                    {
                        resultingTable = Catalog.ConvertSelectionToTable();
                    }
                }
                else
                {
                    resultingTable = Catalog.Tables[selectionTable];
                }

                if (resultingTable == null)
                {
                    // Even with no table, the same menu command that FindOutput runs at the end is
                    // still issued before returning null.
                    if (script.FindOutput)
                    {
                        MapBasicCommand.CommandController.RunMapBasicCommand("Run Menu Command 306", false, true);
                    }
                    return null;
                }
                if (script.BrowseOutput)
                {
                    // Select, Table and select-update results always open a new browser. Other
                    // types reuse a browser that already depends on the table.
                    var newBrowser = script.ScriptType == ScriptType.Select || script.ScriptType == ScriptType.Table || scriptBindsToSelectionTable;

                    if (!newBrowser)
                    {
                        // Browsers are searched in ascending ActivatedTime order. The first one
                        // showing the table is brought to the front, and no new browser opens.
                        var browserWindows = Windows.Where(w => w.WindowType == WindowType.BrowserWindow)
                            .OrderBy(w => w.ActivatedTime).ToList();

                        var bTableOpenInBrowser = false;
                        if (browserWindows.Count > 0)
                        {
                            foreach (var browserWindow in browserWindows)
                            {
                                if (this.IsTableOpenInBrowser(resultingTable.Alias, browserWindow.WindowId))
                                {
                                    bTableOpenInBrowser = true;
                                    MapBasicCommand.CommandController.RunMapBasicCommand(
                                        string.Format("Set Window {0} Front", browserWindow.WindowId), false, true);
                                    break;
                                }
                            }
                        }
                        newBrowser = !bTableOpenInBrowser;
                    }
                    if (newBrowser)
                    {
                        MapBasicCommand.CommandController.RunMapBasicCommand("Browse * From " + resultingTable.Alias, false, true);
                    }
                }
                var bTableOpenInMap = false;
                // Map output is skipped for tables that aren't mappable. In that case no layer
                // settings below are applied.
                if (script.MapOutput && resultingTable.IsMappable)
                {
                    var mapWindows = Windows.Where(w => w.WindowType == WindowType.ViewWindow)
                        .OrderBy(w => w.ActivatedTime).ToList();

                    int mapWindowId;
                    if (mapWindows.Count > 0)
                    {
                        // The last entry in ascending ActivatedTime order is the map window with
                        // the greatest ActivatedTime.
                        mapWindowId = mapWindows[mapWindows.Count - 1].WindowId;
                        bTableOpenInMap = IsTableOpenInMapper(resultingTable.Alias, mapWindowId, out var _);
                        // Select results are always added as a new auto layer, even when the table
                        // is already in the map. Other types add a layer only when the table is
                        // absent, and otherwise just bring the window to the front.
                        if (script.ScriptType == ScriptType.Select || !bTableOpenInMap)
                        {
                            MapBasicCommand.CommandController.RunMapBasicCommand(
                                string.Format("Add Map Window {0} Auto Layer {1} Set Window {2} Front", mapWindowId,
                                    resultingTable.Alias, mapWindowId), false, true);
                        }
                        else if (bTableOpenInMap)
                        {
                            MapBasicCommand.CommandController.RunMapBasicCommand(string.Format("Set Window {0} Front", mapWindowId), false,
                                true);
                        }
                    }
                    else
                    {
                        MapBasicCommand.CommandController.RunMapBasicCommand("Map From " + resultingTable.Alias, false, true);
                        // A new map window's id is read from the front window. If that can't be
                        // parsed, `mapWindowId` is -1 and all the layer settings below are skipped.
                        if (!int.TryParse(EvalMapBasicCommand("FrontWindow()"), out mapWindowId))
                        {
                            mapWindowId = -1;
                        }
                    }
                    int friendlyNameLayer;
                    // Each setting looks up the layer number again, and is skipped when the table
                    // is not a layer of window `mapWindowId`.
                    if (!string.IsNullOrWhiteSpace(script.OutputFriendlyName) && mapWindowId != -1 && IsTableOpenInMapper(resultingTable.Alias, mapWindowId, out friendlyNameLayer))
                    {
                        // Applies OutputFriendlyName, which the Table branch may have numbered, to
                        // the layer the table occupies in that map.
                        RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} FriendlyName \"{2}\"",  mapWindowId, friendlyNameLayer, script.OutputFriendlyName), true, true);
                    }
                    int styleLayer;
                    // The colour override is skipped when a select-update script's table was
                    // already in the map, so its existing layer keeps its display. An empty style
                    // string from InteropUtility also skips it.
                    if (ApplyColorOverride(script, scriptBindsToSelectionTable) && mapWindowId != -1 && IsTableOpenInMapper(resultingTable.Alias, mapWindowId, out styleLayer) && (!bTableOpenInMap || !scriptBindsToSelectionTable))
                    {
                        string styleColor = InteropUtility.StylesToMapBasicString((uint)script.StyleOverrideColor);
                        if (!string.IsNullOrEmpty(styleColor))
                        {
                            this.RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Display Global Global {2}", mapWindowId, styleLayer, styleColor), true, true);
                        }
                    }
                    int labelLayer;
                    if (script.AutoLabel && mapWindowId != -1 && IsTableOpenInMapper(resultingTable.Alias, mapWindowId, out labelLayer) && (!bTableOpenInMap || !scriptBindsToSelectionTable))
                    {
                        string withColumn = "";
                        // Labels use the first column whose name contains dialog string 34111,
                        // compared case-insensitively. With no such column, the With clause is
                        // left out and the default label expression applies.
                        foreach (var col in resultingTable.Columns)
                        {
                            var strLabelByClauseText = StringResources.StringURL.GetDialogString(34111);
                            if (col.Name.ToLower().Contains(strLabelByClauseText.ToLower()))
                            {
                                withColumn = " With " + col.Name;
                                break;
                            }
                        }
                        this.RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Label Auto On Font (\"Arial\",257,9,0,16777215){2}", mapWindowId, labelLayer, withColumn), true, true);
                    }
                    int zoomLayer;
                    // Zooming to the whole layer happens only for Table scripts that ask for
                    // FindOutput.
                    if (script.ScriptType == ScriptType.Table && script.FindOutput && mapWindowId != -1 && IsTableOpenInMapper(resultingTable.Alias, mapWindowId, out zoomLayer))
                    {
                        this.RunMapBasicCommand(string.Format("Set Map Window {0} Zoom Entire Layer {1}", mapWindowId, zoomLayer), true, true);
                    }
                }

                if (script.FindOutput)
                {
                    MapBasicCommand.CommandController.RunMapBasicCommand("Run Menu Command 306", false, true);
                }

                return resultingTable;
            }
            catch (Exception ex)
            {
                // Every failure in the run is rethrown as a MapBasicException with code 0. Only
                // the message of the original exception is carried over.
                throw new MapBasicException(ex.Message, 0);
            }
        }

        /// <summary>
        /// Writes the dialog's values back into the caller's dictionaries by matching "Name". A
        /// dictionary with a "Variables" entry is walked recursively with the children of the
        /// output variable whose name it matched. A null collection, or a
        /// "Variables" entry of another type, ends that branch.
        /// </summary>
        internal void ProcessOutputVariables(List<InputDialogVariable> outputVariables, IEnumerable<System.Collections.Generic.IDictionary<string, object>> variables)
        {
            if (variables == null)
            {
                return;
            }

            // Every output variable is compared with every dictionary, so all dictionaries sharing
            // a Name receive the same Value. For example, {Name:"a"} with dialog variable a = 5
            // gets "Value" set to 5. Dictionaries without a "Name" key are left untouched.
            foreach (var outputVariable in outputVariables)
            {
                foreach (var variable in variables)
                {
                    if (variable.ContainsKey("Name") && variable["Name"].ToString() == outputVariable.Name)
                    {
                        variable["Value"] = outputVariable.Value;

                        if (variable.ContainsKey("Variables") && outputVariable.Variables != null)
                        {
                            ProcessOutputVariables(outputVariable.Variables, variable["Variables"] as IEnumerable<IDictionary<string, object>>);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Show am Input Dialog to accept user input
        /// </summary>
        /// <param name="title">Title of the dialog</param>
        /// <param name="variables">A collection of variables to show in the input dialog</param>
        /// <param name="dialogProperties">A collection of properties describing the input dialog's look and feel</param>
        /// <returns>Returns true if user clicked OK else false</returns>
        public bool Input(string title, IEnumerable<System.Collections.Generic.IDictionary<string, object>> variables, System.Collections.Generic.IDictionary<string, object> dialogProperties = null)
        {
            try
            {
                // A null collection returns false without showing the dialog. Any exception while
                // building or showing it also returns false.
                if (variables == null)
                {
                    return false;
                }

                var inputDialogModel = InputDialogModel.CreateModel(title, Catalog, Windows, Maps, variables, dialogProperties);
                var inputDialog = new InputDialog(Windows, Catalog, Maps, inputDialogModel);
                var inputDialogResult = inputDialog.ShowModalDialog(MainHwnd, true);

                var result = true;

                // ShowModalDialog's result counts only when it equals true, so a closed or
                // cancelled dialog (false or null) leaves the caller's dictionaries unchanged.
                if (inputDialogResult == result)
                {
                    ProcessOutputVariables(inputDialogModel.Variables, variables);

                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool ApplyColorOverride(ITeltaTroScript script, bool bSelectUpdate)
        {
            // True only for map output from Select, Table or select-update scripts whose
            // StyleOverrideMode is non-zero.
            if (script != null && script.MapOutput)
            {
                if (script.ScriptType == ScriptType.Select || script.ScriptType == ScriptType.Table || bSelectUpdate)
                {
                    return script.StyleOverrideMode != 0;
                }
            }
            return false;
        }

        private bool IsTableOpenInMapper(string alias, int windowId, out int layerId)
        {
            // The window must be a map known to Maps; otherwise layerId is 0 and the result is
            // false. For a map, the layer number comes from the core's dependency check.
            var map = this.Maps.GetMapByWindowId(windowId);
            if (map == null)
            {
                layerId = 0;
                return false;
            }

            return MICore.Instance.CoreController.IsWindowDependentOnTable(windowId, alias, out layerId);
        }

        private bool IsTableOpenInBrowser(string alias, int windowId)
        {
            // The window id isn't checked to be a browser here. The only caller in this file
            // passes ids already filtered to browser windows.
            return MICore.Instance.CoreController.IsWindowDependentOnTable(windowId, alias, out _);
        }

        public IList<IConnection> Connections { get; set; }

        private int GetConnectionNumber(UIntPtr connectionHandle)
        {
            // Passes the handle straight to the core controller and returns its connection number
            // unchanged.
            return MICore.Instance.CoreController.GetConnectionNumber(connectionHandle);
        }

        /// <summary>
        /// Context Menus
        /// </summary>
        public INativeContextMenus ContextMenus { get; set; }

        /// <summary>
        /// Background Tasks
        /// </summary>
        public ITeltaTroTasks BackgroundTasks { get; private set; }
        /// <summary>
        /// Notifications
        /// </summary>
        public INotifications Notifications { get; private set; }

        /// <summary>
        /// Register a user control with TeltaTro Pro to be hosted as a document window
        /// </summary>
        /// <param name="el"></param>
        /// <param name="caption"></param>
        /// <param name="properties"></param>
        /// <returns></returns>
        public IWindowInfo RegisterUserControl(FrameworkElement el,
                                               string caption,
                                               IEnumerable<KeyValuePair<string, string>> properties = null)
        {
            // The window type depends on IsDocumentWindow(properties). The core allocates the
            // window id, which must exist before AddToWindowList records the element under it.
            var windowType = (int)(this.IsDocumentWindow(properties) ? WindowType.CustomWpfDocWindow : WindowType.CustomWpfWindow);
            var windowId = MICore.Instance.CoreController.RegisterUserControl(windowType);
            return AddToWindowList(windowId, windowType, caption, el, properties);
        }

        /// <summary>
        /// Register a user control with TeltaTro Pro to be hosted as a document window
        /// </summary>
        /// <param name="hwndIntPtr"></param>
        /// <param name="caption"></param>
        /// <param name="properties"></param>
        /// <returns></returns>
        public IWindowInfo RegisterUserControl(IntPtr hwndIntPtr,
                                               string caption,
                                               IEnumerable<KeyValuePair<string, string>> properties = null)
        {
            var windowType = (int)(this.IsDocumentWindow(properties) ? WindowType.CustomWpfDocWindow : WindowType.CustomWpfWindow);
            var windowId = MICore.Instance.CoreController.RegisterUserControl(windowType);
            // The native handle is wrapped in a DefaultXvtHwndHost built with the same type and
            // id, so it can join the window list like a WPF element.
            var ctrl = new DefaultXvtHwndHost((WindowType)windowType, windowId, hwndIntPtr);
            return AddToWindowList(windowId, windowType, caption, ctrl, properties);
        }

        public IWindowInfo RegisterUserControl(NativeHandleContractInsulator elHandle,
                                               string caption,
                                               IEnumerable<KeyValuePair<string, string>> properties = null)
        {
            var windowType = (int)(this.IsDocumentWindow(properties) ? WindowType.CustomWpfDocWindow : WindowType.CustomWpfWindow);
            // The add-in contract is converted into a FrameworkElement. A window id is allocated
            // only when that succeeds; otherwise null is returned and nothing is registered.
            var el = System.AddIn.Pipeline.FrameworkElementAdapters.ContractToViewAdapter(elHandle);
            if (el != null)
            {
                if(!string.IsNullOrEmpty(elHandle.Name))
                {
                    el.Name = elHandle.Name;
                }
                el.Focusable = true;
                var windowId = MICore.Instance.CoreController.RegisterUserControl(windowType);
                // The as cast yields null if AddToWindowList returns an IWindowInfo that isn't a
                // WindowInfo.
                return AddToWindowList(windowId, windowType, caption, el, properties) as WindowInfo;
            }
            return null;
        }
        /// <summary>
        /// Registers a routed UI command so that it can be executed using the RunCommand() method
        /// </summary>
        /// <param name="commandId"></param>
        /// <param name="command"></param>
        public void RegisterRunMenuCommand(int commandId, ICommand command)
        {
            // Along with recording the command under its id, the id is enabled in the MapBasic
            // command controller.
            _runMenuCommands.Add(commandId, command);
            MapBasicCommand.CommandController.EnableCommand(commandId, true);
        }

        public void UnregisterRunMenuCommand(int commandId)
        {
            // Only the local entry is removed, and an unknown id is ignored. The controller's
            // enabled state for the id is left as it is.
            if(_runMenuCommands.ContainsKey(commandId))
            {
                _runMenuCommands.Remove(commandId);
            }
        }

        public Uri Icon
        {
            set
            {
                // The property is write-only, and any exception from setting the icon is
                // discarded.
                try
                {
                    _integratedMappingApplication.SetApplicationIcon(value);
                }
                catch (Exception)
                {
                }
            }
        }

        public IWindowInfo CreateUnattachedWindow(string mapBasicStatement)
        {
            // _interceptedWindow is cleared and _toIntercept raised only for the duration of the
            // command. The method returns whatever _interceptedWindow holds after that run, which
            // may be null. An empty statement falls back to a WindowInfo call on the front window.
            _interceptedWindow = null;
            _toIntercept = true;
            this.RunMapBasicCommand(string.IsNullOrEmpty(mapBasicStatement)? "Run Command WindowInfo(FrontWindow(),15)": mapBasicStatement, false, true);
            _toIntercept = false;
            return _interceptedWindow;
        }

        public void RunMapBasicCommand(string command, bool echo = true, bool reportErrorsToMapBasic = true)
        {
            // Forwards unchanged to TeltaTroCore.
            TeltaTroCore.RunMapBasicCommand(command, echo, reportErrorsToMapBasic);
        }

        public string EvalMapBasicCommand(string command, bool reportErrorsToMapBasic = true)
        {
            return TeltaTroCore.EvalMapBasicCommand(command, reportErrorsToMapBasic);
        }

        public bool IsFeatureLicensed(string feature)
        {
            // Returns false when no command controller exists yet. Otherwise the controller's
            // answer is returned.
            var result = false;

            if (MapBasicCommand.CommandController != null)
            {
                result = MapBasicCommand.CommandController.IsFeatureLicensed(feature, false);
            }

            return result;
        }

        public void NotifySubscriptionChanged()
        {
            // Forwards to the application events object, which raises the subscription-changed
            // notification.
            _applicationEventsImpl.OnSubscriptionChanged();
        }
        internal static List<Type> _sMapBasicCommandList
        {
            get
            {
                // Built on first read: every enum type in MapBasicCommand's assembly that carries
                // CommandAttribute. AsParallel without AsOrdered doesn't keep assembly order, so
                // the order of the bindings built from this list isn't fixed.
                return  _sMbCommandList ?? (_sMbCommandList =  typeof(MapBasicCommand).Assembly.GetTypes().AsParallel().Where(x => x.IsEnum && x.GetCustomAttributes(typeof(CommandAttribute), false).Any() ).ToList());
            }
        }

        public CommandBindingCollection InitializeCommandBindings(ExecutedRoutedEventHandler exec = null,
                                                                  CanExecuteRoutedEventHandler canExec = null)
        {
            // Only a call with both handlers null is cached in _nullCommandBinding and returned on
            // later calls. A call with any custom handler builds a fresh collection each time.
            var bNullCommandHandlers = false;
            if (exec == null && canExec == null)
            {
                if (_nullCommandBinding != null)
                {
                    return _nullCommandBinding;
                }
                bNullCommandHandlers = true;
            }
            if (exec == null)
            {
                exec = CommandBinding_OnExecuted;
            }
            if (canExec == null)
            {
                canExec = CommandBinding_OnCanExecute;
            }

            var commandBindings = new CommandBindingCollection();
            foreach (var t in _sMapBasicCommandList)
            {
                foreach (var value in Enum.GetValues(t))
                {
                    // Enum values whose GetCommand returns null get no binding and aren't
                    // registered with the ribbon.
                    var command = ((Enum)value).GetCommand();
                    if (command != null)
                    {
                        commandBindings.Add(new CommandBinding(command, exec, canExec));
                    }

                    // Outside the main application, each command is also offered to the ribbon
                    // command manager. This applies unless its enum member carries
                    // ShowInMoreCommandsAttribute with Value false, and failures are ignored.
                    if (!IsTeltaTroApplication)
                    {
                        var attr =
                            ((Enum)value).GetType()
                                .GetMember(value.ToString())
                                .First()
                                .GetCustomAttribute<ShowInMoreCommandsAttribute>();

                        if (attr == null || attr.Value)
                        {
                            command = ((Enum)value).GetCommand();
                            if (command != null)
                            {
                                try
                                {
                                    RegisterTeltaTroCommand(command);
                                }
                                catch (Exception){}
                            }
                        }
                    }
                }
            }

            // The label, label-rule, gridline and theme commands share the same exec and canExec
            // handlers as the enum commands.
            AddCommands(LayerLabelCommands.Commands(), exec, canExec, commandBindings);
            AddCommands(LabelRulesCommands.Commands(), exec, canExec, commandBindings);
            AddCommands(GridlineCommands.Commands(), exec, canExec, commandBindings);
            AddCommands(ThemeCommands.ThemeCommandList, exec, canExec, commandBindings);

            // RunMenuCommand always uses its own Execute and CanExecute, whatever handlers were
            // passed in.
            commandBindings.Add(new CommandBinding(RunMenuCommand.MbRunMenuCommand, RunMenuCommand.Execute, RunMenuCommand.CanExecute));

            if (bNullCommandHandlers)
            {
                _nullCommandBinding = commandBindings;
            }

            return commandBindings;
        }

        private void RegisterTeltaTroCommand(TeltaTroCommand cmd)
        {
            try
            {
                // Registration needs all four of Category, Text, SmallIcon and ToolTip to be
                // non-null. Commands missing any of them are skipped silently.
                if (cmd.Category != null && cmd.Text != null && cmd.SmallIcon != null && cmd.ToolTip != null)
                {
                    RibbonCommandManager.Register(cmd, new RibbonCommandProvider(cmd.Category, cmd.Text, cmd.SmallIcon, cmd.ToolTip));
                }
            }
            catch
            {
            }
        }

        private static void AddCommands(IEnumerable<TeltaTroCommand> commands, ExecutedRoutedEventHandler exec, CanExecuteRoutedEventHandler canExec, CommandBindingCollection commandBindings)
        {
            foreach (var commandEnum in commands)
            {
                commandBindings.Add(new CommandBinding(commandEnum, exec, canExec));
            }
        }

        internal void CommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Commands that aren't TeltaTroCommand are left unhandled so they keep routing. Edit
            // commands handled by ExecuteSystemEditCommands are marked handled without calling
            // Execute. Only the Execute path resets _fromMainProRibbon.
            var command = e.Command as TeltaTroCommand;
            if (command != null)
            {
                if(!ExecuteSystemEditCommands(command as MapBasicRunMenuCommand))
                {
                    command.Execute(sender, e);
                    _fromMainProRibbon = false;
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        private static bool IsSystemEditCommand(MapBasicCommand mbCommand)
        {
            // Null is never an edit command. Redo and EditClear match by id; any id from Undo to
            // Paste matches, both ends included.
            return mbCommand != null &&
                (mbCommand.CommandId == Commands.EditMenuCommandID.Redo ||
                 mbCommand.CommandId == Commands.EditMenuCommandID.EditClear ||
                (mbCommand.CommandId >= Commands.EditMenuCommandID.Undo && mbCommand.CommandId <= Commands.EditMenuCommandID.Paste));
        }
    }
}
