namespace LandXmlLib.LandXMLClasses.Alignments.CrossSections
{
    /// <summary>
    /// A CrossSectPnt of a design cross section surface; nothing reads its members.
    /// </summary>
    public class CrossSectionPoint
    {
    }
}
