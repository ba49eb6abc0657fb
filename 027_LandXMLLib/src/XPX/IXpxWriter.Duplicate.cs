/*
 * Writes a LandXML reader's contents to the named XPX file and returns a bool.
 */
namespace LandXmlLib.XPX
{
    public interface IXpxWriter
    {
        bool FromLandXml(LandXMLLib.LandXmlReader landXml, string xpxFilename);
    }
}
