/*
 * Side-of-road values for XML serialization in the LandXML 1.2 namespace; member names are written
 * as they are.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Alignments.CrossSections.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum SideOfRoadType
    {
        right,

        left,
        both
    }
}
