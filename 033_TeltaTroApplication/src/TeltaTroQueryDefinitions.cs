/*
 * Holds the scripts found in .mis files and parses each file into a script object. Load remembers
 * the folder, enumerates the .mis files and hands them to AddFiles, which calls LoadScript for
 * each file and adds the result unless a script with the same name is already held. LoadScript
 * reads a file line by line, either collecting select-clause parts for an SQL query or collecting
 * script text and variable definitions. Lookups go by position or by name ignoring case, and
 * Remove disposes the script it takes out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TeltaTro.Types;

namespace TeltaTro.Application 
{
    internal class TeltaTroScripts : TeltaTroObservableCollection<ITeltaTroScript>, ITeltaTroScripts
    {
        /// <summary>
        /// Folder given to the last Load call; Add and Insert copy it onto each TeltaTroScript they
        /// add, and it is set even when that Load fails.
        /// </summary>
        private string _path;
        public TeltaTroScripts()
            : base((IList<ITeltaTroScript>)null)
        {
        }

        public sealed override IEnumerator<ITeltaTroScript> GetEnumerator()
        {
            return new TeltaTroQueryDefinitionCollectionEnumerator(_source.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Loads a script object from a script (.mis) file
        /// </summary>
        public ITeltaTroScript LoadScript(string file)
        {
            // A null, empty or blank path throws instead of returning null; every other failure in
            // this method is logged and turns into a null result.
            if (string.IsNullOrWhiteSpace(file))
                throw new ArgumentException("", nameof(file));

            try
            {
                var script = new TeltaTroScript
                {
                    FilePath = file, 
                    Name = Path.GetFileNameWithoutExtension(file),
                   
                    IsModified = false,
                    Created = File.GetCreationTime(file)
                };
                script._accessed = File.GetLastAccessTime(file);

                // Pieces of an SQL select statement, filled from their key lines and used only if
                // the file is still judged to be SQL at the end.
                string fields = "";
                string tables = "";
                string where = "";
                string group = "";
                string order = "";
                string into = "";

                // The file counts as SQL until a section marker or a Version of 2.0 or more turns
                // this off; the two part flags pick whether later lines feed script text or
                // variable fields.
                bool isSQL = true;
                bool bScriptPart = false;
                bool bVariablesPart = false;

                // Stays null until the first <Variable> marker; a variable field line read before
                // it throws in the switch below, and that exception is only logged.
                ScriptVariable variable = null;

                foreach (string sLine in File.ReadLines(file))
                {
                    // A key line looks like Where {Pop > 100}: splitting on both braces gives
                    // "Where ", "Pop > 100" and "", so element 0 trimmed is the key and element 1
                    // is the value. A key with no braces has no element 1, and the
                    // IndexOutOfRangeException goes to the catch below.
                    string[] strLineSplit = sLine.Split('{', '}');
                    string key;
                    try
                    {
                        switch (key = strLineSplit[0].Trim()) 
                        {
                            // Section markers switch mode and skip the rest of the loop, so the
                            // marker line itself is never added to the script text or read as a
                            // variable field.
                            case "<Script>":
                                isSQL = false;
                                bScriptPart = true;
                                bVariablesPart = false;
                                continue;
                            case "<Variables>":
                                isSQL = false;
                                bScriptPart = false;
                                bVariablesPart = true;
                                continue;
                            case "<Variable>":
                                isSQL = false;
                                bScriptPart = false;
                                bVariablesPart = true;
                                // Each <Variable> marker adds a fresh variable to the script; the
                                // field lines that follow fill it in until the next marker.
                                variable = script.Variables.Add() as ScriptVariable;
                                continue;
                            case "Version":
                                script.Version = strLineSplit[1];
                                double nVersion;
                                // The version is parsed with the invariant culture, so the decimal
                                // point is a dot everywhere; 2.1 ends SQL mode, while 1.5 or an
                                // unparseable value leaves it on.
                                if (double.TryParse(script.Version, NumberStyles.Any, CultureInfo.InvariantCulture, out nVersion) && nVersion >= 2.0)
                                {
                                    isSQL = false;
                                }
                                break;
                            case "Fields":
                                fields = strLineSplit[1];
                                break;
                            case "Tables":
                                tables = strLineSplit[1];
                                break;
                            case "Where":
                                where = strLineSplit[1];
                                break;
                            case "Group":
                                group = strLineSplit[1];
                                break;
                            case "Order":
                                order = strLineSplit[1];
                                break;
                            case "Into":
                                into = strLineSplit[1];
                                break;
                            case "OutputFriendlyName":
                                script.OutputFriendlyName = strLineSplit[1];
                                break;
                            case "StyleOverrideMode":
                                script.StyleOverrideMode =
                                    (StyleOverrideMode)Enum.Parse(typeof(StyleOverrideMode), strLineSplit[1]);
                                break;
                            case "StyleOverrideColor":
                                script.StyleOverrideColor = int.Parse(strLineSplit[1]);
                                break;
                            // Flag keys such as this one turn their option on just by being
                            // present; any value in braces is ignored.
                            case "Browse":
                                script.BrowseOutput = true;
                                break;
                            case "Map":
                                script.MapOutput = true;
                                break;
                            case "Find":
                                script.FindOutput = true;
                                break;
                            case "AutoLabel":
                                script.AutoLabel = true;
                                break;
                            case "DMBSOutputType":
                                script.DMBSOutputType = strLineSplit[1];
                                break;
                            case "AppendRows":
                                script.AppendRows = true;
                                break;
                            // Srid and CoordSys are two keys for the same setting; a later line
                            // overwrites an earlier one.
                            case "Srid":
                            case "CoordSys":
                                script.CoordSys = strLineSplit[1];
                                break;
                            case "Connection":
                                script.Connection = strLineSplit[1];
                                break;
                            case "Owner":
                                script.Owner = strLineSplit[1];
                                break;
                            case "ToolKit":
                                script.ToolKit = strLineSplit[1];
                                break;
                            case "LimitRows":
                                script.LimitRows = true;
                                break;
                            case "RowLimit":
                                script.RowLimit = int.Parse(strLineSplit[1]);
                                break;
                            case "OutputTable":
                                script.OutputTable = strLineSplit[1];
                                break;
                            case "Favorite":
                                script.SetFavoriteInternal(true);
                                break;
                            case "Description":
                                script.Description = strLineSplit[1];
                                break;
                            case "ListGroup":
                                script.Group = strLineSplit[1];
                                break;
                            case "Application":
                                script.Application = strLineSplit[1];
                                break;
                            // An unknown or missing script type falls back to Workspace instead of
                            // reaching the outer catch.
                            case "Type":
                                try
                                {
                                    script.ScriptType = (ScriptType)Enum.Parse(typeof(ScriptType), strLineSplit[1]);
                                }
                                catch
                                {
                                    script.ScriptType = ScriptType.Workspace;
                                }
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors on one line are only written to the console; the line is still
                        // processed for script text and variable fields below, and reading
                        // continues.
                        Console.WriteLine(e);
                    }
                    // Once inside the script part, every line, including one that also matched a
                    // key above, is appended with a CR LF ending.
                    if (bScriptPart)
                    {
                        script.ScriptText = script.ScriptText + sLine + "\r\n";
                    }
                    if (!bVariablesPart)
                        continue;
                    try
                    {
                        // Variable fields are written as Key: value and split at the first colon
                        // only, so a value may itself contain colons; lines without a colon are
                        // skipped.
                        int nColIndex = sLine.IndexOf(":", StringComparison.Ordinal);
                        if (nColIndex == -1)
                            continue;

                        key = sLine.Substring(0, nColIndex).Trim();
                        switch (key)
                        {
                            case "Name":
                                variable.Name = sLine.Substring(nColIndex + 1).Trim();
                                break;
                            case "Prompt":
                                variable.Prompt = sLine.Substring(nColIndex + 1).Trim();
                                break;
                            case "HelpText":
                                variable.HelpText = sLine.Substring(nColIndex + 1).Trim();
                                break;
                            case "Type":
                                {
                                    try
                                    {
                                        variable.Type = (ScriptVariableType)Enum.Parse(typeof(ScriptVariableType), sLine.Substring(nColIndex + 1).Trim());
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    break;
                                }
                            case "DefaultValueExpr":
                                variable.DefaultValueExpr = sLine.Substring(nColIndex + 1).Trim();
                                break;
                            case "ValuesExpr":
                                variable.ValuesExpr = sLine.Substring(nColIndex + 1).Trim();
                                break;
                            case "Properties":
                                {
                                    string properties = sLine.Substring(nColIndex + 1).Trim();
                                    ScriptVariable.ParseProperties(variable.Properties, properties);
                                    break;
                                }
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }

                //SQL select script
                if (isSQL)
                    script.SetFromSelectParts(fields, tables, where, group, order, into);
                else
                    script.ScriptText = script.ScriptText?.TrimEnd();
                // Cleared last, after the SQL parts have been applied or the script text has lost
                // its trailing line break, so a freshly loaded script reports no pending changes.
                script.IsModified = false;

                return script;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            // Reached when anything outside the per-line handlers throws, such as the file failing
            // to open; AddFiles skips the null.
            return null;
        }

        /// <summary>
        /// Creates an empty TeltaTroScript of the specified type with the given name
        /// </summary>
        public ITeltaTroScript CreateScript(ScriptType type, string name, string description = null, string sql = null)
        {
            // The name is required; description and text may be null, and the new script is not
            // added to this collection.
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("", "name");

            return new TeltaTroScript
            {
                ScriptType = type, 
                Name = name, 
                Description = description, 
                ScriptText = sql,
                IsModified = false
            };
        }
      
        public new void Add(ITeltaTroScript script)
        {
            base.Add(script);
            if (script is TeltaTroScript)
                 ((TeltaTroScript)script)._path = _path;
        }

        public new void Insert(int index, ITeltaTroScript script)
        {
            base.Insert(index,script);
            if (script is TeltaTroScript)
                ((TeltaTroScript)script)._path = _path;
        }

        public new void Remove(ITeltaTroScript script)
        {
            // The removed script is disposed if it supports it, so it must not be used after
            // removal.
            base.Remove(script);
            //Get rid of temp files
            (script as IDisposable)?.Dispose();
        }

        private void AddFiles(IEnumerable<string> files,bool onlyFavorites)
        {
            foreach (string file in files)
            {
                try
                {
                    ITeltaTroScript script = LoadScript(file);
                    if (script == null)
                        continue;

                    // With onlyFavorites set, only scripts whose Favorite is true are kept.
                    if (!onlyFavorites || script.Favorite)
                    {
                        //Check duplicates
                        bool [] found = { false };
                        // Names are compared with ==, which is exact and case sensitive, unlike
                        // FromName; so Roads and roads can both be added while FromName("ROADS")
                        // returns whichever comes first.
                        foreach(ITeltaTroScript script1 in _source)
                            if (script1.Name == script.Name)
                                found[0] = true; 

                        // Calls the base Add, not the Add above, so the folder path is not copied
                        // onto scripts loaded here.
                        if (!found[0])
                            base.Add(script);
                    }
                }
                catch
                {
                    // Ignore errors
                }
            }
        }

        /// <summary>
        /// Adds to whatever the collection already holds; calling it twice on the same folder adds
        /// nothing new, since same-named scripts are skipped.
        /// </summary>
        public void Load(string path, bool onlyFavorites = false, bool includeSubFolders = true)
        {
            _path = path;
            try
            {
                // The file list is enumerated lazily, so a folder that is missing or becomes
                // unreadable part way stops loading at that point; scripts added before then stay
                // in the collection.
                AddFiles(Directory.EnumerateFiles(path, "*.mis", includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly),onlyFavorites);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        ITeltaTroScript ITeltaTroScripts.this[int index] => base[index];

        /// <summary>
        /// Returns null when no script has that name.
        /// </summary>
        ITeltaTroScript ITeltaTroScripts.this[string name] => FromName(name);
        
        internal ITeltaTroScript FromName(string name)
        {
            // The comparison ignores case under the current culture, and the first match in list
            // order wins.
            return _source.FirstOrDefault(t => string.Compare(t.Name, name, StringComparison.CurrentCultureIgnoreCase) == 0);
        }

    }

    /// <summary>
    /// Adds nothing to its base; it only gives the scripts' enumerator its own type.
    /// </summary>
    internal class TeltaTroQueryDefinitionCollectionEnumerator : TeltaTroCollectionEnumerator<ITeltaTroScript>
    {
        public TeltaTroQueryDefinitionCollectionEnumerator(IEnumerator<ITeltaTroScript> enumerator)
            : base(enumerator)
        {
        }
    }

}
