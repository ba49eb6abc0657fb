/*
 * Maps a SpeedStation child of a Cant for XmlSerializer, holding a station and a speed as double
 * attributes.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Alignments.Cants
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute("SpeedStation", Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class SpeedStation
    {

        /// <summary>
        /// Both values have no Specified member, so they are written on every save (as 0 when
        /// unset), and a missing attribute leaves 0 on read.
        /// </summary>
        private double staField;

        private double speedField;

        [System.Xml.Serialization.XmlAttributeAttribute("station")]
        public double Station
        {
            get
            {
                return this.staField;
            }
            set
            {
                this.staField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("speed")]
        public double Speed
        {
            get
            {
                return this.speedField;
            }
            set
            {
                this.speedField = value;
            }
        }
    }
}
