/*
 * Survey point roles for the LandXML 1.2 namespace. Multi-word roles map to spaced XML text, e.g.
 * tostakeout is "to stake out"; the others keep their names.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum SurveyRoleType
    {
        measured,

        [XmlEnum("to stake out")]
        tostakeout,

        [XmlEnum("staked out")]
        stakedout,
        calculated,

        [XmlEnum("assistance point")]
        assistancepoint,

        [XmlEnum("user entered point")]
        userenteredpoint,

        [XmlEnum("control point")]
        controlpoint
    }
}
