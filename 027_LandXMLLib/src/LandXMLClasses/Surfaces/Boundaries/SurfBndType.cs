using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Surfaces.Boundaries
{
    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]

    public enum SurfBndType
    {
        /// <remarks/>
        outer,
        /// <remarks/>
        @void,
        /// <remarks/>
        island,
    }
}
