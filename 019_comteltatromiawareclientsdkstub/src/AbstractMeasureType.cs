/*
 * Abstract measure with a numeric value and an optional accuracy. AltitudeType, AngleType,
 * DistanceType and SpeedType are the included subclasses.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlInclude(typeof(AltitudeType))]
    [System.Xml.Serialization.XmlInclude(typeof(AngleType))]
    [System.Xml.Serialization.XmlInclude(typeof(DistanceType))]
    [System.Xml.Serialization.XmlInclude(typeof(SpeedType))]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.opengis.net/xls")]
    public abstract class AbstractMeasureType
    {
        /// <summary>
        /// A decimal with no Specified flag is always written, so an unset value appears as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal value;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal accuracy;

        /// <summary>
        /// accuracy is written only while this is true. On read the serializer sets it to true when
        /// the attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accuracySpecified;
    }
}
