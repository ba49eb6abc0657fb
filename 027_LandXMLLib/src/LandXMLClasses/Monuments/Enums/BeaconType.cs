using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Monuments.Enums
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum BeaconType
    {
        /// <remarks/>
        cairn,
        /// <remarks/>
        chimney,
        /// <remarks/>
        [XmlEnum("large quadripod")]
        largequadripod,
        /// <remarks/>
        lighthouse,
        /// <remarks/>
        [XmlEnum("marine beacon")]
        marinebeacon,
        /// <remarks/>
        mast,
        /// <remarks/>
        [XmlEnum("mast with targets")]
        mastwithtargets,
        /// <remarks/>
        [XmlEnum("no beacon")]
        nobeacon,
        /// <remarks/>
        other,
        /// <remarks/>
        pillar,
        /// <remarks/>
        post,
        /// <remarks/>
        [XmlEnum("small quadripod")]
        smallquadripod,
        /// <remarks/>
        tower,
        /// <remarks/>
        tripod,
        /// <remarks/>
        unknown,
    }
}
