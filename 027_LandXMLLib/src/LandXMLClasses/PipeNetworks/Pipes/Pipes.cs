using LandXmlLib.LandXMLClasses.Enums;
using LandXmlLib.LandXMLClasses.Geometry.Points;
using LandXmlLib.LandXMLClasses.PipeNetworks.Pipes.xpswmmPipes;

namespace LandXmlLib.LandXMLClasses.PipeNetworks.Pipes
{
    public class Pipes
    {
        public Pipe[] Pipe { get; set; }
    }

    /// <summary>
    /// A Pipe, written to XPX as a link from the structure RefStart to the structure RefEnd. Item
    /// holds its shape (CircPipe, EggPipe, ElliPipe, RectPipe, Channel, or a NaturalChannel
    /// feature).
    /// </summary>
    public class Pipe
    {
        public string Name { get; set; }
        public string Desc { get; set; }
        public StateType State { get; set; }
        public string RefEnd { get; set; }
        public string RefStart { get; set; }
        public string oID { get; set; }
        public double Length { get; set; }
        public double Slope { get; set; }
        public int LinkType { get; set; }
        public object Item { get; set; }
        public PipeFlow PipeFlow { get; set; }
        public Center Center { get; set; }
        public ConduitFactors ConduitFactors { get; set; }
    }

    public class PipeFlow
    {
        public string Description { get; set; }
        public double FlowIn { get; set; }
        public double AreaCatchment { get; set; }
        public double DepthCritical { get; set; }
        public double HglDown { get; set; }
        public double HglUp { get; set; }
        public double Intensity { get; set; }
        public double RunoffCoeff { get; set; }
        public double SlopeCritical { get; set; }
        public double TimeInlet { get; set; }
        public double VelocityCritical { get; set; }
    }
}
