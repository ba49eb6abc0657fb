/*
 * Gathers the viewshed settings and flattens them through GetMarshalData into
 * ViewshedCommonParametersInternal for the native engine. The constructor turns every option off,
 * sets the offset to 0 and the curvature model to None, and creates the unit and smoothing
 * objects. GetMarshalData reads fields of ParameterUnits, RasterVerticalUnits and Smoothing, so
 * setting any of them to null makes it throw NullReferenceException.
 */
using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    public class ViewshedCommonParameters
    {
        public ViewshedUnit ParameterUnits;
        public ViewshedUnit RasterVerticalUnits;
        public double Offset;
        public EarthCurvatureModel EarthCurvatureModel;
        public bool OutputClassifiedRaster;
        public bool ComplexCalculation;
        public bool FillNullCellsOutside;
        public bool ClipToRadii;
        public ViewshedSmoothing Smoothing;

        public ViewshedCommonParameters()
        {
            this.ParameterUnits = new ViewshedUnit();
            this.RasterVerticalUnits = new ViewshedUnit();
            this.Offset = 0.0;
            this.EarthCurvatureModel = EarthCurvatureModel.None;
            this.OutputClassifiedRaster = false;
            this.ComplexCalculation = false;
            this.FillNullCellsOutside = false;
            this.ClipToRadii = false;
            this.Smoothing = new ViewshedSmoothing();
        }

        /// <summary>
        /// Each nested object is split into its flag field and its value fields, and the enums go
        /// across as int. The values are copied even while their flag is false.
        /// </summary>
        internal ViewshedCommonParametersInternal GetMarshalData()
        {
            return new ViewshedCommonParametersInternal
            {
                SpecifyParameterUnit = this.ParameterUnits.Specify,
                ParameterUnit = this.ParameterUnits.Units,
                SpecifyRasterVerticalUnit = this.RasterVerticalUnits.Specify,
                RasterVerticalUnit = this.RasterVerticalUnits.Units,
                Offset = this.Offset,
                EarthCurvatureModel = (int)this.EarthCurvatureModel,
                OutputClassifiedRaster = this.OutputClassifiedRaster,
                ComplexCalculation = this.ComplexCalculation,
                FillNullCellsOutside = this.FillNullCellsOutside,
                ClipToRadii = this.ClipToRadii,
                UseSmooth = this.Smoothing.UseSmoothing,
                FilterSize = this.Smoothing.FilterSize,
                Classification = (int)this.Smoothing.Classification
            };
        }
    }
}
