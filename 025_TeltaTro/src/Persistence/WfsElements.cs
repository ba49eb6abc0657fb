/*
 * Element names and two namespace URIs for WFS documents, kept as constants.
 */
namespace TeltaTro.Persistence;

internal sealed class WfsElements
{
    /// <summary>
    /// The same URI as Gml3_2Writer.WFS_2_0_NAMESPACE_URI; NAMESPACE_URI below carries no version
    /// segment.
    /// </summary>
    internal const string NAMESPACE_URI200 = "http://www.opengis.net/wfs/2.0";
    internal const string NAMESPACE_URI = "http://www.opengis.net/wfs";

    internal const string MEMBER = "member";
    internal const string FEATURE_MEMBERS = "featureMembers";
    internal const string GEOMETRY = "geometry";
    internal const string FEATURE_COLLECTION = "FeatureCollection";

    private WfsElements() { }
}
