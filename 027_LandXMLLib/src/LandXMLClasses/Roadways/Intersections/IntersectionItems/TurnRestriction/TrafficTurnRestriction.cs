using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Roadways.Intersections.IntersectionItems.TurnRestriction
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum TrafficTurnRestriction
    {
        /// <remarks/>
        none,
        /// <remarks/>
        [XmlEnum("no-left-turn")]
        noleftturn,
        /// <remarks/>
        [XmlEnum("no-right-turn")]
        norightturn,
        /// <remarks/>
        [XmlEnum("no-U-turn ")]
        noUturn,
        /// <remarks/>
        [XmlEnum("no-turn ")]
        noturn,
    }
}
