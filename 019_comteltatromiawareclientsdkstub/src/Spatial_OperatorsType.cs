/*
 * Spatial operators in the OGC filter namespace, serialized with exact casing such as BBOX and
 * DWithin; BBOX is value 0 and so the default.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public enum Spatial_OperatorsType
    {
        
        BBOX,
        
        Equals,
        
        Disjoint,
        
        Intersect,
        
        Touches,
        
        Crosses,
        
        Within,
        
        Contains,
        
        Overlaps,
        
        Beyond,
        
        DWithin,
    }
}
