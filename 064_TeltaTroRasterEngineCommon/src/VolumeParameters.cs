using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Units of a volume computation: the raster's vertical unit and the unit of the result.
    /// </summary>
    public class VolumeOptionalParameters
    {
        public TeltaTroUnitCode VolumeOutputUnit { get; set; }
        public TeltaTroUnitCode RasterVerticalUnit { get; set; }

        public VolumeOptionalParameters(TeltaTroUnitCode volumeOutputUnit, TeltaTroUnitCode rasterVerticalUnit)
        {
            VolumeOutputUnit = volumeOutputUnit;
            RasterVerticalUnit = rasterVerticalUnit;
        }
    }

    /// <summary>
    /// Settings of RasterAnalysis.Volume: the volume between the raster and either a constant
    /// plane or a second raster.
    /// </summary>
    public class VolumeParameters
    {
        public VolumeAction Action { get; set; }
        public double ConstantPlane { get; set; }
        public RasterInputDetails SecondaryRaster { get; set; }
        public bool BetweenRasters { get; set; }
        public VolumeOptionalParameters OptionalParams { get; set; }

        /// <summary>
        /// Volume against the constant plane: below it when belowPlane is true, else above it.
        /// </summary>
        public VolumeParameters(double constantPlane, bool belowPlane, VolumeOptionalParameters optionalParams = null)
        {
            ConstantPlane = constantPlane;
            Action = belowPlane ? VolumeAction.BelowRaster : VolumeAction.AboveRaster;
            BetweenRasters = false;
            OptionalParams = optionalParams;
        }

        /// <summary>
        /// Volume against a second raster.
        /// </summary>
        public VolumeParameters(RasterInputDetails secondaryRaster, VolumeAction action, VolumeOptionalParameters optionalParams = null)
        {
            SecondaryRaster = secondaryRaster;
            Action = action;
            BetweenRasters = true;
            OptionalParams = optionalParams;
        }

        internal VolumeParametersInternals GetMarshalData()
        {
            return new VolumeParametersInternals
            {
                nMethod = BetweenRasters ? VolumeMethod.BetweenRasters : VolumeMethod.ContantPlane,
                nAction = Action,
                dConstantPlane = ConstantPlane,
                cSecondaryRaster = SecondaryRaster != null ? SecondaryRaster.GetMarshalData() : new RasterInputInternals(),
                bSpecifyUnits = OptionalParams != null,
                nRasterVerticalUnit = OptionalParams != null ? OptionalParams.RasterVerticalUnit : TeltaTroUnitCode.UndefinedUnitCode,
                nVolumeOutputUnit = OptionalParams != null ? OptionalParams.VolumeOutputUnit : TeltaTroUnitCode.UndefinedUnitCode
            };
        }
    }

    /// <summary>
    /// Result of RasterAnalysis.Volume, filled by the native side.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VolumeOutput
    {
        public double Volume;
        public ulong CellCount;
        public TeltaTroUnitCode VolumeUnit;
    }
}
