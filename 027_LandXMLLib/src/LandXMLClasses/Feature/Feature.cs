namespace LandXmlLib.LandXMLClasses.Feature
{
    /// <summary>
    /// The Feature element, held by the alignment classes; its content is read by
    /// LandXmlFeatureReader into the object that holds it, so no member is kept here.
    /// </summary>
    public class Feature
    {
    }
}
