using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Roadways.Enums
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IncludeInSchema = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum RoadwayItemsType
    {
        /// <remarks/>
        BridgeElement,
        /// <remarks/>
        Classification,
        /// <remarks/>
        CrashData,
        /// <remarks/>
        DecisionSightDistance,
        /// <remarks/>
        Feature,
        /// <remarks/>
        Lanes,
        /// <remarks/>
        NoPassingZone,
        /// <remarks/>
        PlanFeature,
        /// <remarks/>
        Roadside,
        /// <remarks/>
        Speeds,
        /// <remarks/>
        TrafficVolume,
    }
}
