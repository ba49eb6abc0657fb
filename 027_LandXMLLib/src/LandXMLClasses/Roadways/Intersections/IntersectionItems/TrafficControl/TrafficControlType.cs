using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Roadways.Intersections.IntersectionItems.TrafficControl
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum TrafficControlType
    {
        /// <remarks/>
        none,
        /// <remarks/>
        signal,
        /// <remarks/>
        stop,
        /// <remarks/>
        @yield,
    }
}
