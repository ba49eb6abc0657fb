using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Roadways.RoadwayItems.Lanes.LaneItems
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum LaneTaperType
    {
        /// <remarks/>
        [XmlEnum("straight-line")]
        straightline,
        /// <remarks/>
        [XmlEnum("partial-tangent")]
        partialtangent,
        /// <remarks/>
        [XmlEnum("symmetrical-reverse-curve")]
        symmetricalreversecurve,
        /// <remarks/>
        [XmlEnum("asymmetrical-reverse-curve")]
        asymmetricalreversecurve,
    }
}
