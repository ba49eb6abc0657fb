using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;

namespace TeltaTro.RasterEngine.Operations
{
    /// <summary>
    /// Provides APIs for processing a raster file
    /// </summary>
    public static class RasterProcessing
    {
        internal static RasterFinalizationOptions GetFinalizationOptions(RasterFinalizationOptions finalize)
        {
            if (finalize == null)
            {
                finalize = new RasterFinalizationOptions();
            }

            return finalize;
        }

        internal static RasterCreationOptions GetCreationOptions(RasterCreationOptions creationOptions)
        {
            if (creationOptions == null)
            {
                creationOptions = new RasterCreationOptions();
            }

            return creationOptions;
        }

        internal static FieldBandFilter GetFieldBandFilter(FieldBandFilter fieldBandFilter)
        {
            if (fieldBandFilter == null)
            {
                fieldBandFilter = new FieldBandFilter();
            }

            return fieldBandFilter;
        }

        /// <summary>
        /// The caller's options object is modified in place: any null member is replaced with a
        /// default instance. A null argument yields a wholly new default object.
        /// </summary>
        internal static RasterApiOptions GetRasterApiOptions(RasterApiOptions rasterAPIOptions)
        {
            if (rasterAPIOptions == null)
            {
                rasterAPIOptions = new RasterApiOptions();
            }
            else
            {
                if (rasterAPIOptions.FieldBandFilter == null)
                {
                    rasterAPIOptions.FieldBandFilter = new FieldBandFilter();
                }

                if (rasterAPIOptions.FinalizationOptions == null)
                {
                    rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();
                }

                if (rasterAPIOptions.CreationOptions == null)
                {
                    rasterAPIOptions.CreationOptions = new RasterCreationOptions();
                }

                if (rasterAPIOptions.ClipExtent == null)
                {
                    rasterAPIOptions.ClipExtent = new RasterClipExtent();
                }
            }

            return rasterAPIOptions;
        }

        /// <summary>
        /// Converts a raster from one format to another and applies/satisifies Raster API options if they are specified.
        /// For example, a raster grid file is converted from one format to another for a different coordinate system or different cell size.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>        
        public static void Convert(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.Convert", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_Convert(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Converts a raster from one format to another – called first in a two step process. Used if you wish to adjust the raster metadata as returned from this API
        /// As this API alters some of the raster metadata for output you may wish to recreate the exact meatdata of the input. Calling this
        /// function will tell you what it is altering thereby allowing you to incorporate the necessary alterations in the RasterFinalizationOptions.
        /// You can always call this function to view what changes are made.<br></br>
        /// This is the optional first half of RasterProcessing.Convert, you must then call the second part, 
        /// RasterProcessing.Convert(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, RasterInfo rasterInfo, RasterDataConditioning dataConditioning...) function.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID</param>
        /// <param name="rasterInfo">An out parameter rasterInfo returns the raster info that the API users should note so that further operations can utilize that raster info</param>
        /// <param name="fieldBandFilter">in and out parameter fieldBandFilter, if a fieldBandFilter is passed into the API it can cause BandInfoconversionstatus=UNDERDEVELOPMENT to be returned.
        /// To workaround this, set conversionstatus to Ok when filed band filter is specified.</param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancel API operation</param>
		public static void GetSuggestedRasterInfo(string inputRasterFilePath, string outputRasterDriverID, out RasterInfo rasterInfo, ref FieldBandFilter fieldBandFilter, IRasterProgressTracker progressTracker = null)
        {
            uint infohandle;

            // The filter is marshalled by value and passed by ref. The native layer may change it,
            // so it is copied back below.
            FieldBandFilterInternal fbfi = fieldBandFilter.GetMarshalData();

            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertBegin(inputRasterFilePath, outputRasterDriverID, out infohandle, ref fbfi, RasterProgressFactory.GetHandle(progressTracker)));

            rasterInfo = new RasterInfo();
            // The handle must be set before Fill, which reads the info through it. The same handle
            // is later handed to the ConvertEnd overload via rasterInfo.
            rasterInfo._infoHandle = infohandle;

            rasterInfo.Fill();

            // This replaces the caller's filter with the native-adjusted one. That returned filter
            // is the one the second Convert overload expects.
            fieldBandFilter = fbfi.GetMarshalData();
        }

        /// <summary>
        /// Used with RasterProcessing.GetSuggestedRasterInfo(string inputRasterFilePath, string outputRasterDriverID, out RasterInfo rasterInfo, RasterDataConditioning dataConditioning...).
        /// This will allow you to edit the output raster metadata after it has been calculated
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID</param>
        /// <param name="rasterInfo">RasterInfo object obtained from API (RasterProcessing.GetSuggestedRasterInfo)</param>
        /// <param name="dataConditioning">Input raster data conditionement options</param>
        /// <param name="fieldBandFilter">Field band filter that allows user to filter selected field/bank to be retained in the output raster file.
        /// If this is used, value returned of "fieldBandFilter" returned from API RasterProcessing.GetSuggestedRasterInfo must be passed in
        /// </param>
        /// <param name="finalizationOptions">Optional values that control the API's behaviour.  If not specified default parameters are used</param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        public static void Convert(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, RasterInfo rasterInfo, RasterDataConditioning dataConditioning = null,
            FieldBandFilter fieldBandFilter = null, RasterFinalizationOptions finalizationOptions = null, IRasterProgressTracker progressTracker = null)
        {
            // A default conditioning object is used so that the marshalling call never sees null.
            if (dataConditioning == null)
            {
                dataConditioning = new RasterDataConditioning();
            }

            var logData = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("fieldBandFilter", fieldBandFilter)
            };
            LogUtility.WriteLog("RasterProcessing.Convert (Edit meta data)", logData);

            // rasterInfo must come from GetSuggestedRasterInfo because only its handle, not its
            // edited content, is passed here.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertEnd(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, rasterInfo._infoHandle,
                dataConditioning.GetMarshalData(), GetFieldBandFilter(fieldBandFilter).GetMarshalData(), GetFinalizationOptions(finalizationOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Converts a raster field to a differnet field type.  For example, real to complex, or float to RGb. This function is used to alter the number/field type
        /// of input raster(s) for the output raster. For example, the function would be used if the user specified that the 
        /// output raster should be a real number rather than an RGB. <br></br>
        /// LIMITATION: Output bands and fields have the same name as the input raster m(s).
        /// Developer needs to provide field/band names that refer to all the fields and bands in the output raster.
        /// DeveloperAdvice  - Was forced to change the type such that the fields can be named. RasterOutputFilterDetails
        /// describes a field and its output type and must also include names for each of the bands created. 
        /// It was necessary so that processing of many input rasters in a single API (like merge) 
        /// would be able to name each field uniquely.
        /// </summary>
        /// <param name="inputRasterFilePath">Input raster file path</param>
        /// <param name="outputRasterFilePath">Output raster file path</param>
        /// <param name="outputRasterDriverID">Driver ID to output, i.e. GeoTIFF</param>
        /// <param name="outputFieldType">Field type of output raster can be different with input raster. i.e. input is Real for, output is RGB</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        public static void ConvertFieldType(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, RasterFieldType outputFieldType, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("outputFieldType", outputFieldType),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.ConvertFieldType", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertFieldType(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, outputFieldType,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Reads registration points from a raster file and returns the upper left point and the control points, if they exist.<br></br>
        /// The format of the point data in the return arrays is as follows:<br></br>
        /// arrayControlPointsRealX[i]=registrationPoints[i].WorldX<br></br>
        /// arrayControlPointsRealY[i]=registrationPoints[i].WorldY<br></br>
        /// arrayControlPointsX[i]=registrationPoints[i].ImageX<br></br>
        /// arrayControlPointsY[i]=registrationPoints[i].ImageY
        /// </summary>
        /// <param name="inputFilePath">Input filepath of the raster file to read registration points from</param>
        /// <param name="registrationPoints">Out regitration point. Point data is of struct ControlPoint and the format of point data, see below</param>
        public static void ReadRegistrationPoints(string inputFilePath, out ControlPoint[] registrationPoints)
        {
            uint count = 0;

            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReadRegistrationPoints(inputFilePath, out count, out registrationPoints));
        }

