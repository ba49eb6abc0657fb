using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Roadways.RoadwayItems.DecisionSightDistance
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum ManeuverType
    {
        /// <remarks/>
        [XmlEnum("A-stop-on-rural-road")]
        Astoponruralroad,
        /// <remarks/>
        [XmlEnum("C-speed-path-direction-change-on-rural-road")]
        Cspeedpathdirectionchangeonruralroad,
        /// <remarks/>
        [XmlEnum("B-stop-on-urban-road")]
        Bstoponurbanroad,
        /// <remarks/>
        [XmlEnum("D-speed-path-direction-change-on-suburban-road")]
        Dspeedpathdirectionchangeonsuburbanroad,
        /// <remarks/>
        [XmlEnum("E-speed-path-direction-change-on-urban-road")]
        Espeedpathdirectionchangeonurbanroad,
    }
}
