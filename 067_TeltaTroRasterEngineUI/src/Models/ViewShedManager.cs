/*
 * Turns a ViewShedModel filled in by the UI into a deferred call to RasterAnalysis.Viewshed.
 * PerformOperation builds the parameter objects, looks up the matching Viewshed overload by
 * reflection and hands it back in an OperationUnit together with its argument array, without
 * running it. A single-tower run uses the model's single-point origin, radius, height, offset and
 * sweep values. A run over a TAB file of towers uses the multi-point fields, where each attribute
 * is either a constant or read from a TAB column. Any exception is logged and rethrown.
 */
using System;

namespace TeltaTro.RasterEngine.UI.Models
{
    using TeltaTro.RasterEngine.OM;
    using TeltaTro.RasterEngine.Common;
    using TeltaTro.RasterEngine.Operations;
    using TeltaTro.RasterEngine.UI.Helpers;
    public class ViewShedManager
    {
        /// <summary>
        /// Both branches assign op, so a caller gets an OperationUnit unless an exception is
        /// thrown; tracker may be null and is passed on as the last argument.
        /// </summary>
        public void PerformOperation(ViewShedModel model, RasterCreationOptions creationOptions, RasterFinalizationOptions finalisationOptions, FieldBandFilter fieldBandFilter, out OperationUnit op, bool tabOperation = false, IRasterProgressTracker tracker = null)
        {
           // Only supplies the initial value for Viewshed's by-reference double argument; it is
           // boxed into the argument array, so this local is not updated by the call.
           double completionTime = 0;
           var viewShedDetails = model;
            try
            {
                // False selects the single-tower overload; true selects the overload that reads
                // tower locations from MultiPointTabFilePath.
                if (!tabOperation)
                {
                    var viewshedSmoothing = new ViewshedSmoothing { FilterSize = viewShedDetails.FilterSize, UseSmoothing = viewShedDetails.Smooth, Classification = viewShedDetails.Classification };
                    var paramenterUnit = new ViewshedUnit { Specify = viewShedDetails.SpecifyParameterUnits, Units = viewShedDetails.ParameterUnitCode };
                    var rasterVerticalUnit = new ViewshedUnit { Specify = viewShedDetails.SpecifyVerticalUnitCode, Units = viewShedDetails.VerticalUnitCode };


                    // Single-tower common parameters use SinglePointOffSet and also carry
                    // ComplexCalculation, which the TAB branch does not set.
                    var commonParameters = new ViewshedCommonParameters
                    {
                        ParameterUnits = paramenterUnit,
                        RasterVerticalUnits = rasterVerticalUnit,
                        Offset = viewShedDetails.SinglePointOffSet,
                        EarthCurvatureModel = viewShedDetails.EarthCurvatureModel,
                        OutputClassifiedRaster = viewShedDetails.OutputclassifiedRaster,
                        ComplexCalculation= viewShedDetails.ComplexCalculation,
                        FillNullCellsOutside = viewShedDetails.NullCellOutside,
                        ClipToRadii = viewShedDetails.ClipToviewShedRadii,                      
                        Smoothing = viewshedSmoothing,
                    };

                    var sweep = new ViewshedSweep { UseSweep = viewShedDetails.UseSweep, Angle = viewShedDetails.SinglePointSweepAngle, Azimuth = viewShedDetails.SinglePointSweepAzimuth };
                    var viewShedSingleTowerParameters = new ViewshedSingleTowerParameters
                    {
                        Sweep = sweep,
                        OriginX = viewShedDetails.SinglePointOriginX,
                        OriginY = viewShedDetails.SinglePointOriginY,
                        Radius = viewShedDetails.SinglePointRadius,
                        ViewPointHeight = viewShedDetails.SinglePointHeight,
                    };


                    // The fourth RasterApiOptions argument is passed as null.
                    var options = new RasterApiOptions(creationOptions, finalisationOptions, fieldBandFilter, null);

                    // The Type array picks the Viewshed overload that takes single-tower
                    // parameters and a by-reference double; op.parameters is positional and must
                    // match this array element for element.
                    op = new OperationUnit(typeof(RasterAnalysis).GetMethod("Viewshed",
                       new Type[] { typeof(string),typeof(string),typeof(string),typeof(ViewshedCommonParameters), typeof(ViewshedSingleTowerParameters), typeof(double).MakeByRefType(), typeof(RasterApiOptions), typeof(IRasterProgressTracker) }
                       ));
                    op.parameters = new object[] { viewShedDetails.InputFilePath, viewShedDetails.OutputFilePath,viewShedDetails.OutputDriverName, commonParameters, viewShedSingleTowerParameters, completionTime, options,tracker };
                }

                else
                {
                    var viewshedSmoothing = new ViewshedSmoothing { FilterSize = viewShedDetails.FilterSize, UseSmoothing = viewShedDetails.Smooth, Classification = viewShedDetails.Classification };
                    var paramenterUnit = new ViewshedUnit { Specify = viewShedDetails.SpecifyParameterUnits, Units = viewShedDetails.ParameterUnitCode };
                    var rasterVerticalUnit = new ViewshedUnit { Specify = viewShedDetails.SpecifyVerticalUnitCode, Units = viewShedDetails.VerticalUnitCode };


                    // Uses MultiPointOffSet instead of the single-point offset, and
                    // ComplexCalculation keeps its default.
                    var commonParameters = new ViewshedCommonParameters
                    {
                        ParameterUnits = paramenterUnit,
                        RasterVerticalUnits = rasterVerticalUnit,
                        Offset = viewShedDetails.MultiPointOffSet,
                        EarthCurvatureModel = viewShedDetails.EarthCurvatureModel,
                        OutputClassifiedRaster = viewShedDetails.OutputclassifiedRaster,                       
                        FillNullCellsOutside = viewShedDetails.NullCellOutside,
                        ClipToRadii = viewShedDetails.ClipToviewShedRadii,
                        Smoothing = viewshedSmoothing,
                    };

                    

                    // Column settings are 1-based, with 0 meaning use the constant. For example,
                    // MultiPointColumnRadius 3 gives TABFieldIndex 2, read from the file, while 0
                    // gives index -1 with UseConstantValue true, so MultiPointRadius is used.
                    var viewshedMultipointSingleAttribute = new ViewshedAttribute { ConstantValue = viewShedDetails.MultiPointRadius, TABFieldIndex = viewShedDetails.MultiPointColumnRadius - 1, UseConstantValue = viewShedDetails.MultiPointColumnRadius == 0 };
                    var viewshedMultipointHeightAttribute = new ViewshedAttribute { ConstantValue = viewShedDetails.MultiPointHeight, TABFieldIndex = viewShedDetails.MultiPointColumnHeight - 1, UseConstantValue = viewShedDetails.MultiPointColumnHeight == 0 };
                    var viewshedMultipointSweep = new ViewshedMultipleTowerSweep();
                    var viewshedMultipointSweepAzimuthAttribute = new ViewshedAttribute { ConstantValue = viewShedDetails.MultiPointSweepAzimuth, TABFieldIndex = viewShedDetails.MultiPointColumnSweepAzimuth - 1, UseConstantValue = viewShedDetails.MultiPointColumnSweepAzimuth == 0 };
                    var viewshedMultipointSweepAngleAttribute = new ViewshedAttribute { ConstantValue = viewShedDetails.MultiPointSweepAngle, TABFieldIndex = viewShedDetails.MultiPointColumnSweepAngle- 1, UseConstantValue = viewShedDetails.MultiPointColumnSweepAngle == 0 };

                    viewshedMultipointSweep.UseSweep = viewShedDetails.UseSweep;
                    viewshedMultipointSweep.Angle = viewshedMultipointSweepAngleAttribute;
                    viewshedMultipointSweep.Azimuth = viewshedMultipointSweepAzimuthAttribute;



                    var viewShedMultipleTowerParameters = new ViewshedMultipleTowerParameters
                    {
                        TABFilePath = viewShedDetails.MultiPointTabFilePath,
                        Radius = viewshedMultipointSingleAttribute,
                        ViewPointHeight = viewshedMultipointHeightAttribute,
                        Sweep = viewshedMultipointSweep,
                        ComputeVisibilityCount = viewShedDetails.ComputeVisibilityCount
                    };

                    var options = new RasterApiOptions(creationOptions, finalisationOptions, fieldBandFilter, null);

                    // For sweep angle and azimuth, a constant value resets the field index from -1
                    // to 0; radius and height keep -1 when they are constant.
                    if (viewShedMultipleTowerParameters.Sweep.Angle.UseConstantValue)
                    {
                        viewShedMultipleTowerParameters.Sweep.Angle.TABFieldIndex = 0;
                    }
                    if (viewShedMultipleTowerParameters.Sweep.Azimuth.UseConstantValue)
                    {
                        viewShedMultipleTowerParameters.Sweep.Azimuth.TABFieldIndex = 0;
                    }
                    // Same lookup as the single-tower branch, but with
                    // ViewshedMultipleTowerParameters in the fifth position.
                    op = new OperationUnit(typeof(RasterAnalysis).GetMethod("Viewshed",
                          new Type[] { typeof(string), typeof(string), typeof(string), typeof(ViewshedCommonParameters), typeof(ViewshedMultipleTowerParameters), typeof(double).MakeByRefType(), typeof(RasterApiOptions), typeof(IRasterProgressTracker) }
                          ));
                    op.parameters = new object[] { viewShedDetails.InputFilePath, viewShedDetails.OutputFilePath, viewShedDetails.OutputDriverName, commonParameters, viewShedMultipleTowerParameters, completionTime, options,tracker };

                }
            }
            catch (Exception ex)
            {
                // Logs and then rethrows with a bare throw, so the original stack trace is kept
                // and the caller receives no op.
                LogUtil.WriteLog(ex);
                throw;
            }
        }
    }
}
