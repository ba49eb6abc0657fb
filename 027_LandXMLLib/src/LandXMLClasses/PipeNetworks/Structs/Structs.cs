using LandXmlLib.LandXMLClasses.Enums;
using LandXmlLib.LandXMLClasses.Geometry.Points;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs.Enums;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs.xpswmmStructs;

namespace LandXmlLib.LandXMLClasses.PipeNetworks.Structs
{
    public class Structs
    {
        public Struct[] Struct { get; set; }
    }

    /// <summary>
    /// A Struct, written to XPX as a node. Item holds its shape, ItemElementName the shape's
    /// element; HydraulicNode and HydrologyNode come from its Features.
    /// </summary>
    public class Struct
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public StateType State { get; set; }
        public double ElevRim { get; set; }
        public double ElevSump { get; set; }
        public string oID { get; set; }
        public Center Center { get; set; }
        public Invert[] Invert { get; set; }
        public object Item { get; set; }
        public StructItemsType ItemElementName { get; set; }
        public StructFlow StructFlow { get; set; }
        public HydraulicNode HydraulicNode { get; set; }
        public HydrologyNode HydrologyNode { get; set; }
    }

    /// <summary>
    /// The invert elevation of the pipe RefPipe at a structure.
    /// </summary>
    public class Invert
    {
        public string Description { get; set; }
        public double Elevation { get; set; }
        public InOut FlowDir { get; set; }
        public string RefPipe { get; set; }
    }

    public class StructFlow
    {
        public string Description { get; set; }
        public double LossIn { get; set; }
        public double LossOut { get; set; }
        public double HglIn { get; set; }
        public double HglOut { get; set; }
        public double LocalDepression { get; set; }
        public double SlopeSurf { get; set; }
        public double SlopeGutter { get; set; }
        public double WidthGutter { get; set; }
    }
}
