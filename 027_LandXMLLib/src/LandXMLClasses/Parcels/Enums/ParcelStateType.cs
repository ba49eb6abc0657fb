using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Parcels.Enums
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8804")]
    public enum ParcelStateType
    {
        /// <remarks/>
        affected,
        /// <remarks/>
        created,
        /// <remarks/>
        encroached,
        /// <remarks/>
        extinguished,
        /// <remarks/>
        referenced,
        /// <remarks/>
        proposed,
        /// <remarks/>
        existing,
        /// <remarks/>
        adjoining,
    }
}
