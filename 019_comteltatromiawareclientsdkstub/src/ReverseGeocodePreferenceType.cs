/*
 * Result kinds a reverse geocode may prefer, street address, intersection or position of interest,
 * each serialized by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum ReverseGeocodePreferenceType
    {
        
        StreetAddress,
        
        IntersectionAddress,
        
        PositionOfInterest,
    }
}
