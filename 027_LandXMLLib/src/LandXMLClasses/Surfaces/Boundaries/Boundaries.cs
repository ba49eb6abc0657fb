using LandXmlLib.LandXMLClasses.Enums;
using LandXmlLib.LandXMLClasses.Geometry.Points.Enums;

namespace LandXmlLib.LandXMLClasses.Surfaces.Boundaries
{
    public class Boundaries
    {
        public Boundary[] Boundary { get; set; }
    }

    /// <summary>
    /// A surface boundary; Item holds the text of its point list, ItemElementName which list it
    /// was (2D or 3D).
    /// </summary>
    public class Boundary
    {
        public SurfBndType BndType { get; set; }
        public bool EdgeTrim { get; set; }
        public double Area { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public StateType State { get; set; }
        public object Item { get; set; }
        public PointDType ItemElementName { get; set; }
    }
}
