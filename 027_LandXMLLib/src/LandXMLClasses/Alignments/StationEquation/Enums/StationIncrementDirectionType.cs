/*
 * Station increment directions, serialized under the LandXML 1.2 namespace by their lowercase
 * member names.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Alignments.StationEquation.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum StationIncrementDirectionType
    {
        increasing,
        decreasing
    }
}
