using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Survey.GPS.Enums
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum GPSSolutionFrequencyEnum
    {
        /// <remarks/>
        Unknown,
        /// <remarks/>
        L1,
        /// <remarks/>
        L2,
        /// <remarks/>
        [XmlEnum("L2 Squared")]
        L2Squared,
        /// <remarks/>
        [XmlEnum("Wide Lane")]
        WideLane,
        /// <remarks/>
        [XmlEnum("Narrow Lane")]
        NarrowLane,
        /// <remarks/>
        [XmlEnum("Iono Free")]
        IonoFree,
    }
}
