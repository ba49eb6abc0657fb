/*
 * Choice names for 2D or 3D point lists; IncludeInSchema is false, so schemas omit this type.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Geometry.Points.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IncludeInSchema = false)]
    [Serializable]
    public enum PointDType
    {
        PntList2D,

        PntList3D,
    }
}
