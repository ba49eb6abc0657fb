namespace LandXmlLib.LandXMLClasses.PipeNetworks.Catchment
{
    /// <summary>
    /// The XPCatchmentPolygons of a pipe network. Every list is kept as the element's text, its
    /// values separated by spaces.
    /// </summary>
    public class XPCatchPolygons
    {
        public SubCatchAssignment[] SubCatchmentAssignments { get; set; }
        public PolygonAssignment[] PolygonAssignments { get; set; }
        public AssignPerPolygon AssignPerPolygon { get; set; }
        public PolygonIds PolygonIds { get; set; }
        public PolygonPointsInd PolygonPointsInd { get; set; }
        public PolygonPointTable PolygonPointTable { get; set; }
    }

    public class SubCatchAssignment
    {
        public string NodeName { get; set; }
        public string SubCatchmentAssignmentIndex { get; set; }
    }

    public class PolygonAssignment
    {
        public string NodeName { get; set; }
        public string PolygonAssignmentIndex { get; set; }
    }

    public class AssignPerPolygon
    {
        public string AssignPerPolygonList { get; set; }
    }

    public class PolygonIds
    {
        public string PolygonIdList { get; set; }
    }

    public class PolygonPointsInd
    {
        public string PolygonPointsIndList { get; set; }
    }

    public class PolygonPointTable
    {
        public PX PX { get; set; }
        public PY PY { get; set; }
    }

    public class PX
    {
        public string PXList { get; set; }
    }

    public class PY
    {
        public string PYList { get; set; }
    }
}
