using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Roadways.RoadwayItems.Roadside.Ditch
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum DitchBottomShape
    {
        /// <remarks/>
        [XmlEnum("true-V")]
        trueV,
        /// <remarks/>
        [XmlEnum("rounded-V")]
        roundedV,
        /// <remarks/>
        [XmlEnum("rounded-trapezoidal")]
        roundedtrapezoidal,
        /// <remarks/>
        [XmlEnum("flat-trapezoidal")]
        flattrapezoidal,
    }
}
