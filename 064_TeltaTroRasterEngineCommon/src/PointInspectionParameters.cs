namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// One output column of point inspection: its name, and the text written for null cells and
    /// for points outside the raster unless the engine's default is used.
    /// </summary>
    public class PointInspectionParameters
    {
        public string OutputColumnName { get; set; }
        public bool DefaultNullVal { get; set; }
        public string NullVal { get; set; }
        public bool DefaultNoCellVal { get; set; }
        public string NoCellVal { get; set; }

        public PointInspectionParameters()
        {
            DefaultNullVal = true;
            DefaultNoCellVal = true;
        }

        internal PointInspectionParametersInternal GetMarshalData()
        {
            return new PointInspectionParametersInternal
            {
                OutputColumnName = OutputColumnName,
                DefaultNullVal = DefaultNullVal,
                NullVal = NullVal,
                DefaultNoCellVal = DefaultNoCellVal,
                NoCellVal = NoCellVal
            };
        }
    }

    /// <summary>
    /// Output column of RasterAnalysis.GetPointCellValuesEx; it has the members of
    /// PointInspectionParameters.
    /// </summary>
    public class PointInspectionParametersEx : PointInspectionParameters
    {
    }
}
