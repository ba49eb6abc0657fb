/*
 * Concrete summary with no members of its own. It inherits total time, distance and bounding box,
 * and includes RouteSummaryTypeEx.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RouteSummaryTypeEx))]
    public class RouteSummaryType : AbstractRouteSummaryType {
    }
}

#pragma warning restore 1591
