/*
 * Attribute names for the mxp vocabulary, kept as constants. KEY_IDS holds the text "refs", so the
 * constant name and the XML name differ, and REF holds "ref".
 */
namespace TeltaTro.Persistence;

internal sealed class MxpAttributes
{
    internal const string DEFAULT = "default";
    internal const string ID = "id";
    internal const string KEY_IDS = "refs";
    internal const string NAME = "name";
    internal const string REF = "ref";
    internal const string RESTRICTION = "restriction";
    internal const string SRS_NAME = "srsName";
    internal const string TYPE = "type";
    internal const string UOM = "uom";
    internal const string USE = "use";

    private MxpAttributes() { }
}
