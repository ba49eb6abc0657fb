namespace com.teltatro.miaware.clientsdk.stub
{
    /// <summary>
    /// Serialized in the teltatro xls namespace; the member names are the element text exchanged with
    /// the service.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum LabelGeometryModeType
    {
        
        Compute,
        
        Static,
    }
}
