/*
 * Root of the opengis data-type tree. It has no members of its own and only lists the subclasses
 * the serializer has to know. Because of these includes, a member typed as AbstractDataType can
 * hold any listed type and is written with an xsi:type that names its runtime type.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    
    /// <summary>
    /// XmlSerializer throws for a derived type it does not know, so a type missing from this list
    /// cannot travel through a member typed as this class.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(RouteSummaryTypeEx))]
    [System.Xml.Serialization.XmlInclude(typeof(RouteInstructionsListType))]
    [System.Xml.Serialization.XmlInclude(typeof(RouteInstructionsListTypeEx))]
    [System.Xml.Serialization.XmlInclude(typeof(RouteSummaryType))]
    [System.Xml.Serialization.XmlInclude(typeof(AreaOfInterestType))]
    [System.Xml.Serialization.XmlInclude(typeof(AbstractLocationType))]
    [System.Xml.Serialization.XmlInclude(typeof(AbstractAddressType))]
    [System.Xml.Serialization.XmlInclude(typeof(AddressType))]
    [System.Xml.Serialization.XmlInclude(typeof(AddressTypeEx))]
    [System.Xml.Serialization.XmlInclude(typeof(AbstractPOIType))]
    [System.Xml.Serialization.XmlInclude(typeof(AbstractRouteSummaryType))]
    [System.Xml.Serialization.XmlInclude(typeof(AbstractPositionType))]
    [System.Xml.Serialization.XmlInclude(typeof(MapType))]
    [System.Xml.Serialization.XmlInclude(typeof(MapTypeEx))]
    [System.Xml.Serialization.XmlInclude(typeof(PointOfInterestType))]
    [System.Xml.Serialization.XmlInclude(typeof(PositionType))]
    [System.Xml.Serialization.XmlInclude(typeof(PositionOverlayTypeEx))]
    [System.Xml.Serialization.XmlInclude(typeof(RasterLayerType))]
    [System.Xml.Serialization.XmlInclude(typeof(RouteGeometryType))]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RouteMapType))]
    public class AbstractDataType {
    }
}

#pragma warning restore 1591
