namespace LandXmlLib.LandXMLClasses.PipeNetworks.Structs.StructTypes
{
    /// <summary>
    /// The CircStruct shape of a structure.
    /// </summary>
    public class CircularStruct
    {
        public string Description { get; set; }
        public double Diameter { get; set; }
        public string InletCase { get; set; }
        public double LossCoeff { get; set; }
        public string Material { get; set; }
        public double Thickness { get; set; }
    }

    /// <summary>
    /// The RectStruct shape of a structure.
    /// </summary>
    public class RectangularStruct
    {
        public string Description { get; set; }
        public double Length { get; set; }
        public double LengthDir { get; set; }
        public double Width { get; set; }
        public string InletCase { get; set; }
        public double LossCoeff { get; set; }
        public string Material { get; set; }
        public double Thickness { get; set; }
    }

    public class InletStruct
    {
    }

    public class OutletStruct
    {
    }

    public class Connection
    {
    }
}
