/*
 * Zone categories serialized under the LandXML 1.2 namespace. Multi-word categories carry XmlEnum
 * names with spaces, which are used both when reading and when writing.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.GradeModel.Zones.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum ZoneCategoryType
    {
        [XmlEnum("road surface")]
        roadsurface,

        [XmlEnum("road subsurface")]
        roadsubsurface,

        [XmlEnum("road shoulder")]
        roadshoulder,

        [XmlEnum("road foreSlope")]
        roadforeSlope,

        [XmlEnum("road backSlope")]
        roadbackSlope,

        /// <summary>
        /// The XML text keeps the hyphen and the space, so roadcurbgutter round-trips as "road
        /// curb-gutter".
        /// </summary>
        [XmlEnum("road curb-gutter")]
        roadcurbgutter,

        [XmlEnum("bridge surface")]
        bridgesurface,

        [XmlEnum("bridge body")]
        bridgebody,

        /// <summary>
        /// Members without XmlEnum, such as sidewalk, ground, ditch, wall and channel, serialize as
        /// their own names.
        /// </summary>
        sidewalk,

        ground,

        ditch,

        wall,

        channel,

        [XmlEnum("bike facilities")]
        bikefacilities,

        [XmlEnum("obstruction offset")]
        obstructionoffset,

        [XmlEnum("longitudinal barrier")]
        longitudinalbarrier,

        [XmlEnum("sound barrier")]
        soundbarrier,

        [XmlEnum("bridge abutment")]
        bridgeabutment,

        /// <summary>
        /// verticalpillar is written as "vertical pillar"; changing any XmlEnum text changes which
        /// input values parse.
        /// </summary>
        [XmlEnum("vertical pillar")]
        verticalpillar
    }
}
