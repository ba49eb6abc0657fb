namespace TeltaTro.Types
{
  /// <summary>
  /// Numeric values are explicit. Keep them stable in case scripts are stored by number.
  /// </summary>
  [MapBasicExclude]
  public enum ScriptType
  {
    Select = 0,
    Insert = 1,
    Update = 2,
    Delete = 3,
    MapBasic = 4,
    Python = 5,
    DbmsSelect = 6,

    /// <summary>
    /// A workspace (the kind a query file of unknown type is taken for).
    /// </summary>
    Workspace = 7,

    /// <summary>
    /// A query whose result is written to an output table.
    /// </summary>
    Table = 8,

    /// <summary>
    /// A statement of a kind the query parser does not know.
    /// </summary>
    Unknown = 9,

    /// <summary>
    /// A statement that is none of the kinds above.
    /// </summary>
    Other = 10
  }
}
