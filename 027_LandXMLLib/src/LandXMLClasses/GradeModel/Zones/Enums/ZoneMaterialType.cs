using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.GradeModel.Zones.Enums
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8804")]
    public enum ZoneMaterialType
    {
        /// <remarks/>
        [XmlEnum("pavement-high-type")]
        pavementhightype,
        /// <remarks/>
        [XmlEnum("pavement-intermediate-type")]
        pavementintermediatetype,
        /// <remarks/>
        [XmlEnum("pavement-low-type")]
        pavementlowtype,
        /// <remarks/>
        soil,
        /// <remarks/>
        concrete,
        /// <remarks/>
        stone,
        /// <remarks/>
        riprap,
        /// <remarks/>
        turf,
        /// <remarks/>
        gravel,
        /// <remarks/>
        paved,
        /// <remarks/>
        metal,
        /// <remarks/>
        [XmlEnum("metal grate")]
        metalgrate,
        /// <remarks/>
        composite,
        /// <remarks/>
        timber,
        /// <remarks/>
        other,
    }

}
