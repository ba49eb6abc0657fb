/*
 * Survey point types for the LandXML 1.2 namespace. Only naturalboundary differs in XML, where it
 * is written "natural boundary".
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Geometry.Points.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum SurveyPointType
    {
        monument,
        control,
        sideshot,
        boundary,

        [XmlEnum("natural boundary")]
        naturalboundary,

        traverse,
        reference,
        administrative
    }
}