        /// <summary>
        /// Reads the contents of a world file and updates affineParams.<br></br>
        /// World files contain the affine registration transform parameters from the linked
        /// raster files.  The affine parameters are returned in their original order.<br></br>
        /// </summary>
        /// <param name="inputFilePath">Input filepath of the raster file to read world file from</param>
        /// <param name="affineParams">Tiepoint mode structure</param>
        public static int ReadWorldFile(string inputFilePath, double[] affineParams)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReadWorldFile(inputFilePath, affineParams));

            return 0;
        }

        /// <summary>
        /// Warps the image to a new rectangle. The new image will have a lat/lon CoordSys and all Raster
        /// Processing rulesets will apply to this new image.  Unverified warps will retain the original
        /// CoordSys and are the recommended method for rectification when other raster processing needs not
        /// to apply.  Dataset selection is made within worksheet containing input <br></br>
        /// The point data is as follows:<br></br>
        /// controlPoints[i] (of struct ControlPoints)<br></br>
        /// and each ControlPoints represents
        /// controlPoints.ImageX - horizontal pixel coordinate in the source image<br></br>
        /// controlPoints.ImageY - vertical pixel coordinate in the source image<br></br>
        /// controlPoints.WorldX - horizontal coordinate in the output coordinate sytem<br></br>
        /// controlPoints.WorldY - vertical coordinate in the output coordinate sytem<br></br>
        /// </summary>
        /// <param name="inputFilePath">Path of input raster file</param>
        /// <param name="outputFilePath">Path of output raster file</param>
        /// <param name="outputFileDriver">Output file format in driverID, i.e. TIF</param>
        /// <param name="outputFileCoordSys">Output file CoordSys string</param>
        /// <param name="controlPoints">Control points to use for registration of raster file</param>
        /// <param name="transformType">Warp transform type, by defauls polynomial order 2</param>
        /// <param name="affineParams">Affine parameters, refer to Assemblys description</param>
        /// <param name="senseTopDown">Specifies whether to consider the north or south edge of the image for coordinate system location </param>
        /// <param name="outputCellSizeOptions">Specifies that the output file cell size should be calculated from from the input</param>
        /// <param name="outputOriginOptions">Specifies that the output file origin/anchor point should be different from that of the input</param>
        /// <param name="interpolationMethod">Resample method used</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void WarpImage(string inputFilePath,
            string outputFilePath,
            string outputFileDriver,
            string outputFileCoordSys,
            ControlPoint[] controlPoints,
            WarpTransformType transformType = WarpTransformType.Polynomial_O2,
            double[] affineParams = null,
            bool senseTopDown = false,
            OutputCellSizeOptions outputCellSizeOptions = null,
            OutputOriginOptions outputOriginOptions = null,
            InterpolationMethod interpolationMethod = InterpolationMethod.InterpolationMethodNearestNeighbor,
            RasterApiOptions apiOptions = null,
            IRasterProgressTracker progressTracker = null
            )
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputFilePath", inputFilePath),
                new KeyValuePair<string, object>("outputFilePath", outputFilePath),
                new KeyValuePair<string, object>("outputFileDriver", outputFileDriver),
                new KeyValuePair<string, object>("controlPoints", controlPoints),
                new KeyValuePair<string, object>("outputCellSizeOptions", outputCellSizeOptions),
                new KeyValuePair<string, object>("senseTopDown", senseTopDown),
                new KeyValuePair<string, object>("transformType", transformType.ToString()),
                new KeyValuePair<string, object>("outputFileCoordSys", outputFileCoordSys),
                new KeyValuePair<string, object>("affineParams", affineParams),
                new KeyValuePair<string, object>("outputOriginOptions", outputOriginOptions),
                new KeyValuePair<string, object>("interpolationMethod", interpolationMethod),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.WarpImage", logData);

            RasterPoint[] tmpImagePts = null;
            RasterPoint[] tmpWorldPts = null;
            uint nPoints = 0;
            bool bUsecontrolPts = false;

            //for Affine leave ctrlPoints null;
            if (transformType == WarpTransformType.Affine &&
                affineParams != null)
            {
                nPoints = (uint)affineParams.Length;
                // The affine path uses the parameter count as nPoints and leaves both point arrays
                // null. The use flag is true only when exactly nine parameters are supplied.
                bUsecontrolPts = (nPoints == 9);
            }
            else if (controlPoints != null)
            {
                // A null controlPoints with a non-affine transform leaves nPoints at 0 and both
                // arrays null for the native call.
                nPoints = (uint)controlPoints.Length;

                tmpImagePts = new RasterPoint[nPoints];
                tmpWorldPts = new RasterPoint[nPoints];

                // RasterPoint is a struct, so the array elements can be assigned field by field
                // without constructing them first.
                for (var index = 0; index < nPoints; index++)
                {
                    tmpImagePts[index].X = controlPoints[index].ImageX;
                    tmpImagePts[index].Y = controlPoints[index].ImageY;

                    tmpWorldPts[index].X = controlPoints[index].WorldX;
                    tmpWorldPts[index].Y = controlPoints[index].WorldY;
                }
            }

            bool bOutputCellSize;
            RasterPoint outputCellSize;

            // A cell size is passed only when the options exist and their flag is true. Otherwise
            // a zero point is sent with the flag false.
            if (outputCellSizeOptions != null && outputCellSizeOptions.setOutputCellSize == true)
            {
                bOutputCellSize = outputCellSizeOptions.setOutputCellSize;
                outputCellSize.X = outputCellSizeOptions.outputCellSizeX;
                outputCellSize.Y = outputCellSizeOptions.outputCellSizeY;
            }
            else
            {
                bOutputCellSize = false;
                outputCellSize = new RasterPoint();
            }

            bool bOutputOriginOptions;
            RasterPoint originPoint;

            if (outputOriginOptions != null)
            {
                // The origin flag is taken from the options as given. The origin coordinates are
                // copied even when that flag is false.
                bOutputOriginOptions = outputOriginOptions.setOutputOriginOptions;

                originPoint.X = outputOriginOptions.originX;
                originPoint.Y = outputOriginOptions.originY;
            }
            else
            {
                bOutputOriginOptions = false;
                originPoint = new RasterPoint();
            }

            MIRasterError.VerifyRetValue(NativeMethods.MIR_WarpImage(inputFilePath, outputFilePath,
                outputFileDriver, outputFileCoordSys,
                nPoints, tmpImagePts, tmpWorldPts,
                transformType, bUsecontrolPts, affineParams,
                senseTopDown,
                bOutputCellSize, outputCellSize,
                bOutputOriginOptions, originPoint,
                (interpolationMethod == InterpolationMethod.InterpolationMethodNearestNeighbor),
                interpolationMethod,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Checks the control points and provides a least error fit to the points. Both the original points and the
        /// fitted points are returned along with the actual transform type and corresponding transform standard deviations
        /// for x and y directions.<br></br>
        /// The point data is as follows:<br></br>
        /// controlPoints[i] (of struct ControlPoints)<br></br>
        /// and each ControlPoints represents
        /// controlPoints.ImageX - horizontal pixel coordinate in the source image<br></br>
        /// controlPoints.ImageY - vertical pixel coordinate in the source image<br></br>
        /// controlPoints.WorldX - horizontal coordinate in the output coordinate sytem<br></br>
        /// controlPoints.WorldY - vertical coordinate in the output coordinate sytem<br></br>
        /// </summary>
        /// <param name="srcFilePath">Path of input raster file</param>
        /// <param name="nField">A field in raster file</param>
        /// <param name="isTopDown">Specifies whether the north or south edge of the image is the "top" of the image for mapping purposes</param>
        /// <param name="controlPoints">Control points to use to be validated</param>
        /// <param name="requestedTransformType">Warp transform type needed </param>
        /// <param name="actualTransformType">On output actual warp transform type</param>
        /// <param name="stdDevX">Standard deviation for all points in X</param>
        /// <param name="stdDevY">Standard deviation for all points in Y</param>
        /// <param name="outputControlPoints">Output warped control points</param>
        public static void WarpCheck(string srcFilePath,
            uint nField,
            bool isTopDown,
            ControlPoint[] controlPoints,
            WarpTransformType requestedTransformType,
            out WarpTransformType actualTransformType,
            out double stdDevX,
            out double stdDevY,
            out ControlPoint[] outputControlPoints)
        {
            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("controlPoints", controlPoints),
                new KeyValuePair<string, object>("requestedTransformType", requestedTransformType)
            };
            LogUtility.WriteLog("RasterProcessing.WarpCheck", logData);

            // controlPoints must not be null here. Its length sizes every buffer below.
            uint nPts = (uint)controlPoints.Length;

            RasterPoint[] tmpImagePts = new RasterPoint[nPts];
            RasterPoint[] tmpWorldPts = new RasterPoint[nPts];

            for (var index = 0; index < nPts; index++)
            {
                tmpImagePts[index].X = controlPoints[index].ImageX;
                tmpImagePts[index].Y = controlPoints[index].ImageY;

                tmpWorldPts[index].X = controlPoints[index].WorldX;
                tmpWorldPts[index].Y = controlPoints[index].WorldY;
            }

            double[] outputPointsX, outputPointsY;

            // Both output buffers are allocated at nPts before the call because the native side
            // writes the fitted coordinates into them.
            outputPointsX = new double[nPts];
            outputPointsY = new double[nPts];

            MIRasterError.VerifyRetValue(NativeMethods.MIR_WarpCheck(srcFilePath, nField, isTopDown,
                                                   nPts, tmpImagePts, tmpWorldPts, requestedTransformType, out actualTransformType,
                                                   out stdDevX, out stdDevY,
                                                   outputPointsX, outputPointsY));

            outputControlPoints = new ControlPoint[nPts];

            for (var index = 0; index < nPts; index++)
            {
                // Each result keeps the input label and world coordinates. Only the image
                // coordinates are replaced by the fitted values.
                outputControlPoints[index] = new ControlPoint(controlPoints[index].Label,
                    outputPointsX[index],
                    outputPointsY[index],
                    controlPoints[index].WorldX,
                    controlPoints[index].WorldY);
            }
        }

        /// <summary>
        /// Combines multiple input rasters with a different field type for each input. 
        /// For example merging a real and RGB field into a single raster.<br></br>
        /// Output raster is saved to a file with the specified output raster format.<br></br><br></br>
        /// LIMITATION: Output bands and fields have the same name as the input raster m(s).
        /// Developer needs to provide field/band names that refer to all the fields and bands in the output raster.
        /// DeveloperAdvice  - Was forced to change the type such that the fields can be named. RasterOutputFilterDetails describes a field and its output type and must also include names for each of the bands created. 
        /// It was necessary so that processing of many input rasters in a single API (like merge) would be able to name each field uniquely.
        /// 
        /// <br></br>
        /// The notion of a field and dealing with multiple bands and fields is not well understood.
        /// Because order of the field may be different in each input raster, the set is constructed
        /// using order rather than a field level index.  The set is made up of RasterOutputFilterDetails, one for each field
        /// that is to be retained in the output raster.  At a minimum, it must contain one field with one band.<br></br>
        /// The definition, .. describes a set of bands that are to be retained in the output image (another type of filtering).
        /// RasterOutputFilterDetails are a collection of RasterOutputBandDetails and outputFieldType.
        /// Each field is named using the RasterOutputFilterDetails and an entry in RasterOutputBandDetails is be filled for each
        /// band of that field that should be in the output image.<br></br>
        /// For example, if a merge were to be performed to retain input 1 brightness, input 2 brightness, and the RGB field from 
        /// the same input rasters, then a RasterOutputFilterDetails[] would be created to retain a brightness and RGB field.
        /// The order of this array matters.  The first (or 0th) element in the array will be the first field in the output file.
        /// This ordering must also reflect in how the outputMergeRectangle is generated.  Currently, GetFieldBandFilterOutputs returns
        /// an array in the manner that Merge requires.  The GetOutputMergeRectangle returns output extent for merge is based on the information in the same array that GetFieldBandFilterOutputs returns.
        /// </summary>
        /// <param name="outputRasterFieldDetails">Output raster field details. For merge, the extent is determined by using @link RasterProcessing::GetOutputMergeRectangle @endlink and 
        /// desired field types for each output field are obtained by using @link RasterProcessing::GetFieldBandFilterOutputs @endlink.
        /// Once these are determined, they are passed into this function during Merge.</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID</param>        
        /// <param name="finalizationOptions">Metadata finalization options a class object, pass if wants API to keep the metadata in output raster for all the processed rasters</param>
        /// <param name="interpolationMethod">Resample/interpolation method that is used to calculate output raster<br></br>
        /// When ResampleMethod.NearestNeighbour is used, any filtering that was previously applied to the inputraster will be ignored.
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param> 
		/// <exception cref="RasterEngineException">Thrown when the set is null, has IsRetained false for all elements, includes bandIndex &gt;= nBands, or &gt;nElements</exception>
		public static void Combine(RasterOutputFieldDetails[] outputRasterFieldDetails, string outputRasterFilePath, string outputRasterDriverID,
            RasterFinalizationOptions finalizationOptions = null, RasterResampleMethod interpolationMethod = RasterResampleMethod.Bicubic,
            IRasterProgressTracker progressTracker = null)
        {
            // Per the documented exception, a null set is rejected before logging or marshalling.
            if (outputRasterFieldDetails == null)
            {
                MIRasterError.VerifyResult(MIRasterError.StatusCode.MIR_E_BAD_ARGUMENT);
            }

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("outputRasterFieldDetails", outputRasterFieldDetails),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("finalizationOptions", finalizationOptions),
                new KeyValuePair<string, object>("interpolationMethod", interpolationMethod),
                new KeyValuePair<string, object>("progressTracker", progressTracker)
            };
            LogUtility.WriteLog("RasterProcessing.CombineRasters", logData);

            CombinedFieldsInternals[] combinedFieldsInternals = new CombinedFieldsInternals[outputRasterFieldDetails.Length];

            for (var index = 0; index < outputRasterFieldDetails.Length; index++)
            {
                combinedFieldsInternals[index] = outputRasterFieldDetails[index].GetMarshalData();
            }

            var rasterApiOptions = new RasterApiOptions();
            // Only finalization options are set. GetRasterApiOptions then supplies defaults for
            // the remaining members, and for finalization too when it is null.
            rasterApiOptions.FinalizationOptions = finalizationOptions;

            MIRasterError.VerifyResult(NativeMethods.MIR_CombineRasters((uint)combinedFieldsInternals.Length, combinedFieldsInternals, outputRasterFilePath, outputRasterDriverID,
                GetRasterApiOptions(rasterApiOptions).GetMarshalData(), interpolationMethod, RasterProgressFactory.GetHandle(progressTracker)));
        }

        private static string GetRelativePath(string fromFolder, string toTargetFile)
        {
            // A folder and a target on different sides of the UNC/local divide cannot be expressed
            // relative to each other, so the target comes back unchanged as an absolute path.
            bool targetIsUnc = toTargetFile.StartsWith(@"\\");
            bool folderIsUnc = fromFolder.StartsWith(@"\\");

            if (targetIsUnc != folderIsUnc)
            {
                return toTargetFile;
            }

            Uri fromUri = new Uri(fromFolder);
            Uri toUri = new Uri(toTargetFile);

            // MakeRelativeUri returns an escaped, forward-slash form. It is unescaped and
            // converted to the platform separator, so spaces and backslashes survive. For example,
            // from "C:\data\" to "C:\data\img\a b.tif" this gives "img\a b.tif".
            return Uri.UnescapeDataString(fromUri.MakeRelativeUri(toUri).ToString().Replace('/', System.IO.Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Seperate the various bands/fields of the input rasters into a structure of RasterOutputFieldDetails and RasterOutputBandDetails
        /// to form the an MVR (multiband raster).
        /// This output file is either in current or user-selected unit. Output file is saved in XML.
        /// </summary>
        /// <param name="outputRasterFieldDetails">Output raster field details, all the fields/bands extracted from the inout rasters</param>
        /// <param name="primaryBandIndex">Primary band index which is used to determine the primary raster in the MVR or TIFVRT</param>
        /// <param name="outputFilePath">Absolute path of the output raster file path</param>
        /// <param name="recordRelativePath">If true, the output MVR or TIFVRT will be created with relative paths to images</param>
        /// <param name="outputRasterDriverID">Driver represents driver ID.</param>
		public static void CreateMVR(RasterOutputFieldDetails[] outputRasterFieldDetails, int primaryBandIndex, string outputFilePath, bool recordRelativePath, String outputRasterDriverID)
        {
            // With no output path nothing is built or written, and no error is raised.
            if (string.IsNullOrEmpty(outputFilePath))
                return;

            XDocument xDoc = new XDocument();

            // A fresh XDocument has no descendants, so this lookup always yields null here and the
            // root is created below.
            XElement rootElement = xDoc.Descendants("VirtualRaster").FirstOrDefault();

            if (rootElement == null)
            {
                rootElement = new XElement("VirtualRaster");
                xDoc.Add(rootElement);
            }

            XElement rasterInfoElement = rootElement.Elements("RasterInfo").FirstOrDefault();

            if (rasterInfoElement == null)
            {
                rasterInfoElement = new XElement("RasterInfo");
                // RasterInfo is placed first so that Raster source elements, which
                // CreateRasterSource appends to the root, end up after it and can later be moved
                // before it.
                rootElement.AddFirst(rasterInfoElement);
            }

            foreach (RasterOutputFieldDetails outputField in outputRasterFieldDetails)
            {
                XElement fieldInfoElement = new XElement("FieldInfo");
                fieldInfoElement.SetAttributeValue("Name", outputField.FieldName);

                foreach (RasterOutputBandDetails outPutBand in outputField.OutputRasterBandDetails)
                {
                    XElement bandElement = CreateRasterBandInfoTag(CreateRasterSource(xDoc, outputFilePath,
                        recordRelativePath, outPutBand.RasterInputDetails.RasterFilePath),
                        outputField.FieldName,
                        outPutBand.BandName,
                        outPutBand.RasterInputDetails.FieldIndex,
                        outPutBand.RasterInputDetails.BandIndex,
                        (object)outputField.OutputRasterBandDetails[primaryBandIndex] == (object)outPutBand);

                    // Bands are always appended after the last child, so their order in the XML
                    // follows the order of OutputRasterBandDetails.
                    if (!fieldInfoElement.HasElements)
                    {
                        fieldInfoElement.Add(bandElement);
                    }
                    else
                    {
                        fieldInfoElement.LastNode.AddAfterSelf(bandElement);
                    }
                }

                // Fields are appended in array order, so field order in the file follows
                // outputRasterFieldDetails.
                if (!rasterInfoElement.HasElements)
                {
                    rasterInfoElement.Add(fieldInfoElement);
                }
                else
                {
                    rasterInfoElement.LastNode.AddAfterSelf(fieldInfoElement);
                }
            }

            //Move all Raster source nodes to be child of VirtualRaster before RasterInfo node
            foreach (var source in xDoc.Root.Elements("Raster"))
            {
                source.Remove();
                xDoc.Root.Element("RasterInfo").AddBeforeSelf(source);
            }
            var settings = new XmlWriterSettings() { Indent = true };

            //Finally save the XML to a file
            using (XmlWriter xm = XmlWriter.Create(outputFilePath, settings))
            {
                xDoc.Save(xm);

                xm.Close();
                xm.Dispose();
            }
        }

        private static string CreateRasterSource(XDocument xDoc, string outputfilePath, bool recordRelativePath, string filePath)
        {
            if (recordRelativePath)
            {
                // The trailing separator matters. Uri treats a folder path without one as a file,
                // and relative results would then climb one level too high.
                filePath = GetRelativePath(System.IO.Path.GetDirectoryName(outputfilePath) + "\\", filePath);
            }

            // Sources are de-duplicated by their File attribute, so bands from the same image
            // share one Raster source element.
            var rasterSource = xDoc.Root.Elements("Raster").Where(el => (string)el.Attribute("File") == filePath);

            if (rasterSource.Count() == 0)
            {
                // Add a new 'Raster' element
                XElement elem = new XElement("Raster");

                elem.SetAttributeValue("File", filePath);
                // Names come from the count of root-level Raster elements: the first source is
                // "RasterSource0", the next "RasterSource1". Band-level Raster elements sit under
                // BandInfo, so they do not affect this count.
                elem.SetAttributeValue("Name", "RasterSource" + xDoc.Root.Elements("Raster").Count());

                xDoc.Root.Add(elem);

                // Callers get the source name, not the element. The band tag refers to its source
                // by this name.
                return elem.Attribute("Name").Value;
            }

            return rasterSource.First().Attribute("Name").Value;
        }

        private static XElement CreateRasterBandInfoTag(string rastersourceName, string parentFieldName, string bandName, uint fieldIndex, uint bandIndex, bool isPrimary)
        {
            XElement elem = new XElement("Raster");

            elem.SetAttributeValue("Name", rastersourceName);
            elem.SetAttributeValue("Field", fieldIndex);
            elem.SetAttributeValue("Band", bandIndex);

            if (isPrimary)
            {
                // The PrimaryRaster attribute is written only for the primary band. Other bands
                // carry no such attribute rather than a false value.
                elem.SetAttributeValue("PrimaryRaster", isPrimary);
            }

            XElement parentElem = new XElement("BandInfo");

            parentElem.SetAttributeValue("Name", bandName);
            parentElem.Add(elem);

            return parentElem;
        }

        /// <summary>
        /// Merges 2 or more raster images together and produces an output raster file.
        /// </summary>
        /// <param name="inputRasterFilePaths">Absolute paths of input raster files</param>
        /// <param name="primaryRasterIndex">List of merge offsets to be applied to each input raster file prior to merging, the value "Offset" corresponds to the original input raster file order. 
        /// Turns into array of spatial offsets (of size 2*[GetOutputNumberOfFields()]) to be applied to the grids before merging.<br></br>
        /// For each scene i, the ith offset is a value to be added to the cell value and the i + 1th offset is a spatial value to be used
        /// to shift the raster a spatial amount before merging.<br></br> 
        /// Primary raster index is zero based index signifying which of the inputs should be considered the primary raster in the merge process.
        /// Primary raster index is zero based index signifying which of the inputs should be considered the primary raster in the merge process.</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID</param>
        /// <param name="mergeOffsets">List of merge offsets to be applied to each input raster file prior to merging. The merge offsets are defined by the float array.
        /// There are two offsets per raster file. For example, the offsets could be 0.100,-2.5, 0.0,1.0, 10.23, 0 to merge the first raster by offsetting it 
        /// 0.1 on each pixel and -2.5 cells for all bands and fields of the raster.</param>
        /// <param name="mergeOperator">Merge operator is the function step to apply which will determine the final value
        /// for the cell in the output PrimaryRasterIndex is the index of the input raster index that will determined primary raster for merge</param>
        /// <param name="mergeType">Merge type is returned in MergeType format which can have options MergeTypeIntersection, MergeTypeUnion, MergeTypeCustomIntersection and MergeTypeCustomUnion.
        /// When the output rectangle is calculated for the merge, the envelope of all input raster can be used as the output,
        /// an intersection may be performed or the intersect or union of the input rasters can be performed.
        /// Currently, GetOutputMergeRectangle returns the union of the extent for the input rasters, but in the future this may
        /// be used to allow the user to specify alternate coordinate system for the output merge raster</param>
        /// <param name="interpolationMethod">Resample/interpolation method that is used to calculate output raster<br></br>
        /// When ResampleMethod.NearestNeighbour is used, any filtering that was previously applied to the inputraster will be ignored.
        /// </param>
        /// <param name="outputMultiResolution">Multiresolution raster output from Merge operation (when true). If false, the output is single resolution<br></br>
        /// The advantage of using MaxOver视iewPyramid on an output raster object is when the input to the merge operation is a multiresolution dataset.
        /// In this case the merge operation can leverage pyramid layers in the input rasters as it fetches data from each input (none RGB fields only).
        /// Doing so means if the input rasters had hundreds of levels (of overview pyramids), Merge only needs to consider the higher levels of these
        /// pyramids skipping the rest (for output purposes).
        /// </param>
        /// <param name="MergeMultiResolutionMode">If the merge operation is working on multiresolution datasets as it is calculating for a given span of extents
        /// if by using the highest resolution dataset if the calculated pixels is smaller than a certain threshold, the calculation will stopped there and
        /// not bothered to go down to the lower layers during the given extent. Merge operation will still work with base level to top overview pyramid sets in the
        /// rasters, for all other extents regardless of the merge type and setting.</param>
        /// <param name="mergeRectangle">Merge rectangle the start and end point of a vector.
        /// Merge rectangle contains x min, y min, x max and y max values which specify the output envelope for the Merge process.
        /// This value is ignored if the mergeType is MergeTypeIntersection or MergeTypeUnion
        /// </param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void Merge(string[] inputRasterFilePaths, uint primaryRasterIndex, string outputRasterFilePath, string outputRasterDriverID, float[] mergeOffsets,
			MergeOperator mergeOperator, MergeType mergeType, RasterResampleMethod interpolationMethod,
            bool outputMultiResolution = false, MergeMultiResolutionMode MergeMultiResolutionMode = MergeMultiResolutionMode.OptimumMaximum,
            RasterEnvelope mergeRectangle = null, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            uint numRasters = (uint)inputRasterFilePaths.Length;

            if (mergeRectangle == null)
            {
                // A zero envelope stands in for no rectangle. The documented behaviour ignores it
                // for intersection and union merges.
                mergeRectangle = new RasterEnvelope(0, 0, 0, 0);
            }

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("nNofSrcFilePaths", numRasters),
                new KeyValuePair<string, object>("inputRasterFilePaths", inputRasterFilePaths),
                new KeyValuePair<string, object>("primaryRasterIndex", primaryRasterIndex),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("mergeOffsets", mergeOffsets),
                new KeyValuePair<string, object>("mergeOperator", mergeOperator),
                new KeyValuePair<string, object>("MergeType", mergeType),
                new KeyValuePair<string, object>("interpolationMethod", interpolationMethod),
                new KeyValuePair<string, object>("outputMultiResolution", outputMultiResolution),
                new KeyValuePair<string, object>("MergeMultiResolutionMode", MergeMultiResolutionMode),
                new KeyValuePair<string, object>("MergeRectMinX", mergeRectangle.XMin),
                new KeyValuePair<string, object>("MergeRectMinY", mergeRectangle.YMin),
                new KeyValuePair<string, object>("MergeRectMaxX", mergeRectangle.XMax),
                new KeyValuePair<string, object>("MergeRectMaxY", mergeRectangle.YMax),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.Merge", logData);

            // Defaults are filled first because only the creation and finalization members are
            // passed on, and they must not be null.
            apiOptions = GetRasterApiOptions(apiOptions);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_Merge(inputRasterFilePaths, numRasters, primaryRasterIndex, outputRasterFilePath,
                outputRasterDriverID, mergeOffsets, mergeOperator, mergeType, interpolationMethod,
                outputMultiResolution, MergeMultiResolutionMode, mergeRectangle.XMin, mergeRectangle.YMin, mergeRectangle.XMax, mergeRectangle.YMax,
                apiOptions.CreationOptions.GetMarshalData(), apiOptions.FinalizationOptions.GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Stamps Raster
        /// </summary>
        /// <param name="inputRasterFilePaths">Absolute paths of raster files</param>
        /// <param name="primaryRasterIndex">index of the primary raster layer</param>
        /// <param name="interpolationMethod">interpolation method</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// apiOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// apiOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// apiOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// apiOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void StampRaster(string[] inputRasterFilePaths, uint primaryRasterIndex, RasterResampleMethod interpolationMethod, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            // The count is passed separately because the native call receives the array and its
            // length as distinct arguments.
            uint numRasters = (uint)inputRasterFilePaths.Length;

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("nNofSrcFilePaths", numRasters),
                new KeyValuePair<string, object>("inputRasterFilePaths", inputRasterFilePaths),
                new KeyValuePair<string, object>("primaryRasterIndex", primaryRasterIndex),
                new KeyValuePair<string, object>("interpolationMethod", interpolationMethod),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.Merge", logData);

            apiOptions = GetRasterApiOptions(apiOptions);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_StampRaster(inputRasterFilePaths, numRasters, primaryRasterIndex, interpolationMethod,
                apiOptions.CreationOptions.GetMarshalData(), apiOptions.FinalizationOptions.GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

		/// <summary>
		/// This function merges 2 or more raster files/fields/bands based on the mergeType that is passed
		/// </summary>
		/// <param name="inputRasterFilePaths">Absolute paths for raster files</param>
		/// <param name="PrimaryRasterIndex">index of the primary raster layer</param>
		/// <param name="outputRasterFilePath">Output raster file path</param>
		/// <param name="outputRasterDriverID">Output rater file driver</param>
		/// <param name="mergeOperator">Merge operator</param>
		/// <param name="mergeType">Merge type</param>
		/// <param name="interpolationMethod">interpolation method</param>
		/// <param name="outputMultiResolution">outputMultiResolution, indicating whether to output multi-resolution or single multi-tone resolution</param>
		/// <param name="MergeMultiResolutionMode">merge multi resolution mode</param>
		/// <param name="mergeRectangle">overlapping rectangle area of merged rasters</param>
		/// <param name="apiOptions">raster api optons</param>
		/// <param name="progressTracker">progress tracker object</param>

		public static void Merge(string[] inputRasterFilePaths, uint PrimaryRasterIndex, string outputRasterFilePath, string outputRasterDriverID,
			MergeOperator mergeOperator, MergeType mergeType, RasterResampleMethod interpolationMethod,
			bool outputMultiResolution = false, MergeMultiResolutionMode MergeMultiResolutionMode = MergeMultiResolutionMode.OptimumMaximum,
			RasterEnvelope mergeRectangle = null, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
		{
			// This overload sends null offsets, so no per-raster offsets are applied.
			Merge(inputRasterFilePaths, PrimaryRasterIndex, outputRasterFilePath, outputRasterDriverID, null,
						  mergeOperator, mergeType, interpolationMethod, outputMultiResolution, MergeMultiResolutionMode, mergeRectangle,
						  apiOptions, progressTracker);
		}

        /// <summary>
        /// Aligns two rasters so that their pixel grids are aligned <br></br>
        /// Alignment occurs to the primary raster provided the file format is capable of Adding more bands to the file to meet alignment.
        /// Alignment does not require cell size differences to be multiples of 2.<br></br>
        /// For example, you can align snow.ecw with terrain.tif. <br></br>
        /// You can provide a cell size to align to (i.e. to make images have smaller cells), however the cell size must be 
        /// a factor greater than one of the primary rasters cell size example: 50 & 100 for a primary image with cell size of 100m<br></br>
        /// Alignment is performed with nearest neighbor interpolation and only performs upsampling to the primary raster.
        /// Differences in raster projection (i.e. units rather than possible lat/lon unit difference) 
        /// are allowed so long as the projections are identical in name, i.e. UTM<br></br>
        /// </summary>
        /// <param name="primaryRasterFilePath">Absolute path of primary raster file</param>
        /// <param name="primaryRasterFieldIndex">Field index of primary raster file.
        /// If fieldIndex is zero, then all fields are aligned, otherwise only
        /// specified raster file's fields is aligned for the raster file argument passed in.</param>
        /// <param name="inputRasterFilePath">Absolute path of input raste file path</param>
        /// <param name="outputRasterFilePath">Absolute path of output raste file path</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID</param>
        /// <param name="cellSizeX">Horizontal cell size of resulting aligned output image in lat/lon degrees</param>
        /// <param name="cellSizeY">Vertical cell size of resulting aligned output image in lat/lon degrees</param>
        /// <param name="interpolationMethod">Resample/interpolation method that is used to calculate output raster</param>
        /// <param name="nullHandlingMode">Enumerated type InterpolationNullHandlingMode</param>
        /// <param name="forceInterpolationFromBaseLevel">Interpolation will be carried out at the base level when this is set to true. Overview pyramids are ignored. this argument applies only when the input is a multi-resolution dataset.</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void Align(string primaryRasterFilePath,
            uint primaryRasterFieldIndex,
            string inputRasterFilePath,
            string outputRasterFilePath,
            string outputRasterDriverID,
            double cellSizeX = 0,
            double cellSizeY = 0,
            RasterResampleMethod interpolationMethod = RasterResampleMethod.Bicubic,
            InterpolationNullHandlingMode nullHandlingMode = InterpolationNullHandlingMode.DefaultNull,
            bool forceInterpolationFromBaseLevel = false,
            RasterApiOptions apiOptions = null,
            IRasterProgressTracker progressTracker = null)
        {
            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("primaryRasterPath", primaryRasterFilePath),
                new KeyValuePair<string, object>("primaryRasterFieldIndex", primaryRasterFieldIndex),
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("cellSizeX", cellSizeX),
                new KeyValuePair<string, object>("cellSizeY", cellSizeY),
                new KeyValuePair<string, object>("interpolationMethod", interpolationMethod),
                new KeyValuePair<string, object>("nullHandlingMode", nullHandlingMode),
                new KeyValuePair<string, object>("forceInterpolationFromBaseLevel", forceInterpolationFromBaseLevel),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.Align", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_Align(primaryRasterFilePath, primaryRasterFieldIndex,
                inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, cellSizeX, cellSizeY,
                interpolationMethod, nullHandlingMode, forceInterpolationFromBaseLevel,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Rasterizes a polygon raster vector (tab) file given an existing output raster format and coordinate system.<br></br>
        /// If this function is used to rasterize classified information (one area has one value), it can only correctly handle non-overlapping areas.
        /// If the areas do overlap, then the values7 must be summed and this is handled by rasterizing RGB values.<br></br>
        /// The vectorFieldsIDs argument allows the select the fields to burn into the output raster, this is particularly used to control bands.
        /// For example, if you wish to create an RGB output in a GeoTiff you can use CreationOptions to create contiguous bands and
        /// use this argument to select BLUE, GREEN and RED fields, in that order, for vectorFieldIDs. Now the TAB file will appear as 3 bands in your
        /// output GeoTIFF in the order specified.
        /// </summary>
        /// <param name="inputTabFilePath">Absolute path of the input polygon TAB file</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID</param>
        /// <param name="outputClassifiedRaster">If true, it indicates output is categorical/classified grid (each raster cell value is represented by one category), 
        /// otherwise the output will be composed of multiple bands (RGB) with a color.</param>
        /// <param name="outputRasterCoordSysString">TeltaTro CoordSys string for the output raster. It is like Table.GetTableInfo(tableName, (int)TableInfoType.Coordsys).</param>
        /// <param name="rasterUnitCode">Provide raster unit such as feet and miles</param>
        /// <param name="rasterCellSizeX">Horizontal cell size of output raster file</param>
        /// <param name="rasterCellSizeY">Vertical cell zie of output raster file</param>
        /// <param name="foregroundValueType">Foreground value type is an enumration defined under RasterizeForegroundValueType.<br></br>
        /// Foreground values are only used when the algorithm (dictated by outputClassifiedRaster is false) is to output the region
        /// with red/green/blue color using palette RGB table.  If foreground values are specified and outputClassifiedRaster is true,
        /// no foreground value will be applied. For example, if you specify outputClassifiedRaster to true (unclassified) and set 
        /// foregroundValue to RasterizeForegroundValueType.ForegroundValueTypeRandom, the APIs will ignore foreground and return the result</param> 
        /// <param name="foregroundValue">Overrides the theme or region fill color when rasterizing (-1 is default for AbsoluteValue or Offset).<br></br>
        /// In unclassfied mode, the rasterized output becomes RGB (instead of value-based), the foregroundValue parameter is used
        /// by the 3 <see cref="RasterizeForegroundValueType"/> options as follows..<br></br>
        /// <see cref="RasterizeForegroundValueType.Random"/> switches to the random algorithm, if possible (whichever field is
        /// used to determine fill color must have 4 or fewer distinct values)<br></br>
        /// <see cref="RasterizeForegroundValueType.AbsoluteValue"/> output RGB using absolute foreground value<br></br>
        /// <see cref="RasterizeForegroundValueType.Offset"/> output RGB using rasterize green channel and use value as foreground offset to it
        /// </param>
        /// <param name="rasterizeOperator">Options for raster operator sum, minimum, maximum and random.</param>
        /// <param name="useNullBackground">If true, the background value for rasterize will be null, otherwise the background value will be backgroundValue</param>
        /// <param name="backgroundValue">Background value performed in rasterize</param>
        /// <param name="vectorFieldIDs">For classified rasterization, this can be any column that is numeric or char values.  To be used with multi-column rasterization.
        /// For example, rasterizing to classified may use long char key 2..6 and to unclassified, these may be different slightly different values in column 5..7, with two fields for red green and blue respectively
        /// If this argument is specified, the rasterizer will only burn into the output raster the specified fields in the array. If the argument is not specified, all fields are burned into the 
        /// output raster by default.
        /// For example, you have a TAB file with 10 fields, but only 3 are of interest (CLASSID=2; OPERATOR=3; PAVEMENTTYP=5). Now the vectorFieldIDs array should be = {2,3,5} and because one field
        /// is specified, regardless of its value being RGB or a single raster output, or a different field at different index (to allow rasterize to deconflict encoding issues), this field will
        /// be the only one that is treated for display and represented in the output raster.
        /// </param> 
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        /// <exception cref="RasterEngineException">Thrown when polygonTabName is empty string or null which indicates a null table handle
        /// or when the wrong functions (rasterize/vector) are called based on the value of classifiedToRGB (use rasterize for true,
        /// vector for false) or when rasterDef result from accessing the table is null (error invalid file name)
		/// or when could not generate a vector from the raster file (result from the native vectorizer is not a poly)
        /// or when the rasterArgs result from the definition of a raster is null (unable to create a raster from the given params; definition of raster may or may not be non null) 
		/// or when either the polygon scene or the raster result (from the native vectorizer) are null (error when attempting to access the image from either the table or the raster).
        /// Notes: Reading a temporary table produces null cell spacing with plugin drivers 0x81 and 0x82.  Reading the same table produces cell space with driver 0x80.
        /// This will be corrected in later releases.  to check your driver, check the result of RasterDatasetFactory.QueryFormat(raster.Info, out rasterDriverID) 
        /// and set the value to one of the constants below: 0x82 -------> driver MrSID v 5.1.1.5091    0x81 -------> driver MrSID v 5.1.1.4160  0x80 -------> driver MrSID v 4.3.1.80.</exception>
		public static void Rasterize(string inputTabFilePath, string outputRasterFilePath, string outputRasterDriverID, bool outputClassifiedRaster, string outputRasterCoordSysString,
			TeltaTroUnitCode rasterUnitCode, double rasterCellSizeX, double rasterCellSizeY, RasterizeForegroundValueType foregroundValueType, double foregroundValue,
			RasterizeOperator rasterizeOperator, bool useNullBackground, double backgroundValue, ushort[] vectorFieldIDs = null, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            // A null field list is sent with a count of 0. Per the documentation, all fields are
            // then burned.
            UInt32 vectorFieldsCount = (uint)(vectorFieldIDs != null ? vectorFieldIDs.Length : 0);

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputTabFilePath", inputTabFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("outputClassifiedRaster", outputClassifiedRaster),
                new KeyValuePair<string, object>("outputRasterCoordSysString", outputRasterCoordSysString),
                new KeyValuePair<string, object>("rasterUnitCode", rasterUnitCode),
                new KeyValuePair<string, object>("rasterCellSizeX", rasterCellSizeX),
                new KeyValuePair<string, object>("rasterCellSizeY", rasterCellSizeY),
                new KeyValuePair<string, object>("foregroundValueType", foregroundValueType),
                new KeyValuePair<string, object>("foregroundValue", foregroundValue),
                new KeyValuePair<string, object>("rasterizeOperator", rasterizeOperator),
                new KeyValuePair<string, object>("useNullBackground", useNullBackground),
                new KeyValuePair<string, object>("backgroundValue", backgroundValue),
                new KeyValuePair<string, object>("vectorFieldsIDs", vectorFieldIDs),
                new KeyValuePair<string, object>("vectorFieldsCount", vectorFieldsCount),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.VectorToGrid", logData);

            // Options are defaulted here. The call below defaults them again, which leaves them
            // unchanged since no member is null by then.
            apiOptions = GetRasterApiOptions(apiOptions);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_VectorToGrid(inputTabFilePath, outputRasterFilePath, outputRasterDriverID,
                outputClassifiedRaster, outputRasterCoordSysString,
                rasterUnitCode, rasterCellSizeX, rasterCellSizeY,
                foregroundValueType, foregroundValue,
                rasterizeOperator, useNullBackground, backgroundValue, vectorFieldIDs, vectorFieldsCount,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Resamples a raster file at a new cell size etc. for example, input is GeoTiff and output is a GeoTiff.<br></br>
        /// The files can be in a different coordinate system.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID</param>
        /// <param name="cellSizeX">Horizontal cell size of output raster file</param>
        /// <param name="cellSizeY">Vertical cell size of output raster file</param>
        /// <param name="resampleMethod">Resample/interpolation method that is used to calculate output raster</param>
        /// <param name="usePyramid">Use pyramids in input on output rasters and build pyramids on output once done.  If this option is set to false, you should still
        /// build pyramids by using Aggregate</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        public static void Resample(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, double cellSizeX, double cellSizeY,
            RasterResampleMethod resampleMethod, bool usePyramid = true, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("cellSizeX", cellSizeX),
                new KeyValuePair<string, object>("cellSizeY", cellSizeY),
                new KeyValuePair<string, object>("resampleMethod", resampleMethod),
                new KeyValuePair<string, object>("usePyramids", usePyramid),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.Resample", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_Resample(inputRasterFilePath, outputRasterFilePath,
                outputRasterDriverID, cellSizeX, cellSizeY,
                resampleMethod, usePyramid, GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Executes the given expression on the input rasters and outputs the saves expression model information in the output raster<br></br>
        /// Validation: This can be used to validate an expression (see RasterProcessing::ValidateCalculatorExpression) without running
        /// the calculation. A valid result indicates the calculator library would succeed in performing the operation. So a performance
        /// benefit is possible when testing many expressions vs. Calculate.<br></br>
        /// Output File Driver.<br></br>
        /// In general the output file driver must be capable of multiple bands.  This could be extended using combined field output type.
        /// Currently, only the MrSID (MrSav?) based raster expression files (MRR) can process multiple bands and fields independent of the output type.
        /// You can currently receive non-consistent results when you choose a driver that is not capable of multiple bands and 
        /// fields.  Specifically some calculations will demonstrate multiple bands in the output while others do not.  This is
        /// a well known limitation.<br></br>
        /// Secondly, not all file drivers are yet capable of operating on multiple fields (for example TAB files).<br></br>
        /// Note that the MRR driver has been updated to handle mixed field output of float32 and RGB fields.<br></br>
        /// Note that the MRR driver does not support the field type, UInt64, because it doesn't support DatasetType.Unsigned64, only DatasetType.Complex128, etc.<br></br>
        /// Also note FIR, ERDAS IMAGINE File, .IMG is also supporting complex field.<br></br>
        /// Army Corp Digital Elevation Model does not support the Float32 or Float64 data types (only int16) so when using DatasetType.Real32/64, 
        /// you'll get an exception for this driver.
        /// Writing multiple bands is only reliable for:
        /// 1. MrSid to Mrsid
        /// 2. 1 input/1 output.  For multiple inputs, use MRR (the function will allow multiple bands in the future)<br></br>
        /// </summary>
        /// <param name="inputRasters">Absolute paths of the input raster file path</param>
        /// <param name="primaryRasterIndex">index of primary raster layer used to define the grid</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path (specify as "dummy.mrr" if you are validating only
        /// so a file is not created). I.E. output raster file</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID (use MrSid when validating)</param>
        /// <param name="expressions">String expression to be executed.  The expression may be expressed as a single string of an array of strings</param>
        /// <param name="decimalSeparator">Control string decimal sepator interpretation</param>
        /// <param name="argumentSeparator">Control string argument separation</param>
        /// <param name="variableNames">Variable names to be used in the expression</param>
        /// <param name="variableValues">By value for each variable.  The count must be the same as the number of variable names</param>
        /// <param name="overrideFieldType">Whether to override field type</param>
        /// <param name="outputFieldType">When ovveride fieldType is true, apply this type to the outputFieldtype.
        /// Excution will not fail for incompatible types, so ensure that you do not go from complex to real for example</param>
        /// <param name="overrideDataType">Whether to specify outputDataType</param>
        /// <param name="outputDataType">Specifiy data type for output raster, only Real32 and Real64 are allowed</param>
        /// <param name="resampleMethod">Resample/interpolation method that is used to calculate output raster, bilinear and bicubic are not sypported</param>
        /// <param name="strictNullHandling">Yield a null result if any one of the input is null result is output even when other inputs has value. Value = true is recommended, because none by one treatment is not supported.</param>
        /// <param name="outputExtentsCoverAllInputs">Choose to have the output extents cover all the inputs rasters or only the primary raster input</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param> 
        public static void Calculate(RasterExpressionInputs[] inputRasters, uint primaryRasterIndex,
            string outputRasterFilePath, string outputRasterDriverID,
            string[] expressions, char decimalSeparator, char argumentSeparator,
            string[] variableNames = null, double[] variableValues = null,
            bool overrideFieldType = false, RasterFieldType outputFieldType = RasterFieldType.Default,
            bool overrideDataType = false, RasterBandDataType outputDataType = RasterBandDataType.RealSingle,
            RasterResampleMethod resampleMethod = RasterResampleMethod.Nearest,
            bool strictNullHandling = true, bool outputExtentsCoverAllInputs = false,
            RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("numInputFiles", (uint)inputRasters.Length),
                new KeyValuePair<string, object>("inputRasters", inputRasters),
                new KeyValuePair<string, object>("primaryRasterIndex", primaryRasterIndex),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("expressions", expressions),
                new KeyValuePair<string, object>("decimalSeparator", decimalSeparator),
                new KeyValuePair<string, object>("argumentSeparator", argumentSeparator),
                new KeyValuePair<string, object>("numVariables", variableNames == null ? 0 : (uint)variableNames.Length),
                new KeyValuePair<string, object>("variableNames", variableNames),
                new KeyValuePair<string, object>("variableValues", variableValues),
                new KeyValuePair<string, object>("overrideFieldType", overrideFieldType),
                new KeyValuePair<string, object>("outputFieldType", outputFieldType),
                new KeyValuePair<string, object>("overrideDataType", overrideDataType),
                new KeyValuePair<string, object>("outputDataType", outputDataType),
                new KeyValuePair<string, object>("resampleMethod", resampleMethod),
                new KeyValuePair<string, object>("strictNullHandling", strictNullHandling),
                new KeyValuePair<string, object>("outputExtentsCoverAllInputs", outputExtentsCoverAllInputs),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.Calculate", logData);

            // inputRasters and expressions must be non-null because their lengths are read without
            // checks.
            uint numInputFiles = (uint)inputRasters.Length;
            // variableNames may be null, giving zero variables. variableValues is expected to
            // match it in count.
            uint numVariables = (uint)(variableNames == null ? 0 : variableNames.Length);

            apiOptions = GetRasterApiOptions(apiOptions);

            // False runs the full calculation. ValidateCalculatorExpression passes true on the
            // same native entry point.
            bool validateOnly = false;
            bool reserved = false;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_Calculate(numInputFiles, inputRasters, primaryRasterIndex, outputRasterFilePath, outputRasterDriverID,
                (uint)expressions.Length, expressions, decimalSeparator, argumentSeparator,
                numVariables, variableNames, variableValues, validateOnly,
                overrideFieldType, outputFieldType, reserved, overrideDataType, outputDataType, resampleMethod, strictNullHandling, outputExtentsCoverAllInputs,
                apiOptions.CreationOptions.GetMarshalData(), apiOptions.ClipExtent.GetMarshalData(), apiOptions.FinalizationOptions.GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));


        }

        /// <summary>
        /// Ensures the calculation would be successful or not without doing the full calculation or preparing the output raster.
        /// This should be quicker than full calculation.
        /// </summary>
        /// <param name="inputRasters">Absolute paths of the input raster file path</param>
        /// <param name="primaryRasterIndex">index of primary raster layer used to define the grid</param>
        /// <param name="expressions">String expression to be validated.  The expression may be expressed as a single string of an array of strings</param>
        /// <param name="decimalSeparator">Control string decimal sepator interpretation</param>
        /// <param name="argumentSeparator">Control string argument separation</param>
        /// <param name="variableNames">Variable names to be used in the expression</param>
        /// <param name="variableValues">By value for each variable.  The count must be the same as the number of variable names</param>
        /// <param name="overrideFieldType">Whether to override field type</param>
        /// <param name="outputFieldType">When ovveride fieldType is true, apply this type to the outputFieldtype.
        /// Excution will not fail for incompatible types, so ensure that you do not go from complex to real for example</param>
        /// <param name="strictNullHandling">Yield a null result if any one of the input is null result is output even when other inputs has value. Value = true is recommended, because none by one treatment is not supported.</param>
        /// <param name="outputExtentsCoverAllInputs">Choose to have the output extents cover all the inputs rasters or only the primary raster input</param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param> 
        public static void ValidateCalculatorExpression(RasterExpressionInputs[] inputRasters, uint primaryRasterIndex, string[] expressions, char decimalSeparator,
            char argumentSeparator,
            string[] variableNames = null, double[] variableValues = null, bool overrideFieldType = false,
            RasterFieldType outputFieldType = RasterFieldType.Default, bool strictNullHandling = true,
            bool outputExtentsCoverAllInputs = false,
            IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("numInputFiles", (uint)inputRasters.Length),
                new KeyValuePair<string, object>("inputRasters", inputRasters),
                new KeyValuePair<string, object>("primaryRasterIndex", primaryRasterIndex),
                new KeyValuePair<string, object>("outputRasterFilePath", "dummy.mrr"),
                new KeyValuePair<string, object>("outputRasterDriverID", "MI_MRR"),
                new KeyValuePair<string, object>("expressions", expressions),
                new KeyValuePair<string, object>("decimalSeparator", decimalSeparator),
                new KeyValuePair<string, object>("argumentSeparator", argumentSeparator),
                new KeyValuePair<string, object>("numVariables", variableNames == null ? 0 : (uint)variableNames.Length),
                new KeyValuePair<string, object>("variableNames", variableNames),
                new KeyValuePair<string, object>("variableValues", variableValues),
                new KeyValuePair<string, object>("overrideFieldType", overrideFieldType),
                new KeyValuePair<string, object>("outputFieldType", outputFieldType),
                new KeyValuePair<string, object>("eResampleType", RasterResampleMethod.Nearest),
                new KeyValuePair<string, object>("strictNullHandling", strictNullHandling),
                new KeyValuePair<string, object>("outputExtentsCoverAllInputs", outputExtentsCoverAllInputs),
                new KeyValuePair<string, object>("finalize", "null")
            };
            LogUtility.WriteLog("RasterProcessing.ValidateCalculatorExpression", logData);


            uint numInputFiles = (uint)inputRasters.Length;
            uint numVariables = (uint)(variableNames == null ? 0 : variableNames.Length);
            // Validation goes through the same native call as Calculate, with this flag set. The
            // output path and driver are fixed placeholder values, so callers supply neither.
            bool validateOnly = true;
            bool reserved = false;
            bool overrideDataType = false;
            // Validation uses a fresh default clip extent and default creation and finalization
            // options, since it takes no apiOptions.
            RasterClipExtent clipExtent = new RasterClipExtent();
            MIRasterError.VerifyRetValue(NativeMethods.MIR_Calculate(numInputFiles, inputRasters, primaryRasterIndex,
                "dummy.mrr", "MI_MRR", (uint)expressions.Length, expressions,
                decimalSeparator, argumentSeparator, numVariables, variableNames, variableValues, validateOnly,
                overrideFieldType, outputFieldType, reserved, overrideDataType, RasterBandDataType.UndefinedData,
                RasterResampleMethod.Nearest,
                strictNullHandling, outputExtentsCoverAllInputs, GetCreationOptions(null).GetMarshalData(), clipExtent.GetMarshalData(),
                GetFinalizationOptions(null).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Clip one raster to the boundary of another raster to produce an output raster including the boundary if specified.<br></br>
        /// A typical use of this function could be to clip CONUS terrain image to the boundary of Dallas County image, CONUS
        /// is the input raster file, Dallas County is the clip raster, and output is the CONUS clipped to Dallas County.
        /// </summary>
        /// <param name="rasterToClip">Input raster file to be clipped</param>
        /// <param name="clippingRaster">Raster full path and file name to be used as clipping boundary</param>
        /// <param name="outputRaster">Output raster file name or full path, and raster driver to the driver name of the output raster</param>
        /// <param name="retainInsideRaster">Retain the part of input raster is inside with clipping raster if true</param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        /// <exception cref="RasterEngineException">Thrown when any of the arguments are null</exception>
		public static void ClipRasterToRaster(RasterInputDetails rasterToClip, RasterInputDetails clippingRaster, OutputRasterDetails outputRaster,
			bool retainInsideRaster, IRasterProgressTracker progressTracker = null)
        {
            // Any null argument is rejected before logging. Per the documented exception, this
            // throws.
            if (rasterToClip == null || clippingRaster == null || outputRaster == null)
            {
                MIRasterError.VerifyResult(MIRasterError.StatusCode.MIR_E_BAD_ARGUMENT);
            }

            var logData = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("rasterToClip", rasterToClip),
                new KeyValuePair<string, object>("clippingRaster", clippingRaster),
                new KeyValuePair<string, object>("outputRaster", outputRaster),
                new KeyValuePair<string, object>("retainInsideRaster", retainInsideRaster),
            };
            LogUtility.WriteLog("RasterProcessing.ClipRasterToRaster", logData);

            OutputRasterDetailsInternals marshalOutputRaster = outputRaster.GetMarshalData();

            // Output path, driver and option parts come from the marshalled output details rather
            // than from separate parameters.
            MIRasterError.VerifyRetValue(TeltaTro.RasterEngine.Common.NativeMethods.MIR_ClipRasterToRaster(rasterToClip.RasterFilePath, rasterToClip.FieldIndex,
                clippingRaster.RasterFilePath, clippingRaster.FieldIndex, clippingRaster.BandIndex, retainInsideRaster, marshalOutputRaster.RasterPath, marshalOutputRaster.DriverId, marshalOutputRaster.creationOptions, new RasterClipExtent().GetMarshalData(),
                marshalOutputRaster.finalizationOptions, RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Performs a general convultion function.<br></br>
        /// A convultion filter kernel must be chosen carefully to avoid ringing and unexpected artifacts.<br></br>
        /// For discreet data filters, lowpass or average kernel filters are best.  For example, a 3x3 or 5x5 average kernel.<br></br>
        /// https://engineering.purdue.edu/~bouman/ece637/notes/pdf/SpatialFilterProblems.pdf provides an overview
        /// of convolution using positive valued coefficients kernels<br></br>
        /// http://www.radiologycafe.com/frcr-physics-notes/image-processing/spatial-filtering/ reviews average, min, max and unsharp masking filters for 
        /// very simple cases. Linear or box convolution filters are a synthesis of these results with varying kernels<br></br>
        /// The convolution filter is designed around applying a filter to each pixel in the input to the output.  It is a technique
        /// of averaging value of nieghbouring pixels with respect to the value of the kernels in it's surrounding.
        /// This is not to be confused with interpolation of values over otherwise non data areas.  The most general functions are
        /// applied to data bounded by envelope at the start and end points of the chosen dataset(s).  Filtering can be applied
        /// to multiple bands and field on an input to preserve the fields, bands in the output.  
        /// This can also be useful when applying a general filter in the bands/fields format.<br></br>
        /// The following kernel types are provided ("sample" may refer to a N x N kernel where N is odd greater than 3)<br></br>
        /// Arbitrary N x N kernel filter: Using an N x N convolution and possibly adjusting for Gaussian smoothing parameters applying
        /// a kernel filter to the data by convolution sum from the left/top edge to the right/bottom edge of the dataset with future
        /// screening of the kernel to fit the dataset.<br></br>
        /// Various lowpass filters: Average (define a kernel where each value defines transfers is equal, linear (define a kernel
        /// where each value defines a transfer that is related to the sample position of the convoltion, and gaussian (define a kernel
        /// for a sample and then define transfers that are normal to the kernel center for each position)<br></br>
        /// Various highpass filters: Lanplacian, leaving only edge information while removing smoothing<br></br>
        /// Various edge filters: Vertical, horizontal, Previwt, Sobel<br></br>
        /// Various median filters: Algorithm to set the center sample point to the median value in the kernel<br></br>
        /// Various gradient filters: Algorithm with fixed parameters to define a gradient filter<br></br>
        /// Various directional filters: Algorithms that apply parameterized filters in a single direction of a certain width<br></br>
        /// Various non-linear filters: Algorithm to set the center sample point to the sigma filtered value in the kernel computed 
        /// using all pixels the output is set to various fractions of the variance iteratively
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute paths of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Driver format of the output file</param>
        /// <param name="kernel">Specify a filter</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void FilterGeneral(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, double[,] kernel, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            // GetLength(0) is the row count and GetLength(1) the column count of the rectangular
            // kernel.
            uint kernelRows = (uint)kernel.GetLength(0);
            uint kernelColumns = (uint)kernel.GetLength(1);

            double[] kernelArray = new double[kernel.Length];

            for (var row = 0; row < kernelRows; row++)
            {
                for (var column = 0; column < kernelColumns; column++)
                {
                    // The kernel is flattened row by row. In a 2x3 kernel, element [1,2] lands at
                    // 2 + 3*1 = 5, the last slot.
                    kernelArray[column + kernelColumns * row] = kernel[row, column];
                }
            }

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID)
            };
            LogUtility.WriteLog("RasterProcessing.FilterGeneral", logData);

            // Rows and columns travel with the flat array so the native side can rebuild the
            // shape.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_FilterGeneral(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, kernelRows, kernelColumns, kernelArray,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Performs an average convultion function.<br></br>
        /// A convultion filter kernel must be chosen carefully to avoid ringing and unexpected artifacts.<br></br>
        /// For discreet data filters, lowpass or average kernel filters are best.  For example, a 3x3 or 5x5 average kernel.<br></br>
        /// https://engineering.purdue.edu/~bouman/ece637/notes/pdf/SpatialFilterProblems.pdf provides an overview
        /// of convolution using positive valued coefficients kernels<br></br>
        /// http://www.radiologycafe.com/frcr-physics-notes/image-processing/spatial-filtering/ reviews average, min, max and unsharp masking filters for 
        /// very simple cases. Linear or box convolution filters are a synthesis of these results with varying kernels<br></br>
        /// The convolution filter is designed around applying a filter to each pixel in the input to the output.  It is a technique
        /// of averaging value of neighbouring pixels with respect to the value of the kernels in it's surrounding.
        /// This is not to be confused with interpolation of values over otherwise non data areas.  The most general functions are
        /// applied to data bounded by envelope at the start and end points of the chosen dataset(s).  Filtering can be applied
        /// to multiple bands and field on an input to preserve the fields, bands in the output.  
        /// This can also be useful when applying a general filter in the bands/fields format.<br></br>
        /// The following kernel types are provided ("sample" may refer to a N x N kernel where N is odd greater than 3)<br></br>
        /// Various lowpass filters: Average (define a kernel where each value defines transfers is equal, linear (define a kernel
        /// where each value defines a transfer that is related to the sample position of the convoltion, and gaussian (define a kernel
        /// for a sample and then define transfers that are normal to the kernel center for each position)<br></br>
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="kernelRows">Number of rows in the filter kernel to be applied to each pixel in the input</param>
        /// <param name="kernelColumns">Number of columns in the filter kernel to be applied to each pixel in the input</param>
        /// <param name="outputRasterDriverID">Driver format of the output file</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void FilterAverage(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, uint kernelRows, uint kernelColumns, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("kernelRows", kernelRows),
                new KeyValuePair<string, object>("kernelColumns", kernelColumns)
            };
            LogUtility.WriteLog("RasterProcessing.FilterAverage", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_FilterAverage(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, kernelRows, kernelColumns,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Performs a Gaussian convultion function.<br></br>
        /// A convultion filter kernel must be chosen carefully to avoid ringing and unexpected artifacts.<br></br>
        /// For discreet data filters, lowpass or average kernel filters are best.  For example, a 3x3 or 5x5 average kernel.<br></br>
        /// https://engineering.purdue.edu/~bouman/ece637/notes/pdf/SpatialFilterProblems.pdf provides an overview
        /// of convolution using positive valued coefficients kernels<br></br>
        /// http://www.radiologycafe.com/frcr-physics-notes/image-processing/spatial-filtering/ reviews average, min, max and unsharp masking filters for 
        /// very simple cases. Linear or box convolution filters are a synthesis of these results with varying kernels<br></br>
        /// The convolution filter is designed around applying a filter to each pixel in the input to the output.  It is a technique
        /// of averaging value of neighbouring pixels with respect to the value of the kernels in it's surrounding.
        /// This is not to be confused with interpolation of values over otherwise non data areas.  The most general functions are
        /// applied to data bounded by envelope at the start and end points of the chosen dataset(s).  Filtering can be applied
        /// to multiple bands and field on an input to preserve the fields, bands in the output.  
        /// This can also be useful when applying a general filter in the bands/fields format.<br></br>
        /// The following kernel types are provided ("sample" may refer to a N x N kernel where N is odd greater than 3)<br></br>
        /// Various lowpass filters: Average (define a kernel where each value defines transfers is equal, linear (define a kernel
        /// where each value defines a transfer that is related to the sample position of the convoltion, and gaussian (define a kernel
        /// for a sample and then define transfers that are normal to the kernel center for each position)<br></br>
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="kernelRows">Number of rows in the filter kernel to be applied to each pixel in the input</param>
        /// <param name="kernelColumns">Number of columns in the filter kernel to be applied to each pixel in the input</param>
        /// <param name="outputRasterDriverID">Driver format of the output file</param>
        /// <param name="specifyStandardDeviation">A true or false value to specify the usage of the second parameter  or not</param>
        /// <param name="standardDeviation">The standard deviation constant in the Gaussian kernel, specifying 0 will cause the function to deviate from the specified sample size</param> 
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void FilterGaussian(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, uint kernelRows, uint kernelColumns, bool specifyStandardDeviation, double standardDeviation, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("kernelRows", kernelRows),
                new KeyValuePair<string, object>("kernelColumns", kernelColumns),
                new KeyValuePair<string, object>("specifyStandardDeviation", specifyStandardDeviation),
                new KeyValuePair<string, object>("standardDeviation", standardDeviation)
            };
            LogUtility.WriteLog("RasterProcessing.FilterGaussian", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_FilterGaussian(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, kernelRows, kernelColumns, specifyStandardDeviation, standardDeviation,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Performs a convolution function according to a kernell text file (specified in Raster Engine User Guid.doc) <br></br>
        /// The filter API allows the user to specify a specific filter kernel via a text file.<br></br>
        /// This function specifies a filter kernel in a text file. 
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Driver format of the output file</param>
        /// <param name="kernelFilePath">Absolute path of the kernel [text] file path</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void FilterFromKernelFile(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, string kernelFilePath, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("kernelFilePath", kernelFilePath),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.FilterFromKernelFile", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_FilterFromKernelFile(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, kernelFilePath,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Performs a focal convolution function. Focal filters are used to make it easier to filter large images.<br></br>
        /// A convultion filter kernel must be chosen carefully to avoid ringing and unexpected artifacts.<br></br>
        /// For discreet data filters, lowpass or average kernel filters are best.  For example, a 3x3 or 5x5 average kernel.<br></br>
        /// https://engineering.purdue.edu/~bouman/ece637/notes/pdf/SpatialFilterProblems.pdf provides an overview
        /// of convolution using positive valued coefficients kernels<br></br>
        /// http://www.radiologycafe.com/frcr-physics-notes/image-processing/spatial-filtering/ reviews average, min, max and unsharp masking filters for 
        /// very simple cases. Linear or box convolution filters are a synthesis of these results with varying kernels<br></br>
        /// The convolution filter is designed around applying a filter to each pixel in the input to the output.  It is a technique
        /// of averaging value of neighbouring pixels with respect to the value of the kernels in it's surrounding.
        /// This is not to be confused with interpolation of values over otherwise non data areas.  The most general functions are
        /// applied to data bounded by envelope at the start and end points of the chosen dataset(s).  Filtering can be applied
        /// to multiple bands and field on an input to preserve the fields, bands in the output.  
        /// This can also be useful when applying a general filter in the bands/fields format.<br></br>
        /// The following kernel types are provided ("sample" may refer to a N x N kernel where N is odd greater than 3)<br></br>
        /// Various highpass filters: Laplacian, leaving only edge information while removing smoothing<br></br>
        /// Various edge filters: Vertical, horizontal, Previwt, Sobel<br></br>
        /// Various gradient filters: Algorithm with fixed parameters to define a gradient filter<br></br>
        /// Various directional filters: Algorithms that apply parameterized filters in a single direction of a certain width
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Driver format of the output file</param>
        /// <param name="kernelRows">Kernel row count</param>
        /// <param name="kernelColumns">Kernel column count</param>
        /// <param name="filterType">Filter type</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void FilterFocal(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, uint kernelRows, uint kernelColumns, FocalFilterType filterType, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("kernelRows", kernelRows),
                new KeyValuePair<string, object>("kernelColumns", kernelColumns),
                new KeyValuePair<string, object>("filterType", filterType)
            };
            LogUtility.WriteLog("RasterProcessing.FilterFocal", logData);

            var eFilterType = APIFilterType.APIFilterTypeVertical;
            // Vertical is the starting value, so any FocalFilterType not matched below is sent as
            // a vertical filter.
            switch (filterType)
            {
                case FocalFilterType.Vertical:
                    eFilterType = APIFilterType.APIFilterTypeVertical;
                    break;
                case FocalFilterType.Horizontal:
                    eFilterType = APIFilterType.APIFilterTypeHorizontal;
                    break;
                // The enum spells this member Previwt while the native value is
                // APIFilterTypePrewitt. The mapping pairs them by position, not by name.
                case FocalFilterType.Previwt:
                    eFilterType = APIFilterType.APIFilterTypePrewitt;
                    break;
                case FocalFilterType.Sobel:
                    eFilterType = APIFilterType.APIFilterTypeSobel;
                    break;
            }

            MIRasterError.VerifyRetValue(NativeMethods.MIR_FilterFocal(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID,
                kernelRows, kernelColumns, eFilterType,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Performs a classified convolution function.  This is a wrapper around a median algorithm to apply a filter to elimiate small clusters of pixels
        /// by setting them to a value surrounding them.  It is designed to work on a multispectral classified data set to eliminate unwanted noise in the data
        /// encountered in noisy classified sensor data.  It has not been tested with RGB input.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Driver format of the output file</param>
        /// <param name="minimumRegionSize">Minimum size of the closure around pixels to be processed using the convolution algorithm</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void FilterClassified(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, uint minimumRegionSize, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("minimumRegionSize", minimumRegionSize),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.FilterClassified", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_FilterClassified(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, minimumRegionSize,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Convert a raster to a vector, current known capability is converting a MrSID .sid file to a vector polygon data. <br></br>
        /// Requires grid and tab file and coordsys. Specifies additional options, particularly contour interval to start and end
        /// with.  This is done for performance purposes when converting from raster, particularly when converting from MrSID
        /// or another wavelet based raster type.  Some data types cannot be contoured (for example a GeoTiff of RGB field type) and
        /// will provide an InvalidCast exception if you attempt to contour such a raster file type.<br></br>
        /// </summary>
        /// <param name="inputFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputTabFilePath">Absolute path of the output raster file path</param>
        /// <param name="ExportToTabOptions">Options that control the behaviour of the output Polygon Vector file</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        public static void ExportToTab(string inputFilePath, string outputTabFilePath, RasterExportToTabOptions ExportToTabOptions = null, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            apiOptions = GetRasterApiOptions(apiOptions);

            // A null options object is replaced with defaults so that marshalling always has an
            // instance.
            if (ExportToTabOptions == null)
            {
                ExportToTabOptions = new RasterExportToTabOptions();
            }

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputFilePath", inputFilePath),
                new KeyValuePair<string, object>("outputTabFilePath", outputTabFilePath),
                new KeyValuePair<string, object>("ExportToTabOptions", ExportToTabOptions),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.ExportGrid", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_ExportToTab(inputFilePath, outputTabFilePath, ExportToTabOptions.GetMarshalData(),
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Import from an ASCII file that describes a grid to an GRD (TAB and an associated IMG with a specific layout for computations purposes)
        /// </summary>
        /// <param name="inputFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputFilePath">Absolute path of the output raster file path</param>
        /// <param name="ExportExOptions">Options that control the behaviour of the output Polygon Vector file</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        public static void ExportRasterToASCII(string inputFilePath, string outputFilePath, RasterExportExOptions ExportExOptions = null, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            apiOptions = GetRasterApiOptions(apiOptions);

            if (ExportExOptions == null)
            {
                ExportExOptions = new RasterExportExOptions();
            }

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputFilePath),
                new KeyValuePair<string, object>("outputFilePath", outputFilePath),
                new KeyValuePair<string, object>("RasterExportExOptions", ExportExOptions),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.ExportRasterToASCII", logData);


            MIRasterError.VerifyRetValue(NativeMethods.MIR_ExportGridEx(inputFilePath, outputFilePath, ExportExOptions.GetMarshalData(),
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Export from raster file to ASCII file which specifies a grid
        /// </summary>
        /// <param name="inputRasterFilePath">Abosulte path of input raster</param>
        /// <param name="outputFilePath">Absolute path of output ascii file</param>
        /// <param name="delimiter">Field delimeter used in the plain text output file</param>
        /// <param name="maxDecimals">Precision of output ascii file</param>
        /// <param name="fieldBandFilter">Describe the field index and band index of the input raster, if null will export first field and first band to ascii</param>
        /// <param name="overwriteFile">Overwrite existing file</param>
        /// <param name="isXYLLCorner">Use xllcorner and yllcorner instead of underminedxorigin and underminedyorigin as origin point tag</param>
        /// <param name="nullValue">Use noData_value to replace null value of the raster file</param>
        /// <param name="resolution">resolution of the export</param>
        /// <param name="isOriginTopLeft">Use NW (true) or SW(false) as origin point</param>
        /// <param name="writeCellXYCoordinates">Write cell coordinates value to ascii, for example, (5, 10) represents row 5 and column 10, other wise only cell values will be written</param>
        /// <param name="startRow">The value specify row to start export from, default row to export all the rows in the file</param>
        /// <param name="endRow">The value specify row to stop export from, default row to export all the rows in the file</param>
        /// <param name="startColumn">The value specify column to start export from, default row to export all the columns in the file</param>
        /// <param name="endColumn">The value specify column to stop export from, default row to export all the columns in the file</param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        public static void ExportRasterToASCII(string inputRasterFilePath, string outputFilePath, char delimiter, uint maxDecimals,
            FieldBandFilter fieldBandFilter = null, bool overwriteFile = false, bool isXYLLCorner = false, double nullValue = -9999, int resolution = 0,
            bool isOriginTopLeft = false, bool writeCellXYCoordinates = false, long startRow = long.MinValue, long endRow = long.MaxValue, long startColumn = long.MinValue, long endColumn = long.MaxValue,
            IRasterProgressTracker progressTracker = null)
        {
            FieldBandFilter filter = fieldBandFilter;

            // With no filter given, the first field and first band are exported, as the
            // documentation states.
            if (filter == null)
            {
                filter = new FieldBandFilter(0, 0);
            }

            // The log records the caller's filter, which may be null, not the defaulted one
            // actually used.
            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputFilePath", outputFilePath),
                new KeyValuePair<string, object>("delimiter", delimiter),
                new KeyValuePair<string, object>("maxDecimals", maxDecimals),
                new KeyValuePair<string, object>("fieldBandFilter", fieldBandFilter),
                new KeyValuePair<string, object>("overwriteFile", overwriteFile),
                new KeyValuePair<string, object>("isXYLLCorner", isXYLLCorner),
                new KeyValuePair<string, object>("nullValue", nullValue),
                new KeyValuePair<string, object>("resolution", resolution),
                new KeyValuePair<string, object>("isOriginTopLeft", isOriginTopLeft),
                new KeyValuePair<string, object>("writeCellXYCoordinates", writeCellXYCoordinates)
            };
            LogUtility.WriteLog("RasterProcessing.ExportGrid", logData);

            // Since NET doesn't allow circular dependency, the following handles it.
            // Common cannot know about IO.  Type of fbFilter cannot be IO because marshalling, etc of any class outside of common
            // is not possible.  So, the RasterEngine code has to call into underlying native layer to exctract the information,
            // do manual marshalling of the FieldBandFilter data structure, make the API call, then free the memory.
            // We can use the same notion to proxy calls that use IO in common API calls/objects in the future.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ExportGrid(inputRasterFilePath, outputFilePath, delimiter, maxDecimals, filter.GetMarshalData(),
                overwriteFile, isXYLLCorner, nullValue, resolution, isOriginTopLeft, writeCellXYCoordinates,
                startRow, endRow, startColumn, endColumn,
                RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Import from an ASCII file that describes a grid to an GRD (TAB and an associated IMG with a specific layout for computations purposes)
        /// </summary>
        /// <param name="inputFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absoulte Path of output raster file</param>
        /// <param name="outputRasterDriverID">output raster driver name</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancel API operation</param>
        public static void ImportRasterFromASCII(string inputFilePath, string outputRasterFilePath, string outputRasterDriverID, RasterApiOptions apiOptions = null,
            IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputFilePath", inputFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.ImportGrid", logData);

            apiOptions = GetRasterApiOptions(apiOptions);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_ImportGrid(inputFilePath, outputRasterFilePath, outputRasterDriverID,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Suggests a range for reprojection based on the source/destination Coordinate System strings and the source cell size<br></br>
        /// Allows a range of output cell sizes to be returned based on the source and destination coordinate systems and to support all pixels
        /// in the destination image.<br></br>
        /// There are two refprojection operations suggested. The smallest cell size will preserve the maximum detail in
        /// the reprojected image.  This can be done for smaller images to preserve detail, particularly when the source and 
        /// destination coordinate systems are radically different.<br></br>
        /// Larger images may dictate a smaller cell size to preserve detail, but by many applications are performed to a larger
        /// cell size to avoid memory, performance, or irrelevant detail (for small work scales) concerns.<br></br><br></br>

        /// The function returns the recommended cell size, the minimum usable cell size, and the maximum usable cell size in the destination 
        /// coordinate system and units in the source rasterUnitCode. <br></br>
        /// The recommended value corresponds to 1::1 relation in terms of size and cell density for the source to destination.<br></br>
        /// The minimunCellsize corresponds to the smallest cell size that would preserve minimum detail (lowest resolution) while inputting all samples from 
        /// the source raster in the reprojected image.<br></br>
        /// MaximumCellSize corresponds to the largest cell size that would preserve maximum detail (highest resolution) while inputting all samples from 
        /// the source raster in the reprojected image.<br></br>
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="sourceCoordSysString">TeltaTro CoordSys string for the output raster. It is like Table.GetTableInfo(tableName, (int)TableInfoType.Coordsys).</param>
        /// <param name="destinationCoordSysString">TeltaTro CoordSys string for the output raster. It is like Table.GetTableInfo(tableName, (int)TableInfoType.Coordsys).</param>
        /// <param name="fieldIndex">Zero based field index within the input raster file path default is the first field 0</param>
        /// <param name="newCellSize">Suggested cell size value that results in 1::1 relation, represented in the raster unit</param>
        /// <param name="newCellSizeMin">Min cell size value that preserve minimum detail (lowest resolution) while inputting all samples from
        /// the source raster in the reprojected image, represented in the raster unit</param>
        /// <param name="newCellSizeMax">MinMax cell size value that preserve maximum detail (highest resolution) while inputting all samples from
        /// the source raster in the reprojected image, represented in the raster unit</param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        public static void ReprojectSuggestRange(string inputRasterFilePath, string sourceCoordSysString, string destinationCoordSysString,
            out double newCellSize, out double newCellSizeMin, out double newCellSizeMax, uint fieldIndex = 0, IRasterProgressTracker progressTracker = null)
        {
            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("sourceCoordSysString", sourceCoordSysString),
                new KeyValuePair<string, object>("destinationCoordSysString", destinationCoordSysString),
                new KeyValuePair<string, object>("fieldIndex", fieldIndex)
            };
            LogUtility.WriteLog("RasterProcessing.ReprojectSuggestRange", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReprojectSuggestRange(inputRasterFilePath, sourceCoordSysString, destinationCoordSysString,
                out newCellSize, out newCellSizeMin, out newCellSizeMax, fieldIndex, RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Reproject raster to a different coordinate system and cellsize. Free to select combination of reproject coordindate system and output cell size.
        /// 1)It is the user’s responsibility to ensure output cell size allows all sample values are preserved. We do provide a suggestion of cell size by
        /// RasterProcessing.ReprojectSuggestRange.<br></br>
        /// 2)Output background value is set to the source background even if the output TIF does not have no data set. Until, we implement changing of background value of
        /// the source raster, the reprojected image will be set as background of the source.<br></br>
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID</param>
        /// <param name="sourceCoordSysString">TeltaTro CoordSys string for the output raster. It is like Table.GetTableInfo(tableName, (int)TableInfoType.Coordsys).</param>
        /// <param name="destinationCoordSysString">TeltaTro CoordSys string for the output raster. It is like Table.GetTableInfo(tableName, (int)TableInfoType.Coordsys).</param>
        /// <param name="newCellSizeX">Horizontal cell size of output raster file</param>
        /// <param name="newCellSizeY">Vertical cell size of output raster file</param>
        /// <param name="resampleMethod">Resample/interpolation method that is used to calculate output raster</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
		public static void Reproject(string inputRasterFilePath, string outputRasterFilePath,
            string outputRasterDriverID,
            string sourceCoordSysString, string destinationCoordSysString,
            double newCellSizeX, double newCellSizeY, RasterResampleMethod resampleMethod, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("sourceCoordSysString", sourceCoordSysString),
                new KeyValuePair<string, object>("destinationCoordSysString", destinationCoordSysString),
                new KeyValuePair<string, object>("newCellSizeX", newCellSizeX),
                new KeyValuePair<string, object>("newCellSizeY", newCellSizeY),
                new KeyValuePair<string, object>("resampleMethod", resampleMethod),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.Reproject", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_Reproject(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID,
                sourceCoordSysString, destinationCoordSysString, newCellSizeX, newCellSizeY, resampleMethod,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Reproject raster to a different coordinate system. The source coordinate system is read from the input raster and
        /// the output cell size is the one suggested by RasterProcessing.ReprojectSuggestRange.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Format of the output file represented as a driver ID</param>
        /// <param name="dstCoordSysString">TeltaTro CoordSys string for the output raster</param>
        /// <param name="resampleMethod">Resample/interpolation method that is used to calculate output raster</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.</param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        public static void Reproject(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID,
            string dstCoordSysString, RasterResampleMethod resampleMethod, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            // The source coordinate system is read from the file, so callers need not supply it.
            string srcCoordSysString = RasterInfo.GetRasterInfo(inputRasterFilePath).CoordSysString;

            double newCellSize = 0;
            double newCellSizeMin = 0;
            double newCellSizeMax = 0;

            // The suggestion uses field 0 and no progress tracker, so this step is not reported
            // and cannot be cancelled through the caller's tracker.
            ReprojectSuggestRange(inputRasterFilePath, srcCoordSysString, dstCoordSysString,
               out newCellSize, out newCellSizeMin, out newCellSizeMax, 0);

            Reproject(inputRasterFilePath, outputRasterFilePath,
               outputRasterDriverID, srcCoordSysString, dstCoordSysString,
                newCellSize, newCellSize, resampleMethod, apiOptions, progressTracker);
        }

        #region TAS
        /// <summary>
        /// Deletes a raster file or metadata file, taking into account whether or not the file is being accessed by other API
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress amd is able to be cancel API operation</param>
        public static void Delete(string inputRasterFilePath, IRasterProgressTracker progressTracker = null)
        {
            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath)
            };
            LogUtility.WriteLog("RasterProcessing.Delete", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_Delete(inputRasterFilePath, RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Copies a raster files to another directory based on progress tracker
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="destinationDirectory">Absolute path of the output directory path</param>
        /// <param name="copyAssociatedFiles">If set to true, copies raster image files,
        /// other associated files required to make the file be recognized as a valid file (towlwind, metdata, etc), and
        /// pyramid layers.</param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancelled API operations are designed to run across threads</param> 
        public static void Copy(string inputRasterFilePath, string destinationDirectory, bool copyAssociatedFiles = true, IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("destinationDirectory", destinationDirectory)
            };
            LogUtility.WriteLog("RasterProcessing.Copy", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_Copy(inputRasterFilePath, destinationDirectory, copyAssociatedFiles, RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Moves or renames a raster files to another directory based on progress tracker
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="newRasterFileName">Absolute path of the new file path</param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancelled API operations are designed to run across threads</param> 
        public static void Rename(string inputRasterFilePath, string newRasterFileName, IRasterProgressTracker progressTracker = null)
        {

            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("newRasterFileName", newRasterFileName)
            };
            LogUtility.WriteLog("RasterProcessing.Rename", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_Rename(inputRasterFilePath, newRasterFileName, RasterProgressFactory.GetHandle(progressTracker)));
        }
        #endregion


        /// <summary>
        /// Clip a raster to a rectangle specified. Output can include everything within or excluded retaining what is outside
        /// the rectangle specified.<br></br>
        /// Clipping occurs to a rectangle of the specified envelope choosing to retain everything inside the envelop or everything
        /// outside.
        /// </summary>        
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Driver format of the output file</param>
        /// <param name="rasterEnvelope">A clipping area can be identified in 4 values xmin,ymin,xmax,ymax (min x, min y, max x and max y)</param>
        /// <param name="retainInsideEnvelope">Which side of the rectangle to retain, set this value to true if you wish to retain what is inside
        /// the rectangle and false to retain everything outside the rectangle.</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancelled API operations are designed to run across threads</param>
		public static void Clip(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID, RasterEnvelope rasterEnvelope, bool retainInsideEnvelope, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("retainInsideEnvelope", retainInsideEnvelope),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            // Envelope bounds are logged only when an envelope is present.
            if (rasterEnvelope != null)
            {
                logData.Add(new KeyValuePair<string, object>("XMin", rasterEnvelope.XMin));

                logData.Add(new KeyValuePair<string, object>("YMin", rasterEnvelope.YMin));

                logData.Add(new KeyValuePair<string, object>("XMax", rasterEnvelope.XMax));

                logData.Add(new KeyValuePair<string, object>("YMax", rasterEnvelope.YMax));
            }
            LogUtility.WriteLog("RasterProcessing.Clip", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_ClipToRectangle(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID,
                rasterEnvelope.XMin, rasterEnvelope.YMin, rasterEnvelope.XMax, rasterEnvelope.YMax,
                retainInsideEnvelope, GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Clip a raster using polygons from a vector file. Output can include everything within or excluded retaining what is outside
        /// the polygon(s) specified.<br></br>
        /// Clipping occurs to the geometry of each polygon using Region.Clip in TeltaTro C# API. For each polygon an image is created and output 
        /// is a new image (since they cannot be added together) with the exact number of fields/bands as the input image.  See the help for the 
        /// Clip function for details regarding polygon clipping.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of the input raster file path</param>
        /// <param name="outputRasterFilePath">Absolute path of the output raster file path</param>
        /// <param name="outputRasterDriverID">Driver format of the output file</param>
        /// <param name="inputTabFilePath">Input Tab file path</param>
        /// <param name="retainInsideRegions">Which side of the rectangle to retain, set this value to true if you wish to retain what is inside
        /// the rectangle and false to retain everything outside the rectangle.</param>
        /// <param name="apiOptions">Optional values that control the API's behaviour. If not specified default parameters are used.
        /// Internal defaults are 
        /// rasterAPIOptions.FieldBandFilter = new FieldBandFilter();<br></br>
        /// rasterAPIOptions.FinalizationOptions = new RasterFinalizationOptions();<br></br>
        /// rasterAPIOptions.CreationOptions = new RasterCreationOptions();<br></br>
        /// rasterAPIOptions.ClipExtent = new RasterClipExtent();<br></br>
        /// </param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancelled API operations are designed to run across threads</param>
		public static void Clip(string inputRasterFilePath, string inputTabFilePath, string outputRasterFilePath, string outputRasterDriverID, bool retainInsideRegions, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            var logData = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("inputRasterFilePath", inputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterFilePath", outputRasterFilePath),
                new KeyValuePair<string, object>("outputRasterDriverID", outputRasterDriverID),
                new KeyValuePair<string, object>("inputTabFilePath", inputTabFilePath),
                new KeyValuePair<string, object>("retainInsideRegions", retainInsideRegions),
                new KeyValuePair<string, object>("apiOptions", apiOptions)
            };
            LogUtility.WriteLog("RasterProcessing.Clip", logData);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_ClipToPolygon(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID,
                inputTabFilePath, retainInsideRegions, GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Extract all fields and bands from an input image into separate images of a certain format.
        /// For example an MRR containing a FLOAT32 grid and RGB may be separated into a float32 grid and RGB image.
        /// If output directory is not specified then it defaults to the input folder.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolutre path of input raster file</param>
        /// <param name="outputRasterDriverID">Driver format of the output file (use null for Raster Engine core defaults such as extracting MRRs from MRR)</param>
        /// <param name="outputRasterFilePaths">An array of absolute paths for specifying extracted raster file paths. The extracted raster file paths are
        /// associated with raster files correspondingly by using the same index in the input raster file paths. This array is assumed to have
        /// exactly one entry for ASCII grid and Band Interleaved By Line bands, two entries for GeoTiff XYZ bands and three entries for DEMs with 3 bands
        /// see RasterProcessing::GetSuggestuledRasterInfo</param>
        /// <param name="creationOptions">Optional values that control the API's behaviour. If not specified default parameters are used.<br></br></param>
        /// <param name="finalizationOptions">Optional values that control the API's behaviour. If not specified default parameters are used.<br></br></param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancelled API operations are designed to run across threads</param>
		public static void Extract(string inputRasterFilePath, string outputRasterDriverID = null, string[] outputRasterFilePaths = null, RasterCreationOptions creationOptions = null, RasterFinalizationOptions finalizationOptions = null, IRasterProgressTracker progressTracker = null)
        {

            // The dataset is opened read-only just to read its info. It is closed after all
            // conversions.
            IRasterDataset inputDataSet = RasterDatasetFactory.Open(inputRasterFilePath, new RasterOpenArgs() { CacheMode = RasterCacheMode.Native, AccessMode = RasterAccessMode.Read });
            RasterInfo inputRasterInfo = inputDataSet.Info;

            if (outputRasterDriverID == null)
            {
                // A null driver means the output keeps the input's format.
                outputRasterDriverID = inputRasterInfo.DriverID;
            }

            RasterApiOptions apiOptions = new RasterApiOptions();

            if (creationOptions != null)
            {
                apiOptions.CreationOptions = creationOptions;
            }

            if (finalizationOptions != null)
            {
                apiOptions.FinalizationOptions = finalizationOptions;
            }

            int numFields = inputRasterInfo.FieldInfo.Count;
            int outputIndex = 0;

            string fileExtension = RasterDriverUtil.GetDriverCapabilities(outputRasterDriverID).Extension;

            for (var iField = 0; iField < numFields; iField++)
            {
                var numBands = inputRasterInfo.FieldInfo[iField].BandInfo.Count;

                // Non-RGB fields produce one output each. RGB fields produce one output per band.
                if (inputRasterInfo.FieldInfo[iField].Type != RasterFieldType.Imagery)
                {
                    numBands = 1;
                }

                for (var iBand = 0; iBand < numBands; iBand++)
                {
                    String outputRasterFilePath = null;

                    // A supplied paths array is indexed by a running counter across all fields and
                    // bands. It must hold one path per output produced in this order.
                    if (outputRasterFilePaths == null)
                    {
                        // Default names are folder\name_field_band plus the driver extension. With
                        // "C:\img\a.mrr", field "F", band "B" and extension ".tif", this gives
                        // "C:\img\a_F_B.tif".
                        outputRasterFilePath = System.IO.Path.GetDirectoryName(inputRasterFilePath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(inputRasterFilePath)
                            + "_" + inputRasterInfo.FieldInfo[iField].Name + "_" +
                            inputRasterInfo.FieldInfo[iField].BandInfo[iBand].Name + fileExtension;
                    }
                    else
                    {
                        outputRasterFilePath = outputRasterFilePaths[outputIndex];
                    }

                    // The shared options object is reused, and only its filter changes on each
                    // pass. The creation and finalization options apply to every output.
                    apiOptions.FieldBandFilter = new FieldBandFilter((uint)iField, (uint)iBand);

                    MIRasterError.VerifyRetValue(NativeMethods.MIR_Convert(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID,
                        GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));

                    ++outputIndex;
                }
            }

            inputDataSet.Close(null);
        }

        /// <summary>
        /// Extract all fields and bands from an input image into separate images of a certain format.
        /// For example an MRR containing a FLOAT32 grid and RGB may be separated into a float32 grid and RGB image.
        /// Two fields in the output raster are written to the same file using an encoding methodology.
        /// If output directory is not specified then it defaults to the input folder.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolutre path of input raster file</param>
        /// <param name="outputRasterDriverID">Driver format of the output file (use null for Raster Engine core defaults such as extracting MRRs from MRR)</param>
        /// <param name="outputRasterFilePaths">An array of absolute paths for specifying extracted raster file paths. The extracted raster file paths are
        /// associated with raster files correspondingly by using the same index in the input raster file paths. This array is assumed to have
        /// exactly one entry for ASCII grid and Band Interleaved By Line bands, two entries for GeoTiff XYZ bands and three entries for DEMs with 3 bands
        /// see RasterProcessing::GetSuggestuledRasterInfo</param>
        /// <param name="creationOptions">Optional values that control the API's behaviour. If not specified default parameters are used.<br></br></param>
        /// <param name="finalizationOptions">Optional values that control the API's behaviour. If not specified default parameters are used.<br></br></param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancelled API operations are designed to run across threads</param>
		public static void Extract(string inputRasterFilePath, uint fieldIndex, string outputRasterDriverID = null, string outputRasterFilePath = null, RasterCreationOptions creationOptions = null, RasterFinalizationOptions finalizationOptions = null, IRasterProgressTracker progressTracker = null)
        {

            IRasterDataset inputDataSet = RasterDatasetFactory.Open(inputRasterFilePath, new RasterOpenArgs() { CacheMode = RasterCacheMode.Native, AccessMode = RasterAccessMode.Read });
            RasterInfo inputRasterInfo = inputDataSet.Info;

            if (outputRasterDriverID == null)
            {
                outputRasterDriverID = inputRasterInfo.DriverID;
            }

            RasterApiOptions apiOptions = new RasterApiOptions();

            if (creationOptions != null)
            {
                apiOptions.CreationOptions = creationOptions;
            }

            if (finalizationOptions != null)
            {
                apiOptions.FinalizationOptions = finalizationOptions;
            }

            string fileExtension = RasterDriverUtil.GetDriverCapabilities(outputRasterDriverID).Extension;

            if (outputRasterFilePath == null)
            {
                outputRasterFilePath = System.IO.Path.GetDirectoryName(inputRasterFilePath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(inputRasterFilePath) +
                    "_" + inputRasterInfo.FieldInfo[(int)fieldIndex].Name + fileExtension;
            }

            // Only a field index is given, so the whole field with all its bands goes into one
            // output.
            apiOptions.FieldBandFilter = new FieldBandFilter(fieldIndex);

            MIRasterError.VerifyRetValue(NativeMethods.MIR_Convert(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID,
                   GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));

            inputDataSet.Close(null);
        }

        /// <summary>
        /// Extract one field and all bands from an input image into separate images of a certain format.
        /// For example an MRR containing a FLOAT32 grid and RGB may be separated into a float32 grid and RGB image.
        /// Two fields in the output raster are written to the same file using an encoding methodology.
        /// If output directory is not specified then it defaults to the input folder.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolutre path of input raster file</param>
        /// <param name="outputRasterDriverID">Driver format of the output file (use null for Raster Engine core defaults such as extracting MRRs from MRR)</param>
        /// <param name="outputRasterFilePaths">An array of absolute paths for specifying extracted raster file paths. The extracted raster file paths are
        /// associated with raster files correspondingly by using the same index in the input raster file paths. This array is assumed to have
        /// exactly one entry for ASCII grid and Band Interleaved By Line bands, two entries for GeoTiff XYZ bands and three entries for DEMs with 3 bands
        /// see RasterProcessing::GetSuggestuledRasterInfo</param>
        /// <param name="creationOptions">Optional values that control the API's behaviour. If not specified default parameters are used.<br></br></param>
        /// <param name="finalizationOptions">Optional values that control the API's behaviour. If not specified default parameters are used.<br></br></param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancelled API operations are designed to run across threads</param>
		public static void Extract(string inputRasterFilePath, uint[] fieldIndexes, string outputRasterDriverID = null, string[] outputRasterFilePaths = null, RasterCreationOptions creationOptions = null, RasterFinalizationOptions finalizationOptions = null, IRasterProgressTracker progressTracker = null)
        {

            IRasterDataset inputDataSet = RasterDatasetFactory.Open(inputRasterFilePath, new RasterOpenArgs() { CacheMode = RasterCacheMode.Native, AccessMode = RasterAccessMode.Read });
            RasterInfo inputRasterInfo = inputDataSet.Info;

            if (outputRasterDriverID == null)
            {
                outputRasterDriverID = inputRasterInfo.DriverID;
            }

            RasterApiOptions apiOptions = new RasterApiOptions();

            if (creationOptions != null)
            {
                apiOptions.CreationOptions = creationOptions;
            }

            if (finalizationOptions != null)
            {
                apiOptions.FinalizationOptions = finalizationOptions;
            }

            string fileExtension = RasterDriverUtil.GetDriverCapabilities(outputRasterDriverID).Extension;

            String outputRasterFilePath = null;
            int outputIndex = 0;

            foreach (uint fieldIndex in fieldIndexes)
            {
                int iField = (int)fieldIndex;

                if (outputRasterFilePaths == null)
                {
                    outputRasterFilePath = System.IO.Path.GetDirectoryName(inputRasterFilePath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(inputRasterFilePath) +
                            "_" + inputRasterInfo.FieldInfo[iField].Name + fileExtension;
                }
                else if (outputIndex < outputRasterFilePaths.Length)
                {
                    outputRasterFilePath = outputRasterFilePaths[outputIndex];
                }

                apiOptions.FieldBandFilter = new FieldBandFilter((uint)iField);

                MIRasterError.VerifyRetValue(NativeMethods.MIR_Convert(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID,
                    GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));

                ++outputIndex;
            }

            inputDataSet.Close(null);
        }

        /// <summary>
        /// Extract one field and  bands from an input image into separate images of a certain format.
        /// For example an MRR containing a FLOAT32 grid and RGB may be separated into a float32 grid and RGB image.
        /// Two fields in the output raster are written to the same file using an encoding methodology.
        /// If output directory is not specified then it defaults to the input folder.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolutre path of input raster file</param>
        /// <param name="outputRasterDriverID">Driver format of the output file (use null for Raster Engine core defaults such as extracting MRRs from MRR)</param>
        /// <param name="outputRasterFilePath">Absolute path of the extracted raster file</param>
        /// <param name="creationOptions">Optional values that control the API's behaviour. If not specified default parameters are used.<br></br></param>
        /// <param name="finalizationOptions">Optional values that control the API's behaviour. If not specified default parameters are used.<br></br></param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancelled API operations are designed to run across threads</param>
		public static void Extract(string inputRasterFilePath, uint fieldIndex, uint[] BandIndexes, string outputRasterDriverID = null, string outputRasterFilePath = null, RasterCreationOptions creationOptions = null, RasterFinalizationOptions finalizationOptions = null, IRasterProgressTracker progressTracker = null)
        {

            IRasterDataset inputDataSet = RasterDatasetFactory.Open(inputRasterFilePath, new RasterOpenArgs() { CacheMode = RasterCacheMode.Native, AccessMode = RasterAccessMode.Read });
            RasterInfo inputRasterInfo = inputDataSet.Info;

            if (outputRasterDriverID == null)
            {
                outputRasterDriverID = inputRasterInfo.DriverID;
            }

            RasterApiOptions apiOptions = new RasterApiOptions();

            if (creationOptions != null)
            {
                apiOptions.CreationOptions = creationOptions;
            }

            if (finalizationOptions != null)
            {
                apiOptions.FinalizationOptions = finalizationOptions;
            }

            string fileExtension = RasterDriverUtil.GetDriverCapabilities(outputRasterDriverID).Extension;

            if (outputRasterFilePath == null)
            {
                // The default name adds "Bands" after the field name, which keeps it distinct from
                // the whole-field output of the overload above.
                outputRasterFilePath = System.IO.Path.GetDirectoryName(inputRasterFilePath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(inputRasterFilePath)
                    + "_" + inputRasterInfo.FieldInfo[(int)fieldIndex].Name + "Bands" + fileExtension;
            }

            IList<uint> bandIndices = null;
            bandIndices = new List<uint>(BandIndexes);

            // Custom mode limits the output to the listed bands of this one field, in the order
            // given.
            apiOptions.FieldBandFilter = new FieldBandFilter() { Mode = FieldBandFilterMode.Custom, FieldIndex = fieldIndex, BandIndices = bandIndices };

            MIRasterError.VerifyRetValue(NativeMethods.MIR_Convert(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID,
                GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));

            inputDataSet.Close(null);
        }

        /// <summary>
        /// Extract all fields and bands from an input image into separate images of a certain format.
        /// For example an MRR containing a FLOAT32 grid and RGB may be separated into a float32 grid and RGB image.
        /// If output directory is not specified then it defaults to the input folder.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolutre path of input raster file</param>
        public static void Extract(string inputRasterFilePath)
        {
            // The cast selects the overload taking a string driver and a string array of paths.
            Extract(inputRasterFilePath, (String)null, null, null, null, null);
        }

        /// <summary>
        /// Extract all fields and bands from an input image into separate images of a certain format.
        /// For example an MRR containing a FLOAT32 grid and RGB may be separated into a float32 grid and RGB image.
        /// If output directory is not specified then it defaults to the input folder.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolutre path of input raster file</param>
        /// <param name="outputRasterDriverID">Driver format of the output file (use null for Raster Engine core defaults such as extracting MRRs from MRR)</param>
        /// <param name="outputRasterFilePaths">An array of absolute paths for specifying extracted raster file paths. The extracted raster file paths are
        /// associated with raster files correspondingly by using the same index in the input raster file paths. This array is assumed to have
        /// exactly one entry for ASCII grid and Band Interleaved By Line bands, two entries for GeoTiff XYZ bands and three entries for DEMs with 3 bands
        /// see RasterProcessing::GetSuggestuledRasterInfo</param>
        public static void Extract(string inputRasterFilePath, string outputRasterDriverID, String[] outputRasterFilePaths)
        {
            Extract(inputRasterFilePath, outputRasterDriverID, outputRasterFilePaths, null, null, null);
        }

        /// <summary>
        /// Extract one field and all bands from an input image into separate images of a certain format.
        /// For example an MRR containing a FLOAT32 grid and RGB may be separated into a float32 grid and RGB image.
        /// Two fields in the output raster are written to the same file using an encoding methodology.
        /// If output directory is not specified then it defaults to the input folder.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolutre path of input raster file</param>
        /// <param name="fieldIndex">Zero based index of the field to be extracted from the raster file.</param>
        public static void Extract(string inputRasterFilePath, uint fieldIndex)
        {
            // The casts select the single-path overload rather than the array or band-index ones.
            Extract(inputRasterFilePath, fieldIndex, (string)null, (string)null, null, null, null);
        }

        /// <summary>
        /// Extract one field and the given bands from an input image into an image of the format of the input.
        /// If output directory is not specified then it defaults to the input folder.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of input raster file</param>
        /// <param name="fieldIndex">Zero based index of the field to be extracted from the raster file.</param>
        /// <param name="bandIndexes">Zero based indexes of the bands to be extracted from the field.</param>
        public static void Extract(string inputRasterFilePath, uint fieldIndex, uint[] bandIndexes)
        {
            Extract(inputRasterFilePath, fieldIndex, bandIndexes, null, null, null, null, null);
        }

        /// <summary>
        /// Extract one field and all bands from an input image into separate images of a certain format.
        /// For example an raster containing a FLOAT32 grid and RGB may be separated into a float32 grid and RGB image. Raster types MrSID .sid and GeoTIFF tested.
        /// If a single-file output is desired the caller is responsible for adding the bands together into a single bands/fields format i.e. MRR.
        /// If output directory is not specified then it defaults to the input folder.
        /// </summary>
        /// <param name="inputRasterFilePath">Absolute path of input raster file</param>
        /// <param name="fieldIndex">Field index from which separate images extracted.</param>
        /// <param name="multiFieldOutput">If true, creates one file for each output field.
        /// if false, all fields are put into one band interleaved raster file.  If true, use
        /// value of parameter outputRasterFilePaths null or an array of string to specify field's path. 
        /// If false, use value of parameter outputRasterFilePaths null or length 1 of string array to specify field's path.
        /// be saved into output. If outputRasterFilePaths length is 0 then output is saved in the output folder with three outputs of 
        /// the names of the band included in the output path.</param>
        /// <param name="outputRasterDriverID">Driver format of the output file (use null for Raster Engine core defaults such as extracting MRRs from MRR)</param>
        /// <param name="outputRasterFilePaths">Used in three different ways. When value of parameter multiFieldOutput is true, the string array includes paths for saving each output field.
        /// When value of parameter multiFieldOutput is false, one element of string array specifies output path so that all value of array elements are passed to array element one by one.
        /// If output directory is not specified then it defaults to the input folder with the judgement of the length of this string array.
        /// </param>
        /// <param name="creationOptions">Optional values that control the API's behaviour. If not specified default parameters are used.<br></br></param>
        /// <param name="finalizationOptions">Optional values that control the API's behaviour. If not specified default parameters are used.<br></br></param>
        /// <param name="progressTracker">Progress tracker that enables the API to report progress and is able to be cancelled API operations are designed to run across threads</param>
		public static void Extract(string inputRasterFilePath, uint fieldIndex, bool multiFieldOutput, string outputRasterDriverID = null, String[] outputRasterFilePaths = null, RasterCreationOptions creationOptions = null, RasterFinalizationOptions finalizationOptions = null, IRasterProgressTracker progressTracker = null)
        {
            // The single-file case uses only the first supplied path and delegates to the
            // whole-field extraction.
            if (!multiFieldOutput)
            {
                if (outputRasterFilePaths != null)
                {
                    Extract(inputRasterFilePath, fieldIndex, outputRasterDriverID, outputRasterFilePaths[0],
                        creationOptions, finalizationOptions, progressTracker);
                    return;
                }
                Extract(inputRasterFilePath, fieldIndex, outputRasterDriverID, null,
                    creationOptions, finalizationOptions, progressTracker);
                return;
            }

            //Random chunking iterator for input
            IRasterDataset inputDataset = RasterDatasetFactory.Open(inputRasterFilePath, new RasterOpenArgs() { CacheMode = RasterCacheMode.Native, AccessMode = RasterAccessMode.Read });
            RasterInfo inputInfo = inputDataset.Info;

            if (outputRasterDriverID == null)
            {
                outputRasterDriverID = inputInfo.DriverID;
            }
            string outputFileExt = RasterDriverUtil.GetDriverCapabilities(outputRasterDriverID).Extension;

            String redOutputRasterPath = null;
            String greenOutputRasterPath = null;
            String blueOutputRasterPath = null;

            if (outputRasterFilePaths == null)
            {
                // Default names use bands 1, 2 and 3 of the field, so that field must have at
                // least four band entries.
                redOutputRasterPath = System.IO.Path.GetDirectoryName(inputRasterFilePath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(inputRasterFilePath) +
                    "_" + inputInfo.FieldInfo[(int)fieldIndex].Name
                    + "_" + inputInfo.FieldInfo[(int)fieldIndex].BandInfo[1].Name
                    + outputFileExt;
                greenOutputRasterPath = System.IO.Path.GetDirectoryName(inputRasterFilePath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(inputRasterFilePath) +
                    "_" + inputInfo.FieldInfo[(int)fieldIndex].Name
                    + "_" + inputInfo.FieldInfo[(int)fieldIndex].BandInfo[2].Name
                    + outputFileExt;
                blueOutputRasterPath = System.IO.Path.GetDirectoryName(inputRasterFilePath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(inputRasterFilePath) +
                    "_" + inputInfo.FieldInfo[(int)fieldIndex].Name
                    + "_" + inputInfo.FieldInfo[(int)fieldIndex].BandInfo[3].Name
                    + outputFileExt;
            }
            else
            {
                // A supplied array must hold at least three paths, used in red, green, blue order.
                redOutputRasterPath = outputRasterFilePaths[0];
                greenOutputRasterPath = outputRasterFilePaths[1];
                blueOutputRasterPath = outputRasterFilePaths[2];
            }

            // Each output is created from the input's info, so it gets the input's dimensions and
            // layout.
            IRasterDataset redOutputDataset = RasterDatasetFactory.Create(redOutputRasterPath, inputInfo.DriverID, inputInfo, null);
            IRasterDataset greenOutputDataset = RasterDatasetFactory.Create(greenOutputRasterPath, inputInfo.DriverID, inputInfo, null);
            IRasterDataset blueOutputDataset = RasterDatasetFactory.Create(blueOutputRasterPath, inputInfo.DriverID, inputInfo, null);

            RasterRandomIterator inputIterator = inputDataset.GetRandomIterator(IteratorMode.Read, true);

            RasterRandomIterator redOutputIterator = redOutputDataset.GetRandomIterator(IteratorMode.Write, true);
            RasterRandomIterator greenOutputIterator = greenOutputDataset.GetRandomIterator(IteratorMode.Write, true);
            RasterRandomIterator blueOutputIterator = blueOutputDataset.GetRandomIterator(IteratorMode.Write, true);

            // All iterators are begun before any cell access and ended only after the loop
            // finishes.
            inputIterator.Begin();


            redOutputIterator.Begin();
            greenOutputIterator.Begin();
            blueOutputIterator.Begin();

            IRandomBand inputBand = inputIterator[0];           //Get 0th Random band from the inputIterator


            IRandomBand redOutputBand = redOutputIterator[0];   //Get 0th Random band from the redOutputIterator
            IRandomBand greenOutputBand = greenOutputIterator[0];   //Get 0th Random band from the greenOutputIterator
            IRandomBand blueOutputBand = blueOutputIterator[0];   //Get 0th Random band from the blueOutputIterator

            //Read (input) - Write (output) loop ------------------
            for (long iRow = 0; iRow < (long)inputInfo.FieldInfo[(int)fieldIndex].Height; ++iRow)        //Row loop over the entire raster dataset height
            {
                // Width and height come from the selected field, so every cell of that field is
                // visited row by row.
                for (long iCol = 0; iCol < (long)inputInfo.FieldInfo[(int)fieldIndex].Width; ++iCol)        //Column loop over the entire raster datase width
                {
                    uint rgbValue = 0;
                    bool isNull = false;

                    // Each cell is read once as a packed value and written to all three outputs,
                    // carrying the null flag with it.
                    inputBand.GetCellValue(iCol, iRow, out rgbValue, out isNull);

                    // Each output receives the packed value under its own mask, not a shifted
                    // single channel.
                    redOutputBand.SetCellValue(iCol, iRow, rgbValue & 0xff0000ff, isNull);
                    greenOutputBand.SetCellValue(iCol, iRow, rgbValue & 0xff00ff00, isNull);
                    blueOutputBand.SetCellValue(iCol, iRow, rgbValue & 0xffff0000, isNull);
                }
            }
            inputIterator.End();
            redOutputIterator.End();
            greenOutputIterator.End();
            blueOutputIterator.End();
            //-----------------------------------------------------

            IRasterFinalizationArgs outputFinalizationArgs = new RasterFinalizationArgs();

            // Without options, the default finalization arguments are used for all three outputs.
            if (finalizationOptions != null)
            {
                outputFinalizationArgs.Options = finalizationOptions;
            }

            // One finalization argument object is shared by the three closes.
            redOutputDataset.Close(outputFinalizationArgs);
            greenOutputDataset.Close(outputFinalizationArgs);
            blueOutputDataset.Close(outputFinalizationArgs);
            // The input is closed last, after every output has been finalized.
            inputDataset.Close(null);
        }
    }
}
