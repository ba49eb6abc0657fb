/*
 * Builds input-dialog descriptions for a multi-table export and a multi-table Save Copy As, and
 * runs a Python script file. Each dialog method reads settings by string key from the caller's
 * dictionary. It assembles a list of variable dictionaries (name, prompt, type, value, bindings
 * between variables) and a separate dialog-level settings dictionary, then passes both to Input.
 * When Input returns true, the method reads the chosen "Value" entries back from those same
 * variable dictionaries and writes them into the caller's dictionary, so results travel through
 * that dictionary as well as the bool return. The export dialog reopens in a loop while the
 * overwrite check or ExportOptions rejects the choices, while the save-copy dialog is shown once.
 * Both register ContextHelpIDCommandExecuted for their help button.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Text;
using TeltaTro.AddIns.Common;
using TeltaTro.Types;
using TeltaTro.MelsaNex;
using TeltaTro.Constants;
using System.Windows;
using TeltaTro.Controls.Models;
using System.Windows.Data;
using TeltaTro.Types.Data;
using TeltaTro.StyleResources.Converters;

namespace TeltaTro.Application
{
    /// <summary>
    /// An adapter which allows MapBasic Application functionality shared with TeltaTro.Wpf to be called by a
    /// teltatro32 executable (wrapped by TeltaTro.Application to streamline namespacing).
    /// </summary>
    partial class TeltaTroApplication : ITeltaTroApplicationInternal
    {
        #region ITeltaTroApplication

        #region TeltaTroProPrivateMapBasicFunctions

        #region ExportAsMultiTableDialog
        /// <summary>
        /// Performs the sequence of input variable dialogs to configure a multi-file Export operation
        /// </summary>
        /// <param name="dictionary"></param>
        /// <returns></returns>
        /// <remarks>Only available in TeltaTro Pro</remarks>
        public bool ExportAsMultiTableDialog(System.Collections.Generic.IDictionary<string, object> dictionary, UIntPtr ptr)
        {
            // Every failure inside, such as a missing key, a failed cast or an error raised by the
            // dialog, lands in the outer catch and ends in false, so the caller sees the same
            // result for cancellation and for failure.
            try
            {
                // The "DialogTitle" key must be present, because the dictionary indexer throws
                // when a key is absent; only its value may be null, which gives a null title.
                string title = dictionary["DialogTitle"]?.ToString();
                // gdict holds window-level settings (size, description, help button), kept apart
                // from the per-variable list that describes the input rows.
                var gdict = new Dictionary<string, object>();

                // placeholder is the token the user writes inside angle brackets in the file-name
                // pattern; sample starts as the same text and is replaced by a real file name
                // below, so the preview row has something concrete to show.
                string placeholder = TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_Filename;
                string sample = placeholder;

                // fileCount stays 1 when "Files" is absent or is not a List<string>, and that
                // value selects the single-file layout (one save box) instead of the folder plus
                // name-pattern layout.
                int fileCount = 1;
                if (dictionary.ContainsKey("Files"))
                {
                    // Convert Files to List<string>
                    var files = dictionary["Files"] as List<string>;
                    if (files != null)
                    {
                        fileCount = files.Count;
                        // The first file name becomes the sample that the preview row substitutes
                        // for the placeholder.
                        sample = files[0];
                        // All file names are joined with ", " into the description format, so
                        // files "A" and "B" yield "A, B" inside the resource text.
                        gdict.Add("Description", string.Format(TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_Description_Format, string.Join(", ", files)));
                    }
                }

                // The multi-file layout shows a group with folder, pattern and preview rows
                // instead of one path row, and it gets the taller window.
                if (fileCount <= 1)
                {
                    gdict.Add("Height", 300);
                }
                else
                {
                    gdict.Add("Height", 400);
                }

                gdict.Add("Width", 500);
                gdict.Add("SizeToContent", "Manual");
                // The help button runs ContextHelpIDCommandExecuted through the contract adapter,
                // and "HELP_ID" must hold a boxed int, since any other type fails the cast and
                // lands in the outer catch.
                gdict.Add("HelpButtonCommand", CommandAdapters.ViewToContractAdapter(new DelegateCommand(ContextHelpIDCommandExecuted)));
                gdict.Add("HelpButtonCommandParam", (int)(dictionary["HELP_ID"]));
                // Horizontal scrolling is turned off so that text boxes marked with wrapping wrap
                // inside the dialog width instead of widening the content.
                gdict.Add("InputScrollViewer.HorizontalScrollBarVisibility", "Disabled");

                var variables = new List<TeltaTroDictionary<string, object>>();

                // variable is reused: it first holds the path row, and from the format-list
                // assignment below it holds vFormatList, which is the row the dialog loop reads as
                // the selected export type.
                TeltaTroDictionary<string, object> variable = null;
                // fileFolderPath keeps the path row in both layouts, whereas fileNamePattern stays
                // null in the single-file layout and so later skips the prefix/postfix write-back.
                TeltaTroDictionary<string, object> fileFolderPath = null;
                TeltaTroDictionary<string, object> fileNamePattern = null;

                // The regex has two capture groups around the literal "<placeholder>"; with
                // placeholder P, the pattern "Out_<P>_v2" captures "Out_" and "_v2".
                string validationPattern = "^(.*)<" + placeholder + @">(.*)$";

                if (fileCount <= 1)
                {
                    // The save box's IsEnabled is driven by two sources at once, the selected
                    // format's Value and the path row itself, which
                    // FileNameExtensionPropertyConverter combines with parameter true.
                    var bindings = new TeltaTroDictionary<string, InputDialogVariableBinding[]>
                    {
                        { "IsEnabled", new InputDialogVariableBinding[] {
                            new InputDialogVariableBinding { 
                                BindingMode = System.Windows.Data.BindingMode.OneWay,
                                PropertyPath = "Value",
                                SourceVariable = "vFormatList",
                                MultiValueConverterParameter = true,
                                MultiValueConverter = new FileNameExtensionPropertyConverter()
                            },
                            new InputDialogVariableBinding { 
                                BindingMode = System.Windows.Data.BindingMode.OneWay,
                                PropertyPath = ".",
                                SourceVariable = "vFileFolderPath",
                                MultiValueConverterParameter = true,
                                MultiValueConverter = new FileNameExtensionPropertyConverter()
                            }
                        } }
                    };

                    // The single-file row is a FileSave box seeded from "InitialPath", with "MIF"
                    // as its extension and wrapping text.
                    variable = new TeltaTroDictionary<string, object> {
                        { "Name", "vFileFolderPath" },
                        { "Prompt", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_FilePath_Label },
                        { "Type", "FileSave"},
                        { "Value", dictionary["InitialPath"]?.ToString()},
                        { "Extension", "MIF" },
                        { "Bindings", bindings },
                        { "HelpText", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_FilePath_HelpText },
                        {"TextBox.TextWrapping", "Wrap" }
                    };

                    variables.Add(variable);
                    // The loop reads the path from here regardless of which layout was built.
                    fileFolderPath = variable;
                }
                else
                {
                    // Child rows of a group are stored under its "Variables" key and are addressed
                    // in bindings as group name, dot, child name, as the preview binding shows.
                    var variableGroup = new TeltaTroDictionary<string, object>
                    {
                        { "Name", "vFileNamePatternGroup" },
                        { "Type", "Group" },
                        { "Prompt", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_FolderOutputGroup_Label },
                    };
                    var variableList = new List<TeltaTroDictionary<string, object>>();

                    variable = new TeltaTroDictionary<string, object> {
                        { "Name", "vFileFolderPath" },
                        { "Prompt", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_FolderPath_Label },
                        { "Type", "FolderSelect"},
                        { "Value", dictionary["InitialPath"]?.ToString()},
                        { "HelpText", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_FolderPath_HelpText },
                        {"TextBox.TextWrapping", "Wrap" }
                    };
                    variableList.Add(variable);
                    fileFolderPath = variable;

                    // The default value "<placeholder>" matches validationPattern with both groups
                    // empty, so accepting it unchanged yields an empty prefix and postfix.
                    fileNamePattern = new TeltaTroDictionary<string, object> {
                        { "Name", "vFileNamePattern" },
                        { "Prompt", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_FileNamePattern_Label },
                        { "Type", "String" },
                        { "Value", "<" + placeholder + ">"},
                        { "ValidationPattern", validationPattern},
                        { "ValidationMessage", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_FileNamePattern_ValidationMessage},
                        { "HelpText", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_FileNamePattern_HelpText }
                    };
                    variableList.Add(fileNamePattern);

                    // The preview text is bound to both the pattern value and the selected format,
                    // each with the parameter "<placeholder>=sample" (for example "<P>=Roads"), so
                    // the preview refreshes when either row changes.
                    var bindingsPattern = new TeltaTroDictionary<string, InputDialogVariableBinding[]>
                    {
                        { "Text", new InputDialogVariableBinding[] {
                            new InputDialogVariableBinding 
                            {
                                BindingMode = System.Windows.Data.BindingMode.OneWay, 
                                PropertyPath = "Value", 
                                SourceVariable = "vFileNamePatternGroup.vFileNamePattern",
                                MultiValueConverterParameter = "<" + placeholder + ">=" + sample,
                                MultiValueConverter = new PlaceHolderReplaceMultiValueConverter(),
                            },
                            new InputDialogVariableBinding 
                            { 
                                BindingMode = System.Windows.Data.BindingMode.OneWay,
                                PropertyPath = "Value", 
                                SourceVariable = "vFormatList",
                                MultiValueConverterParameter = "<" + placeholder + ">=" + sample,
                                MultiValueConverter = new PlaceHolderReplaceMultiValueConverter()
                            }
                        } }
                    };

                    // This read-only italic row only displays the preview; its value is never read
                    // back.
                    variable = new TeltaTroDictionary<string, object>
                    {
                        { "Name", "vSampleFileNamePattern" },
                        { "Prompt", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_SampleName_Label },
                        { "Type", "ReadOnly"},
                        { "FontStyle", "Italic"},
                        { "Bindings", bindingsPattern }
                    };
                    variableList.Add(variable);

                    variableGroup.Add("Variables", variableList);
                    // The whole group enters the variable list as a single entry, ahead of the
                    // format and OGR rows.
                    variables.Add(variableGroup);
                }

                // MULTI TABLE EXPORT DIALOG -- FileExport List
                System.Collections.Generic.List<string> FileExportList = new List<string>(dictionary["FormatList"] as System.Collections.Generic.List<string>);
                // Both lists start as copies of the caller's "FormatList", which must be a
                // List<string>; otherwise the as-cast gives null, the List constructor throws, and
                // the method returns false.
                List<string> FileExportListShort = new List<string>(dictionary["FormatList"] as System.Collections.Generic.List<string>);

                List<string> shortListFilters = new List<string>();
                List<string> longListFiltersFileDialog = new List<string>();
                List<string> shortListFiltersExtensions = new List<string>();

                // OGR filters are appended only when GetAllOgrFilters succeeds and the three lists
                // have equal length, which keeps index i valid in each of them; otherwise only the
                // caller's formats are offered.
                if (GetAllOgrFilters(shortListFilters, longListFiltersFileDialog, shortListFiltersExtensions) && shortListFilters.Count == longListFiltersFileDialog.Count && longListFiltersFileDialog.Count == shortListFiltersExtensions.Count)
                {
                    for (int i = 0; i < shortListFilters.Count; i++)
                    {
                        // Getting rid of the driver string from the filter
                        string filter = shortListFilters[i];
                        try
                        {
                            // The filter text is reduced to its first extension: with extensions
                            // "*.a;*.b", every occurrence of that string inside the filter is
                            // replaced by "*.a".
                            string extension = shortListFiltersExtensions[i];
                            string firstExtension = extension.Split(';')[0];
                            filter = filter.Replace(extension, firstExtension);
                        }
                        catch
                        {
                            // Any exception while trimming (for example a null extension) leaves
                            // the untouched filter in place.
                            filter = shortListFilters[i];
                        }

                        // Need to keep overhead low.  Only add the first 10 standard OGR drivers.
                        // The full list is rather slow to load.
                        if (i < 10)
                            FileExportListShort.Add(filter);
                        // Every OGR filter goes into the full list, so the full list always
                        // contains the short list's entries in the same order.
                        FileExportList.Add(filter);
                    }
                }
                // "Format" is a boxed int indexing FileExportList, the full list, and this index
                // also picks the initial value even when the short list is shown.
                int index = (int)dictionary["Format"];
                // Despite its name, this binding feeds the format row's ItemsSource:
                // GenericToggleValueConverter switches between the full and short lists as the
                // vShowAllOGRFormats checkbox changes.
                var isEnabled = new InputDialogVariableBinding
                {
                    BindingMode = System.Windows.Data.BindingMode.OneWay,
                    PropertyPath = "Value",
                    SourceVariable = "vShowAllOGRFormats",
                    ConverterParameter = true,
                    ValueConverter = new GenericToggleValueConverter<List<string>> { TrueValue = FileExportList, FalseValue = FileExportListShort },
                };

                // From here on, variable refers to this format row; the loop reads the chosen
                // label from its "Value".
                variable = new TeltaTroDictionary<string, object>
                {
                    { "Name", "vFormatList" },
                    { "Prompt", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_ExportType_Label },
                    { "Type", "list"},
                    { "Values",  ((bool)dictionary["ShowAllOGR"]) ? FileExportList : FileExportListShort },
                    { "Value", FileExportList[index] },
                    { "Bindings", new TeltaTroDictionary<string, TeltaTro.Controls.Models.InputDialogVariableBinding[]>
                        {
                            {"ItemsSource", new InputDialogVariableBinding[] { isEnabled } }
                        }
                    },
                    { "HelpText", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_ExportType_HelpText }
                };
                variables.Add(variable);

                // The checkbox starts from "ShowAllOGR", and its final state is written back under
                // the same key after a successful export.
                var showAllOGRVariable = new TeltaTroDictionary<string, object> {
                    { "Name", "vShowAllOGRFormats" },
                    { "Prompt", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_ShowAllOGR_Label },
                    { "Type", "Logical" },
                    { "Value", (bool)dictionary["ShowAllOGR"] },
                    { "HelpText", TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_ShowAllOGR_HelpText },
                };
                variables.Add(showAllOGRVariable);

                // Present the input dialog loop
                while (Input(title, variables, gdict))
                {
                    // Cycle through possible values and search for matching value
                    string selectedExportType = variable["Value"].ToString();
                    // The chosen label is searched in the full list ignoring case; when nothing
                    // matches, index keeps its value from the previous pass or from "Format".
                    for (int k = 0; k < FileExportList.Count; k++)
                    {
                        if (selectedExportType.Equals(FileExportList[k], StringComparison.OrdinalIgnoreCase))
                        {
                            index = k;
                            break;
                        }
                    }
                    // In the multi-file layout the path is a folder and gets a trailing backslash,
                    // so "Out" becomes "Out\" before later name parts are appended.
                    string filenames = fileFolderPath["Value"].ToString();
                    if (fileCount > 1)
                    {
                        // Add ending slash if not already present
                        if (!filenames.EndsWith(@"\"))
                        {
                            filenames += @"\";
                        }
                    }

                    // Check the output path against the selected table to verify that the user isn't overwriting it
                    bool error = false;
                    // "Files" must be a List<string> at this point, or the cast throws into the
                    // outer catch; the overwrite check runs only when exactly one table is
                    // selected.
                    var selectedFiles = (List<string>)dictionary["Files"];
                    if (selectedFiles.Count == 1)
                    {
                        try
                        {
                            // The path is compared case-insensitively with the catalog entry's
                            // FullPath, and the empty catch means a failed catalog lookup simply
                            // skips the check.
                            if (filenames.Equals(Catalog.Tables[selectedFiles[0].ToString()].FullPath, StringComparison.OrdinalIgnoreCase))
                            {
                                // After the warning, continue returns to the while condition,
                                // which shows the input dialog again.
                                MessageBox.Show(TeltaTro.Application.Properties.Resources.ExportAsMultiTableDialog_Overwrite_Error, miui.Properties.Resources.Message_Caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                error = true;
                                continue;
                            }
                        }
                        catch { }
                    }
                    if (error)
                    {
                        // The overwrite check failed -- return to input dialog
                        continue;
                    }

                    // Launch the single table export dialog.
                    dictionary["InitialPath"] = filenames;
                    // "InitialPath" is overwritten first so the caller's dictionary already
                    // carries the chosen path. ExportOptions receives the label, index, pointer
                    // and path, and a false result falls through to show the setup dialog again.
                    if (ExportOptions(dictionary, selectedExportType, index, ptr, filenames))
                    {
                        // Export was acceptable - Process return options
                        try
                        {
                            // Setting Extension based on output type selected 
                            try
                            {
                                // The format label is expected to end with "(ext;ext)"; the text
                                // after the last '(' up to the first ';' is taken and its first
                                // two characters dropped. For "TeltaTro (*.mif;*.mid)" firstExt is
                                // "*.mif", giving Extension ".mif". A label without that shape
                                // throws and falls back to an empty extension.
                                string trimmed = selectedExportType.TrimEnd(')');
                                string firstExt = trimmed.Substring(trimmed.LastIndexOf('(') + 1).Split(';')[0];

                                dictionary["Extension"] = "." + firstExt.Substring(2);
                            }
                            catch
                            {
                                dictionary["Extension"] = "";
                            }

                            // Only the multi-file layout has a pattern row, so prefix and postfix
                            // are set only there; they are stored as regex Group objects, not
                            // strings.
                            if (fileNamePattern != null)
                            {
                                var match = System.Text.RegularExpressions.Regex.Match(fileNamePattern["Value"].ToString(), validationPattern);
                                // A successful match of this two-group pattern always reports
                                // three groups (the whole match plus two); when the pattern does
                                // not match, neither key is written and any earlier values stay.
                                if (match.Success && match.Groups.Count == 3)
                                {
                                    dictionary["FileNamePrefix"] = match.Groups[1];
                                    dictionary["FileNamePostfix"] = match.Groups[2];
                                }
                            }

                            // Format index and checkbox state are written back, so a later call
                            // with this dictionary opens on the same choices.
                            dictionary["Format"] = index;
                            dictionary["ShowAllOGR"] = (bool)showAllOGRVariable["Value"];

                        }
                        catch
                        {
                            // A failure while writing results back returns false even though
                            // ExportOptions had accepted the export.
                            return false;
                        }

                        return true;
                    }
                    // Unsuccessful export tab - Return to export setup
                }
            }
            catch
            {
                // Dialog Raise Failed. Should not happen.
            }
            // Reached on cancellation, since Input returns false and the loop ends, or after the
            // outer catch.
            return false;
        }

        /// <summary>
        /// Context Help Command pass the HelpID from the dialog's help button to the Help Topic.
        /// </summary>
        /// <param name="param"></param>
        void ContextHelpIDCommandExecuted(object param)
        {
            // Only a boxed positive int is forwarded to the help topic; any other parameter, zero
            // or a negative value does nothing.
            if(param is int ptr && ptr > 0)
            {
                TeltaTro.Commands.MapBasicCommand.CommandController.ShowContextHelp(ptr);
            }
        }
        #endregion

        #region SaveCopyAsMultiTableDialog

        /// <summary>
        /// Tab oriented dialog used to configure a MULTIPLE -TABLE Save Copy As operation
        /// </summary>
        /// <param name="dictionary"></param>
        /// <returns></returns>
        /// <remarks>Only available in TeltaTro Pro</remarks>
        public bool SaveCopyAsMultiTableDialog(System.Collections.Generic.IDictionary<string, object> dictionary)
        {
            // As in the export dialog, any missing key or failed cast lands in the outer catch and
            // yields false.
            try
            {
                string title = dictionary["DialogTitle"]?.ToString();
                var gdict = new Dictionary<string, object>();

                // The placeholder token and the sample text drive the preview row, just as in the
                // export dialog.
                string placeholder = TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_TableName;
                string sample = placeholder;
                if (dictionary.ContainsKey("Files"))
                {
                    // Convert Files to List<string>
                    var files = dictionary["Files"] as List<string>;
                    if (files != null)
                    {
                        // If more than one file then use &1 sample for multi-table name sample preview
                        if (files.Count > 1)
                            sample = files[0];
                        // The description lists every table, joined with ", ".
                        gdict.Add("Description", string.Format(TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_Description, string.Join(", ", files)));
                    }
                }

                // The window has a fixed 600 by 600 size in every case, because the optional rows
                // (charset, projection, background) are added only when their keys are present.
                gdict.Add("Height", 600);
                gdict.Add("Width", 600);
                gdict.Add("SizeToContent", "Manual");
                gdict.Add("InputScrollViewer.HorizontalScrollBarVisibility", "Disabled");

                var variables = new List<TeltaTroDictionary<string, object>>();

                var tableNamePatternGroup = new TeltaTroDictionary<string, object>
                {
                    { "Name", "vTableNamePatternGroup" },
                    { "Type", "Group" },
                    { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_TableNamePatternGroup_Label },
                };
                var tableNamePatternItems = new List<TeltaTroDictionary<string, object>>();

                // This folder row is the object read back after the dialog as the destination
                // folder, seeded from "FolderPath".
                var variable = new TeltaTroDictionary<string, object>
                {
                    { "Name", "vFolderPath" },
                    { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_FolderPath_Label },
                    { "Type", "FolderSelect" },
                    { "Value", dictionary["FolderPath"]?.ToString() },
                    { "HelpText", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_FolderPath_HelpText },
                    { "TextBox.TextWrapping", "Wrap" }
                };
                tableNamePatternItems.Add(variable);

                // The pattern has the same shape as in the export dialog: the text before and
                // after "<placeholder>" becomes the table-name prefix and postfix.
                string validationPattern = "^(.*)<" + placeholder + @">(.*)$";

                var tableNamePatternVariable = new TeltaTroDictionary<string, object>
                {
                    { "Name", "vTableNamePattern" },
                    { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_TableNamePattern_Label },
                    { "Type", "String" },
                    { "Value", "<" + placeholder + ">"},
                    { "ValidationPattern", validationPattern},
                    { "ValidationMessage", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_TableNamePattern_ValidationMessage},
                    { "HelpText", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_TableNamePattern_Help }
                };
                tableNamePatternItems.Add(tableNamePatternVariable);

                // The preview uses one source, the pattern value, with the parameter
                // "<placeholder>=sample" and a value converter constructed with ".tab".
                var bindingsPattern = new TeltaTroDictionary<string, TeltaTro.Controls.Models.InputDialogVariableBinding[]>
                {
                    { "Text", new InputDialogVariableBinding[] {
                        new InputDialogVariableBinding
                        {
                            BindingMode = System.Windows.Data.BindingMode.OneWay,
                            PropertyPath = "Value",
                            SourceVariable = "vTableNamePatternGroup.vTableNamePattern",
                            ConverterParameter = "<" + placeholder + ">=" + sample,
                            ValueConverter = new TeltaTro.StyleResources.Converters.PlaceHolderReplaceValueConverter(".tab"),
                        }
                    } }
                };

                var sampleTableNamePatternVariable = new TeltaTroDictionary<string, object> {
                    { "Name", "vSampleTableNamePattern" },
                    { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_SampleTableNamePatternGroup_Label },
                    { "Type", "ReadOnly"},
                    { "FontStyle", "Italic"},
                    { "Bindings", bindingsPattern }
                };
                tableNamePatternItems.Add(sampleTableNamePatternVariable);

                tableNamePatternGroup.Add("Variables", tableNamePatternItems);

                variables.Add(tableNamePatternGroup);

                // Here "FormatList" is a semicolon-separated string, unlike the export dialog's
                // List<string>: "A;B" gives two choices, and "Format" is the label, not an index.
                var formatListVariable = new TeltaTroDictionary<string, object> {
                    { "Name", "vFormatList" },
                    { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_Format_Label },
                    { "Type", "list"},
                    { "Values", dictionary["FormatList"].ToString().Split(';') },
                    { "Value", dictionary["Format"].ToString() },
                    { "HelpText", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_Format_HelpText }
                };
                variables.Add(formatListVariable);
                string startingCharset = "";

                TeltaTroDictionary<string, object> charsetVariable = null;

                // The charset row is built only when a "Charset" key exists, yet it reads
                // "CharsetList" and "CharsetListNonUTF", so those keys must exist as well.
                if (dictionary.ContainsKey("Charset"))
                {
                    // Charset List
                    string[] CharsetList = (dictionary["CharsetList"].ToString()).Insert(0, TeltaTro.Application.Properties.Resources.Same_AsSource_Msg + ";").Split(';');
                    // Both lists get the same-as-source message inserted as their first entry, so
                    // "X;Y" becomes [message, X, Y] and the default value below is that message.
                    string[] CharsetListNonUTF = (dictionary["CharsetListNonUTF"].ToString()).Insert(0, TeltaTro.Application.Properties.Resources.Same_AsSource_Msg + ";").Split(';');
                    // TAB_s is the format label that is compared with the chosen format to decide
                    // which charset list is offered.
                    string TAB_s = TeltaTro.StringResources.StringURL.GetString(2091);

                    // The charset row's ItemsSource follows vFormatList through
                    // GenericToggleValueConverter, using TAB_s as parameter and choosing between
                    // CharsetList and CharsetListNonUTF.
                    var isEnabled = new InputDialogVariableBinding
                    {
                        BindingMode = System.Windows.Data.BindingMode.OneWay,
                        PropertyPath = "Value",
                        SourceVariable = "vFormatList",
                        ConverterParameter = TAB_s,
                        ValueConverter = new GenericToggleValueConverter<string[]> { TrueValue = CharsetList, FalseValue = CharsetListNonUTF },
                    };

                    charsetVariable = new TeltaTroDictionary<string, object>
                    {
                        { "Name", "vCharset" },
                        { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_Charset_Label },
                        { "Type", "list"},
                        { "Values", (dictionary["Format"].ToString().Equals(TAB_s, StringComparison.OrdinalIgnoreCase)) ? CharsetList : CharsetListNonUTF },
                        { "Value", CharsetListNonUTF[0] },
                        { "Bindings", new TeltaTroDictionary<string, InputDialogVariableBinding[]>
                            {
                                { "ItemsSource", new InputDialogVariableBinding[] { isEnabled } }
                            }
                        },
                        { "HelpText", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_Charset_HelpText }
                    };
                    variables.Add(charsetVariable);
                }

                TeltaTroDictionary<string, object> coordSysVariable = null;
                TeltaTroDictionary<string, object> overrideCoordSysVariable = null;

                // The projection group appears only when "CoordSys" is present, and its override
                // checkbox always starts unchecked.
                if (dictionary.ContainsKey("CoordSys"))
                {

                    var coordSysGroup = new TeltaTroDictionary<string, object>
                    {
                        { "Name", "vCoordSysGroup" },
                        { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_CoordSys_Group_Label },
                        { "Type", "Group" },
                    };
                    var coordSysItems = new List<TeltaTroDictionary<string, object>>();

                    overrideCoordSysVariable = new TeltaTroDictionary<string, object>
                    {
                        { "Name", "vOverrideCoordsys" },
                        { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_OverrideCoordSys_Label },
                        { "Type", "Logical" },
                        { "Value", false },
                        { "HelpText", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_OverrideCoordSys_HelpText },
                    };
                    coordSysItems.Add(overrideCoordSysVariable);

                    // Both bindings follow the override checkbox: the projection row is disabled
                    // while it is unchecked, and BoolToOpacityConverter with 0.25 dims it.
                    var isEnabled = new InputDialogVariableBinding
                    {
                        BindingMode = System.Windows.Data.BindingMode.OneWay,
                        PropertyPath = "Value",
                        SourceVariable = "vCoordSysGroup.vOverrideCoordsys"
                    };

                    var isOpaque = new InputDialogVariableBinding
                    {
                        BindingMode = System.Windows.Data.BindingMode.OneWay,
                        PropertyPath = "Value",
                        SourceVariable = "vCoordSysGroup.vOverrideCoordsys",
                        ConverterParameter = 0.25,
                        ValueConverter = new BoolToOpacityConverter(),
                    };

                    // The caller's coordinate-system text seeds the projection row, but it is
                    // returned only when override is checked.
                    string defaultCoordSysValueForCoordSysDialog = dictionary["CoordSys"].ToString();

                    coordSysVariable = new TeltaTroDictionary<string, object>
                    {
                        { "Name", "vCoordSys" },
                        { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_Projection_Label },
                        { "Type", "coordsys"},
                        { "Value", defaultCoordSysValueForCoordSysDialog },
                        { "Bindings", new TeltaTroDictionary<string, InputDialogVariableBinding[]>
                            {
                                { "IsEnabled", new InputDialogVariableBinding[] { isEnabled } },
                                { "Opacity", new InputDialogVariableBinding[] { isOpaque } }
                            }
                        },
                        { "HelpText", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_Projection_HelpText }
                    };
                    coordSysItems.Add(coordSysVariable);
                    coordSysGroup.Add("Variables", coordSysItems);
                    variables.Add(coordSysGroup);
                }


                var openTableGroup = new TeltaTroDictionary<string, object>
                {
                    {"Name", "vOpenTableGroup"},
                    { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_OpenTable_Group_Label },
                    { "Type", "Group" },
                };
                var openTableItems = new List<TeltaTroDictionary<string, object>>();

                var openTableVariable = new TeltaTroDictionary<string, object>
                {
                    { "Name", "vOpenTable" },
                    { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_OpenTable_Label },
                    { "Type", "Logical" },
                    { "Value", (bool)dictionary["OpenTable"] },
                    { "HelpText", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_OpenTable_HelpText }
                };
                openTableItems.Add(openTableVariable);

                // View list is enabled only when the table is opened
                var viewListEnabled = new InputDialogVariableBinding
                {
                    BindingMode = System.Windows.Data.BindingMode.OneWay,
                    PropertyPath = "Value",
                    SourceVariable = "vOpenTableGroup.vOpenTable"
                };

                // Added support for transparent window enabled (Opacity).
                var viewListOpacity = new InputDialogVariableBinding
                {
                    BindingMode = System.Windows.Data.BindingMode.OneWay,
                    PropertyPath = "Value",
                    SourceVariable = "vOpenTableGroup.vOpenTable",
                    ConverterParameter = 0.25,
                    ValueConverter = new TeltaTro.StyleResources.Converters.BoolToOpacityConverter(),
                };

                // "View" must be a boxed int indexing the semicolon-split "ViewList": View 1 with
                // "A;B" selects "B", and an out-of-range index throws into the outer catch.
                int ViewIndex = (int)dictionary["View"];
                var strViewList = dictionary["ViewList"].ToString().Split(';');

                var viewListVariable = new TeltaTroDictionary<string, object> {
                    { "Name", "vViewList" },
                    { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_ViewAs_Label },
                    { "Type", "list"},
                    { "Values", strViewList },
                    { "Value", strViewList[ViewIndex] },
                    { "Bindings", new TeltaTroDictionary<string, InputDialogVariableBinding[]>
                        {
                            { "IsEnabled", new InputDialogVariableBinding[] { viewListEnabled } },
                            { "Opacity", new InputDialogVariableBinding[] { viewListOpacity } }
                        }
                    },
                    { "HelpText", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_ViewAs_HelpText }
                };
                openTableItems.Add(viewListVariable);
                openTableGroup.Add("Variables", openTableItems);

                variables.Add(openTableGroup);

                TeltaTroDictionary<string, object> backgroundVariable = null;
                // The background row is built and written back only when the caller supplies a
                // "Background" key.
                if (dictionary.ContainsKey("Background"))
                {
                    backgroundVariable = new TeltaTroDictionary<string, object>
                    {
                        { "Name", "vBackground" },
                        { "Prompt", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_Background_Label },
                        { "Type", "Logical" },
                        { "Value", (bool)dictionary["Background"] },
                        { "HelpText", TeltaTro.Application.Properties.Resources.SaveCopyAsMultiTableDialog_Background_HelpText }
                    };
                    variables.Add(backgroundVariable);
                }

                // Z/M support choices come from splitting "SupportMZList" on ';', and the current
                // choice is the "SUPPORTMZOPTION" label.
                var supportMZListVariable = new TeltaTroDictionary<string, object> {
                    { "Name", "vSupportMZList" },
                    { "Prompt", TeltaTro.Application.Properties.Resources.PreserveZMValueIfPresent_Label },
                    { "Type", "list"},
                    { "Values", dictionary["SupportMZList"].ToString().Split(';') },
                    { "Value", dictionary["SUPPORTMZOPTION"].ToString() }
                };
                variables.Add(supportMZListVariable);


                gdict.Add("HelpButtonCommand", CommandAdapters.ViewToContractAdapter(new DelegateCommand(ContextHelpIDCommandExecuted)));
                gdict.Add("HelpButtonCommandParam", (int)(dictionary["HELP_ID"]));
                // The dialog is shown once; when it is cancelled, control skips all write-back and
                // the method returns false.
                if (Input(title, variables, gdict))
                {
                    // variable still refers to the folder row; the trailing backslash lets a table
                    // name be appended directly, so "Out" becomes "Out\".
                    string folderPath = variable["Value"].ToString();
                    if (!folderPath.EndsWith(@"\"))
                    {
                        // Add ending slash
                        folderPath += @"\";
                    }

                    // The prefix and postfix are extracted exactly as in the export dialog and
                    // stored as Group objects; no match leaves both keys untouched.
                    var match = System.Text.RegularExpressions.Regex.Match(tableNamePatternVariable["Value"].ToString(), validationPattern);
                    if (match.Success && match.Groups.Count == 3)
                    {
                        dictionary["TableNamePrefix"] = match.Groups[1];
                        dictionary["TableNamePostfix"] = match.Groups[2];
                    }

                    dictionary["FolderPath"] = folderPath;
                    dictionary["Format"] = formatListVariable["Value"].ToString();
                    dictionary["OpenTable"] = (bool)openTableVariable["Value"];
                    // The chosen view label is mapped back to its index ignoring case; when
                    // nothing matches, "View" keeps the caller's index.
                    string vViewList = viewListVariable["Value"].ToString();
                    for (int i = 0; i < strViewList.Length; i++)
                    {
                        if (strViewList[i].Equals(vViewList, StringComparison.OrdinalIgnoreCase))
                        {
                            dictionary["View"] = i;
                            break;
                        }
                    }

                    string charset = null;
                    // Choosing the inserted same-as-source entry, or matching startingCharset,
                    // writes null to "Charset"; any other choice is written as chosen.
                    if (charsetVariable != null)
                    {
                        charset = charsetVariable["Value"].ToString();
                        if(charset.Equals(startingCharset, StringComparison.OrdinalIgnoreCase) ||
                            charset.Equals(TeltaTro.Application.Properties.Resources.Same_AsSource_Msg))
                        {
                            dictionary["Charset"] = null;
                        }
                        else
                        {
                            dictionary["Charset"] = charset;
                        }
                    }

                    // "Background" is updated only when its row was built, so a caller without
                    // that key never gets one added here.
                    if (backgroundVariable != null)
                    {
                        dictionary["Background"] = (bool)backgroundVariable["Value"];
                    }
                    dictionary["SUPPORTMZOPTION"] = supportMZListVariable["Value"].ToString();

                    // "CoordSys" ends up null unless override is checked and the projection text
                    // is non-blank; checking override but leaving the text blank also yields null.
                    if (coordSysVariable != null)
                    {
                        if (overrideCoordSysVariable != null && (bool)overrideCoordSysVariable["Value"])
                        {
                            string coordsys = coordSysVariable["Value"].ToString();
                            if (string.IsNullOrWhiteSpace(coordsys))
                            {
                                dictionary["CoordSys"] = null;
                            }
                            else
                            {
                                dictionary["CoordSys"] = coordsys;
                            }
                        }
                        else
                        {
                            dictionary["CoordSys"] = null;
                        }
                    }

                    // true means the caller's dictionary now carries every chosen value.
                    return true;
                }
                // Unsuccessful multi table return to save as
            }
            catch
            {
                // Dialog Raise Failed. Should not happen.
            }
            // Reached on cancellation or after the outer catch, leaving the caller's dictionary
            // unchanged.
            return false;
        }
        #endregion

        #region Run Script
        /// <summary>
        /// Runs the script only inside the TeltaTro application and only for a ".py" extension
        /// (compared in lower case). It reads the whole file and passes the text with its path to
        /// the Pro instance for execution. Any other file returns false without reporting an error,
        /// and an exception is reported as a severe error that quotes the file name.
        /// </summary>
        public bool RunPythonScript(string file)
        {
            try
            {
                if (IsTeltaTroApplication)
                {
                    if (System.IO.Path.GetExtension(file)?.ToLower() == ".py")
                    {
                        // ReadAllText loads the file in one pass, so read errors surface here and
                        // go to the catch below instead of reaching the interpreter.
                        string code = System.IO.File.ReadAllText(file);
                        TeltaTroProApplication.Instance?.ExecutePythonCode(code, file);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // The error text wraps the file name in quotes and appends the exception message,
                // and the method then returns false.
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERR_RUN_SCRIPT(), "\"" + file + "\" -- " + e.Message);
            }
            return false;
        }

        #endregion RunScript
        #endregion

        #endregion ITeltaTroApplication
    }
}
