namespace LandXmlLib.LandXMLClasses.Surfaces.Faces
{
    /// <summary>
    /// The Faces list of a surface definition.
    /// </summary>
    public class Faces
    {
        public F[] F { get; set; }
    }

    /// <summary>
    /// A triangle: the ids of its three points; I is "1" for an invisible face.
    /// </summary>
    public class F
    {
        public int FirstVertexIndex { get; set; }
        public int SecondVertexIndex { get; set; }
        public int ThirdVertexIndex { get; set; }
        public string I { get; set; }
    }
}
