/*
 * Point geometry kinds, point or curve, serialized under the LandXML 1.2 namespace.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum PointGeometryType
    {
        point,
        curve
    }
}
