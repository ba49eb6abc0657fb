/*
 * A script variable holds its prompt, type, value expressions and a nested IScriptVariables, so
 * variables can form a tree. The collection adds and removes variables by name.
 */
using System.Collections.Generic;

namespace TeltaTro.Types
{
  /// <summary>
  /// Represents a script variable.
  /// </summary>
  public interface IScriptVariable
  {
    string Name { get; set; }

    string Prompt { get; set; }

    string HelpText { get; set; }

    ScriptVariableType Type { get; set; }

    string DefaultValueExpr { get; set; }

    string ValuesExpr { get; set; }

    string Value { get; set; }

    IDictionary<string, string> Properties { get; }

    IScriptVariables Variables { get; }
  }

  /// <summary>
  /// Represents a collection of script variables.
  /// </summary>
  public interface IScriptVariables : IReadOnlyList<IScriptVariable>
  {
    /// <summary>
    /// Every parameter is optional; with none given, the new variable has String type.
    /// </summary>
    IScriptVariable Add(string name = null, string prompt = null, ScriptVariableType type = ScriptVariableType.String);

    bool Remove(string name);
  }
}
