/*
 * Collection metadata made of attribute and key definitions. FeatureCollectionMetaDataExType and
 * FeatureCollectionMetaDataType1 are included, so either can fill this field through xsi:type.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlInclude(typeof(FeatureCollectionMetaDataExType))]
    [System.Xml.Serialization.XmlInclude(typeof(FeatureCollectionMetaDataType1))]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/mxp")]
    public class FeatureCollectionMetaDataType : AbstractMetaDataType
    {
        public AttributeDefinitionsType attributeDefinitions;

        public KeyDefinitionType keyDefinition;
    }
}
