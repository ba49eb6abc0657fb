/// <summary>
/// Option enums with explicit values for export direction, cell origin and delimiter choice.
/// </summary>
public enum AsciiExportFromOption
{
    Bottom = 0,
    Top = 1
}

public enum CellOriginAt
{
    Center = 0,
    Corner = 1
}

public enum Delimiter
{
    Tab = 0,
    Space = 1,
    SemiColon = 2,
    Comma = 3,
    UserDefined = 4
}
