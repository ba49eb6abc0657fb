using LandXmlLib.LandXMLClasses.Enums;
using LandXmlLib.LandXMLClasses.PipeNetworks.Enums;

namespace LandXmlLib.LandXMLClasses.PipeNetworks
{
    /// <summary>
    /// The PipeNetworks element and its networks.
    /// </summary>
    public class PipeNetworks
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public StateType State { get; set; }
        public PipeNetwork[] PipeNetwork { get; set; }
    }

    /// <summary>
    /// One PipeNetwork: its pipes (links), its structures (nodes) and its catchment polygons.
    /// </summary>
    public class PipeNetwork
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public StateType State { get; set; }
        public PipeNetworkType PipeNetType { get; set; }
        public string AlignmentRef { get; set; }
        public string oID { get; set; }
        public Pipes.Pipes Pipes { get; set; }
        public Structs.Structs Structs { get; set; }
        public Catchment.XPCatchPolygons CatchmentPolygon { get; set; }
    }
}
