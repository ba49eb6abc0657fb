/*
 * Point-of-interest property names used as XML text exactly as spelled, including mixed case like
 * POIName and underscores like NAICS_subType, so renaming any member breaks the exchange.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum POIPropertyNameType
    {
        
        ID,
        
        POIName,
        
        PhoneNumber,
        
        Keyword,
        
        NAICS_type,
        
        NAICS_subType,
        
        NAICS_category,
        
        SIC_type,
        
        SIC_subType,
        
        SIC_category,
        
        SIC_code,
        
        other,
    }
}
