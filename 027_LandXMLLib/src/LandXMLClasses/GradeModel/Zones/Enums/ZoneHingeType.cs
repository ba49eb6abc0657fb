using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.GradeModel.Zones.Enums
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8804")]
    public enum ZoneHingeType
    {
        /// <remarks/>
        center,
        /// <remarks/>
        [XmlEnum("left edge")]
        leftedge,
        /// <remarks/>
        [XmlEnum("right edge")]
        rightedge,
    }
}
