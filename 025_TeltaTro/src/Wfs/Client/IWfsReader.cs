/*
 * Declares a contract for reading each kind of WFS XML response from an XmlReader into its typed
 * result, such as capabilities, a schema or features.
 */
using System.Xml;
using System.Xml.Schema;


using TeltaTro.Data;

namespace TeltaTro.Wfs.Client
{
  public interface IWfsReader
  {
    WfsCapabilities ReadWfsCapabilities(XmlReader r);

    /// <summary>
    /// The feature type description comes back as a standard XmlSchema rather than a library type.
    /// </summary>
    XmlSchema ReadDescribeFeatureType(XmlReader r);

    MultiFeatureCollection ReadGetFeature(XmlReader r);

    StoredQueries ReadWfsListStoredQueries(XmlReader r);

    StoredQueryDescriptions ReadWfsDescribeStoredQueries(XmlReader r);
  }
}
