/*
 * Rotation directions, cw or ccw, serialized by name under the LandXML 1.2 namespace.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Geometry.Curves.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum RotType
    {
        cw,

        ccw
    }
}
