#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    /// <summary>
    /// Adds content columns, place codes and a place name in the teltatro namespace.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class AddressTypeEx : AddressType {
        /// <summary>
        /// ContentColumn and PlaceCode are flat repeated elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ContentColumn")]
        public ContentColumnType[] ContentColumn;

        [System.Xml.Serialization.XmlElementAttribute("PlaceCode")]
        public PlaceCodeType[] PlaceCode;

        public string PlaceName;
    }
}

#pragma warning restore 1591
