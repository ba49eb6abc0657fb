/*
 * Defines the abstract base for the filter types, and each XmlInclude names one of nine derived
 * filters that the serializer must know in advance. A field typed as this base can then be written
 * and read back as any of those kinds, which the serializer marks with an xsi:type attribute.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompoundMXPFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FindNearestFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DateFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SpatialFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BooleanFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FindWithinDistanceFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NumericFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MXPNotType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public abstract class AbstractMXPFilterType {
    }
}
