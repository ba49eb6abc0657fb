using System;
using System.Collections.Generic;

namespace TeltaTro.Types
{
  /// <summary>
  /// Inteface class for specific Python Execution Engine Scope.
  /// </summary>
  public interface ITeltaTroPythonScope :IDisposable
  {
    /// <summary>
    /// Executes the python code within this scope.
    /// </summary>
    /// <param name="pythonCode">The python code.</param>
    /// <param name="modulePath">The module path.</param>
    void ExecutePythonCode(string pythonCode, string modulePath = null);

    /// <summary>
    /// Sets the variable.
    /// </summary>
    /// <param name="variableName">Name of the variable.</param>
    /// <param name="serializableType">Serializable object.</param>
    void SetVariable(string variableName, object serializableType);

    /// <summary>
    /// Gets the python symbols.
    /// </summary>
    /// <param name="filterSymbolName">Name of the filter symbol.</param>
    IList<IPythonSymbol> GetSymbols(string filterSymbolName);

    /// <summary>
    /// Gets the symbol description.
    /// </summary>
    /// <param name="pythonSymbol">The python symbol.</param>
    string GetSymbolDescription(IPythonSymbol pythonSymbol);
  }
}
