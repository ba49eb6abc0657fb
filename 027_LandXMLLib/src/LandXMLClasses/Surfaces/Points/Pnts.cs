namespace LandXmlLib.LandXMLClasses.Surfaces.Points
{
    /// <summary>
    /// The Pnts list of a surface definition.
    /// </summary>
    public class Pnts
    {
        public P[] P { get; set; }
    }

    /// <summary>
    /// A surface point: X, Y and Z are the first, second and third values of its text.
    /// </summary>
    public class P
    {
        public string Id { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
