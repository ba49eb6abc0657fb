/*
 * Prefix and namespace URI for the mxp vocabulary, kept as constants.
 */
namespace TeltaTro.Persistence;

internal sealed class Mxp
{
    public const string MXP = "mxp";
    public const string NAMESPACE_URI = "http://www.teltatro.com/mxp";

    private Mxp() { }
}
