using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.PipeNetworks.Structs.Enums
{
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IncludeInSchema = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
    public enum StructItemsType
    {
        /// <remarks/>
        CircStruct,
        /// <remarks/>
        Connection,
        /// <remarks/>
        InletStruct,
        /// <remarks/>
        OutletStruct,
        /// <remarks/>
        RectStruct,
    }
}
