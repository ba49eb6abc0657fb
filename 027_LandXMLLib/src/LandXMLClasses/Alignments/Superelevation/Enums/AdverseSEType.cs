/*
 * Adverse superelevation values that can also serialize as an AdverseSE root element. nonadverse
 * reads and writes as "non-adverse".
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Alignments.Superelevation.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    [XmlRoot("AdverseSE", Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public enum AdverseSEType
    {
        [XmlEnum("non-adverse")]
        nonadverse,

        adverse
    }
}
