namespace LandXmlLib.LandXMLClasses.PipeNetworks.Pipes.xpswmmPipes
{
    /// <summary>
    /// Natural channel shape of a pipe, given as a Feature of the pipe.
    /// </summary>
    public class NaturalChannel
    {
        public double LeftOverbank { get; set; }
        public double RightOverbank { get; set; }
        public double MainChannel { get; set; }
        public double MaxDepth { get; set; }
        public NaturalSectionShape NaturalSectionShape { get; set; }
    }

    public class NaturalSectionShape
    {
        public string Name { get; set; }
        public double LeftOverbankStation { get; set; }
        public double RightOverbankStation { get; set; }
        public double LeftOverbankMannings { get; set; }
        public double RightOverbankMannings { get; set; }
        public double CenterChannelMannings { get; set; }
        public DistanceStagePoint[] DistanceStagePoint { get; set; }
    }

    public class DistanceStagePoint
    {
        public double X { get; set; }
        public double Stage { get; set; }
    }

    /// <summary>
    /// Barrels, inlet type and losses of a pipe; Item is an EnergyLossCoeff or a
    /// PressureChangeCoeff.
    /// </summary>
    public class ConduitFactors
    {
        public int NumberOfBarrels { get; set; }
        public int InletType { get; set; }
        public object Item { get; set; }
    }

    public class EnergyLossCoeff
    {
        public double EntranceLoss { get; set; }
        public double ExitLoss { get; set; }
    }

    public class PressureChangeCoeff
    {
        public double B { get; set; }
        public double Ku { get; set; }
    }
}
