/*
 * DTM attribute values serialized under the LandXML 1.2 namespace by member name.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum DTMAttributeType
    {
        determinebyfeature,
        donotinclude,
        spot,
        spotandbreak,
        /// <summary>
        /// The @ lets the keyword void serve as a member name; it serializes as "void".
        /// </summary>
        @void,
        drapevoid,
        breakvoid,
        island,
        boundary,
        contour,
        feature,
        ground,
        xsection,
        user,
    }
}
