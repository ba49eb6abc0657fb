using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Monuments.Enums
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum MonumentCategory
    {
        /// <remarks/>
        benchmark,
        /// <remarks/>
        central,
        /// <remarks/>
        reference,
        /// <remarks/>
        rural,
        /// <remarks/>
        [XmlEnum("standard traverse")]
        standardtraverse,
        /// <remarks/>
        [XmlEnum("urban standard traverse")]
        urbanstandardtraverse,
    }
}
