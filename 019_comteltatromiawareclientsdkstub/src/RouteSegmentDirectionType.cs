/*
 * Eight compass headings declared clockwise from NORTH, so numeric values run from 0 for NORTH to
 * 7 for NORTHWEST in 45-degree steps; XML carries the names.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum RouteSegmentDirectionType
    {
        
        NORTH,
        
        NORTHEAST,
        
        EAST,
        
        SOUTHEAST,
        
        SOUTH,
        
        SOUTHWEST,
        
        WEST,
        
        NORTHWEST,
    }
}
