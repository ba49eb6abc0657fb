/*
 * Spiral element names End, PI and Start for choice serialization; schemas omit this type.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Geometry.Spirals.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IncludeInSchema = false)]
    [Serializable]
    public enum SpiralItemsType
    {
        End,
        PI,
        Start
    }
}
