/*
 * Road classes written to XML as their snake_case member names, so primary_highway appears exactly
 * so. The set mixes highway levels, local roads, ramps split by the road they serve, ferries and
 * connectors, plus the broad values all and unknown, with unknown declared last as value 19.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum RoadTypeEx
    {
        
        back_road,
        
        foot_path,
        
        local_road,
        
        primary_highway,
        
        secondary_highway,
        
        ramp,
        
        limit_access,
        
        normal_road,
        
        minor_local_road,
        
        major_local_road,
        
        major_road,
        
        all,
        
        access_way,
        
        connector,
        
        ferry,
        
        ramp_limited_access,
        
        ramp_major_road,
        
        ramp_primary_highway,
        
        ramp_secondary_highway,
        
        unknown,
    }
}
