/*
 * Packs host tables by sending MapBasic statements through the host application. CanExecute
 * enables the command while at least one open table passes the native, non-database and writable
 * checks. Execute lists those tables, shows the SelectTable dialog, settles pending edits, then
 * runs one Pack Table statement per chosen table. In Advanced mode the workspace is first saved to
 * a temporary .wor file; after packing every window is closed, that file is run again and the
 * earlier workspace path is set back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TeltaTro.Types;
using System.Windows.Input;

namespace TeltaTro.MelsaNex.Samples.AdvancedPackTableAddIn
{
    public class AdvancedPackTableCommand : ICommand
    {
        private readonly ITeltaTroPro _application;

        public AdvancedPackTableCommand(ITeltaTroPro application)
        {
            _application = application;
        }

        public event EventHandler CanExecuteChanged;

        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool CanExecute(object parameter)
        {
            // Each call queries the host afresh: two TableInfo evaluations per table, plus a third
            // for the read-only check when the first test passes, stopping at the first table that
            // qualifies.
            return CheckForValidOpenTables();
        }
       
        public void Execute(object parameter)
        {
            // The open tables are filtered again at click time; if none qualify, for example
            // because the last writable table was closed, a warning is shown and nothing else
            // happens.
            var tablesName = GetPackTablesNameList();
            if (tablesName == null || tablesName.Count == 0)
            {
                //show a message box
                System.Windows.Forms.MessageBox.Show(Properties.Resource.WritableTableOpenWarn, Properties.Resource.TeltaTro, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // The dialog only receives the filtered names, so only packable tables can be chosen.
            var selectTableWindow = new SelectTable(tablesName, _application);

            //set owner for popup
            var mainWindowHandlerId = new System.Windows.Interop.WindowInteropHelper(selectTableWindow);
            // Owning the dialog by the host's main window lets CenterOwner in the XAML place it
            // over TeltaTro Pro.
            mainWindowHandlerId.Owner = _application.MainHwnd;
            // ShowDialog returns a nullable bool; only the true set by the OK handler continues,
            // so Cancel or closing the window ends the command here.
            var result = selectTableWindow.ShowDialog();
            if (result.HasValue && result.Value)
            {
                var selectedTablesName = selectTableWindow.SelectedTables;
                var modeOption = selectTableWindow.SelectedMode;
                // No mode is set when the user never picked one and no mode was remembered from an
                // earlier dialog; nothing is packed in that case.
                if (selectedTablesName.Count == 0 || modeOption == null)
                {
                    return;
                }
                // False means the user chose Cancel at the save prompt or a MapBasic error was
                // already shown.
                if (SaveDiscardPendingEdits(selectedTablesName) == false)
                {
                    //Editing Not Saved
                    return;
                }

                // Simple mode packs directly; if one table fails, the error is shown, tables
                // before it stay packed and later tables are not attempted.
                if (modeOption.Id == Modes.Simple)
                {
                    //Simple Packing
                    try
                    {
                        Pack(selectedTablesName);
                    }
                    catch (MapBasicException e)
                    {
                        System.Windows.Forms.MessageBox.Show(e.Message);
                    }
                }
                else //Advanced Packing lets do some prep work
                {
                    var workspaceTemporaryPath = "";
                    var oldWorkspaceFilePath = "";

                    // Both paths are filled through ref; a false return means no temporary
                    // workspace was saved, so there is nothing to reload.
                    if (!PrePackOperations(ref workspaceTemporaryPath, ref oldWorkspaceFilePath))
                    {
                        //failed to setup packing - nothing to cleanup
                        return;
                    }
                    try
                    {
                        // Failure or success, the saved workspace is reloaded afterwards; a
                        // MapBasic error here ends the command with no message.
                        Pack(selectedTablesName);
                    }
                    catch (MapBasicException ex)
                    {
                        PostPackOperations(workspaceTemporaryPath, oldWorkspaceFilePath);
                        return;
                    }
                    PostPackOperations(workspaceTemporaryPath, oldWorkspaceFilePath);

                }
            }
        }

        /// <summary>
        /// For a table named Roads this runs Pack Table Roads Graphic Data Interactive; the name is
        /// inserted exactly as given.
        /// </summary>
        private void Pack(List<string> tablesList)
        {   
            foreach (var tableName in tablesList)
            {
                string packCommand = "Pack Table " + tableName + " Graphic Data Interactive";               
                _application.RunMapBasicCommand(packCommand, true);
            }
        }

        /// <summary>
        /// Does nothing when no temporary workspace path was produced. Otherwise it closes every
        /// window, runs the saved .wor file and sets the workspace path back to the value recorded
        /// before packing.
        /// </summary>
        private void PostPackOperations(string workspaceTemporaryPath, string oldWorkspaceFilePath)
        {
            if (string.IsNullOrEmpty(workspaceTemporaryPath))
            {
                return;
            }

            //close all windows
            var numberOfWindows = Convert.ToInt32(_application.EvalMapBasicCommand("NumWindows()"));
            if (numberOfWindows > 0)
            {
                // All ids are read first and the windows closed afterwards, so closing never
                // disturbs the positional WindowId(i) lookups; window positions start at 1.
                var windowIdsArray = new List<int>(numberOfWindows);
                for (var i = 1; i <= numberOfWindows; i++)
                {
                    var windowId = Convert.ToInt32(_application.EvalMapBasicCommand($"WindowId({i})"));
                    windowIdsArray.Add(windowId);
                }
                foreach (var windowId in windowIdsArray)
                {
                    // A window that fails to close is skipped, so the remaining windows and the
                    // reload still run.
                    try
                    {
                        _application.RunMapBasicCommand($"Close Window {windowId}", false);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            _application.RunMapBasicCommand("Run Application NoMRU \"" + workspaceTemporaryPath + "\" Mode Default", false);
            _application.RunMapBasicCommand("Set Workspace Path \"" + oldWorkspaceFilePath + "\"", false);
        }
      
        /// <summary>
        /// Gets a temporary file name from MapBasic, swaps its extension to wor, records the
        /// current workspace path and saves the workspace to the temporary file. If no name comes
        /// back, it returns false and both refs stay as passed; if the save raises a MapBasic
        /// error, it returns false with the refs already set.
        /// </summary>
        private bool PrePackOperations(ref string workspaceTemporaryPath, ref string oldWorkspaceFilePath)
        {
            var tempFile = _application.EvalMapBasicCommand("TempFileName$(\"\")");
            if (string.IsNullOrEmpty(tempFile))
            {
                // error is handled by caller
                return false;
            }
            
            //save workspace with "WOR" extension temporarily
            bool prepPackCompleted = true;
            // For example, C:\Temp\abc.tmp becomes C:\Temp\abc.wor.
            workspaceTemporaryPath = Path.ChangeExtension(tempFile, "wor");
            oldWorkspaceFilePath = _application.EvalMapBasicCommand("GetCurrentWorkspacePath$()");
            try
            {
                _application.RunMapBasicCommand("Save Workspace As \"" + workspaceTemporaryPath + "\" Mode Current", false);
            }
            catch (MapBasicException ex)
            {
                //error is handled by caller
                prepPackCompleted = false;             
            }
            return prepPackCompleted;
        }

        /// <summary>
        /// Checks if there is a valid opened table for the selected command
        /// </summary>
        /// <returns></returns>
        private bool CheckForValidOpenTables()
        {
            var validTableOpen = false;
            // Table ids run from 1 to NumTables(); with no open tables the loop body never runs
            // and the result is false.
            var tablesCount = Convert.ToInt32(_application.EvalMapBasicCommand("NumTables()"));
            for (var tableId = 1; tableId <= tablesCount; tableId++)
            {
                if (IsTableNativeAndNotInUse(tableId) && !IsTableReadOnly(tableId))
                {
                    validTableOpen = true;
                    break;
                }
            }
            return validTableOpen;
        }

        /// <summary>
        /// Commit pending edits
        /// </summary>
        /// <param name="lstTablesName"></param>
        /// <returns></returns>
        private bool SaveDiscardPendingEdits(List<string> lstTablesName)
        {
            try
            {
                // Walks every open table by id and matches its name against the selected list. A
                // selected table whose TableInfo code 10 gives T is committed at once without
                // asking; otherwise one whose code 9 gives T is gathered for a single prompt.
                var lstModifiedTables = new List<string>();
                var hasModifiedTable = false;
                var numOfTables = Convert.ToInt32(_application.EvalMapBasicCommand("NumTables()"));
                for (var i = 1; i <= numOfTables; i++)
                {
                    var command = $"TableInfo({i}, 1)";
                    var tableName = _application.EvalMapBasicCommand(command);
                    if (lstTablesName.Contains(tableName))
                    {
                        command = $"TableInfo({i}, 9)";
                        var isEdited = _application.EvalMapBasicCommand(command);
                        command = $"TableInfo({i}, 10)";
                        if (_application.EvalMapBasicCommand(command) == "T") //Save changes
                        {
                            _application.RunMapBasicCommand($"Commit Table {tableName}", true);
                        }
                        else if (isEdited == "T")
                        {
                            hasModifiedTable = true;
                            lstModifiedTables.Add(tableName);
                        }
                    }
                }
                if (hasModifiedTable)
                {
                    // One prompt names all gathered tables, joined as Roads, Rivers; Yes commits
                    // them all, No rolls them all back, and Cancel stops before packing.
                    var result = System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resource.PackSaveDiscardTableWarning, string.Join(", ", lstModifiedTables)), Properties.Resource.TeltaTro, System.Windows.Forms.MessageBoxButtons.YesNoCancel);
                    if (result == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return false;
                    }
                    var commit = (result == System.Windows.Forms.DialogResult.Yes);
                    foreach (var tableName in lstModifiedTables)
                    {
                        _application.RunMapBasicCommand($"{(commit ? "Commit" : "Rollback")} Table {tableName}", true);
                    }
                }
            }
            catch (MapBasicException e)
            {
                // A MapBasic error at any step is shown and returns false, so packing is skipped;
                // commits already run stay in place.
                System.Windows.Forms.MessageBox.Show(e.Message, Properties.Resource.TeltaTro, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
       
        /// <summary>
        /// Checks if table is read-only 
        /// </summary>
        /// <param name="index">table index in the table list</param>
        /// <returns>true if read-only</returns>
        private bool IsTableReadOnly(int index)
        {
            // Only the exact string T counts as read-only; any other result is treated as
            // writable.
            var command = $"TableInfo({index}, 6)"; // Select only readOnly tables                    
            string isReadOnly = _application.EvalMapBasicCommand(command);
            if (isReadOnly == "T") //Remove if read-only 
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check is selected table is native (not linked or a query) and not in use.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool IsTableNativeAndNotInUse(int index)
        {
            var command = $"TableInfo({index}, 3)"; // Select only native tables
            // Convert.ToInt16 throws FormatException if the result is not numeric. The table
            // passes only when this value is 1 and the code 46 result is exactly F.
            var status = Convert.ToInt16(_application.EvalMapBasicCommand(command));
            command = $"TableInfo({index}, 46)"; // Database Table?
            var inDatabase = _application.EvalMapBasicCommand(command);
            if (status == 1 && inDatabase == "F")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets a list of table names that are open, not read only, and are not sql or linked tables.
        /// </summary>
        /// <returns></returns>
        private List<string> GetPackTablesNameList()
        {
            // Uses the same test as CheckForValidOpenTables but scans every table, adding names in
            // table-id order; the list is empty, never null, when none qualify.
            var tablesList = new List<string>();
            var tablesCount = Convert.ToInt32(_application.EvalMapBasicCommand("NumTables()"));
            for (var tableIndex = 1; tableIndex <= tablesCount; tableIndex++)
            {
                if (IsTableNativeAndNotInUse(tableIndex) && !IsTableReadOnly(tableIndex))
                {
                    var readOnlyTableCommand = $"TableInfo({tableIndex}, 1)"; // Get table names
                    var tableName = _application.EvalMapBasicCommand(readOnlyTableCommand);
                    tablesList.Add(tableName);
                }
            }
            return tablesList;
        }
    }
}
