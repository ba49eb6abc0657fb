using LandXmlLib.LandXMLClasses.Enums;

namespace LandXmlLib.LandXMLClasses.Project
{
    /// <summary>
    /// The Project element: name and description of the project the file belongs to.
    /// </summary>
    public class Project
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public StateType State { get; set; }
    }
}
