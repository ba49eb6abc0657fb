using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Survey.GPS.Enums
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum GPSSolutionTypeEnum
    {
        /// <remarks/>
        Unknown,
        /// <remarks/>
        Code,
        /// <remarks/>
        Float,
        /// <remarks/>
        Fixed,
        /// <remarks/>
        [XmlEnum("Network Float")]
        NetworkFloat,
        /// <remarks/>
        [XmlEnum("Network Fixed")]
        NetworkFixed,
        /// <remarks/>
        [XmlEnum("WAAS Float")]
        WAASFloat,
        /// <remarks/>
        [XmlEnum("WAAS Fixed")]
        WAASFixed,
    }
}
