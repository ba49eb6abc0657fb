/*
 * Helpers on the application's partial class that link background save tasks, Python script
 * launches and input dialogs to the running application. The two static Background methods run
 * their work on the dispatcher of _mdalFrameworkElement. There they query the NRCreatorAddIn.mbx
 * add-in by running a "run uri" command and then reading its CommandUriResult global, or they
 * reopen tables and call back the MBX subroutine that started a task. PreProcessPyFile scans a
 * Python file and can write an embedded .mbx wrapper beside it. InputDialog shows one variable in
 * a modal dialog, and the two Ogr methods turn an XML option fragment plus a "key=value;..."
 * string into dictionaries that describe dialog variables.
 */
using TeltaTro.Application.Properties;
using TeltaTro.Controls.Dialogs;
using TeltaTro.Controls.Models;
using TeltaTro.Data;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.Annotations;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.MiSense;
using TeltaTro.StyleResources.Converters;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using miui;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Xml;

namespace TeltaTro.Application
{
    internal partial class TeltaTroApplication : ITeltaTroApplicationInternal, TeltaTro.Types.ITeltaTroApplication
    {
        /// <summary>
        /// Returns "USER=...;PASS=..." from the add-in's connection config, but only when url
        /// matches, ignoring case, the ServerUrl of the first ServerList entry whose Selected is
        /// true. Every other path gives null: no application, no dispatcher, add-in not loaded,
        /// empty reply, no ServerList array, no selected entry, a different url, or any exception.
        /// Example: entries {ServerUrl:"a",Selected:false} and {ServerUrl:"b",Selected:true}, with
        /// url "B", give credentials, while url "a" gives null.
        /// </summary>
        public static string BackgroundMDALSaveCopyAsTaskMIFSCredentials(string url)
        {
            string mifsCredentials = null;
            if (_mdalTeltaTroPro != null)
            {
                try
                {
                    // Invoke is synchronous, so mifsCredentials is set before the return below. If
                    // the element or its Dispatcher is null, the ?. chain skips the call and null
                    // is returned.
                    _mdalFrameworkElement?.Dispatcher?.Invoke(() =>
                    {
                        // _mdalTeltaTroPro is checked again inside the dispatcher call because it is
                        // static and is read again on the UI thread.
                        if (!string.IsNullOrWhiteSpace(url) && (_mdalTeltaTroPro != null))
                        {
                            IMapBasicApplication mapBasicApplication;
                            // Takes the first loaded MBX whose file name matches, ignoring case.
                            // When it is absent, no command is run.
                            mapBasicApplication = _mdalTeltaTroPro.MapBasicApplications.FirstOrDefault(x => x.MbxFileName.Equals("NRCreatorAddIn.mbx", StringComparison.OrdinalIgnoreCase));
                            if (mapBasicApplication != null)
                            {
                                // This command must run before the global is read on the next
                                // line, because that read takes whatever reply the add-in left in
                                // CommandUriResult.
                                _mdalTeltaTroPro.RunMapBasicCommandEx("run uri \"teltatropro://application:NRCreatorAddIn.mbx;getConnectionConfig\"", false, false);
                                string commandUriResult = mapBasicApplication.GetGlobalVariable("CommandUriResult").Value;
                                if (!string.IsNullOrWhiteSpace(commandUriResult))
                                {
                                    // JObject.Parse throws on text that is not a JSON object, and
                                    // the outer catch turns that into null. The "as JArray" test
                                    // skips a ServerList that is missing or is not an array.
                                    dynamic settings = JObject.Parse(commandUriResult);

                                    if ((settings.ServerList as JArray) is JArray serverList)
                                    {
                                        // Value<bool> reads each entry's Selected key. When
                                        // several entries are true, only the first counts.
                                        var selected = serverList.FirstOrDefault(x => x.Value<bool>("Selected"));

                                        if (selected != null && url.Equals(selected.Value<string>("ServerUrl"), StringComparison.OrdinalIgnoreCase))
                                        {
                                            mifsCredentials = $"USER={settings.Username}" +
                                                              $";PASS={settings.Password}";
                                        }
                                    }
                                }

                            }
                        }
                    });
                }
                catch
                {
                    // Catches failures from the dispatcher call and from the lambda it runs,
                    // including JSON errors, so callers only ever see null and never an exception.
                    mifsCredentials = null;
                }
            }
            return mifsCredentials;
        }
        /// <summary>
        /// Completes a background save-copy-as on the UI thread in three steps. It clears the
        /// in-use mark that guid placed on the source table, then opens newPath according to
        /// prefView, then calls callingMBSub in the MBX app whose handle matches, passing taskId.
        /// Each step has its own empty catch, so a failure in one step does not stop the later
        /// ones, and nothing is reported to the caller.
        /// </summary>
        public static void BackgroundMDALSaveCopyAsTaskCompleted(string inputPath, string newPath, short prefView, string guid, int taskId, string callingMBSub, UIntPtr callingMBSubHandle)
        {
            if (_mdalTeltaTroPro != null)
            {
                try
                {
                    _mdalFrameworkElement?.Dispatcher?.Invoke(() =>
                    {
                        // Clearing the source table is skipped for a blank inputPath. A path that
                        // is not in the catalog, or a table that is not in use, is left alone.
                        if (!string.IsNullOrWhiteSpace(inputPath))
                        {
                            try
                            {
                                var table = _mdalTeltaTroPro.Catalog.Tables.GetByPath(inputPath);
                                if (table != null && table.InUse())
                                {
                                    // The guid is passed quoted with the inuse Off statement. The
                                    // alias comes straight from the catalog table.
                                    _mdalTeltaTroPro.RunMapBasicCommand($"set table {table.Alias} inuse Off \"{guid}\"");
                                }
                            }
                            catch
                            { }
                        }

                        if (!string.IsNullOrWhiteSpace(newPath))
                        {
                            // With _noOpen the table is not opened, but the callback further down
                            // still runs.
                            if (prefView != _noOpen)
                            {
                                // The plain "open table" statement gets a view clause only for
                                // _autoLoadBestFit, _openMapper or _openBrowser. Any other value opens
                                // the table with no view here. TableInfo(0, ...) refers to the
                                // table that was just opened, so this must run before any other
                                // table is opened.
                                string mbStatement = $"open table \"{newPath}\" mru ";
                                // Example: for _openMapper the statement becomes open table "p"
                                // mru  map from TableInfo(0,TAB_INFO_NAME), with the view clause
                                // added after the "mru " text.
                                if (prefView == _autoLoadBestFit)
                                {
                                    mbStatement += " view automatic";
                                }
                                else if (prefView == _openMapper)
                                {
                                    mbStatement += " map from TableInfo(0,TAB_INFO_NAME)";
                                }
                                else if (prefView == _openBrowser)
                                {
                                    mbStatement += " browse * from TableInfo(0,TAB_INFO_NAME)";
                                }
                                _mdalTeltaTroPro.RunMapBasicCommand(mbStatement);

                                // For _addToMapper the table is first opened by the statement
                                // above, whose view clause comes only from the three branches
                                // there. It is then added as an auto layer to the front document
                                // window.
                                if (prefView == _addToMapper)
                                {
                                    // The table is added only when the evaluated TAB_INFO_MAPPABLE
                                    // text equals "T", ignoring case, and only when the front
                                    // window is a ViewWindow. Otherwise it stays open with no map.
                                    if (string.Compare(_mdalTeltaTroPro.EvalMapBasicCommand($"TableInfo(0, TAB_INFO_MAPPABLE)"), "T", StringComparison.CurrentCultureIgnoreCase) == 0)
                                    {
                                        var window = _mdalTeltaTroPro.DockingManager.FrontDocumentWindow;
                                        if (window != null && window.WindowType == WindowType.ViewWindow)
                                        {
                                            _mdalTeltaTroPro.RunMapBasicCommand($"add map window {window.WindowId} auto layer TableInfo(0,TAB_INFO_NAME)");
                                        }
                                    }
                                }
                            }

                            try
                            {
                                // A callback needs both a subroutine name and a non-zero handle.
                                // Without either one, no MBX app is searched.
                                if (!string.IsNullOrWhiteSpace(callingMBSub) &&
                                    callingMBSubHandle != UIntPtr.Zero &&
                                    callingMBSubHandle != (UIntPtr)0)
                                {
                                    IMapBasicApplication callingMBApp = null;
                                    // This is a linear search over the loaded MBX apps by Handle
                                    // that stops at the first match. If none matches, callingMBApp
                                    // stays null and the ?. call below does nothing.
                                    foreach (var mbApp in _mdalTeltaTroPro.MapBasicApplications)
                                    {
                                        if (mbApp.Handle == callingMBSubHandle)
                                        {
                                            callingMBApp = mbApp;
                                            break;
                                        }
                                    }

                                    // The task id is passed as the only argument, in its decimal
                                    // string form.
                                    callingMBApp?.CallMapBasicSubroutine(callingMBSub, new string[] { taskId.ToString() });
                                }
                            }
                            catch { }
                        }
                    });
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Returns true when an .mbx with the same path and name already exists beside the script,
        /// or when one was just written from an embedded template. It returns false for a missing
        /// file, for a script with neither marker line, for a missing resource, or for any
        /// exception. The usage event is logged on both the early-return path and the scan path.
        /// </summary>
        public bool PreProcessPyFile([InvokerParameterName] string file)
        {
            bool genWrapper = false;
            try
            {
                // ChangeExtension keeps the folder and base name, so "c:\s\tool.py" maps to
                // "c:\s\tool.mbx". This is checked before the null test below, so an existing
                // wrapper wins even if it was made by hand.
                string mbxFile = Path.ChangeExtension(file, ".mbx");
                if (File.Exists(mbxFile))
                {
                    UsageLogger.LogGenericEvent("PYTHON_SCRIPT_EXECUTE", new Dictionary<string, string>
                    {
                        {"ScriptType", "AddIn"},
                        {"AutoGeneratedMBX", "False"},
                    });
                    return true;
                }
                if (!string.IsNullOrWhiteSpace(file) &&
                    File.Exists(file))
                {
                    bool simpleScript = false;
                    bool frameScript = false;
                    using (StreamReader sr = new StreamReader(file, System.Text.Encoding.UTF8))
                    {
                        string line;
                        // Lines are read as UTF-8. The scan stops at the first "reconstruct(self"
                        // line, so an __init__ marker that comes after it is never seen and the
                        // script is classed as a frame script.
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.IndexOf("def __init__(self, iteltatropro):", StringComparison.OrdinalIgnoreCase) > -1)
                            {
                                simpleScript = true;
                            }
                            if (line.IndexOf("reconstruct(self", StringComparison.OrdinalIgnoreCase) > -1)
                            {
                                frameScript = true;
                                break;
                            }
                        }
                    }

                    if (simpleScript || frameScript)
                    {
                        // The resource name is the assembly's Resources namespace plus the
                        // template file name. GetManifestResourceStream gives null when no
                        // resource has that name, and in that case no file is written.
                        using (Stream s = typeof(TeltaTroApplication).Assembly.GetManifestResourceStream("TeltaTro.Application.Resources." + ((simpleScript) ? "pytemplate.MBX" : "pylayouttemplate.MBX")))
                        {
                            if (s != null)
                            {
                                // FileMode.Create would truncate an existing file, but this point
                                // is only reached when no .mbx existed at the check above.
                                using (FileStream fs = new FileStream(mbxFile, FileMode.Create, FileAccess.Write))
                                {
                                    s.CopyTo(fs);
                                }
                                genWrapper = true;
                            }
                        }
                    }
                    // Logged for every existing script. ScriptType is "Simple AddIn" or "Frame
                    // AddIn" when a wrapper was written, and "Script" otherwise, even when a
                    // marker was found but the template was missing.
                    UsageLogger.LogGenericEvent("PYTHON_SCRIPT_EXECUTE", new Dictionary<string, string>
                    {
                        {"ScriptType", (genWrapper) ? ((simpleScript) ? "Simple AddIn" : "Frame AddIn") : "Script"},
                        {"AutoGeneratedMBX", $"{genWrapper}"},
                    });
                }
            }
            catch
            {
            }

            return genWrapper;
        }

        /// <summary>
        /// Returns false without showing anything when caption is blank, and value is then left
        /// unchanged. Otherwise value is sent to the dialog as a quoted string literal and is
        /// always replaced by the variable's MapBasicValue after the dialog closes, whether it was
        /// confirmed or cancelled. A null value is not handled and throws at the Replace call.
        /// </summary>
        public bool InputDialog(string caption, string prompt, ref string value, string type = "string", string properties = null, string valuesExpr = null)
        {
            if (string.IsNullOrWhiteSpace(caption))
            {
                return false;
            }

            // Keeps the caller's unquoted text, because value is rewritten on the next line and
            // the CancelledValue check needs the original.
            string tempValue = value;

            // Quotes are doubled inside the literal. Example: a"b becomes "a""b", quotes included.
            value = "\"" + value.Replace("\"", "\"\"") + "\"";
            // The values expression is quoted the same way only for type "list", compared
            // case-insensitively through ToLower. For other types it is passed through as given.
            if ((valuesExpr != null) && (type != null) && (type.ToLower() == "list"))
            {
                valuesExpr = "\"" + valuesExpr.Replace("\"", "\"\"") + "\"";
            }

            InputDialogModel model = new InputDialogModel()
            {
                Title = caption
            };

            // Creates the single variable, named "var1", with prompt as its label. The model gets
            // no other variables.
            InputDialogVariable variable = InputDialogModel.CreateVariable(Catalog, Windows, Maps, "var1", prompt, "", value, type, properties, valuesExpr);
            model.Variables.Add(variable);

            // Default cancelled values are set only when the properties string did not supply one
            // and the original value was empty. Only the pen, brush, symbol and font types get
            // one. The literals are used exactly as written.
            if (!variable.Properties.ContainsKey("CancelledValue") && string.IsNullOrEmpty(tempValue))
            {
                if ((type != null) && (type.ToLower() == "pen"))
                {
                    variable.Properties["CancelledValue"] = "Pen(0,1,0)";
                }
                else if ((type != null) && (type.ToLower() == "brush"))
                {
                    variable.Properties["CancelledValue"] = "Brush(1,0,0)";
                }
                else if ((type != null) && (type.ToLower() == "symbol"))
                {
                    variable.Properties["CancelledValue"] = "Symbol(31,0,1)";
                }
                else if ((type != null) && (type.ToLower() == "font"))
                {
                    variable.Properties["CancelledValue"] = "Font(\"\",0,1,0,0)";
                }
            }

            TeltaTro.Controls.Dialogs.InputDialog dialog = new TeltaTro.Controls.Dialogs.InputDialog(Windows, Catalog, Maps, model);
            // MainHwnd owns the modal dialog. A null result from the dialog is treated as a cancel
            // by GetValueOrDefault(false) below.
            var result = dialog.ShowModalDialog(MainHwnd);
            // Read before the result check, so a cancelled dialog also writes its value back to
            // the caller.
            value = variable.MapBasicValue;

            if (!result.GetValueOrDefault(false))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds dialog-variable dictionaries from an XML fragment for the MIFS connection
        /// dialogs. Each element child of the root becomes one dictionary, and its type attribute
        /// chooses plain text, a server-URL list, a browse field bound to other variables, or a
        /// selection list. Values from valuesIn override the XML defaults. Returns null when the
        /// XML cannot be parsed or another error escapes the per-attribute catches.
        /// </summary>
        static internal IList<TeltaTroDictionary<string, object>> OgrXmlToMIFSVariables(string xmlIn, string valuesIn, string suffix)
        {
            List<TeltaTroDictionary<string, object>> variables = new List<TeltaTroDictionary<string, object>>();
            Dictionary<string, string> values = new Dictionary<string, string>();

            // valuesIn must not be null. Only parts with exactly one '=' are kept, so in
            // "A=1;B;C=x=y" only A=1 survives. A duplicate key makes Add throw, and because this
            // is outside the try, the exception reaches the caller.
            foreach (string valueString in valuesIn.Split(';'))
            {
                var pair = valueString.Split('=');
                if (pair.Length == 2)
                {
                    values.Add(pair[0], pair[1]);
                }
            }

            // Runs the add-in command named by what, with the control's Tag appended after a
            // backslash and its quotes doubled, then returns the add-in's selectedValue. Example:
            // what "browseRepositoryFolders" with Tag "srv" sends
            // "...NRCreatorAddIn.mbx;browseRepositoryFolders\srv". It returns "" when there is no
            // Instance, no Tag, no add-in or an empty reply, and shows a message box when the
            // command fails.
            Func<FrameworkElement, string, string> browseSpatial = (FrameworkElement f, string what) =>
           {
               try
               {
                   if (Instance != null && f?.Tag != null)
                   {
                       try
                       {
                           // The Tag is filled by the "Tag" bindings below from the URL_DSCO or
                           // NAMEDCONNECTION_DSCO variable, so the add-in receives the connection
                           // chosen elsewhere in the same dialog.
                           Instance.RunMapBasicCommand($"run uri \"teltatropro://application:NRCreatorAddIn.mbx;{what}\\{f.Tag.ToString()?.Replace("\"", "\"\"")}\"", false, false);
                           IMapBasicApplication mapBasicApplication;
                           mapBasicApplication = Instance.MapBasicApplications.FirstOrDefault(x => x.MbxFileName.Equals("NRCreatorAddIn.mbx", StringComparison.OrdinalIgnoreCase));
                           if (mapBasicApplication != null)
                           {
                               string commandUriResult = mapBasicApplication.GetGlobalVariable("CommandUriResult").Value;
                               if (!string.IsNullOrWhiteSpace(commandUriResult))
                               {
                                   dynamic settings = JObject.Parse(commandUriResult);

                                   return settings.selectedValue;
                               }
                           }
                       }
                       catch (Exception exception)
                       {
                           MessageBox.Show(Resources.ExportAsMultiTableDialog_FileNamePattern_NRCreator_missing + "\n\n" + exception.Message, miui.Properties.Resources.Message_Caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                       }
                   }
               }
               catch (Exception exception)
               {
                   MessageBox.Show(exception.Message);
               }

               return "";
           };

            // Each wrapper fixes the add-in command name so it can be stored as a single-argument
            // custom command on a "file" variable.
            Func<FrameworkElement, string> browseNamedConnections = (FrameworkElement f) =>
          {
              return browseSpatial(f, "browseNamedConnections");
          };
            Func<FrameworkElement, string> browseSpatialFolder = (FrameworkElement f) =>
           {
               return browseSpatial(f, "browseRepositoryFolders");
           };
            Func<FrameworkElement, string> browseConnectionFolder = (FrameworkElement f) =>
           {
               return browseSpatial(f, "browseConnectionFolders");
           };

            // The "Tag" bindings copy another variable's Value one way into the control.
            // SourceVariable names that variable by its path in the dialog, and these binding
            // objects are shared by every variable that uses them.
            InputDialogVariableBinding mifsUrlsvalueBinding = new InputDialogVariableBinding()
            {
                BindingMode = BindingMode.OneWay,
                PropertyPath = "Value",
                SourceVariable = "vDriverCreateOptions.URL_DSCO",
            };
            // Same source as the Tag binding. StringNullToDisabledConverter turns that value into
            // the control's IsEnabled.
            InputDialogVariableBinding mifsUrlsIsEnabledBinding = new InputDialogVariableBinding()
            {
                BindingMode = BindingMode.OneWay,
                PropertyPath = "Value",
                SourceVariable = "vDriverCreateOptions.URL_DSCO",
                ValueConverter = new StringNullToDisabledConverter()
            };
            InputDialogVariableBinding mifsNamedConnectionsvalueBinding = new InputDialogVariableBinding()
            {
                BindingMode = BindingMode.OneWay,
                PropertyPath = "Value",
                SourceVariable = "vDriverCreateOptions.NAMEDCONNECTION_DSCO",
            };
            InputDialogVariableBinding mifsNamedConnectionsIsEnabledBinding = new InputDialogVariableBinding()
            {
                BindingMode = BindingMode.OneWay,
                PropertyPath = "Value",
                SourceVariable = "vDriverCreateOptions.NAMEDCONNECTION_DSCO",
                ValueConverter = new StringNullToDisabledConverter()
            };
            // SourceVariable "." binds to the control's own IsEnabled, and
            // StringNullToOpacityConverter gets 0.25 as its parameter to produce Opacity.
            InputDialogVariableBinding mifsEnabledBinding = new InputDialogVariableBinding()
            {
                BindingMode = BindingMode.OneWay,
                PropertyPath = "IsEnabled",
                SourceVariable = ".",
                ConverterParameter = 0.25,
                ValueConverter = new StringNullToOpacityConverter()
            };

            try
            {
                // The declaration is put in front so xmlIn can be a bare fragment with a single
                // root. Input that already has its own declaration fails to load and makes the
                // method return null.
                string wrappedXml = $@"<?xml version=""1.0"" encoding=""utf-8""?>
" + xmlIn;

                XmlDocument xml = new XmlDocument();
                xml.LoadXml(wrappedXml);

                if (xml.DocumentElement?.ChildNodes != null)
                {
                    // Comment and text nodes have null Attributes and are skipped by the check
                    // below, so only element children produce variables.
                    foreach (XmlNode n in xml.DocumentElement.ChildNodes)
                    {
                        string name = null;
                        var variable = new TeltaTroDictionary<string, object>();

                        if (n.Attributes != null)
                        {
                            try
                            {
                                name = n.Attributes["name"]?.Value;
                                // The name gets the suffix so it stays unique across several
                                // option sets, while the prompt stays bare. Example: name "LIMIT"
                                // with suffix "2" gives Name "LIMIT_2" and Prompt "LIMIT". A
                                // missing name attribute gives "_2".
                                variable["Name"] = name + "_" + suffix;
                                variable["Prompt"] = name;
                                // this is to prevent script validation pickup attributes in a prebuilt query for MIFS
                                variable["TurnOffValidation"] = true;
                            }
                            catch { }
                            try
                            {
                                // The description may be null. The browse cases below append to it
                                // with +=, and a null value then contributes nothing to the text.
                                variable["HelpText"] = n.Attributes["description"]?.Value;
                            }
                            catch { }
                            try
                            {
                                string type = n.Attributes["type"]?.Value;
                                // An unknown or missing type leaves "Type" unset in the
                                // dictionary.
                                switch (type)
                                {
                                    case "string":
                                        variable["Type"] = "String";
                                        break;
                                    // Turns the add-in's server list into an editable list of
                                    // every ServerUrl found at any depth. An empty list becomes a
                                    // single " " entry. A missing add-in, an empty reply or no
                                    // ServerList array leaves Type unset, and an exception falls
                                    // back to String. The Value of "" set here is overwritten at
                                    // the default step below.
                                    case "string-fs-url": // for MIFS, might not be uri
                                        try
                                        {
                                            if (Instance != null)
                                            {
                                                Instance.RunMapBasicCommand($"run uri \"teltatropro://application:NRCreatorAddIn.mbx;getConnectionConfig\"", false, false);
                                                IMapBasicApplication mapBasicApplication;
                                                mapBasicApplication = Instance.MapBasicApplications.FirstOrDefault(x => x.MbxFileName.Equals("NRCreatorAddIn.mbx", StringComparison.OrdinalIgnoreCase));
                                                if (mapBasicApplication != null)
                                                {
                                                    string commandUriResult = mapBasicApplication.GetGlobalVariable("CommandUriResult").Value;
                                                    if (!string.IsNullOrWhiteSpace(commandUriResult))
                                                    {
                                                        dynamic settings = JObject.Parse(commandUriResult);

                                                        if ((settings.ServerList as JArray) is JArray serverList)
                                                        {
                                                            var serverUrlList = serverList.SelectTokens("$..ServerUrl").Select(x => x.ToString()).ToList();
                                                            if (serverUrlList.Count == 0)
                                                            {
                                                                serverUrlList.Add(" ");
                                                            }
                                                            variable["Type"] = "list";
                                                            variable["Value"] = "";
                                                            variable["Values"] = serverUrlList;
                                                            variable["IsTextSearchEnabled"] = "False";
                                                            variable["IsEditable"] = "True";
                                                            variable["AllowNoSelection"] = "True";
                                                            // The regex needs at least one character that is not
                                                            // whitespace, so the " " placeholder entry does not
                                                            // pass validation.
                                                            variable["ValidationPattern"] = "[^\\s]";
                                                            variable["ValidationMessage"] = Resources.OgrWebDriverOptionsDialog_URL_ValidationMessage;
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            variable["Type"] = "String";
                                        }
                                        break;
                                    case "string-fs-connection":
                                        // A "file" variable with a browse command. Its Tag and
                                        // enabled state follow URL_DSCO through the shared
                                        // bindings.
                                        variable["Type"] = "file";
                                        // The key here is "customcommand", while the other browse
                                        // cases use "CustomCommand". Whether that is treated as
                                        // the same key depends on TeltaTroDictionary.
                                        variable["customcommand"] = browseNamedConnections;
                                        variable["HelpText"] += "\n" + Resources.OgrWebDriverOptionsDialog_URL_Required;
                                        variable["Bindings"] = new TeltaTroDictionary<string, InputDialogVariableBinding[]>()
                                        {
                                            {"Tag", new[] { mifsUrlsvalueBinding }},
                                            {"IsEnabled", new[] { mifsUrlsIsEnabledBinding }},
                                            {"Opacity", new[] { mifsEnabledBinding }}
                                        };
                                        break;
                                    case "string-fs-repo":
                                        variable["Type"] = "file";
                                        // Opens the repository-folder browse. It uses the same
                                        // URL_DSCO bindings as the connection case above.
                                        variable["CustomCommand"] = browseSpatialFolder;
                                        variable["HelpText"] += "\n" + Resources.OgrWebDriverOptionsDialog_URL_Required;
                                        variable["Bindings"] = new TeltaTroDictionary<string, InputDialogVariableBinding[]>()
                                        {
                                            {"Tag", new[] { mifsUrlsvalueBinding }},
                                            {"IsEnabled", new[] { mifsUrlsIsEnabledBinding }},
                                            {"Opacity", new[] { mifsEnabledBinding }}
                                        };
                                        break;
                                    case "string-fs-folder":
                                        variable["Type"] = "file";
                                        // Unlike the two cases above, the folder browse is driven
                                        // by the NAMEDCONNECTION_DSCO variable rather than the
                                        // URL.
                                        variable["CustomCommand"] = browseConnectionFolder;
                                        variable["HelpText"] += "\n" + Resources.OgrWebDriverOptionsDialog_URL_Required;
                                        variable["Bindings"] = new TeltaTroDictionary<string, InputDialogVariableBinding[]>()
                                        {
                                            {"Tag", new[] { mifsNamedConnectionsvalueBinding }},
                                            {"IsEnabled", new[] { mifsNamedConnectionsIsEnabledBinding }},
                                            {"Opacity", new[] { mifsEnabledBinding }}
                                        };
                                        break;
                                    // Each child node's InnerText becomes one option, and a
                                    // trailing " " entry is added. Example: children "a" and "b"
                                    // give ["a","b"," "]. The list is stored before it is filled,
                                    // and because it is the same object, the dictionary sees the
                                    // items.
                                    case "string-select":
                                        {
                                            List<string> options = new List<string>();
                                            variable["Type"] = "List";
                                            variable["Values"] = options;
                                            variable["AllowNoSelection"] = true;
                                            foreach (XmlNode o in n.ChildNodes)
                                            {
                                                options.Add(o.InnerText);
                                            }

                                            options.Add(" ");
                                        }
                                        break;
                                }
                            }
                            catch { }
                            try
                            {
                                // Runs for every element, so a node without a default attribute
                                // ends with a null Value, even when a case above set one.
                                variable["Value"] = n.Attributes["default"]?.Value;
                            }
                            catch { }
                            try
                            {
                                // Supplied values are matched case-sensitively against the bare
                                // name, not the suffixed one. Example: "LIMIT=5" sets Value "5". A
                                // null name makes ContainsKey throw, and the empty catch then
                                // keeps the default.
                                if (values.ContainsKey(name))
                                {
                                    variable["Value"] = values[name];
                                }
                            }
                            catch { }
                            variables.Add(variable);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure that escapes the per-attribute catches, most often malformed XML,
                // gives null instead of a partial list.
                return null;
            }

            return variables;
        }

        /// <summary>
        /// Builds the same kind of dictionaries as OgrXmlToMIFSVariables, with the same name
        /// suffixing and override rules, for ordinary driver options. It maps boolean, int, string,
        /// string-password and string-select to dialog types and makes no add-in calls and no
        /// bindings. The same valuesIn and XML rules apply: a duplicate key throws to the caller,
        /// and a parse failure returns null.
        /// </summary>
        static internal IList<TeltaTroDictionary<string, object>> OgrXmlToVariables(string xmlIn, string valuesIn, string suffix)
        {
            List<TeltaTroDictionary<string, object>> variables = new List<TeltaTroDictionary<string, object>>();
            Dictionary<string, string> values = new Dictionary<string, string>();

            foreach (string valueString in valuesIn.Split(';'))
            {
                var pair = valueString.Split('=');
                if (pair.Length == 2)
                {
                    values.Add(pair[0], pair[1]);
                }
            }

            try
            {
                string wrappedXml = $@"<?xml version=""1.0"" encoding=""utf-8""?>
" + xmlIn;

                XmlDocument xml = new XmlDocument();
                xml.LoadXml(wrappedXml);

                if (xml.DocumentElement?.ChildNodes != null)
                {
                    foreach (XmlNode n in xml.DocumentElement.ChildNodes)
                    {
                        string name = null;
                        var variable = new TeltaTroDictionary<string, object>();

                        if (n.Attributes != null)
                        {
                            try
                            {
                                name = n.Attributes["name"]?.Value;
                                variable["Name"] = name + "_" + suffix;
                                variable["Prompt"] = name;
                                // this is to prevent script validation pickup attributes in a prebuilt query for MIFS
                                variable["TurnOffValidation"] = true;
                            }
                            catch { }
                            try
                            {
                                // The key is checked before it is written, so only the first value
                                // stored for HelpText is kept.
                                if (!variable.ContainsKey("HelpText"))
                                {
                                    variable["HelpText"] = n.Attributes["description"]?.Value;
                                }
                            }
                            catch { }
                            try
                            {
                                string type = n.Attributes["type"]?.Value;
                                switch (type)
                                {
                                    // The XML type names are mapped to dialog type names. Any
                                    // other type leaves "Type" unset, as in the MIFS variant.
                                    case "boolean":
                                        variable["Type"] = "Logical";
                                        break;
                                    case "int":
                                        variable["Type"] = "Integer";
                                        break;
                                    case "string":
                                        variable["Type"] = "String";
                                        break;
                                    case "string-password":
                                        variable["Type"] = "Password";
                                        break;
                                    case "string-select":
                                        {
                                            List<string> options = new List<string>();
                                            variable["Type"] = "List";
                                            variable["Values"] = options;
                                            variable["AllowNoSelection"] = true;
                                            foreach (XmlNode o in n.ChildNodes)
                                            {
                                                options.Add(o.InnerText);
                                            }

                                            // A trailing " " entry is added to the options, as in
                                            // the MIFS variant. Example: children "x" and "y" give
                                            // ["x","y"," "].
                                            options.Add(" ");
                                        }
                                        break;
                                }
                            }
                            catch { }
                            try
                            {
                                // As above, a node without a default attribute ends with a null
                                // Value unless valuesIn supplies one.
                                variable["Value"] = n.Attributes["default"]?.Value;
                            }
                            catch { }
                            try
                            {
                                // A key in valuesIn that matches no element name is ignored, and a
                                // null name is swallowed by the catch.
                                if (values.ContainsKey(name))
                                {
                                    variable["Value"] = values[name];
                                }
                            }
                            catch { }
                            variables.Add(variable);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Returns null instead of a partial list, so callers cannot tell bad XML from
                // other errors.
                return null;
            }

            return variables;
        }
    }
}
