namespace TeltaTro.RasterEngine.UI.Models
{
    using TeltaTro.RasterEngine.Common;

    /// <summary>
    /// Settings for one viewshed run, copied by ViewShedManager into the single-tower or
    /// multiple-tower parameters. The Single* and MultiPoint* members are only read for their own
    /// mode.
    /// </summary>
    public class ViewShedModel
    {
        /// <summary>
        /// FilePath
        /// </summary>
        public string InputFilePath { get; set; }
        public string OutputFilePath { get; set; }
        public string OutputDriverName { get; set; }

        /// <summary>
        /// Passed through unchanged to the common parameters in both modes.
        /// </summary>
        public EarthCurvatureModel EarthCurvatureModel { get; set; }
        public bool Smooth { get; set; }
        public int FilterSize { get; set; }
       

        public ViewshedClassification Classification { get; set; }
        public bool SpecifyVerticalUnitCode { get; set; }
        /// <summary>
        /// Only the single-point path copies this into the common parameters. The multi-point path
        /// leaves it at that type's default.
        /// </summary>
        public bool ComplexCalculation { get; set; }

        /// <summary>
        /// Fill NULL cell values outside viewshed
        /// </summary>
        public bool NullCellOutside { get; set; }
        /// <summary>
        /// Clip to viewshed radii
        /// </summary>
        public bool ClipToviewShedRadii { get; set; }
        public bool OutputclassifiedRaster { get; set; }
         

        /// <summary>
        /// Gets or sets the SpecifyParameterUnits
        /// </summary>
        public bool SpecifyParameterUnits { get; set; }

        public TeltaTro.RasterEngine.Common.TeltaTroUnitCode VerticalUnitCode { get; set; }


        /// <summary>
        /// Gets or sets the ParamenterUnitCode
        /// </summary>
        public TeltaTroUnitCode ParameterUnitCode { get; set; }

        /// <summary>
        /// Gets or sets the singlePointX
        /// </summary>
        public double SinglePointOriginX { get; set; }

        /// <summary>
        /// Gets or sets the singlePointY
        /// </summary>
        public double SinglePointOriginY { get; set; }

        /// <summary>
        /// Gets or sets the singlePointRadius
        /// </summary>
        public double SinglePointRadius { get; set; }

        /// <summary>
        /// Gets or sets the singlePointHeight
        /// </summary>
        public double SinglePointHeight { get; set; }

        /// <summary>
        /// Gets or sets the singlePointOffSet
        /// </summary>
        public double SinglePointOffSet { get; set; }


        /// <summary>
        /// Gets or sets the UseSweep
        /// </summary>
        public bool UseSweep { get; set; }

        public double SinglePointSweepAzimuth { get; set; }

        public double SinglePointSweepAngle { get; set; }


        /// <summary>
        /// The MultiPoint* values apply when the analysis reads observer points from this table.
        /// </summary>
        public string MultiPointTabFilePath { get; set; }
        public double MultiPointHeight { get; set; }
        public double MultiPointOffSet { get; set; }
        public double MultiPointRadius { get; set; }
        public double MultiPointSweepAngle { get; set; }
        public double MultiPointSweepAzimuth { get; set; }
        /// <summary>
        /// Column numbers are 1-based, and 0 means "use the matching constant". For example, 3
        /// becomes field index 2, and 0 makes MultiPointHeight apply to every point.
        /// </summary>
        public int MultiPointColumnHeight { get; set; }
        public int MultiPointColumnOffSet { get; set; }
        public int MultiPointColumnRadius { get; set; }
        public int MultiPointColumnSweepAzimuth { get; set; }
        public int MultiPointColumnSweepAngle { get; set; }
        public bool ComputeVisibilityCount { get; set; }
        /// <summary>
        /// No code here reads this value.
        /// </summary>
        public double CoveragePercentage { get; set; }
        public string DriverId{ get; set; }

    }
       


}
