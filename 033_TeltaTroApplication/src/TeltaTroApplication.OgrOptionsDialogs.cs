/*
 * Builds OGR option dialogs and turns their answers back into settings: each dialog is described
 * as a list of variable definition dictionaries and passed to Input. After Input returns true, the
 * chosen values are read back from those same definition dictionaries. Driver facts come from the
 * shared _ogrDriversDictionary, looked up by driver name. Driver open options travel as XML: they
 * are turned into nested dialog variables with the suffix "OO" and, after the dialog, serialized
 * by OgrProcessOutputVariables into "name=value;name=value" text. Every dialog method catches its
 * own exceptions and reports them as a false result.
 */
using TeltaTro.MelsaNex;
using TeltaTro.AddIns.Common;
using TeltaTro.Types;
using System.Collections.Generic;
using System.Diagnostics;
using System;
using System.Windows;
using System.Xml;
using TeltaTro.Application.Properties;
using TeltaTro.MelsaNex.Controllers;
using TeltaTro.MelsaNex.Models;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.Data;
using System.Windows.Data;
using TeltaTro.StyleResources.Converters;
using System.ComponentModel;
using TeltaTro.Controls.Models;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Base;
using TeltaTro.Controls.Dialogs;
using Microsoft.Win32;
using System.Windows.Controls;

