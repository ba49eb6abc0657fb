/*
 * Curve element names for choice serialization; IncludeInSchema is false, so this type is kept out
 * of generated schemas.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Geometry.Curves.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IncludeInSchema = false)]
    [Serializable]
    public enum CurveItemsType
    {
        Center,

        End,

        Feature,

        PI,

        Start
    }
}
