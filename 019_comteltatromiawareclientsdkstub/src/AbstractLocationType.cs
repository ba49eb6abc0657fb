/*
 * Empty abstract base for locations in the opengis namespace, and itself an AbstractDataType. A
 * member typed as this class, such as WayPointType._Location, can hold any included address,
 * point-of-interest or position type, and the serializer records which one through xsi:type.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlInclude(typeof(AbstractAddressType))]
    [System.Xml.Serialization.XmlInclude(typeof(PointOfInterestType))]
    [System.Xml.Serialization.XmlInclude(typeof(AbstractPOIType))]
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddressType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddressTypeEx))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PositionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractPositionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PositionOverlayTypeEx))]
    public abstract class AbstractLocationType : AbstractDataType {
    }
}

#pragma warning restore 1591
