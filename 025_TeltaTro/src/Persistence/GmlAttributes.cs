/*
 * Holds GML attribute names as constants; the private constructor keeps the class from being
 * instantiated.
 */
namespace TeltaTro.Persistence;

internal sealed class GmlAttributes
{
    public const string CODE_SPACE = "codeSpace";
    public const string CS = "cs";
    public const string DECIMAL = "decimal";
    public const string SRS_NAME = "srsName";
    public const string TS = "ts";

    private GmlAttributes() { }
}
