namespace LandXmlLib.LandXMLClasses.PipeNetworks.Structs.xpswmmStructs
{
    /// <summary>
    /// Hydraulic data of a node, given as a Feature of the structure.
    /// </summary>
    public class HydraulicNode
    {
        public Storage Storage { get; set; }
        public Outfall Outfall { get; set; }
        public InletCapacity InletCapacity { get; set; }
    }

    /// <summary>
    /// Node storage; Item is a StepwiseLinear, PowerFunction or Constant.
    /// </summary>
    public class Storage
    {
        public MeasureDepthFrom MeasureDepthFrom { get; set; }
        public SurchargeElevation SurchargeElevation { get; set; }
        public double NodeSurchargeElevation { get; set; }
        public object Item { get; set; }
    }

    public class StepwiseLinear
    {
        public StepwisePoint[] StepwisePoint { get; set; }
    }

    public class StepwisePoint
    {
        public double Depth { get; set; }
        public double SurfaceArea { get; set; }
    }

    public class PowerFunction
    {
        public double Coefficient { get; set; }
        public double Exponent { get; set; }
    }

    public class Constant
    {
        public double AreaStorage { get; set; }
    }

    /// <summary>
    /// Outfall of a node; Item is the boundary condition.
    /// </summary>
    public class Outfall
    {
        public bool TideGate { get; set; }
        public object Item { get; set; }
    }

    public class FreeOutfall
    {
        public DepthCriterion DepthCriterion { get; set; }
    }

    public class FixedBackwater
    {
        public double Backwater { get; set; }
        public DepthCriterion DepthCriterion { get; set; }
    }

    public class UserTideCoefficients
    {
        public double Time { get; set; }
        public double A1 { get; set; }
        public double A2 { get; set; }
        public double A3 { get; set; }
        public double A4 { get; set; }
        public double A5 { get; set; }
        public double A6 { get; set; }
        public double A7 { get; set; }
    }

    /// <summary>
    /// Tide coefficients computed by the engine; Item is the StageHistory they come from, if any.
    /// </summary>
    public class ComputedTideCoefficients
    {
        public double ConvergenceCriterion { get; set; }
        public double TidalPeriod { get; set; }
        public bool EchoResults { get; set; }
        public object Item { get; set; }
    }

    public class StageHistory
    {
    }

    public class UserStageHistory
    {
        public bool EchoResults { get; set; }
        public TimeStagePoint[] TimeStagePoint { get; set; }
    }

    public class TimeStagePoint
    {
        public double Time { get; set; }
        public double Stage { get; set; }
    }

    public class FlowHistory
    {
        public TimeFlowPoint[] TimeFlowPoint { get; set; }
    }

    public class TimeFlowPoint
    {
    }

    public class UserRatingCurve
    {
        public FlowStagePoint[] FlowStagePoint { get; set; }
    }

    public class FlowStagePoint
    {
    }

    /// <summary>
    /// Inlet capacity of a node; InletCapacityType is, for example, a HEC22 inlet.
    /// </summary>
    public class InletCapacity
    {
        public object InletCapacityType { get; set; }
    }

    public class HEC22
    {
        public string CrossfallName { get; set; }
        public double LongSlope { get; set; }
        public string HEC22Name { get; set; }
    }

    /// <summary>
    /// Hydrology data of a node, given as a Feature of the structure: up to five catchments.
    /// </summary>
    public class HydrologyNode
    {
        public Catchment[] Catchment { get; set; }
    }

    public class Catchment
    {
        public double Area { get; set; }
        public double Width { get; set; }
        public double Impervious { get; set; }
        public double Slope { get; set; }
        public CatchmentRoutingMethod CatchmentRoutingMethod { get; set; }
        public RoutingMethodBase RoutingMethod { get; set; }
    }

    /// <summary>
    /// Routing values shared by the routing methods of a catchment.
    /// </summary>
    public abstract class RoutingMethodBase
    {
        public double PerviousCurveNumber { get; set; }
        public double TimeOfConcentration { get; set; }
    }

    /// <summary>
    /// Routing of an SBUH catchment.
    /// </summary>
    public class UnitHydrograph : RoutingMethodBase
    {
    }

    /// <summary>
    /// Routing of an SCS catchment.
    /// </summary>
    public class SCSHydrology : RoutingMethodBase
    {
    }
}
