using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Units.Types
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum LatLongAngularType
    {
        /// <remarks/>
        radians,
        /// <remarks/>
        grads,
        /// <remarks/>
        [XmlEnum("decimal degrees")]
        decimaldegrees,
        /// <remarks/>
        [XmlEnum("decimal dd.mm.ss")]
        decimalddmmss,
    }
}
