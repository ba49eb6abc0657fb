/*
 * Cross-section data formats for XML serialization in the LandXML 1.2 namespace, written with the
 * spaced names "Offset Elevation" and "Slope Distance".
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Alignments.CrossSections.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum DataFormatType
    {
        [XmlEnum("Offset Elevation")]
        OffsetElevation,

        [XmlEnum("Slope Distance")]
        SlopeDistance
    }
}
