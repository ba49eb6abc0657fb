/*
 * Contract for exporting a read LandXML model to an XPX file.
 */
using LandXMLLib;

namespace LandXmlLib.XPX
{
    public interface IXpxWriter
    {
        bool FromLandXml(LandXmlReader landXml, string xpxFilename);
    }
}
