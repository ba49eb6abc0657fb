namespace com.teltatro.miaware.clientsdk.stub
{
    using System.Xml.Serialization;

    /// <summary>
    /// The type is in the teltatro namespace, but each member below names its own namespace for its
    /// element.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/xls")]
    public class POIAddressType
    {
        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.opengis.net/xls")]
        public AddressType Address;

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.opengis.net/gml")]
        public PointType Point;

        /// <summary>
        /// No namespace is given, so this element takes the namespace of the enclosing type.
        /// </summary>
        public DistanceType SearchCentreDistance;
    }
}
