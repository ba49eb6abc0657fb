/*
 * Builds and shows option dialogs for two features: export settings for a table, and the text of a
 * smart text adornment. ExportOptions describes each dialog field as a name-keyed dictionary and
 * passes the list to Input. It then reads the edited "Value" entries back and writes the results
 * into the caller's dictionary; DXF at index 2 is instead handed straight to the core controller.
 * For OGR drivers it reuses per-driver option strings saved in _recentOGROptions, so one export's
 * answers prefill the next. ShowSmartTextDialog follows the same pattern but returns its results
 * through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.Commands;
using TeltaTro.AddIns.Common;
using TeltaTro.Types;
using TeltaTro.Controls;
using TeltaTro.Types.Data;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Windows.Forms.Integration;
using TeltaTro.MelsaNex.Interop;
using System.IO;
using TeltaTro.Application.Properties;
using TeltaTro.MelsaNex.MiSense;
using miui;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.MelsaNex;
using TeltaTro.Constants;
using System.Windows.Data;
using TeltaTro.StyleResources.Converters;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Controls.Models;

namespace TeltaTro.Application
{
    internal partial class TeltaTroApplication : ITeltaTroApplicationInternal, ITeltaTroApplication
    {
        /// <summary>
        /// Returns true only when the user confirms the dialog and the results were written; any
        /// exception, a cancelled dialog or an unknown OGR driver returns false. The dictionary is
        /// both input and output: it supplies "CharsetList", "Files" and "HELP_ID_CSV", and
        /// receives "Charset". Delimited text also gets "CSVDelimeter" and "CSVTitles"; OGR drivers
        /// get "OGRDriver", "BGSAVE", "LCO" and "DSCO". The format string and selectedIndex
        /// together choose the branch, so the same tests appear before and after the dialog and
        /// must stay in step.
        /// </summary>
        public bool ExportOptions(IDictionary<string, object> dictionary, string format, int selectedIndex, nuint ptr, string path)
        {
            
            try
            {
                // Special Case: DXF Export
                if (format.IndexOf("dxf", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Only index 2 of a DXF format skips the dialog; other DXF indices fall
                    // through to the generic charset dialog below.
                    if (selectedIndex == 2)
                    {
                        // Needs both a controller of the core type and a "Files" entry; otherwise
                        // false is returned without any dialog. The controller gets the first file
                        // name and the file count, and its result becomes the return value.
                        if (MapBasicCommand.CommandController is TeltaTroPro.ICoreController miProController &&
                       dictionary.ContainsKey("Files"))
                        {
                            List<string> fileNames = dictionary["Files"] as List<string>;
                            UsageLogger.LogGenericEvent("EXPORT_TABLE", new Dictionary<string, string>()
                                {
                                    {"Type", format}
                                });
                            return miProController.ExportOptionsDXF(fileNames[0], ptr, fileNames.Count);
                        }
                        return false;
                    }
                }

                // Fallback title built from the whole format string, kept if the shorter form
                // below throws.
                string tabTitle = string.Format(Resources.ExportOptions_Title_Format, format);

                // get the format's name instead of its extentions.
                try
                {
                    // Keeps the text before the first hyphen, so a format of "Text - txt" puts
                    // just "Text" into the title.
                    tabTitle = string.Format(Resources.ExportOptions_Title_Format, format.Split('-')[0].Trim());
                }
                catch
                {

                }
              
                // Dialog-level settings; the Height and help command entries are added later by
                // whichever branch applies.
                var controlParams = new Dictionary<string, object>();
                controlParams.Add("SizeToContent", "Manual");
                controlParams.Add("Width", 500);

                var listOfVariables = new List<TeltaTroDictionary<string, object>>();

                // Puts the same-as-source message in front of the semicolon list, so "A;B" becomes
                // three entries with the message first and selected by default. After the dialog,
                // picking that entry maps to a null "Charset".
                string[] charsets = dictionary["CharsetList"].ToString().Insert(0, Resources.Same_AsSource_Msg + ";").Split(';');
                // Charset parameter
                var csVar = new TeltaTroDictionary<string, object>()
                {
                    { "Name", "vCharset" },
                    { "Prompt", Resources.ExportOptions_Charset_Label},
                    { "Type", "list" },
                    { "Values", charsets},
                    { "Value", charsets[0]},
                    {"HelpText", Resources.ExportOptions_Charset_HelpText} 
                };
                // The charset variable is always the first field, and it is read back after the
                // dialog in every branch.
                listOfVariables.Add(csVar);


                // These stay null unless their branch creates them; the post-dialog code checks
                // them before reading their values.
                TeltaTroDictionary<string, object> tabTitleVar = null;
                TeltaTroDictionary<string, object> otherDelimVar = null;
                TeltaTroDictionary<string, object> delimVar = null;


                // The option lists and their XML are declared outside the branch because the
                // post-dialog code needs both to rebuild the option strings.
                IList<TeltaTroDictionary<string, object>> driverCreationOptions = null; 
                string driverCreationOptionsXML = null; 
                
                IList<TeltaTroDictionary<string, object>> layerCreationOptions = null; 
                string layerCreationOptionsXML = null;
                OGRDriver ogrDriver = null;

                TeltaTroDictionary<string, object> vBackground = null;
                TeltaTroDictionary<string, object> vAppend = null;

                // Special case for Ascii and Csv export.
                if ((format.IndexOf("ascii", StringComparison.OrdinalIgnoreCase) >= 0 && selectedIndex == 1) ||
                    (format.IndexOf("csv", StringComparison.OrdinalIgnoreCase) >= 0 && selectedIndex == 4))
                {
                    // Delimited text export: ASCII at index 1 or CSV at index 4. The fields nest
                    // as a group, then a horizontal panel, then the radio buttons and the
                    // delimiter text box.
                    controlParams.Add("Height", 300);
                    controlParams.Add("HelpButtonCommand", Types.CommandAdapters.ViewToContractAdapter(new DelegateCommand(ContextHelpIDCommandExecuted)));
                    controlParams.Add("HelpButtonCommandParam", (int)dictionary["HELP_ID_CSV"]);

                    var delimGroupVar = new TeltaTroDictionary<string, object>()
                    {
                        { "Name", "vCsvAsciiExportOptionsDelimeterGroup" },
                        { "Type", "Group" },
                        { "Prompt", Resources.ExportOptions_DelimeterGroup_Label},
                    };

                    var delimPanelVarList = new List<TeltaTroDictionary<string, object>>();
                    var delimPanelVar = new TeltaTroDictionary<string, object>()
                    {
                        { "Name", "vCSVDelimeterPanel" },
                        { "Type", "Panel" },
                        { "Orientation", "Horizontal" }
                    };
                    delimPanelVarList.Add(delimPanelVar);

                    var delimiterVarList = new List<TeltaTroDictionary<string, object>>();

                    // Both radios share one GroupName, so only one can be true. CSV (index 4)
                    // starts on Other with a comma; ASCII starts on Tab.
                    var vTabDelimeter = new TeltaTroDictionary<string, object>()
                    {

                        { "Name", "vTabDelimeter" },
                        { "Prompt", Resources.ExportOptions_Tab_Label},
                        { "Type", "Radio" },
                        { "Value", selectedIndex == 4 ? false : true},
                        { "GroupName", "vCSVDelimeterGroup"},
                        {"HelpText", Resources.ExportOptions_Tab_HelpText}
                    };
                    delimiterVarList.Add(vTabDelimeter);


                    otherDelimVar = new TeltaTroDictionary<string, object>()
                    {

                        { "Name", "vOtherDelimeter" },
                        { "Prompt", Resources.ExportOptions_Other_Label},
                        { "Type", "Radio" },
                        { "Value", selectedIndex == 4 ? true : false},
                        { "GroupName", "vCSVDelimeterGroup"},
                        {"HelpText", Resources.ExportOptions_Other_HelpText}
                    };
                    delimiterVarList.Add(otherDelimVar);

                    // Both bindings reach the Other radio through its dotted path of group, panel
                    // and variable names, so renaming any of those three names breaks the link.
                    // IsEnabled follows the radio's value directly; Opacity goes through the
                    // converter, with 0.25 as its parameter.
                    var bindings = new TeltaTroDictionary<string, InputDialogVariableBinding[]>
                    {
                        {
                            "IsEnabled", new InputDialogVariableBinding[]{new InputDialogVariableBinding()
                            {
                                // OneWay to avoid risk of thread lock failure on IPC when the csv panel is loaded asynchrounously
                                BindingMode = BindingMode.OneWay,
                                PropertyPath = "Value",
                                SourceVariable = "vCsvAsciiExportOptionsDelimeterGroup.vCSVDelimeterPanel.vOtherDelimeter",
                            }}
                        },
                        {
                           "Opacity", new InputDialogVariableBinding[]{new InputDialogVariableBinding()
                        {
                            // OneWay to avoid risk of thread lock failure on IPC when the csv panel is loaded asynchrounously
                            BindingMode = BindingMode.OneWay,
                            PropertyPath = "Value",
                            SourceVariable = "vCsvAsciiExportOptionsDelimeterGroup.vCSVDelimeterPanel.vOtherDelimeter",
                            ConverterParameter = 0.25,
                            ValueConverter = new BoolToOpacityConverter()
                        }}
                        }
                    };
                    // Holds the delimiter text; only its first character is used after the dialog.
                    delimVar = new TeltaTroDictionary<string, object>()
                    {
                        { "Name", "vFileNamePattern" },
                        { "Prompt", Resources.ExportOptions_Delimter_Label},
                        { "Type", "String" },
                        { "Value", ","  },
                        { "HelpText", Resources.ExportOptions_Delimter_HelpText},
                        { "Bindings", bindings  }
                    };
                    delimiterVarList.Add(delimVar);
                    // The inner lists are attached last, so the whole nested group is complete
                    // before it is added to listOfVariables.
                    delimPanelVar.Add("Variables", delimiterVarList);
                    delimGroupVar.Add("Variables", delimPanelVarList);
                    listOfVariables.Add(delimGroupVar);


                    // Export Tab Names
                    tabTitleVar = new TeltaTroDictionary<string, object>()
                    {
                        { "Name", "vTitles" },
                        { "Prompt", Resources.ExportOptions_Titles_Label},
                        { "Type", "logical" },
                        { "Value", false},
                        {"HelpText", Resources.ExportOptions_Titles_HelpText}
                    };
                    // Titles start unchecked; "CSVTitles" becomes true only if the user ticks this
                    // box.
                    listOfVariables.Add(tabTitleVar);


                }
                // Special case for OGR Drivers
                else if (format.IndexOf("ogr", StringComparison.OrdinalIgnoreCase) >= 0 && selectedIndex >= 5)
                {
                    // Starts at 200, and each added section raises it: MIFS driver options +200,
                    // other driver options +100, layer options +300, GPKG append +100. A GPKG
                    // export with both option lists and append ends at 200+100+100+300 = 700.
                    var stretch = 200; // Stretches the dialog based on the number of option groups shown.

                    // Background Save
                    vBackground = new TeltaTroDictionary<string, object>()
                    {
                        { "Name", "vBackground" },
                        { "Prompt", Resources.ExportOptions_Background_Label},
                        { "Type", "Logical" },
                        { "Value", true},
                        { "HelpText", Resources.ExportOptions_Background_HelpText },
                    };
                    // Background save is offered for every OGR driver and starts checked.
                    listOfVariables.Add(vBackground);
        
                    // Takes the text after the first hyphen, then cuts it one character before
                    // '('. For "X-GPKG (*.gpkg)" this gives "GPKG (*.gpkg)"; '(' is at 5, so
                    // Substring(0, 4) yields "GPKG".
                    var driverName = format.Substring(format.IndexOf('-') + 1);
                    var usableDriverName = driverName.Substring(0, driverName.IndexOf('(') - 1).Trim();
                    // An unknown driver name, or a null driver table, ends the call with false
                    // before any dialog is shown.
                    if (_ogrDriversDictionary != null && _ogrDriversDictionary.TryGetValue(usableDriverName, out ogrDriver) == true)
                    {
                        // special case for MIRelational driver.
                        if (usableDriverName == "MIFS")
                        {
                            // disable the charset popup because the MIFS driver doesn't suppory charsets.
                            if (csVar != null)
                            {
                                // The charset is forced to a fixed string resource and locked, so
                                // the user cannot pick another one for this driver.
                                csVar["Value"] = StringResources.StringURL.GetString(4957, 0);
                                csVar["IsEnabled"] = false;
                                csVar["HelpText"] = Resources.ExportOptions_DriverOnlySupports_UTF8;
                            }


                            Tuple<string, string> tab = null;
                            // Prefills from the last export with this driver: Item2 holds the
                            // driver options and Item1 the layer options, matching the order
                            // written after the dialog. On a miss tab stays null and an empty
                            // string is passed.
                            _recentOGROptions.TryGetValue(usableDriverName, out tab);

                            // The section is added only when the driver's XML exists, is not blank
                            // and has child nodes.
                            if (ogrDriver.DriverCreationOptions != null && !string.IsNullOrWhiteSpace(ogrDriver.DriverCreationOptions.OuterXml)
                                && ogrDriver.DriverCreationOptions.HasChildNodes)
                            {
                                stretch += 200;

                                driverCreationOptionsXML = ogrDriver.DriverCreationOptions.OuterXml;
                                var driverCreationOptionsGroupVar = new TeltaTroDictionary<string, object>()
                                {
                                    { "Name", "vDriverCreateOptions" },
                                    { "Type", "Expander" },
                                    { "Prompt", Resources.ExportOptions_DriverCreationOptions_Label},
                                    { "IsExpanded", "True"}
                                };
                                driverCreationOptions = OgrXmlToMIFSVariables(driverCreationOptionsXML, tab != null ? tab.Item2 : "", "DSCO");
                                driverCreationOptionsGroupVar.Add("Variables", driverCreationOptions);
                                listOfVariables.Add(driverCreationOptionsGroupVar);
                            }
                            
                        }
                        else
                        {
                            // special case for the GPKG driver.
                            if (usableDriverName == "GPKG")
                            {
                                // Append is offered only for a single table going to a GeoPackage
                                // path that already exists on disk.
                                if (dictionary.ContainsKey("Files"))
                                {
                                    if ((dictionary["Files"] as List<string>)?.Count == 1)
                                    {
                                        if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
                                        {

                                            vAppend = new TeltaTroDictionary<string, object>()
                                            {
                                                { "Name", "vAppend" },
                                                { "Prompt", Resources.ExportOptions_AppendTable_Label},
                                                { "Type", "Logical" },
                                                { "Value", false},
                                                { "HelpText", Resources.ExportOptions_AppendTable_HelpText},
                                            };
                                            listOfVariables.Add(vAppend);
                                            stretch += 100;
                                        }
                                    }
                                }
                            }
                            // disable the charset popup because the selected drivers don't suppory charsets.
                            if (usableDriverName != "CSV" &&
                                usableDriverName != "ESRI Shapefile" &&
                                usableDriverName != "DXF" &&
                                usableDriverName != "Geoconcept" &&
                                usableDriverName != "INTERLIS 1" &&
                                usableDriverName != "INTERLIS 2" &&
                                usableDriverName != "DGN" &&
                                usableDriverName != "DGNv8" &&
                                usableDriverName != "S57")
                            {
                                if (csVar != null)
                                {
                                    csVar["Value"] = StringResources.StringURL.GetString(4957, 0);
                                    csVar["IsEnabled"] = false;
                                    csVar["HelpText"] = Resources.ExportOptions_DriverOnlySupports_UTF8;
                                }
                            }


                            Tuple<string, string> tab = null;
                            _recentOGROptions.TryGetValue(usableDriverName, out tab);


                            if (ogrDriver.DriverCreationOptions != null && !string.IsNullOrWhiteSpace(ogrDriver.DriverCreationOptions.OuterXml)
                                && ogrDriver.DriverCreationOptions.HasChildNodes)
                            {
                                stretch += 100;

                                driverCreationOptionsXML = ogrDriver.DriverCreationOptions.OuterXml;
                                var driverCreationOptionsGroupVar = new TeltaTroDictionary<string, object>()
                                {
                                    { "Name", "vDriverCreateOptions" },
                                    { "Type", "Expander" },
                                    { "Prompt", Resources.ExportOptions_DriverCreationOptions_Label},
                                    { "IsExpanded", "True"}
                                };
                                // The "DSCO" and "LCO" tags mark which kind of option the
                                // converter builds; the same tags are passed again when reading
                                // the values back.
                                driverCreationOptions = OgrXmlToVariables(driverCreationOptionsXML, tab != null ? tab.Item2 : "", "DSCO");
                                driverCreationOptionsGroupVar.Add("Variables", driverCreationOptions);
                                listOfVariables.Add(driverCreationOptionsGroupVar);



                            }
                            if (ogrDriver.LayerCreationOptions != null && !string.IsNullOrWhiteSpace(ogrDriver.LayerCreationOptions.OuterXml)
                                && ogrDriver.LayerCreationOptions.HasChildNodes)
                            {
                                stretch += 300;

                                layerCreationOptionsXML = ogrDriver.LayerCreationOptions.OuterXml;
                                var layerCreationOptionsGroupVar = new TeltaTroDictionary<string, object>()
                                {
                                    { "Name", "vLayerCreateOptions" },
                                    { "Type", "Expander" },
                                    { "Prompt", Resources.ExportOptions_LayerCreationOptions_Label},
                                    { "IsExpanded", "True"}
                                };
                                layerCreationOptions = OgrXmlToVariables(layerCreationOptionsXML, tab != null ? tab.Item1 : "", "LCO");
                                layerCreationOptionsGroupVar.Add("Variables", layerCreationOptions);
                                listOfVariables.Add(layerCreationOptionsGroupVar);

                            }
                        }
                        // A driver help link, when present, sets the dialog's help button;
                        // otherwise the OGR dialog gets no help button parameters.
                        if (!string.IsNullOrWhiteSpace(ogrDriver.HelpURL))
                        {
                            controlParams.Add("HelpButtonCommand", Types.CommandAdapters.ViewToContractAdapter(new DelegateCommand(OgrOptionsDialogHelpExecuted)));
                            controlParams.Add("HelpButtonCommandParam", ogrDriver.HelpURL);
                        }
                        // Height is set only when the driver was found, after every section has
                        // added to stretch.
                        controlParams.Add("Height", stretch);
                    }
                    else
                    {
                        return false;
                    }
                }


                // Input shows the dialog and edits the Value entries of the passed dictionaries in
                // place, and those same objects are read back below.
                if (Input(tabTitle, listOfVariables,  controlParams))
                {
                    try
                    {
                        // Compared against the same resource message that was inserted into the
                        // list. If one resource changed without the other, the message text would
                        // be sent as a charset.
                        string token = csVar["Value"].ToString();
                        if (token.Equals(Resources.Same_AsSource_Msg))
                        {
                            dictionary["Charset"] = null;
                        }
                        else
                        {
                            dictionary["Charset"] = token;
                        }
                    
                        // Special case for Ascii and Csv export.
                        if ((format.IndexOf("ascii", StringComparison.OrdinalIgnoreCase) >= 0 && selectedIndex == 1) ||
                            (format.IndexOf("csv", StringComparison.OrdinalIgnoreCase) >= 0 && selectedIndex == 4))
                        {
                            // Tab is the default. Choosing Other with non-empty text uses its
                            // first character, so ";;" gives ';', and an empty box falls back to
                            // tab.
                            char csvDelim = '\t';
                            if (otherDelimVar != null && (bool)otherDelimVar["Value"])
                            {
                                var val = delimVar["Value"].ToString();
                                if (!string.IsNullOrEmpty(val))
                                {
                                    csvDelim = val[0];
                                }

                            }
                            dictionary["CSVDelimeter"] = csvDelim;

                         
                            bool csvTitles = false;
                            if (tabTitleVar != null && (bool)tabTitleVar["Value"])
                            {
                                csvTitles = true;
                            }
                            dictionary["CSVTitles"] = csvTitles;

                            UsageLogger.LogGenericEvent("EXPORT_TABLE", new Dictionary<string, string>()
                                {
                                {"Type", format},
                                {"Charset", token },
                                {"Delimeter", csvDelim.ToString() },
                                {"Titles", csvTitles.ToString() }
                                });

                        }
                        // Special case for OGR drivers
                        else if (format.IndexOf("ogr", StringComparison.OrdinalIgnoreCase) >= 0 && selectedIndex >= 5 && ogrDriver != null)
                        {
                            dictionary["OGRDriver"] = ogrDriver.Name;

                            // Background save defaults to true if its checkbox was never created.
                            var bgsv = true;
                            if (vBackground != null)
                            {
                                bgsv = (bool)vBackground["Value"];
                            }

                            dictionary["BGSAVE"] = bgsv;


                            Tuple<string, string> layerOptionStringTuple = new Tuple<string, string>("", "");

                            if (layerCreationOptions != null)
                            {
                                // Metadata from the core controller is preferred. When the
                                // controller is another type or returns null, the XML cached from
                                // the driver before the dialog is used instead. Item1 goes to the
                                // caller, and Item2 is remembered for the next dialog.
                                layerOptionStringTuple = OgrProcessOutputVariables(((MapBasicCommand.CommandController as TeltaTroPro.ICoreController)?.GetOGRDriverMetadata(ogrDriver.Name, "DS_LAYER_CREATIONOPTIONLIST") ?? layerCreationOptionsXML), layerCreationOptions, "LCO");

                            }
                            dictionary["LCO"] = layerOptionStringTuple.Item1;
                      

                            Tuple<string, string> driverOptionStringTuple = new Tuple<string, string>("", "");

                            if (driverCreationOptions != null)
                            {
                                driverOptionStringTuple = OgrProcessOutputVariables(((MapBasicCommand.CommandController as TeltaTroPro.ICoreController)?.GetOGRDriverMetadata(ogrDriver.Name, "DMD_CREATIONOPTIONLIST") ?? driverCreationOptionsXML), driverCreationOptions, "DSCO");
                            }
                            var driverAndAttributes = driverOptionStringTuple.Item1;


                            // The append flag is joined to the driver options with a semicolon, so
                            // "A=1" becomes "A=1;OGRAPPEND=YES", and an empty string becomes just
                            // "OGRAPPEND=YES".
                            if (vAppend != null && (bool)vAppend["Value"])
                            {
                                if (string.IsNullOrWhiteSpace(driverAndAttributes))
                                {
                                    driverAndAttributes = "OGRAPPEND=YES";
                                }
                                else
                                {
                                    driverAndAttributes += ";OGRAPPEND=YES";
                                }
                            }

                            dictionary["DSCO"] = driverAndAttributes;

                            // Stored under the driver's Name, with layer options first and driver
                            // options second, which is the order the prefill code reads.
                            if (_recentOGROptions.ContainsKey(ogrDriver.Name))
                            {
                                _recentOGROptions[ogrDriver.Name] = new Tuple<string, string>(layerOptionStringTuple.Item2, driverOptionStringTuple.Item2);
                            }
                            else
                            {
                                _recentOGROptions.Add(ogrDriver.Name, new Tuple<string, string>(layerOptionStringTuple.Item2, driverOptionStringTuple.Item2));
                            }

                            // Usage is logged only after a confirmed dialog, like the
                            // delimited-text event above.
                            UsageLogger.LogGenericEvent("EXPORT_TABLE", new Dictionary<string, string>()
                                {
                                {"Type", format},
                                {"Charset", token },
                                {"DSCO", driverAndAttributes },
                                {"LCO", (layerOptionStringTuple.Item1)},
                                {"Background", bgsv.ToString() }
                                });

                        }
                        return true;
                    }
                    catch
                    {
                        // Any failure while reading values back returns false, even though the
                        // user confirmed.
                        return false;
                    }                  
                }
            }
            catch { }
         
            return false;
        }


        /// <summary>
        /// Opens the smart text adornment editor and, on OK, writes the edited text, font, border
        /// and position back through the ref parameters; on cancel or error they keep their input
        /// values. An empty or null txtFont skips the dialog and returns false. Exceptions are
        /// shown in a message box and also return false.
        /// </summary>
        public bool ShowSmartTextDialog(ref string smartText, ref int relativePos, ref bool positionedRelatively, ref bool border, ref string txtFont)
        {
            try
            {
                // set up the parameters to be passed into the dialog
                if (!string.IsNullOrEmpty(txtFont))
                {
                    var controlParams = new List<TeltaTroDictionary<string, object>>();
                    var smartTextVariable = new TeltaTroDictionary<string, object>()
                {
                    { "Name", "vSmartText" },
                    { "Prompt", Resources.SmartText_Adornment_SmartText_Label},
                    { "Type", "String" },
                    { "Value", smartText },
                    // added to override default behaviour of the weird twisted growing input area.
                    { "TextBox.Width", 348 },
                    { "TextBox.Height", 130 },
                    { "TextBox.TextWrapping", "Wrap" },
                    { "TextBox.HorizontalAlignment", "Left" },
                    // regular expression to ensure the adornment text is not blank.
                    { "ValidationPattern", ".+" },
                    // error message shown if the user tries to save an empty adornment.
                    {"ValidationMessage", Resources.SmartText_Adornment_ValidationMessage_NoEmpty_Title}
                   
                };
                    // add the adornment relative positions list.
                    var adornmentPositions = new AdornmentRelativePositionCollection();
                    // relativePos is cast straight to the enum, and it is used only when
                    // positionedRelatively is true.
                    var relative = (AdornmentRelativePosition)relativePos;
                    var adornmentRelativePositions = new List<string>();
                    // mandatory "Custom Options" position.
                    adornmentRelativePositions.Add(Resources.SmartText_Adornment_Custom_Position);

                    foreach (var momPos in adornmentPositions)
                    {
                        adornmentRelativePositions.Add(momPos.Caption);
                    }
                    var chosenPos = Resources.SmartText_Adornment_Custom_Position;
                    if (positionedRelatively)
                    {
                        // Preselects the caption whose Id matches the incoming position; otherwise
                        // the custom entry stays selected.
                        chosenPos = adornmentPositions.Where(x => x.Id == relative).FirstOrDefault().Caption;
                    }
                    var vPosition = new TeltaTroDictionary<string, object>()
                {
                    { "Name", "vPosition" },
                    { "Prompt", Resources.SmartText_Adornment_Position_Label},
                    { "Type", "list" },
                    { "Values", adornmentRelativePositions },
                    { "Value", chosenPos},
                };
                    var vBorder = new TeltaTroDictionary<string, object>()
                {
                    { "Name", "vBorder" },
                    { "Prompt", Resources.SmartText_Adornment_Border_Label},
                    { "Type", "Logical" },
                    { "Value", border },
                };
                    var vTxtFont = new TeltaTroDictionary<string, object>()
                {
                    { "Name", "vFontStyle" },
                    { "Prompt", Resources.SmartText_Adornment_Font_Label},
                    { "Type", "Font" },
                    { "Value", txtFont },
                };

                    controlParams.Add(smartTextVariable);
                    controlParams.Add(vPosition);
                    controlParams.Add(vBorder);
                    controlParams.Add(vTxtFont);

                    var dialogParameters = new TeltaTroDictionary<string, object>() { { "ResizeMode", "NoResize" } };
                    // The help button reuses the context help command from the delimited text
                    // dialog, with the smart text help id as its parameter.
                    dialogParameters.Add("HelpButtonCommand", Types.CommandAdapters.ViewToContractAdapter(new DelegateCommand(ContextHelpIDCommandExecuted)));
                    dialogParameters.Add("HelpButtonCommandParam", TeltaTroConstants.SmartTextAdornmentHelpId);
                    if (Instance.Input(Resources.SmartText_Adornment_Edit_Dialog_Title, controlParams, dialogParameters))
                    {
                        // Doubles each quote mark, so say "hi" becomes say ""hi"", and callers
                        // receive the escaped form.
                        smartText = smartTextVariable["Value"].ToString().Replace("\"", "\"\"");
                     
                        txtFont = vTxtFont["Value"].ToString();

                        // Get the selection position.
                        if (vPosition["Value"].ToString().Trim() != Resources.SmartText_Adornment_Custom_Position)
                        {
                            // Any caption other than the custom entry is mapped back to its enum
                            // Id by matching the caption text.
                            relativePos = (int)adornmentPositions.Where(x => x.Caption == vPosition["Value"].ToString()).FirstOrDefault().Id;
                            // the adornment is now positioned relatively.
                            positionedRelatively = true;
                        }
                        else
                        {
                            positionedRelatively = false;
                        }
                        // get the adornment border.
                        border = (bool)vBorder["Value"];

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
            return false;


        }
    }
}
