/*
 * Metadata item kinds serialized by name, under a different XML namespace from the layout and
 * routing enums.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public enum MetaDataEnumType
    {
        
        CMCContent,
        
        CMCCategory,
        
        DataAdapter,
        
        DataSource,
    }
}
