namespace TeltaTro.Types
{
  /// <summary>
  /// The numbers are explicit and run from 0 to 26 with no gaps. Add new types at the end and keep
  /// the existing values.
  /// </summary>
  public enum ScriptVariableType
  {
    String = 0,
    List = 1,
    Integer = 2,
    SmallInt = 3,
    LargeInt = 4,
    Float = 5,
    Logical = 6,
    Date = 7,
    Table = 8,
    Column = 9,
    Window = 10,
    Layer = 11,
    Values = 12,
    File = 13,
    FileSave = 14,
    CoordSys = 15,
    ReadOnly = 16,
    Color = 17,
    Brush = 18,
    Pen = 19,
    Symbol = 20,
    Font = 21,
    Group = 22, // "header" type = Logical?
    Expander = 23, // expandable/collapsable group "header" type = Logical?
    Grid = 24, // This is bound column in a DataGrid - type implied by the displayed value type.
    Radio = 25, // like values, but 'radio' select button.
    FolderSelect = 26
  }
}
