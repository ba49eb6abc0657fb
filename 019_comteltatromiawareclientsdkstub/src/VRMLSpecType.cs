/*
 * 3D output spec choices serialized as GeoVRML11, VRML97 or X3D by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum VRMLSpecType
    {
        
        GeoVRML11,
        
        VRML97,
        
        X3D,
    }
}
