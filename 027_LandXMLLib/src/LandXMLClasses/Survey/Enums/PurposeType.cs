using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Survey.Enums
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum PurposeType
    {
        /// <remarks/>
        normal,
        /// <remarks/>
        check,
        /// <remarks/>
        backsight,
        /// <remarks/>
        foresight,
        /// <remarks/>
        traverse,
        /// <remarks/>
        sideshot,
        /// <remarks/>
        resection,
        /// <remarks/>
        levelLoop,
        /// <remarks/>
        digitalLevel,
        /// <remarks/>
        remoteElevation,
        /// <remarks/>
        recipricalObservation,
        /// <remarks/>
        topo,
        /// <remarks/>
        cutSheets,
        /// <remarks/>
        asbuilt,
    }
}
