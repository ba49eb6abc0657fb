namespace com.teltatro.miaware.clientsdk.stub
{
    /// <summary>
    /// Extension type in the teltatro namespace, picked out by xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/xls")]
    public class ReverseGeocodeRequestTypeEx : ReverseGeocodeRequestType
    {
        /// <summary>
        /// A null string writes no CustomContent element.
        /// </summary>
        public string CustomContent;
    }
}
