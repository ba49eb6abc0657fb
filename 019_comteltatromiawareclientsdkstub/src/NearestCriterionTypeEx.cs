namespace com.teltatro.miaware.clientsdk.stub
{
    /// <summary>
    /// Mirrors NearestCriterionType under the teltatro namespace; convert by name when moving values
    /// between them.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum NearestCriterionTypeEx
    {

        Proximity,

        Centroid,

        Fastest,

        Shortest,

        Easiest,

        Pedestrian,
    }
}
