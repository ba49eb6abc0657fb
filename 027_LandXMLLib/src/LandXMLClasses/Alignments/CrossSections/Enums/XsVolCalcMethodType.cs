/*
 * Cross-section volume calculation methods, serialized under the LandXML 1.2 namespace by their
 * member names.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Alignments.CrossSections.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum XsVolCalcMethodType
    {
        AverageEndArea,

        Prismoidal
    }
}
