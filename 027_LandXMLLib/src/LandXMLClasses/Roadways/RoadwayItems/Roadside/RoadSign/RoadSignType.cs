using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Roadways.RoadwayItems.Roadside.RoadSign
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum RoadSignType
    {
        /// <remarks/>
        regulatory,
        /// <remarks/>
        guide,
        /// <remarks/>
        warning,
        /// <remarks/>
        specificService,
        /// <remarks/>
        tourist,
        /// <remarks/>
        [XmlEnum("recreation-cultural")]
        recreationcultural,
        /// <remarks/>
        emergencyManagement,
    }
}
