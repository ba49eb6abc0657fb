/*
 * Base feature in the mxp namespace. FeatureType is included, so a member typed as this class can
 * carry a FeatureType through xsi:type.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlInclude(typeof(FeatureType))]
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class AbstractFeatureType
    {
        /// <summary>
        /// This element belongs to the gml namespace, not to the mxp namespace of the type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.opengis.net/gml")]
        public BoundingShapeType boundedBy;
    }
}
