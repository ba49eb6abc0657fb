namespace TeltaTro.Types
{
  /// <summary>
  /// Describes a Python Symbol.  Used by the Open Source Python Editor 
  /// and returned by the ITeltaTroPythonScope.GetSymbols() method.
  /// </summary>
  public interface IPythonSymbol
  {
    /// <summary>
    /// Text is the symbol name as it would be matched by the GetSymbols filter.
    /// </summary>
    string Text { get; }

    /// <summary>
    /// Stub is separate from Description, which GetSymbolDescription can also supply.
    /// </summary>
    string Stub { get; }

    /// <summary>
    /// Distinguishes symbols that are instances from other symbols.
    /// </summary>
    bool IsInstance { get; }

    /// <summary>
    /// Description of the symbol; ITeltaTroPythonScope.GetSymbolDescription also supplies one.
    /// </summary>
    string Description { get; }
  }
}
