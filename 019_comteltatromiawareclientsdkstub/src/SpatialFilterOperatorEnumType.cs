/*
 * Spatial relations for filters, serialized by their camelCase names, so containedBy and
 * withinDistance must keep that exact casing.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public enum SpatialFilterOperatorEnumType
    {
        
        contains,
        
        overlap,
        
        containedBy,
        
        withinDistance,
        
        intersect,
    }
}
