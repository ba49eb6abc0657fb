namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Says how an interpolation parameter's distance values are measured: in cells or in a unit
    /// type, with an optional native unit code.
    /// </summary>
    public class RasterInterpolationParameterType
    {
        public RasterInterpolationParameterUnitsType UnitsType { get; set; }
        /// <summary>
        /// Can be useful when using units that are not natively supported, eg, links to US Survey units.
        /// This optional value is used to record the native unit code when a supported UnitsType is applied directly.
        /// </summary>
        public TeltaTroUnitCode UnitCode { get; set; }
        /// <summary>
        /// Defaults to cell units with no unit code, so distances are read as cell counts.
        /// </summary>
        public RasterInterpolationParameterType()
        {
            UnitCode = TeltaTroUnitCode.UndefinedUnitCode;
            UnitsType = RasterInterpolationParameterUnitsType.Cell;
        }
        public RasterInterpolationParameterType(RasterInterpolationParameterUnitsType unitsType, TeltaTroUnitCode unitCode)
        {
            UnitsType = unitsType;
            UnitCode = unitCode;
        }
    }
}
