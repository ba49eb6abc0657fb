/*
 * Models one stored script: its settings, variable definitions and body text, with change
 * notifications that mark it modified. Most setters end in OnPropertyChanged, which raises
 * PropertyChanged and sets IsModified for every property except IsModified and LastAccessed, and
 * Save clears the flag as its final step. ScriptTextComplete builds the text to run from variable
 * declarations, variable assignments and the body, quoting and collapsing whitespace according to
 * the script type. Save writes a .mis file of brace-wrapped header lines, then one block per
 * variable, then the body after a <Script> marker. FilePath and the internal _path directory are
 * kept in step, and renaming through Name also moves the file on disk.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using TeltaTro.Types.Properties;

#endregion

namespace TeltaTro.Types
{
    internal class TeltaTroScript : CrossAppDomainObject, ITeltaTroScript, INotifyPropertyChanged
    {
        private bool _favorite;
        private bool _isModified;
        private string _name;
        private string _scriptText;
        private string _outputFriendlyName;
        private bool _browseOutput;
        private bool _mapOutput;
        private bool _findOutput;
        private bool _autoLabel;
        /// <summary>
        /// Written as the file version by Save no matter what the Version property holds; the
        /// constructor also seeds Version from it as "2" in invariant culture.
        /// </summary>
        private const double LatestVersion = 2d;
        private ITeltaTroScript _parent;
        /// <summary>
        /// Stored directly by Save, so the LastAccessed setter, its file stamping and its
        /// notification are skipped there.
        /// </summary>
        internal DateTime _accessed;
        /// <summary>
        /// Directory of the script file; FilePath updates it, and Name and Save build file paths
        /// from it.
        /// </summary>
        internal string _path;
        private string _filePath;
        private string _group;
        private StyleOverrideMode _styleOverrideMode;
        private int _styleOverrideColor;
        private bool _disposed;
        private ScriptType _scriptType;

        /// <summary>
        /// Because FindOutput and the other notifying setters below run after _isModified is
        /// cleared, a new script ends construction with IsModified already true.
        /// </summary>
        public TeltaTroScript()
        {
            _favorite = false;
            _isModified = false;
            Created = DateTime.Now;
            _accessed = Created;
            Version = LatestVersion.ToString(CultureInfo.InvariantCulture);
            FindOutput = false;
            BrowseOutput = false;
            MapOutput = false;
            ScriptType = ScriptType.Select;
            StyleOverrideMode = StyleOverrideMode.None;
            StyleOverrideColor = 0;

            // The variable collection is given this script as its owner.
            Variables = new ScriptVariables(this);

            // Differs from the null field, so this assignment also raises a notification.
            DMBSOutputType = "Native";
        }

        public TeltaTroScript Clone()
        {
             // Name is assigned while the clone's _path is still null and the clone has no
             // FilePath, so the Name setter's file rename cannot happen here; FilePath itself is
             // not copied.
             TeltaTroScript clone = new TeltaTroScript
             {
                 Version = Version,
                 IsModified = true,
                 Name = Name,
                 Group = Group,
                 BrowseOutput = BrowseOutput,
                 Description = Description,
                 FindOutput = FindOutput,
                 MapOutput = MapOutput,
                 StyleOverrideMode = StyleOverrideMode,
                 StyleOverrideColor = StyleOverrideColor,
                 OutputFriendlyName = OutputFriendlyName,
                 ScriptType = ScriptType,
                 ScriptText = ScriptText,
                 _parent = _parent,
                 _path = _path,
                 Connection = Connection,
                 OutputTable = OutputTable,
                 AutoLabel = AutoLabel,
                 CoordSys = CoordSys,
                 DMBSOutputType = DMBSOutputType,
                 AppendRows = AppendRows
             };

            // Variables are re-added through the clone's own collection, and each one's property
            // pairs are copied into the new variable's Properties.
            foreach (var v in Variables)
            {
                var newVar = clone.Variables.Add(v.Name, v.Prompt, v.Type);
                newVar.HelpText = v.HelpText;
                newVar.DefaultValueExpr = v.DefaultValueExpr;
                newVar.ValuesExpr = v.ValuesExpr;
                foreach (var kvPair in v.Properties)
                {
                    newVar.Properties.Add(kvPair.Key, kvPair.Value);
                }
            }

            return clone;
        }

        #region ITeltaTroScript Members

        /// <summary>
        ///   Gets or sets the 'user friendly' name of the script.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // A null or whitespace name is ignored, yet the notification below still fires, so
                // even a rejected or unchanged assignment sets IsModified.
                if (_name != value && !string.IsNullOrWhiteSpace(value))
                {
                    var oldName = _name;
                    _name = value;
                    // A rename on disk is only tried once the script has both a directory and a
                    // file path.
                    if (_path != null && FilePath != null)
                    {
                        // try to rename the file
                        try
                        {
                            // Example: _path "C:\s", old name "A", new name "B" gives FilePath
                            // "C:\s\B.mis", and A.mis is moved there if it exists; any failure is
                            // swallowed and FilePath keeps the new name.
                            FilePath = System.IO.Path.Combine(_path, Name + ".mis");
                            var oldPath = System.IO.Path.Combine(_path, oldName + ".mis");
                            if (File.Exists(oldPath))
                            {
                                File.Move(oldPath, FilePath);
                            }
                        }
                        catch {}
                    }
                }
                OnPropertyChanged("Name");
            }
        }
        
        /// <summary>
        ///   Gets or sets the file name/path of the script.
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                // When GetDirectoryName yields null, for example for a null path, _path keeps its
                // previous directory.
                var newPath = System.IO.Path.GetDirectoryName(_filePath);
                if (newPath != null)
                {
                    _path = newPath;
                }
                OnPropertyChanged("FilePath");
            }
        }

        /// <summary>
        ///   Gets or sets the optional description of the script.
        /// </summary>
        public string Description { get; set; }

        public ScriptType ScriptType
        {
            get { return _scriptType; }
            set
            {
                // Only a real change notifies, so reassigning the same type leaves IsModified
                // untouched.
                if (value != _scriptType)
                {
                    _scriptType = value;
                    OnPropertyChanged("ScriptType");
                }
            }
        }

        /// <summary>
        ///   Gets or sets the optional version of the script.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        ///   Get or sets the parent script.
        /// </summary>
        public ITeltaTroScript Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        ///   Gets or sets the optional friendly output name of the script.
        /// </summary>
        public string OutputFriendlyName
        {
            get { return _outputFriendlyName; }
            set
            {
                _outputFriendlyName = value;
                OnPropertyChanged("OutputFriendlyName");
            }
        }

        /// <summary>
        ///   Gets or sets the optional output mode to browse the resulting query.
        /// </summary>
        public bool BrowseOutput
        {
            get { return _browseOutput; }
            set
            {
                _browseOutput = value;
                OnPropertyChanged("BrowseOutput");
            }
        }

        public bool HasVariables
        {
            // Counts only top-level entries, including container variables.
            get { return Variables.Count > 0; }
        }

        public IScriptVariables Variables { get; internal set; }

        /// <summary>
        ///   Gets or sets the optional MapOutput mode of the script.
        /// </summary>
        public bool MapOutput
        {
            get { return _mapOutput; }
            set
            {
                _mapOutput = value;
                OnPropertyChanged("MapOutput");
            }
        }

        public StyleOverrideMode StyleOverrideMode
        {
            get { return _styleOverrideMode; }
            set
            {
                if (_styleOverrideMode != value)
                {
                    _styleOverrideMode = value;
                    OnPropertyChanged("StyleOverrideMode");
                }
            }
        }

        public int StyleOverrideColor
        {
            get { return _styleOverrideColor; }
            set
            {
                if (_styleOverrideColor != value)
                {
                    _styleOverrideColor = value;
                    // Outside ManualColor mode the color is stored silently, with no notification
                    // and no change to IsModified.
                    if (StyleOverrideMode == StyleOverrideMode.ManualColor)
                    {
                        OnPropertyChanged("StyleOverrideColor");
                    }
                }
            }
        }

        /// <summary>
        ///   Gets or sets the optional find mode of the script.
        /// </summary>
        public bool FindOutput
        {
            get { return _findOutput; }
            set
            {
                _findOutput = value;
                OnPropertyChanged("FindOutput");
            }
        }

        /// <summary>
        ///   Gets or sets the optional AutoLabel mode of the script.
        /// </summary>
        public bool AutoLabel
        {
            get { return _autoLabel; }
            set
            {
                _autoLabel = value;
                OnPropertyChanged("AutoLabel");
            }
        }

        /// <summary>
        ///   Gets or sets the optional favorite flag.
        /// </summary>
        public bool Favorite
        {
            get { return _favorite; }
            set
            {
                // Returning early on an unchanged value avoids a needless save.
                if (_favorite == value)
                {
                    return;
                }
                _favorite = value;
                IsModified = true;
                OnPropertyChanged("Favorite");
                // try to save the script
                try
                {
                    // Saving here also applies Save's side effects: Group becomes Name and Parent
                    // is cleared. A failed save is only printed, and the new flag stays in memory.
                    Save();
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Sets the flag without notifying, marking the script modified or saving, so callers can
        /// restore it without touching the file.
        /// </summary>
        internal void SetFavoriteInternal(bool value)
        {
            _favorite = value;
        }

        /// <summary>
        ///   Gets or sets the optional creation date of the script.
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        ///   Gets or sets the optional last accessed date of the script.
        /// </summary>
        public DateTime LastAccessed
        {
            get { return _accessed; }
            set
            {
                _accessed = value;
                try
                {
                    // The file's access time is stamped only for a real date and an existing file;
                    // errors are printed and the notification still fires.
                    if (_accessed != DateTime.MinValue &&
                        !string.IsNullOrWhiteSpace(FilePath) &&
                        File.Exists(FilePath))
                    {
                        File.SetLastAccessTime(FilePath, _accessed);
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);
                }
                OnPropertyChanged("LastAccessed");
            }
        }

        /// <summary>
        ///   Gets or sets the actual script text.
        /// </summary>
        public string ScriptText
        {
            get { return _scriptText; }
            set
            {
                if (value != _scriptText)
                {
                    _scriptText = value;
                    OnPropertyChanged("ScriptText");
                }
            }
        }

        public bool IsModified
        {
            get { return _isModified; }
            set
            {
                // Always notifies; OnPropertyChanged skips this name, which keeps the setter from
                // calling itself again.
                _isModified = value;
                OnPropertyChanged("IsModified");
            }
        }

        public string ScriptTextWithoutVariables
        {
            get
            {
                // The body is trimmed first; for a null ScriptText the result starts as null.
                var result = ScriptText?.Trim();

                // Values are inlined only for Select scripts, by plain substring replacement of
                // each variable name, in collection order.
                if (ScriptType == ScriptType.Select)
                {
                    // replace the variables in the script
                    foreach (var v in Variables)
                    {
                        if (v.Type == ScriptVariableType.SmallInt || v.Type == ScriptVariableType.Integer || v.Type == ScriptVariableType.LargeInt ||
                            v.Type == ScriptVariableType.Float || v.Type == ScriptVariableType.Logical || v.Type == ScriptVariableType.Color ||
                            v.Type == ScriptVariableType.Window || v.Type == ScriptVariableType.Layer)
                        {
                            // Example: an Integer variable pCount with value 5 turns "Top pCount"
                            // into "Top 5".
                            result = result.Replace(v.Name, v.Value);
                        }
                        else
                        {
                            // Example: pCity with value Paris turns "City = pCity" into "City =
                            // "Paris" ", padded with two spaces before the value and one after.
                            result = result.Replace(v.Name, "  \"" + v.Value + "\" ");
                        }
                    }
                }
                return result;
            }
        }

        public string VariableNames
        {
            get
            {
                string result = "";
                if (HasVariables)
                {
                    // Names are joined with ", " and fed into the VariablesList resource format;
                    // with no variables the result is an empty string.
                    result = string.Format(Resources.VariablesList, string.Join(", ", Variables.Select(v => v.Name)));
                }
                return result;
            }
        }

        /// <summary>
        /// For each leaf variable this appends an UnDim line and then a Dim line; container types
        /// add nothing for themselves and recurse into their children, carrying the accumulated
        /// text along.
        /// </summary>
        private string ConcatVariableDeclarations(string input, ScriptVariables variables)
        {
            string result = input;

            foreach (var v in variables)
            {
                // Types that none of the checks below match are declared as String.
                string maptype = "String";
                if (v.Type == ScriptVariableType.Column) maptype = "Alias";
                if (v.Type == ScriptVariableType.Date) maptype = "Date";
                if (v.Type == ScriptVariableType.SmallInt) maptype = "SmallInt";
                if (v.Type == ScriptVariableType.Integer) maptype = "Integer";
                if (v.Type == ScriptVariableType.LargeInt) maptype = "LargeInt";
                if (v.Type == ScriptVariableType.Float) maptype = "Float";
                if (v.Type == ScriptVariableType.Logical) maptype = "Logical";
                // Color, Window and Layer values are declared as Integer, and Column as Alias.
                if (v.Type == ScriptVariableType.Color) maptype = "Integer";
                if (v.Type == ScriptVariableType.Window) maptype = "Integer";
                if (v.Type == ScriptVariableType.Layer) maptype = "Integer";
                if (v.Type == ScriptVariableType.Group || v.Type == ScriptVariableType.Expander || v.Type == ScriptVariableType.Grid)
                {
                    result = ConcatVariableDeclarations(result, v.Variables as ScriptVariables);
                }
                else
                {
                    if (v.Type == ScriptVariableType.Brush) maptype = "Brush";
                    if (v.Type == ScriptVariableType.Symbol) maptype = "Symbol";
                    if (v.Type == ScriptVariableType.Pen) maptype = "Pen";
                    if (v.Type == ScriptVariableType.Font) maptype = "Font";

                    // Example: Integer variable pCount adds "UnDim pCount\nDim pCount as
                    // Integer\n".
                    result = result + "UnDim " + v.Name + "\n";
                    result = result + "Dim " + v.Name + " as " + maptype + "\n";
                }
            }
            return result;
        }

        public string VariableDeclarations
        {
            get
            {
                string result = "";
                //don't declare variables, internal script will handle it
                if (ScriptType == ScriptType.Python)
                {
                    return result;
                }

                // Every non-Python type, MapBasic and Select included, gets these declarations.
                result = ConcatVariableDeclarations(result, Variables as ScriptVariables);
                return result;
            }
        }

        /// <summary>
        /// Container types (Group, Expander, Grid) emit nothing themselves and recurse into their
        /// children. Listed numeric, logical, color, window and layer values stay bare; others are
        /// quoted. In Python, 'It's' becomes 'It\'s' with backslashes doubled. Otherwise, O"Neil
        /// becomes "O""Neil".
        /// </summary>
        private string ConcatVariableSetters(string input, ScriptVariables variables)
        {
            string result = input;

            foreach (var v in variables)
            {
                bool addquotes = true;
                string variablevalue = v.Value;
                if (v.Type == ScriptVariableType.SmallInt) addquotes = false;
                if (v.Type == ScriptVariableType.Integer) addquotes = false;
                if (v.Type == ScriptVariableType.LargeInt) addquotes = false;
                if (v.Type == ScriptVariableType.Float) addquotes = false;
                if (v.Type == ScriptVariableType.Logical) addquotes = false;
                if (v.Type == ScriptVariableType.Color) addquotes = false;
                if (v.Type == ScriptVariableType.Window) addquotes = false;
                if (v.Type == ScriptVariableType.Layer) addquotes = false;
                if (v.Type == ScriptVariableType.Group || v.Type == ScriptVariableType.Expander || v.Type == ScriptVariableType.Grid)
                {
                    result = ConcatVariableSetters(result, v.Variables as ScriptVariables);
                }
                else
                {
                    // A null value skips quoting and is written as "name = " followed by nothing.
                    if (v.Value != null)
                    {
                        // escape quotes so that the value survives the Python conversion
                        if (addquotes && ScriptType == ScriptType.Python)
                        {
                            variablevalue = "'" + v.Value.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
                        }
                        else if (addquotes)
                        {
                            variablevalue = "\"" + v.Value.Replace("\"", "\"\"") + "\"";
                        }
                    }
                    // Example: Integer pCount with value 5 yields "pCount = 5"; a String value
                    // Paris yields pCount = "Paris" outside Python.
                    result = result + v.Name + " = " + variablevalue + "\n";
                }
            }
            return result;
        }

        public string VariableSetters
        {
            // Unlike VariableDeclarations this is not skipped for Python, so Python scripts
            // receive assignments without declarations.
            get { return ConcatVariableSetters("", Variables as ScriptVariables); }
        }

        public string ScriptTextComplete
        {
            get
            {
                // Order matters: declarations, then assignments, then the body, so each variable
                // is declared before it is set and set before it is used.
                var result = VariableDeclarations;
                result += VariableSetters;
                if (ScriptType == ScriptType.MapBasic || ScriptType == ScriptType.Python)
                {
                    // MapBasic and Python bodies keep their line structure.
                    result += ScriptTextWithoutVariables;
                }
                else if (!string.IsNullOrEmpty(ScriptTextWithoutVariables))
                {
                    // Other types collapse every run of whitespace, newlines included, to one
                    // space, so "Select *\nFrom T" becomes "Select * From T"; a null or empty body
                    // adds nothing.
                    result += Regex.Replace(ScriptTextWithoutVariables, @"\s+", " ").Trim();
                }
                return result;
            }
        }

        internal void SetFromSelectParts(string projectionList, string tables, string whereClause,
                                                string groupBy, string orderBy, string outputQueryName)
        {
            var proj = projectionList;
            // Only a null or empty projection becomes "*"; whitespace-only is kept as given, while
            // the later clauses are dropped when they are whitespace.
            if (String.IsNullOrEmpty(proj))
            {
                proj = "*";
            }
            // Example: ("", "Cities", "Pop > 5", null, "Name", "Q1") gives "Select *\nFrom
            // Cities\nWhere Pop > 5\nOrder By Name\nInto Q1".
            var text = "Select " + proj + "\nFrom " + tables;
            if (!String.IsNullOrWhiteSpace(whereClause))
            {
                text += "\nWhere " + whereClause;

            }
            if (!String.IsNullOrWhiteSpace(groupBy))
            {
                text += "\nGroup By " + groupBy;

            }
            if (!String.IsNullOrWhiteSpace(orderBy))
            {
                text += "\nOrder By " + orderBy;
            }
            if (!String.IsNullOrWhiteSpace(outputQueryName))
            {
                text += "\nInto " + outputQueryName;
            }
            ScriptText = text;
        }

        public string Group
        {
            get { return _group; }
            set
            {
                _group = value;
                OnPropertyChanged("Group");
            }
        }

        /// <summary>
        ///   Gets or sets the application this script is associated with.
        /// </summary>
        public string Application { get; set; }

        /// <summary>
        ///   Gets or sets the connection type. 
        /// </summary>
        /// <value>The connection.</value>
        public string Connection
        {
            get { return _connection; }
            set
            {
                // Like the setters below that share this guard, an unchanged value returns before
                // notifying, so it does not set IsModified.
                if (value == _connection)
                {
                    return;
                }
                _connection = value;
                OnPropertyChanged("Connection");
            }
        }

        /// <summary>
        /// Gets or sets the type of database providing the connection.
        /// </summary>
        public string ToolKit
        {
            get { return _toolKit; }
            set
            {
                if (value == _toolKit)
                {
                    return;
                }
                _toolKit = value;
                OnPropertyChanged("ToolKit");
            }
        }

        /// <summary>
        ///   Gets or sets the connection number.
        /// </summary>
        public int ConnectionNumber { get; set; }

        /// <summary>
        ///   Gets or sets the connection quote sign, only used for ODBC connections.
        /// </summary>
        public string ConnectionQuote { get; set; }

        private string _coordSys;
        private string _outputTable;
        private string _owner;
        private string _dMBSOutputType;
        private bool _appendRows;
        private bool _limitRows;
        private string _connection;
        /// <summary>
        /// Defaults: a limit of 100 rows and the ODBC toolkit.
        /// </summary>
        private int _rowLimit = 100;
        private string _toolKit = "ODBC";

        public string Owner
        {
            get { return _owner; }
            set
            {
                if (value == _owner)
                {
                    return;
                }
                _owner = value;
                OnPropertyChanged("Owner");
            }
        }

        public string DMBSOutputType
        {
            get { return _dMBSOutputType; }
            set
            {
                if (value == _dMBSOutputType)
                {
                    return;
                }
                _dMBSOutputType = value;
                OnPropertyChanged("DMBSOutputType");
            }
        }

        public bool AppendRows
        {
            get { return _appendRows; }
            set
            {
                if (value == _appendRows)
                {
                    return;
                }
                _appendRows = value;
                OnPropertyChanged("AppendRows");
            }
        }

        public bool LimitRows
        {
            get { return _limitRows; }
            set
            {
                if (value == _limitRows)
                {
                    return;
                }
                _limitRows = value;
                OnPropertyChanged("LimitRows");
            }
        }

        public int RowLimit
        {
            get { return _rowLimit; }
            set
            {
                // Always notifies, so even an unchanged value sets IsModified.
                _rowLimit = value;
                OnPropertyChanged("RowLimit");
            }
        }

        /// <summary>
        ///   Gets or sets the output CoordSys.
        /// </summary>
        public string CoordSys
        {
            get { return _coordSys; }
            set
            {
                if (value == _coordSys)
                {
                    return;
                }
                _coordSys = value;
                OnPropertyChanged("CoordSys");
            }
        }

        /// <summary>
        ///   Gets or sets the Output Table for the script.
        /// </summary>
        public string OutputTable
        {
            get { return _outputTable; }
            set
            {
                if (value == _outputTable)
                {
                    return;
                }
                _outputTable = value;
                OnPropertyChanged("OutputTable");
            }
        }

        public void Save()
        {
            // With no file path but a known directory, the path is derived from Name.
            if (String.IsNullOrWhiteSpace(FilePath) && _path != null)
            {
                FilePath = System.IO.Path.Combine(_path, Name + ".mis");
            }
            // The extension is forced to .mis; a null FilePath stays null here and triggers the
            // ArgumentException below.
            FilePath = System.IO.Path.ChangeExtension(FilePath, ".mis");
            // CreateText replaces any existing file at this path.
            var writer = File.CreateText(FilePath ??
                                         throw new ArgumentException(FilePath));

            // Group is overwritten by Name and Parent cleared in memory before writing, so the
            // saved ListGroup always equals the name.
            Group = Name;
            Parent = null;
            // Header lines use the "Key {value}" form, with enum values written by name.
            writer.WriteLine(string.Format("Type {{{0}}}", ScriptType));
            writer.WriteLine(string.Format("Version {{{0}}}", LatestVersion));
            writer.WriteLine("Description {" + Description + "}");
            writer.WriteLine("ListGroup {" + Group + "}");
            writer.WriteLine("Application {" + Application + "}");
            if (!String.IsNullOrWhiteSpace(OutputFriendlyName))
            {
                writer.WriteLine("OutputFriendlyName {" + OutputFriendlyName + "}");
            }
            if (BrowseOutput)
            {
                writer.WriteLine("Browse");
            }
            if (MapOutput)
            {
                writer.WriteLine("Map");
            }
            // Style override settings are written only for Select and DbmsSelect scripts, and the
            // color only in ManualColor mode.
            if (ScriptType == ScriptType.Select || ScriptType == ScriptType.DbmsSelect)
            {
                writer.WriteLine(string.Format("StyleOverrideMode {{{0}}}", StyleOverrideMode));
                if (StyleOverrideMode == StyleOverrideMode.ManualColor) {
                    writer.WriteLine(string.Format("StyleOverrideColor {{{0}}}", StyleOverrideColor));
                }
            }
            // Connection details and the output table are written only for DbmsSelect scripts.
            if (ScriptType == ScriptType.DbmsSelect)
            {
                writer.WriteLine("Connection {" + Connection + "}");
                writer.WriteLine("ToolKit {" + ToolKit + "}");
                writer.WriteLine("Owner {" + Owner + "}");
                writer.WriteLine("CoordSys {" + CoordSys + "}");
                writer.WriteLine("DMBSOutputType {" + DMBSOutputType + "}");
                if (AppendRows)
                {
                    writer.WriteLine("AppendRows");
                }
                writer.WriteLine("OutputTable {" + OutputTable + "}");
            }
            // Flags are written as bare keywords and only when set.
            if (FindOutput)
            {
                writer.WriteLine("Find");
            }
            if (AutoLabel)
            {
                writer.WriteLine("AutoLabel");
            }
            if (Favorite)
            {
                writer.WriteLine("Favorite");
            }
            if (LimitRows)
            {
                // With LimitRows set this writes "LimitRows {True}" and the row limit; with it
                // clear neither line appears.
                writer.WriteLine(string.Format("LimitRows {{{0}}}", LimitRows));
                writer.WriteLine(string.Format("RowLimit {{{0}}}", RowLimit));
            }

            // write the variables
            foreach (var v in Variables)
            {
                // Each variable becomes a "<Variable>" line followed by tab-indented "Field:
                // value" lines.
                writer.WriteLine("<Variable>");
                writer.WriteLine("\tName: " + v.Name);
                writer.WriteLine("\tPrompt: " + v.Prompt);
                writer.WriteLine("\tHelpText: " + v.HelpText);
                writer.WriteLine(string.Format("\tType: {0}", v.Type));
                writer.WriteLine("\tDefaultValueExpr: " + v.DefaultValueExpr);
                writer.WriteLine("\tValuesExpr: " + v.ValuesExpr);
                string propertyString = "";
                bool first = true;
                foreach (var pair in v.Properties)
                {
                    var joiner = first ? "" : ";";
                    var valueString = pair.Value;
                    // Semicolons, double quotes and equals signs are doubled so that single ";"
                    // between pairs and single "=" within a pair stay unambiguous; keys are not
                    // escaped. Example: Sep with value a;b=c becomes "Sep=a;;b==c".
                    valueString = valueString.Replace(";", ";;");
                    valueString = valueString.Replace("\"", "\"\"");
                    valueString = valueString.Replace("=", "==");
                    propertyString += joiner + pair.Key + "=" + valueString;
                    first = false;
                }
                writer.WriteLine("\tProperties: " + propertyString);
            }
            // Everything after this marker is the body, written without a trailing newline.
            writer.WriteLine("<Script>");
            writer.Write(ScriptText);
            // The writer is closed before the access time is set so the file is complete on disk.
            writer.Close();
            // update access time
            _accessed = DateTime.Now;
            try
            {
                // Failing to stamp the access time is ignored.
                File.SetLastAccessTime(FilePath, _accessed);
            }
            catch {}

            // Must remain last: the FilePath and Group assignments above have already set
            // IsModified through OnPropertyChanged.
            IsModified = false;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The attribute applies to the event's backing field, keeping subscribed handlers out of
        /// serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// propertyName defaults to the calling member's name. Handlers run before IsModified is
        /// set, and skipping IsModified itself stops that setter from recursing.
        /// </summary>
        internal virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName != "IsModified" && propertyName != "LastAccessed")
            {
                IsModified = true;
            }
        }
        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Repeated calls return at once.
            if (_disposed)
            {
                return;
            }

            try
            {
                if (disposing)
                {
                    // get rid of managed resources
                    var disposable = (Variables as IDisposable);
                    // Only the managed path disposes the variable collection, and only when it
                    // implements IDisposable.
                    disposable?.Dispose();
                }
            }
            finally
            {
                // Inside finally, so the object is still marked disposed and the base disposal
                // runs even if disposing the variables throws.
                _disposed = true;
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
