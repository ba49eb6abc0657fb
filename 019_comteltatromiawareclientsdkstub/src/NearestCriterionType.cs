/*
 * Criteria for choosing a nearest result, serialized by name; numeric values follow declaration
 * order, so Proximity is 0 and the default.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum NearestCriterionType
    {

        Proximity,

        Centroid,

        Fastest,

        Shortest,

        Easiest,

        Pedestrian,
    }
}
