/*
 * Root mxp feature collection. It holds metadata, a gml description, names and bounds, default
 * styles and the features themselves, plus a lockId attribute.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class FeatureCollectionType
    {
        public FeatureCollectionMetaDataType featureCollectionMetaData;

        /// <summary>
        /// This member, name and boundedBy are gml elements inside an mxp type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.opengis.net/gml")]
        public StringOrRefType description;

        [System.Xml.Serialization.XmlElementAttribute("name", Namespace = "http://www.opengis.net/gml")]
        public CodeType[] name;

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.opengis.net/gml")]
        public BoundingShapeType boundedBy;

        /// <summary>
        /// Written as a geometryAttributeDefaultStyles wrapper that holds one
        /// geometryAttributeDefaultStyle element per item. Null items are skipped.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("geometryAttributeDefaultStyle", IsNullable=false)]
        public GeometryAttributeDefaultStyleType[] geometryAttributeDefaultStyles;

        /// <summary>
        /// Items inside the featureMembers wrapper are named _Feature, and an item that is a
        /// FeatureType carries xsi:type.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("_Feature", IsNullable=false)]
        public AbstractFeatureType[] featureMembers;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lockId;
    }
}