namespace TeltaTro.Application
{
    internal partial class TeltaTroApplication : ITeltaTroApplicationInternal
    {
        /// <summary>
        /// Returns a pair of semicolon-separated lists. Item1 holds only values that differ from
        /// the XML default, and Item2 holds every value found. For example, an element with name
        /// "X", type "boolean" and default "NO", paired with variable X_OO holding true, gives
        /// "X=YES" in both lists. With false, the value "NO" equals the default, so only Item2 gets
        /// "X=NO".
        /// </summary>
        public static Tuple<string, string> OgrProcessOutputVariables(string xmlIn, IList<TeltaTroDictionary<string, object>> variables, string suffix)
        {
            string outputVml = "";
            string outputVm = "";

            // Built outside the try, so a duplicate or null "Name" throws straight to the caller
            // instead of yielding empty strings.
            Dictionary<string, object> vars = new Dictionary<string, object>();
            foreach (var vd in variables)
            {
                var varName = vd["Name"];
                var varValue = vd["Value"];
                vars.Add(varName.ToString(), varValue);
            }

            try
            {
                // Load the clauses from the source XML
                string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + xmlIn;
                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);

                if (document.DocumentElement?.ChildNodes != null)
                {
                    // Separate flags are needed because the two outputs gain items independently,
                    // so each needs its own rule for when to prefix ";".
                    bool firstItemV = true;
					bool firstItemVm = true;

                    foreach (XmlNode childNode in document.DocumentElement.ChildNodes)
                    {
                        string varName = null;
                        string newVarName = null;
                        string varType = null;
                        string defaultValue = null;

                        if (childNode.Attributes != null)
                        {
                            try
                            {
                                varName = childNode.Attributes["name"]?.Value;
                                // Dialog variables are looked up under the XML name plus the
                                // suffix, while the output uses the bare XML name. A missing name
                                // attribute gives the lookup key "_" + suffix.
                                newVarName = varName + "_" + suffix;
                                varType = childNode.Attributes["type"]?.Value;
                                // A missing default becomes "", so an empty value counts as
                                // unchanged and is left out of Item1.
                                defaultValue = childNode.Attributes["default"]?.Value ?? "";

                                object variableValue = null;
                                string variableValueString = "";

                                if (vars.ContainsKey(newVarName))
                                {
                                    variableValue = vars[newVarName];
                                    // A null value leaves the option out of both lists.
                                    if (variableValue == null)
                                        continue;

                                    if (varType == "boolean")
                                    {
                                        // A "boolean" option whose value is not a bool keeps the
                                        // empty string, so it is dropped from Item1 when the
                                        // default is empty, yet still appears as "X=" in Item2.
                                        if (variableValue is bool)
                                        {
                                            var boolValue = (bool)variableValue;
                                            variableValueString = boolValue ? "YES" : "NO";
                                        }
                                    }
                                    else
                                    {
                                        variableValueString = variableValue.ToString().Trim();
                                    }                                    
                                   
                                    // This is a case-sensitive ordinal comparison, so "yes"
                                    // against a default of "YES" counts as a change.
                                    if (variableValueString != defaultValue)
                                    {
                                        if (!firstItemV) outputVml += ";";
                                        firstItemV = false;
                                        outputVml = outputVml + varName + "=" + variableValueString;
                                    }

                                    // Item2 gets every matched option with a non-null value,
                                    // whether or not it equals the default.
                                    if (!firstItemVm) outputVm += ";";
									firstItemVm = false;
                                    outputVm = outputVm + varName + "=" + variableValueString;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // We just ignore invalid XML
            }

            // Options without a matching variable are missing from both lists. Elements whose
            // processing throws are skipped one at a time by the inner catch.
            return new Tuple<string, string>(outputVml, outputVm);
        }

        /// <summary>
        /// Invoked by the help button of OgrOptionsDialog with the driver's help URL as the
        /// parameter. A null parameter does nothing, and a failure to start the process is
        /// swallowed so the dialog stays usable.
        /// </summary>
        private void OgrOptionsDialogHelpExecuted(object param)
        {
            if (param != null)
            {
                var helpUrl = param.ToString();
                try
                {
                    System.Diagnostics.Process.Start(helpUrl);
                }
                catch
                {

                }
            }

        }

        /// <summary>
        /// True only when the driver is found and its AlwaysOpenAsMITab text is exactly "YES". A
        /// null dictionary, an unknown name or any exception gives false. OgrOptionsDialog uses
        /// this result to disable the save-copy checkbox.
        /// </summary>
        public bool OgrDriverAlwaysOpenAsMITab(string driver)
        {
            try
            {
                OGRDriver ogrDriver;
                if (_ogrDriversDictionary != null)
                    if (_ogrDriversDictionary.TryGetValue(driver, out ogrDriver))
                    {
                        if (ogrDriver.AlwaysOpenAsMITab == "YES")
                            return true;
                    }

            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Only the table and column definitions are required. A connection or controller that
        /// fails its cast is passed on as null.
        /// </summary>
        public bool BuildDbmsAggregationQueryDialog(object connectionObject, object tabledef, object columnsDef, object controllerObj, bool aggregation)
        {
            var connection = connectionObject as Connection;
            var tdef = tabledef as DBMSOpenMultipleTablesDialog.DBMSTableDef;
            var cdef = columnsDef as IEnumerable<DBMSOpenMultipleTablesDialog.DBMSColumn>;
            var controller = controllerObj as IDBMSOpenMultipleTablesController;

            if (tdef == null || cdef == null)
                return false;


            var dialog = new BuildAggregationQueryDialog(TeltaTroApplication.Instance, connection, tdef, cdef, controller, aggregation)
            {
                Owner = System.Windows.Application.Current.MainWindow
            };

            // A null result, as well as false, is treated as cancel.
            bool? dialogResult = dialog.ShowModalDialog(MainHwnd, true);
            if (dialogResult != true)
            {
                return false;
            }            

            return true;

        }

        /// <summary>
        /// On success, writes ConnectionURL, OGRDriver and ShowAllOGR into the dictionary and
        /// returns true. A cancel, an unknown driver or any exception, including a "HELP_ID" that
        /// is not a boxed int, returns false and leaves the dictionary unchanged.
        /// </summary>
        public bool OgrWebDriverOptionsDialog(IDictionary<string, object> dictionary)
        {
            try
            {
                string title = Resources.OgrWebDriverOptionsDialog_Dialog_Title;

                var dialogSettingsDict = new Dictionary<string, object>();
                dialogSettingsDict.Add("Width", 500);
                dialogSettingsDict.Add("Height", 250);
                dialogSettingsDict.Add("SizeToContent", "Manual");

                dialogSettingsDict.Add("HelpButtonCommand", TeltaTro.Types.CommandAdapters.ViewToContractAdapter(new DelegateCommand(ContextHelpIDCommandExecuted)));
                dialogSettingsDict.Add("HelpButtonCommandParam", (int)dictionary["HELP_ID"]);

                List<TeltaTroDictionary<string, object>> variables = new List<TeltaTroDictionary<string, object>>();

                List<string> urlList = new List<string>(TeltaTro.MelsaNex.Preferences.ProPrefs.WorkspacePreferences.RecentOgrWebUrls);
                // A single space gives the list one entry when no URLs are remembered. Read as a
                // regular expression, the pattern "[^\s]" matches only text with at least one
                // non-whitespace character, and a lone space has none.
                if (urlList.Count == 0)
                    urlList.Add(" ");

                TeltaTroDictionary<string, object> urlDef = null;
                urlDef = new TeltaTroDictionary<string, object>{
                                    { "Name",  "vUrlName" },
                                        { "Prompt", Resources.OgrWebDriverOptionsDialog_URL_Label},
                                        { "Type", "list" },
                                        { "Value", "" },
                                        { "Values", urlList },
                                        { "IsTextSearchEnabled", "False" },
                                        { "IsEditable", "True" },
                                        { "AllowNoSelection", "True" },
                                        { "HelpText", Resources.OgrWebDriverOptionsDialog_URL_HelpText }, 
                                        { "ComboBoxAdv.MaxWidth", 325 }, 
                                        { "ValidationPattern", @"[^\s]" },
                                        { "ValidationMessage", Resources.OgrWebDriverOptionsDialog_URL_ValidationMessage},
                                            
                                };
                variables.Add(urlDef);

                // Add the Format list
                List<string> listTrue = new List<string>();
                List<string> listFalse = new List<string>();
                
                List<string> nameList = new List<string>();
                List<string> descList = new List<string>();
                List<string> driverList = new List<string>();
                
                // The three lists are used only when the call succeeds and they line up index for
                // index. Otherwise both format lists stay empty, listTrue[0] below throws, and the
                // method returns false.
                if (GetAllOgrFilters(nameList, descList, driverList, false, true) && nameList.Count == descList.Count && descList.Count == driverList.Count)
                {
                    for (int i=0; i<nameList.Count; i++)
                    {
                        var item = nameList[i];

                        var dname = driverList[i];

                        // Build the suffix removing the driver names, this avoids the hard-coding (users can still get confused because it is generic)
                        try
                        {
                            // Only the first of several semicolon-separated driver names is kept
                            // in the shown text; for example, "Fmt (A;B)" with driver text "A;B"
                            // becomes "Fmt (A)". An empty or null driver text makes Replace throw,
                            // and the catch then restores the unmodified name.
                            string driverName = dname.Split(';')[0];
                            item = item.Replace(dname, driverName);
                        }
                        catch
                        {
                            item = nameList[i];
                        }

                        // The short list is the first ten entries and the full list is all of
                        // them, so both start with the same items in the same order.
                        if (i < 10) listFalse.Add(item); // Add the common formats before all (this won't break the previous code that relies on the index in the list)
                        listTrue.Add(item);
                    }
                }

                // Makes the format combo's items follow the show-all checkbox: checked picks
                // listTrue and unchecked picks listFalse. The initial "Values" below is chosen
                // from ShowAllOGR so that the starting state matches the binding.
                InputDialogVariableBinding showAll = new InputDialogVariableBinding()
                {
                    BindingMode = BindingMode.OneWay,
                    PropertyPath = "Value",
                    SourceVariable = "vShowAllOGRFormats",
                    ConverterParameter = true,
                    ValueConverter = new GenericToggleValueConverter<List<string>>() { TrueValue = listTrue, FalseValue = listFalse }
                };


                TeltaTroDictionary<string, object> formatList = new TeltaTroDictionary<string, object>{
                        { "Name",  "vFormatList" },
                            { "Prompt", Resources.OgrWebDriverOptionsDialog_FormatList_Label},
                            { "Type", "list" },
                            { "Values" ,(bool)dictionary["ShowAllOGR"] ? listTrue : listFalse },
                            { "Value" , listTrue[0]},
                            { "HelpText", Resources.OgrWebDriverOptionsDialog_FormatList_HelpText },
                            { "Bindings",new TeltaTroDictionary<string, InputDialogVariableBinding[]>{{ "ItemsSource", new []{ showAll }}}}
                    };
                var formatDef = formatList;
                variables.Add(formatDef);

                // Add the ShowAll checkbox
                TeltaTroDictionary<string, object> showAllBool = new TeltaTroDictionary<string, object>{
                                    { "Name",  "vShowAllOGRFormats" },
                                        { "Prompt", Resources.ExportAsMultiTableDialog_ShowAllOGR_Label},
                                        { "Type", "Logical" },
                                        { "Value" , (bool)dictionary["ShowAllOGR"] },
                                        { "HelpText", Resources.ExportAsMultiTableDialog_ShowAllOGR_HelpText }
                                };
                variables.Add(showAllBool);

                if (Input(title, variables, dialogSettingsDict))
                {
                    string driver;

                    // Get the driver name from the selected format
                    string formatText = formatDef["Value"].ToString();
                    string afterDash = formatText.Substring(formatText.IndexOf('-') + 1);
                    driver = afterDash.Substring(0, afterDash.IndexOf('(') - 1).Trim();

                    OGRDriver ogrDriver;
                    // Clicking OK still returns false when the parsed name is not a known driver.
                    if (_ogrDriversDictionary != null && _ogrDriversDictionary.TryGetValue(driver, out ogrDriver))
                    {
                        string uriString = urlDef["Value"].ToString();
                        dictionary["ConnectionURL"] = uriString;
                        dictionary["OGRDriver"] = ogrDriver.Name;
                        dictionary["ShowAllOGR"] = (bool)showAllBool["Value"];
                        return true;
                    }
                    
                }
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// When showOnlyDriverOptions is true, the dialog shows only the driver name and the open
        /// options, with the options expander open, and only "Values" is written back. Otherwise it
        /// also needs "Cache", "ReadOnly", "Charset" and "CharsetList" in the dictionary; a missing
        /// or mistyped entry throws, which is caught and returns false.
        /// </summary>
        public bool OgrOptionsDialog(IDictionary<string, object> dictionary, bool showOnlyDriverOptions)
        {
            try
            {
                string title = Resources.OGR_Options_Dialog_Title;

                var dialogSettingsDict = new Dictionary<string, object>();
                if (!showOnlyDriverOptions)
                {
                    if (dictionary.ContainsKey("File"))
                        dialogSettingsDict.Add("Description", dictionary["File"] == null? null : dictionary["File"].ToString());
                }
                dialogSettingsDict.Add("Height", 600);
                dialogSettingsDict.Add("Width", 550);
                dialogSettingsDict.Add("SizeToContent", "Manual");


                List<TeltaTroDictionary<string, object>> variables = new List<TeltaTroDictionary<string, object>>();


                string driver = dictionary["Driver"]?.ToString();
                

                TeltaTroDictionary<string, object> driverDef = new TeltaTroDictionary<string, object>{
                             { "Name",  "vDriver" },
                                { "Prompt", Resources.OGR_Options_Dialog_Driver_Prompt_Label },
                                { "Type", "ReadOnly" },
                                { "Value", driver },
                        };
                variables.Add(driverDef);

				TeltaTroDictionary<string, object> tabUriDef = null;
                TeltaTroDictionary<string, object> cacheDef = null;
                TeltaTroDictionary<string, object> readOnlyDef = null;
                TeltaTroDictionary<string, object> charsetDef = null;
                TeltaTroDictionary<string, object> saveCopyDef = null;

                if (!showOnlyDriverOptions)
                {
                    if (dictionary.ContainsKey("TabPath"))
                    {
                        tabUriDef = new TeltaTroDictionary<string, object>{
                                     { "Name",  "vTabFile" },
                                        { "Prompt", Resources.OGR_Options_Dialog_File_Prompt_Label },
                                        { "Type", "FileSave" },
                                        { "Value", dictionary["TabPath"]?.ToString() },
                                        {  "TextBox.MaxWidth", 310 },
                                        { "TextBox.TextWrapping", "Wrap" }
                                };
                        variables.Add(tabUriDef);
                    }

                    // These three definitions are always created together when full options are
                    // shown, so the read-back below uses them without null checks.
                    cacheDef = new TeltaTroDictionary<string, object>{
                             { "Name",  "vCache" },
                                { "Prompt", Resources.OGR_Options_Dialog_Cache_Prompt_Label },
                                { "Type", "Logical" },
                                { "Value", (bool)dictionary["Cache"] },
                                { "HelpText", Resources.OGR_Options_Dialog_Cache_Prompt_HelpText },
                        };

                    readOnlyDef = new TeltaTroDictionary<string, object>{
                             { "Name",  "vReadOnly" },
                                { "Prompt", Resources.OGR_Options_Dialog_Readonly_Prompt_Label },
                                { "Type", "Logical" },
                                { "Value", (bool)dictionary["ReadOnly"] },
                                { "HelpText", Resources.OGR_Options_Dialog_Readonly_Prompt_HelpText },
                        };

                    charsetDef = new TeltaTroDictionary<string, object>{
                             { "Name",  "vCharset" },
                                { "Prompt",Resources.OGR_Options_Dialog_Charset_Prompt_Label  },
                                { "Type", "list" },
                                { "Values" , dictionary["CharsetList"].ToString().Split(';') },
                                { "Value" , dictionary["Charset"].ToString()},
                                { "HelpText", Resources.OGR_Options_Dialog_Charset_Prompt_HelpText }
                        };
                    variables.Add(cacheDef);
                    variables.Add(readOnlyDef);
                    variables.Add(charsetDef);

                    // The save-copy option is offered only when IsTeltaTroApplication is true;
                    // saveCopyDef stays null otherwise and is skipped on read-back.
                    if (IsTeltaTroApplication)
                    {
                        saveCopyDef = new TeltaTroDictionary<string, object>{
                                 { "Name",  "vSaveCopyAsTeltaTroTable" },
                                    { "Prompt", Resources.OGR_Options_Dialog_SaveMITAB_Prompt_Label},
                                    { "Type", "Logical" },
                                    { "Value", (bool)dictionary["SaveCopyAsMITab"] },
                                    { "IsEnabled", !OgrDriverAlwaysOpenAsMITab(driver) },
                                    { "HelpText", Resources.OGR_Options_Dialog_SaveMITAB_Prompt_HelpText },
                            };
                        variables.Add(saveCopyDef);
                    }
                }

                IList<TeltaTroDictionary<string, object>> ooVars = null;
                string optionsClause = null;

                // Without "OptionsList", no expander is added, ooVars stays null, and "Values" is
                // cleared after OK.
                if (dictionary.ContainsKey("OptionsList"))
                {
                    var ooDef = new TeltaTroDictionary<string, object>{
                             { "Name",  "var1" },
                             { "Type", "Expander"},
                             { "Prompt", dictionary["Title"]?.ToString() },
                             { "IsExpanded", showOnlyDriverOptions? "True": "False" }
                    };

                    optionsClause = dictionary["OptionsList"]?.ToString();

                    OGRDriver ogrDriver = null;
                    if (_ogrDriversDictionary != null)
                    {
                        if (_ogrDriversDictionary.TryGetValue(driver, out ogrDriver))
                        {
                            if (ogrDriver.OpenOptions != null)
                            {
                                // Override for latest dynamically updated driver detauls
                                optionsClause = ogrDriver.OpenOptions.OuterXml;                                
                            }

                            // driverDef was already added to variables; adding HelpText now still
                            // reaches the dialog, because the list holds this same dictionary
                            // object.
                            driverDef.Add("HelpText", ogrDriver.LongName);
                            
                            if (!string.IsNullOrWhiteSpace(ogrDriver.HelpURL))
                            {
                                // A help button is configured only for a known driver with a
                                // non-blank HelpURL; otherwise the dialog gets no help command.
                                dialogSettingsDict.Add("HelpButtonCommand", TeltaTro.Types.CommandAdapters.ViewToContractAdapter(new DelegateCommand(OgrOptionsDialogHelpExecuted)));
                                dialogSettingsDict.Add("HelpButtonCommandParam", ogrDriver.HelpURL);                                                                
                            }                                
                        }                        
                    }

                    // The suffix "OO" must match the one passed to OgrProcessOutputVariables
                    // below, which finds each answer under the XML option name plus "_OO".
                    ooVars = OgrXmlToVariables(optionsClause, dictionary["Values"]?.ToString(), "OO");
                    ooDef.Add("Variables", ooVars);
                    variables.Add(ooDef);
                }

                if (Input(title, variables, dialogSettingsDict))
                {
                    if (!showOnlyDriverOptions)
                    {
                        // The entries are assigned one by one, so a failing cast partway through
                        // leaves the earlier entries already updated when the method returns
                        // false.
                        if (tabUriDef != null)
                            dictionary["TabPath"] = tabUriDef["Value"].ToString();
                        dictionary["Cache"] = (bool)cacheDef["Value"];
                        dictionary["ReadOnly"] = (bool)readOnlyDef["Value"];
                        dictionary["Charset"] = (string)charsetDef["Value"];
                        if (saveCopyDef != null)
                            dictionary["SaveCopyAsMITab"] = (bool)saveCopyDef["Value"];
                    }

                    if (ooVars != null)
                    {
                        var vars = OgrProcessOutputVariables(optionsClause, ooVars, "OO");
                        // Only options that differ from their defaults are stored; the full list
                        // in Item2 is not used here.
                        dictionary["Values"] = vars.Item1; // dictionary VML output
                    }
                    else
                    {
                        dictionary["Values"] = "";
                    }
                    
                    return true;
                }
            }
            catch
            {
            }

            // Reached on cancel or after any exception.
            return false;
        }
	}
}
