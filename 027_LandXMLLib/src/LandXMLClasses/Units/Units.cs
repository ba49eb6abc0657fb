namespace LandXmlLib.LandXMLClasses.Units
{
    /// <summary>
    /// The Units element; Item is either a MetricUnits or an ImperialUnits.
    /// </summary>
    public class Units
    {
        public object Item { get; set; }
    }
}
