/*
 * Attribute values "label" and "feature", kept as constants.
 */
namespace TeltaTro.Persistence;

internal sealed class MxpAttributeValues
{
    internal const string LABEL = "label";
    internal const string FEATURE = "feature";

    private MxpAttributeValues() { }
}
