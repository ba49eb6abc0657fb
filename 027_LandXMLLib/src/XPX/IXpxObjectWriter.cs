/*
 * Writes one T to a TextWriter, given the LandXML reader and the XPX context.
 */
using LandXMLLib;
using System.IO;

namespace LandXmlLib.XPX
{
    public interface IXpxObjectWriter<in T>
    {
        void Export(T objToBeExported, LandXmlReader landXml, IXpxWriterContext context, TextWriter writer);
    }
}
