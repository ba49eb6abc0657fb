/*
 * Models saved scripts and the list that holds them. Each script carries its text, its connection
 * and output settings, and a variable collection. The list can be read like a list, filled from a
 * path or a single file, or given new scripts built by type.
 */
using System;
using System.Collections.Generic;

namespace TeltaTro.Types
{
  /// <summary>
  /// A saved script definition. It is excluded from MapBasic and is used from .NET through
  /// ITeltaTroPro.Scripts and ExecuteScript.
  /// </summary>
  [MapBasicExclude]
  public interface ITeltaTroScript
  {
    string Name { get; set; }

    string FilePath { get; set; }

    string Description { get; set; }

    ScriptType ScriptType { get; set; }

    string OutputFriendlyName { get; set; }

    bool BrowseOutput { get; set; }

    /// <summary>
    /// HasVariables and Variables are read-only; the variables themselves change through the
    /// collection's own Add and Remove.
    /// </summary>
    bool HasVariables { get; }

    IScriptVariables Variables { get; }

    bool MapOutput { get; set; }

    /// <summary>
    /// Takes None, AutoColor or ManualColor from the StyleOverrideMode enum.
    /// </summary>
    StyleOverrideMode StyleOverrideMode { get; set; }

    int StyleOverrideColor { get; set; }

    bool FindOutput { get; set; }

    bool AutoLabel { get; set; }

    bool Favorite { get; set; }

    DateTime Created { get; set; }

    DateTime LastAccessed { get; set; }

    string Version { get; set; }

    string ScriptText { get; set; }

    string VariableDeclarations { get; }

    string VariableSetters { get; }

    string ScriptTextWithoutVariables { get; }

    string ScriptTextComplete { get; }

    bool IsModified { get; set; }

    string Group { get; set; }

    string Application { get; set; }

    string Connection { get; set; }

    string ToolKit { get; set; }

    int ConnectionNumber { get; set; }

    string ConnectionQuote { get; set; }

    string Owner { get; set; }

    string DMBSOutputType { get; set; }

    bool AppendRows { get; set; }

    bool LimitRows { get; set; }

    int RowLimit { get; set; }

    string CoordSys { get; set; }

    string OutputTable { get; set; }

    void Save();
  }

  [MapBasicExclude]
  public interface ITeltaTroScripts : IEnumerable<ITeltaTroScript>
  {
    /// <summary>
    /// A script can be looked up by position here or by name through the next indexer.
    /// </summary>
    ITeltaTroScript this[int index] { get; }

    ITeltaTroScript this[string name] { get; }

    int IndexOf(ITeltaTroScript item);

    int Count { get; }

    void Clear();

    bool Contains(ITeltaTroScript item);

    void Add(ITeltaTroScript script);

    void Insert(int index, ITeltaTroScript script);

    void Remove(ITeltaTroScript script);

    /// <summary>
    /// When only a path is given, onlyFavorites and includeSubFolders both default to true.
    /// </summary>
    void Load(string path, bool onlyFavorites = true, bool includeSubFolders = true);

    ITeltaTroScript LoadScript(string file);

    /// <summary>
    /// Only type and name are required; description and sql default to null.
    /// </summary>
    ITeltaTroScript CreateScript(ScriptType type, string name, string description = null, string sql = null);
  }
}
