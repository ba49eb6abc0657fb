using LandXmlLib.LandXMLClasses.Enums;
using LandXmlLib.LandXMLClasses.Geometry.Points.Enums;

namespace LandXmlLib.LandXMLClasses.Surfaces.Breaklines
{
    public class Breaklines
    {
        public Breakline[] Breakline { get; set; }
    }

    /// <summary>
    /// A surface breakline; Item holds the text of its point list, ItemElementName which list it
    /// was (2D or 3D).
    /// </summary>
    public class Breakline
    {
        public BreakLineType BrkType { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public StateType State { get; set; }
        public object Item { get; set; }
        public PointDType ItemElementName { get; set; }
    }
}
