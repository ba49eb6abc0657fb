using TeltaTro.RasterEngine.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

//Suppress the warning about the lack of Microsoft xml comments 
#pragma warning disable 1591

namespace TeltaTro.RasterEngine.Operations
{
    /// <summary>
    /// Class RasterAnalysis. 
    /// </summary>
    public static class RasterAnalysis
    {

        /// <summary>
        /// Get the raster cell values associated with each point in a TeltaTro tab file point data set, 
        /// writing the results to a new TeltaTro tab file. Note that progressTracker may be null.
        /// </summary>
        /// <param name="inputTabFilePath">Path used to read the Input point locations</param>
        /// <param name="inputRasterFilePaths">Paths to the input rasters</param>
        /// <param name="outputTabFilePath">Path to generate the Output points</param>
        /// <param name="fieldBandFilters">The fields and bands to read from the internal gag file</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        /// <exception cref="TeltaTro.RasterEngine.Common.MIRasterException">Throws MIRasterException in case the native api returns error code.</exception>
        public static void GetPointCellValues(string inputTabFilePath, string[] inputRasterFilePaths, string outputTabFilePath,
            FieldBandFilter[] fieldBandFilters = null, IRasterProgressTracker progressTracker = null)
        {
            // The native call takes the grid count separately from the path array, so this count
            // must match inputRasterFilePaths exactly. A null array throws here before anything is
            // logged.
            uint nNumGrids = (uint)inputRasterFilePaths.Length;
            // When no filters are given, a single filter (0, 0) is used, so the native side always
            // receives at least one field/band entry.
            FieldBandFilter[] internalFieldBandFilters = fieldBandFilters ?? new FieldBandFilter[1] { new FieldBandFilter(0, 0) };

            // Only the paths are logged; the field/band filters are not part of the log entry.
            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputTabFilePath",inputTabFilePath),
                        new KeyValuePair<string,object>("inputRasterFilePaths",inputRasterFilePaths),
                        new KeyValuePair<string,object>("outputTabFilePath",outputTabFilePath),
                    };

            LogUtility.WriteLog("RasterAnalysis.GetPointCellVal", inputParams);
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetPointCellVal(inputTabFilePath, nNumGrids,
                                                                    inputRasterFilePaths, outputTabFilePath, (uint)internalFieldBandFilters.Length,
                                                                    FieldBandFilter.GetMarshalData(internalFieldBandFilters),
                                                                    RasterProgressFactory.GetHandle(progressTracker)));
            // Only the filters in internalFieldBandFilters are disposed, and that includes any
            // filters the caller passed in, so they cannot be reused after this call. This loop is
            // skipped if VerifyRetValue throws, and then the filters are not disposed.
            foreach (FieldBandFilter f in internalFieldBandFilters)
            {
                if (f != null)
                {
                    f.Dispose();
                }
            }
        }

        /// <summary>
        /// Similar to GetPointCellValues, but additionally, takes an array of RasterInputDetails which specifies
        /// the exact field/band from which to draw source values. Three additional parameters are specified in this method. 
        /// These parameters allow you to specify a column name and a replacement text to substitute for cell values which are either outright null cell 
        /// values, or do not exist at the target location
        /// </summary>
        /// <param name="inputTabFilePath">Path used to read the Input point locations</param>
        /// <param name="inputRasters">The array of rasters to use as point inspection value sources</param>
        /// <param name="outputTabFilePath">Path to generate the Output points</param>
        /// <param name="parameters">The array of point inspection parameters to use for each point inspection source. Length of both parameters and 
        ///                            inputRasters arrays must be the same.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        /// <exception cref="TeltaTro.RasterEngine.Common.MIRasterException">Throws MIRasterException in case the native api returns error code.</exception>
        public static void GetPointCellValuesEx(string inputTabFilePath, RasterInputDetails[] inputRasters, string outputTabFilePath,
                                                PointInspOutputTABMode tabMode, PointInspectionParametersEx[] parameters, IRasterProgressTracker progressTracker = null)
        {
            // The loop below indexes parameters with the same counter as inputRasters. A
            // parameters array shorter than inputRasters throws IndexOutOfRangeException while the
            // log entries are being built, before the native call.
            uint nNumGrids = (uint)inputRasters.Length;
            var inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputTabFilePath",inputTabFilePath),
                        new KeyValuePair<string,object>("TAB mode",tabMode),
                        new KeyValuePair<string,object>("outputTabFilePath",outputTabFilePath),
                    };

            // Each input adds eight log entries in a fixed order, so one log record holds every
            // raster with its column settings in sequence.
            for (uint iInput = 0; iInput < nNumGrids; iInput++)
            {
                inputParams.Add(new KeyValuePair<string, object>("inputRasterFilePath", inputRasters[iInput].RasterFilePath));
                inputParams.Add(new KeyValuePair<string, object>("inputRasterFieldId", inputRasters[iInput].FieldIndex));
                inputParams.Add(new KeyValuePair<string, object>("inputRasterBandId", inputRasters[iInput].BandIndex));
                inputParams.Add(new KeyValuePair<string, object>("customColInfo Column name", parameters[iInput].OutputColumnName));
                inputParams.Add(new KeyValuePair<string, object>("customColInfo Default null value flag ", parameters[iInput].DefaultNullVal));
                inputParams.Add(new KeyValuePair<string, object>("customColInfo null value", parameters[iInput].NullVal));
                inputParams.Add(new KeyValuePair<string, object>("customColInfo no cell value flag ", parameters[iInput].DefaultNoCellVal));
                inputParams.Add(new KeyValuePair<string, object>("customColInfo no cell value", parameters[iInput].NoCellVal));
            }
            LogUtility.WriteLog("RasterAnalysis.GetPointCellValuesCustomOutput", inputParams);


            // Marshal the custom columnn information
            PointInspectionParametersInternal[] pCustomColumnInfoInternallist = new PointInspectionParametersInternal[parameters.Length];
            // Each public parameter object is converted to its marshalled struct so the whole
            // array can cross to native code in one go. The count passed to native code is
            // parameters.Length, which is separate from nNumGrids.
            for (uint iCustomColInfo = 0; iCustomColInfo < (uint)parameters.Length; iCustomColInfo++)
            {
                pCustomColumnInfoInternallist[iCustomColInfo] = parameters[iCustomColInfo].GetMarshalData();
            }

            // In InMemoryBuffer mode the output path is replaced by null, so whatever the caller
            // supplied for outputTabFilePath is ignored in that mode.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetPointCellValCustomOutput(inputTabFilePath,
                                                                    nNumGrids,
                                                                    RasterInputDetails.GetMarshalData(inputRasters),
                                                                    tabMode == PointInspOutputTABMode.InMemoryBuffer ? null: outputTabFilePath,
                                                                    tabMode,
                                                                    (uint)parameters.Length,
                                                                    pCustomColumnInfoInternallist,
                         RasterProgressFactory.GetHandle(progressTracker)));
        }


        /// <summary>
        /// Similar to GetPointCellValues, but additionally, takes an array of RasterInputDetails which specifies
        /// the exact field/band from which to draw source values. Three additional parameters are specified in this method. 
        /// These parameters allow you to specify a column name and a replacement text to substitute for cell values which are either outright null cell 
        /// values, or do not exist at the target location
        /// </summary>
        /// <param name="inputTabFilePath">Path used to read the Input point locations</param>
        /// <param name="inputRasters">The array of rasters to use as point inspection value sources</param>
        /// <param name="outputTabFilePath">Path to generate the Output points</param>
        /// <param name="parameters">The array of point inspection parameters to use for each point inspection source. Length of both parameters and 
        ///                            inputRasters arrays must be the same.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        /// <exception cref="TeltaTro.RasterEngine.Common.MIRasterException">Throws MIRasterException in case the native api returns error code.</exception>
        public static void GetPointCellValues(string inputTabFilePath, RasterInputDetails[] inputRasters, string outputTabFilePath,
            PointInspOutputTABMode tabMode, PointInspectionParameters[] parameters, IRasterProgressTracker progressTracker = null)
        {
            // This overload matches GetPointCellValuesEx step for step; only the parameter type
            // differs. The two should be kept in step when either one changes.
            uint nNumGrids = (uint)inputRasters.Length;
            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputTabFilePath",inputTabFilePath),
                        new KeyValuePair<string,object>("TAB mode",tabMode),
                        new KeyValuePair<string,object>("outputTabFilePath",outputTabFilePath),
                    };

            // Every entry is logged by indexing parameters with the raster index, so parameters
            // must hold at least as many entries as inputRasters.
            for (uint iInput = 0; iInput < nNumGrids; iInput++)
            {
                inputParams.Add(new KeyValuePair<string, object>("inputRasterFilePath", inputRasters[iInput].RasterFilePath));
                inputParams.Add(new KeyValuePair<string, object>("inputRasterFieldId", inputRasters[iInput].FieldIndex));
                inputParams.Add(new KeyValuePair<string, object>("inputRasterBandId", inputRasters[iInput].BandIndex));
                inputParams.Add(new KeyValuePair<string, object>("customColInfo Column name", parameters[iInput].OutputColumnName));
                inputParams.Add(new KeyValuePair<string, object>("customColInfo Default null value flag ", parameters[iInput].DefaultNullVal));
                inputParams.Add(new KeyValuePair<string, object>("customColInfo null value", parameters[iInput].NullVal));
                inputParams.Add(new KeyValuePair<string, object>("customColInfo no cell value flag ", parameters[iInput].DefaultNoCellVal));
                inputParams.Add(new KeyValuePair<string, object>("customColInfo no cell value", parameters[iInput].NoCellVal));
            }
            // This writes the same log tag as the Ex overload, so the log alone does not tell the
            // two overloads apart.
            LogUtility.WriteLog("RasterAnalysis.GetPointCellValuesCustomOutput", inputParams);


            // Marshal the custom columnn information
            PointInspectionParametersInternal[] internalParams = new PointInspectionParametersInternal[parameters.Length];
            for (uint iCustomColInfo = 0; iCustomColInfo < (uint)parameters.Length; iCustomColInfo++)
            {
                internalParams[iCustomColInfo] = parameters[iCustomColInfo].GetMarshalData();                
            }

            // As in the Ex overload, InMemoryBuffer mode sends a null output path whatever the
            // caller passed.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetPointCellValCustomOutput(inputTabFilePath,
                                                                    nNumGrids,
                                                                    RasterInputDetails.GetMarshalData(inputRasters),
                                                                    tabMode == PointInspOutputTABMode.InMemoryBuffer ? null : outputTabFilePath,
                                                                    tabMode,
                                                                    (uint)parameters.Length,
                                                                    internalParams,
                         RasterProgressFactory.GetHandle(progressTracker)));
        }


        /// <summary>
        /// Get polygon statistics for the specified polygon category and grid combination.
        /// </summary>
        /// <param name="inputTabFilePath">the input polygon file (tab file)</param>
        /// <param name="inputRasterFilePaths">the input raster files (tif/adf/sid)</param>
        /// <param name="outputTabFilePath">the output file (tab file) results are added to the input polygon file</param>
        /// <param name="polygonStatistics">Enums to prompt the polygon statistics calculation</param>
        /// <param name="fieldIndex">Field index to be read from for grid values (applies to sid only)</param>
        /// <param name="bandIndex">Band Index to be read from for grid values (applies to sid only)</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        /// <exception cref="TeltaTro.RasterEngine.Common.MIRasterException">Throws MIRasterException in case the native api returns error code.</exception>
        public static void GetPolygonStatistics(string inputTabFilePath, string[] inputRasterFilePaths, string outputTabFilePath,
                                                PolygonStatisticFlags polygonStatistics, uint fieldIndex = 0, uint bandIndex = 0, IRasterProgressTracker progressTracker = null)
        {
            // This count goes to native code next to the path array and must equal its length.
            uint nNumGrids = (uint)inputRasterFilePaths.Length;

            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputTabFilePath",inputTabFilePath),
                        new KeyValuePair<string,object>("inputRasterFilePaths",inputRasterFilePaths),
                        new KeyValuePair<string,object>("outputTabFilePath",outputTabFilePath),
                        new KeyValuePair<string,object>("polygonStatistics",polygonStatistics),
                         new KeyValuePair<string,object>("fieldIndex",fieldIndex),
                        new KeyValuePair<string,object>("bandIndex",bandIndex),
                    };

            LogUtility.WriteLog("RasterAnalysis.GetPolygonStats", inputParams);
            // fieldIndex and bandIndex are passed for every raster in the set; there is no way to
            // set them per raster here.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetPolygonStats(inputTabFilePath, nNumGrids, inputRasterFilePaths, outputTabFilePath, polygonStatistics, fieldIndex, bandIndex,
                                                                    RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Get list of statistics for one or more rasters associated with the line segments of the input mif/tab line data set
        /// </summary>
        /// <param name="inputTabFilePath">the input line file (tab file)</param>
        /// <param name="inputRasterFilePaths">the input raster files (tif/adf/sid)</param>
        /// <param name="outputTabFilePath">the output file (tab file) results are added to the input line file</param>
        /// <param name="lineStatistics">Enums to prompt the line statistics calculation</param>
        /// <param name="fieldIndex">Field index to be read from for grid values (applies to sid only)</param>
        /// <param name="bandIndex">Band Index to be read from for grid values (applies to sid only)</param>
        /// <param name="sampleCount">number of samples if no output file defining sample points are provided</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        /// <exception cref="TeltaTro.RasterEngine.Common.MIRasterException">Throws MIRasterException in case the native api returns error code.</exception>
        public static void GetLineStatistics(string inputTabFilePath, string[] inputRasterFilePaths, string outputTabFilePath,
                                LineStatisticFlags lineStatistics, uint fieldIndex = 0, uint bandIndex = 0, uint sampleCount = 100, IRasterProgressTracker progressTracker = null)
        {
            // The grid count is logged explicitly here, and it is also sent to native code
            // alongside the paths.
            uint nNumGrids = (uint)inputRasterFilePaths.Length;

            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputTabFilePath",inputTabFilePath),
                        new KeyValuePair<string,object>("numGrids",nNumGrids),
                        new KeyValuePair<string,object>("inputRasterFilePaths",inputRasterFilePaths),
                        new KeyValuePair<string,object>("outputTabFilePath",outputTabFilePath),
                        new KeyValuePair<string,object>("lineStatistics",lineStatistics),
                        new KeyValuePair<string,object>("fieldIndex",fieldIndex),
                        new KeyValuePair<string,object>("bandIndex",bandIndex),
                        new KeyValuePair<string,object>("sampleCount",sampleCount),
                    };

            LogUtility.WriteLog("RasterAnalysis.GetLineStatistics", inputParams);
            // sampleCount defaults to 100 and is passed through unchanged.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetLineStats(inputTabFilePath, nNumGrids, inputRasterFilePaths, outputTabFilePath, lineStatistics, fieldIndex,
                                                                    bandIndex, sampleCount, RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Get the cross section view of a raster based on input path.
        /// </summary>
        /// <param name="inputPoints">input line of RasterPoint values, user responsible for proper memory management of array.</param>
        /// <param name="inputRasterFilePath">the input raster file path</param>
        /// <param name="sampleCount">number of values in each output line</param>
        /// <param name="distanceUnitCode">the TeltaTroUnitCode of the input line being used</param>
        /// <param name="fieldBandFilter">raster field/band combination to be processed.</param>
        /// <param name="readFromBaseResolutionOnly">true to read from file base resolution</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        /// <exception cref="TeltaTro.RasterEngine.Common.MIRasterException">Throws MIRasterException in case the native api returns error code.</exception>
        /// <returns>An array of calculated values</returns>
        public static RasterCrossSectionData[] GetCrossSection(RasterPoint[] inputPoints, string inputRasterFilePath,
                         uint sampleCount, TeltaTroUnitCode distanceUnitCode, FieldBandFilter fieldBandFilter = null,
                         bool readFromBaseResolutionOnly = true, IRasterProgressTracker progressTracker = null)
        {
            // This stays null until native code fills it through the ref argument. If the native
            // call fails, VerifyRetValue throws and nothing is returned.
            RasterCrossSectionData[] internalCrossSectionData = null;
            // A null filter is replaced by field 0, band 0. Unlike GetPointCellValues, the filter
            // is not disposed here.
            FieldBandFilter internalFieldBandFilter = (fieldBandFilter == null) ? new FieldBandFilter(0, 0) : fieldBandFilter;

            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputpoints",inputPoints),
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRasterFilePath),
                        new KeyValuePair<string,object>("fieldBandFilter",internalFieldBandFilter),
                        new KeyValuePair<string,object>("sampleCount",sampleCount),
                        new KeyValuePair<string,object>("distanceUnitCode",distanceUnitCode),
                        new KeyValuePair<string,object>("readFromBaseResolutionOnly",readFromBaseResolutionOnly),
                    };

            LogUtility.WriteLog("RasterAnalysis.GetXSection", inputParams);
            // The points array is passed directly to native code; the caller keeps ownership of
            // it, as the doc comment on inputPoints notes.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetXSection(inputPoints, inputRasterFilePath, internalFieldBandFilter.GetMarshalData(), sampleCount, distanceUnitCode, readFromBaseResolutionOnly, ref internalCrossSectionData, 
                RasterProgressFactory.GetHandle(progressTracker)));
            // The array length is decided by native code, and the shown code does not check it
            // against sampleCount.
            return internalCrossSectionData;
        }

        /// <summary>
        /// Get the cross section view of a raster by providing the input tab file with polyline geometry.
        /// </summary>
        /// <param name="inputTabFilePath">the input tab file path (line datasets)</param>
        /// <param name="inputRasterFilePath">the input raster file to extract the cross-section information from</param>
        /// <param name="outputTabFilePath">the output tab file path (polygon datasets)</param>
        /// <param name="fieldIndex">raster field to be used (only for SID raster)</param>
        /// <param name="bandIndex">raster band to be used (only for SID raster)</param>
        /// <param name="sampleCount">number of points along the line to use</param>
        /// <param name="distanceUnitCode">the TeltaTroUnitCode of the input line being used</param>
        /// <param name="readFromBaseResolutionOnly">true to read from file base resolution</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        /// <exception cref="TeltaTro.RasterEngine.Common.MIRasterException">Throws MIRasterException in case the native api returns error code.</exception>
        public static void GetCrossSection(string inputTabFilePath, string inputRasterFilePath, string outputTabFilePath,
                         uint fieldIndex, uint bandIndex,
                         uint sampleCount, TeltaTroUnitCode distanceUnitCode,
                         bool readFromBaseResolutionOnly = true, IRasterProgressTracker progressTracker = null)
        {
            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputTabFilePath",inputTabFilePath),
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRasterFilePath),
                        new KeyValuePair<string,object>("outputTabFilePath",outputTabFilePath),
                        new KeyValuePair<string,object>("fieldIndex",fieldIndex),
                        new KeyValuePair<string,object>("bandIndex",bandIndex),                        
                        new KeyValuePair<string,object>("sampleCount",sampleCount),
                        new KeyValuePair<string,object>("distanceUnitCode",distanceUnitCode),
                        new KeyValuePair<string,object>("readFromBaseResolutionOnly",readFromBaseResolutionOnly),
                    };

            LogUtility.WriteLog("RasterAnalysis.GetCrossSection", inputParams);
            // sampleCount is passed as out, so native code overwrites the local copy. Since it is
            // a by-value parameter, that value never reaches the caller, and the number of samples
            // actually used is lost.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_SaveXSection(inputTabFilePath, inputRasterFilePath, outputTabFilePath,
                        fieldIndex, bandIndex,
                        out sampleCount, distanceUnitCode, readFromBaseResolutionOnly, RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Packs the channels into one 32-bit value: red in the low byte, then green, blue, and t
        /// in the high byte. For example, R=0x12, G=0x34, B=0x56 and t=0 give 0x00563412. Each
        /// channel is assumed to be 0..255; a larger value would spill into the next byte.
        /// </summary>
        private static UInt32 Rgbt(uint r, uint g, uint b, uint t = 0) { return (t << 24) | (b << 16) | (g << 8) | r; }

        /// <summary>
        /// Converts a System.Drawing.Color into the ColorInfo layout used by reclassification. It
        /// carries both the separate channels and the packed value, with the alpha of the source
        /// color dropped.
        /// </summary>
        private static Common.ColorInfo GetColorInfo(System.Drawing.Color color)
        {
            ColorInfo ciColor = new ColorInfo();
            ciColor.Red = color.R;
            ciColor.Green = color.G;
            ciColor.Blue = color.B;
            // The packed field is built from the same channels with t forced to 0, so it always
            // agrees with Red, Green and Blue.
            ciColor.RGB = Rgbt(color.R, color.G, color.B, 0);
            return ciColor;
        }

        /// <summary>
        /// ClassifyGrid - Classifies a grid into a specified number of class with new data
        /// </summary>
        /// <param name="inputRasterFilePath">Path of the Input raster file.</param>
        /// <param name="outputRasterFilePath">Path of the Output raster file.</param>
        /// <param name="outputRasterDriverID">DriverID of the Output raster file.</param>
        /// <param name="outputClassType">Output format of the new data</param>
        /// <param name="classInfo">Number of entries in the classInfo array</param>
        /// <param name="undefinedClassInfo">New information for out of bounds range</param>
        /// <param name="fieldIndex">Field index of the input raster to use in the analysis.</param>
        /// <param name="bandIndex">Band index of the input raster to use in the analysis.</param>
        /// <param name="writeColorMapping">If true will write NewColor to the output raster's colour mapping.</param>
        /// <param name="apiOptions">Options for API processing.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        public static void ClassifyRaster(string inputRasterFilePath, string outputRasterFilePath,
                                          string outputRasterDriverID, ClassificationType outputClassType,
                                          ClassInfo[] classInfo, UndefinedClassInfo undefinedClassInfo,
                                          uint fieldIndex = 0, uint bandIndex = uint.MaxValue, bool writeColorMapping = false,
                                          RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            // The class list is copied into internal structs before logging. A null classInfo
            // therefore throws here.
            uint nClassCount = (uint)classInfo.Length;
            ClassInfoInternal[] ClassInfoList = new ClassInfoInternal[classInfo.Length];

            for (int i = 0; i < classInfo.Length; i++)
            {
                ClassInfoList[i] = new ClassInfoInternal();
                ClassInfoList[i].LowerBound = classInfo[i].LowerBound;
                ClassInfoList[i].UpperBound = classInfo[i].UpperBound;
                ClassInfoList[i].NewValue = classInfo[i].NewValue;
                ClassInfoList[i].NewLabel = classInfo[i].NewLabel;
                // Only RGB is packed, with the top byte 0. Alpha in NewColor has no effect on the
                // native class color.
                ClassInfoList[i].NewColor = Rgbt(classInfo[i].NewColor.R, classInfo[i].NewColor.G, classInfo[i].NewColor.B, 0);
            }

            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRasterFilePath),
                        new KeyValuePair<string,object>("outputClassType",outputClassType),
                        new KeyValuePair<string,object>("classInfo",classInfo),
                        new KeyValuePair<string,object>("undefinedClassInfo",undefinedClassInfo),
                        new KeyValuePair<string,object>("outputRasterFilePath",outputRasterFilePath),
                        new KeyValuePair<string,object>("outputRasterDriverID",outputRasterDriverID),
                        new KeyValuePair<string,object>("fieldIndex",fieldIndex),
                        new KeyValuePair<string,object>("bandIndex",bandIndex),
                        new KeyValuePair<string,object>("writeColorMapping",writeColorMapping),
                        new KeyValuePair<string,object>("RasterApiOptions", RasterProcessing.GetRasterApiOptions(apiOptions))
            };

            LogUtility.WriteLog("RasterAnalysis.ClassifyRaster", inputParams);

            // undefinedClassInfo is dereferenced without a null check, so passing null throws
            // NullReferenceException after the log entry has already been written.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ClassifyGrids(inputRasterFilePath, outputClassType, nClassCount, ClassInfoList,
                                        outputRasterFilePath, outputRasterDriverID, fieldIndex, bandIndex, undefinedClassInfo.SetNullForUndefinedRange,
                                        undefinedClassInfo.UndefinedValue, undefinedClassInfo.UndefinedClassLabel,
                                        Rgbt(undefinedClassInfo.UndefinedClassColor.R, undefinedClassInfo.UndefinedClassColor.G, undefinedClassInfo.UndefinedClassColor.B, 0),
                                        writeColorMapping, RasterProcessing.GetRasterApiOptions(apiOptions).GetMarshalData(),
                                        RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Reclassifies a grid into another grid with new data
        /// </summary>
        /// <param name="inputRasterFilePath">Path of the Input raster file.</param>
        /// <param name="outputRasterFilePath">Path of the Output raster file.</param>
        /// <param name="outputRasterDriverID">DriverID of the Output raster file.</param>
        /// <param name="classInfo">An array of reclassification instructions</param>        
        /// <param name="fieldIndex">Field index of the input raster to use in the analysis.</param>
        /// <param name="apiOptions">Options for API processing.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        public static void ReclassifyRaster(string inputRasterFilePath, string outputRasterFilePath,
                                            string outputRasterDriverID, ReclassInfo[] classInfo,
                                            uint fieldIndex = 0, RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            uint nClassCount = (uint)classInfo.Length;
            // The array length comes from the same Length as the loop bound, so every slot is
            // filled before the native call.
            ReclassInfoInternal[] ReclassInfoList = new ReclassInfoInternal[nClassCount];
            for (int i = 0; i < classInfo.Length; i++)
            {
                ReclassInfoList[i] = new ReclassInfoInternal();
                ReclassInfoList[i].OldLabel = classInfo[i].OldLabel;
                ReclassInfoList[i].OldValue = classInfo[i].OldValue;
                ReclassInfoList[i].NewValue = classInfo[i].NewValue;
                ReclassInfoList[i].NewLabel = classInfo[i].NewLabel;
                // Reclassification passes colors as ColorInfo structs, whereas ClassifyRaster
                // passes them as packed uints. The native entry points expect different layouts.
                ReclassInfoList[i].NewColor = GetColorInfo(classInfo[i].NewColor);
                ReclassInfoList[i].SetNull = classInfo[i].SetNull;
            }

            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRasterFilePath),
                        new KeyValuePair<string,object>("classInfo",classInfo),
                        new KeyValuePair<string,object>("outputRasterFilePath",outputRasterFilePath),
                        new KeyValuePair<string,object>("outputRasterDriverID",outputRasterDriverID),
                        new KeyValuePair<string,object>("fieldIndex",fieldIndex),
                        new KeyValuePair<string,object>("RasterApiOptions", RasterProcessing.GetRasterApiOptions(apiOptions))
                    };

            LogUtility.WriteLog("RasterAnalysis.ReclassifyRaster", inputParams);
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReclassifyGrid(inputRasterFilePath, nClassCount, ReclassInfoList, outputRasterFilePath,
                                                                            fieldIndex, outputRasterDriverID, RasterProcessing.GetRasterApiOptions(apiOptions).GetMarshalData(), 
                                                                            RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Calculate equal range bins for a raster
        /// </summary>
        /// <param name="inputRasterFilePath">Path of the Input raster file.</param>
        /// <param name="binCount">The number of bins to calculate. Must be at least 1.</param>
        /// <param name="fieldIndex">Field index of the input raster to use in the analysis. Ignored for SID and JPG2000, as their underlying fields do not have value ranges</param>
        /// <param name="bandIndex">Band index of the input raster to use in the analysis. Ignored for SID and JPG2000, as their underlying bands do not have value ranges</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        /// <returns>A structure containing the equal range from values and to values. Note that if binCount is zero, 0 will be returned in the structure</returns>
        public static RasterValueBreaks CalculateEqualRangeBreaks(string inputRasterFilePath, uint binCount,
            uint fieldIndex = 0, uint bandIndex = 0, IRasterProgressTracker progressTracker = null)
        {
            // The result is allocated with binCount slots before the native call, because native
            // code writes into the FromValue and ToValue arrays in place.
            RasterValueBreaks bins = new RasterValueBreaks(binCount);

            // A zero binCount skips the native call and returns the empty structure. This
            // operation also writes no log entry, unlike the others.
            if (binCount > 0)
            {
                MIRasterError.VerifyRetValue(NativeMethods.MIR_CalcEqualRangeBreaks(inputRasterFilePath, binCount,
                                        bins.FromValue, bins.ToValue, fieldIndex, bandIndex, RasterProgressFactory.GetHandle(progressTracker)));
            }

            return bins;
        }


        /// <summary>
        /// Calculates the aspect grid for a raster file
        /// </summary>
        /// <param name="inputRasterFilePath">Path of the Input raster file.</param>
        /// <param name="outputRasterFilePath">Path of the Output raster file.</param>
        /// <param name="outputRasterDriverID">DriverID of the Output raster file.</param>
        /// <param name="zScale">Ratio of vertical units to horizontal units to adjust vertical scale when necessary.</param>
        /// <param name="analysisType">The surface analysis type.</param>
        /// <param name="analysisOptions">Slope, aspect or curvature specific options.</param>
        /// <param name="apiOptions">Options for API processing.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        public static void SurfaceAnalysis(string inputRasterFilePath, string outputRasterFilePath,
                                          string outputRasterDriverID, double zScale,
                                          SurfaceAnalysisType analysisType, SurfaceAnalysisOptions analysisOptions,
                                          RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRasterFilePath),
                        new KeyValuePair<string,object>("outputRasterFilePath",outputRasterFilePath),                        
                        new KeyValuePair<string,object>("outputRasterDriverID",outputRasterDriverID),
                        new KeyValuePair<string,object>("zScale",zScale),
                        new KeyValuePair<string,object>("slopeType",analysisType.ToString()),
                        new KeyValuePair<string,object>("analysisOptions",analysisOptions),
                        new KeyValuePair<string,object>("RasterApiOptions", RasterProcessing.GetRasterApiOptions(apiOptions))
                    };

            LogUtility.WriteLog("RasterAnalysis.SurfaceAnalysis", inputParams);

            // With no options given, the defaults are Profile curvature and slope in Degrees.
            SurfaceAnalysisOptionsInternal internalOptions = new SurfaceAnalysisOptionsInternal(CurvatureType.Profile, SlopeType.Degree);
            if (analysisOptions != null)
            {
                internalOptions = analysisOptions.GetMarshalData();
            }

            MIRasterError.VerifyRetValue(NativeMethods.MIR_SurfaceAnalysis(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, zScale, analysisType,
                                                                            internalOptions, RasterProcessing.GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }


        /// <summary>
        /// Generate a contour, which generates a line or region TeltaTro table from a raster input
        /// </summary>
        /// <param name="inputRasterFilePath">Path to the Input raster file.</param>
        /// <param name="outputTabFilePath">Path to the Output file.</param>
        /// <param name="resolution">Resolution factor for the output</param>
        /// <param name="contourOptions">Define the value range limits to the analysis</param>
        /// <param name="outputPolygons">True for Polygons, false for Polylines.</param>
        /// <param name="fieldBandFilter">Choose the field/band combination to base the analysis from.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        public static void Contour(string inputRasterFilePath, string outputTabFilePath, int resolution, ContourOptions contourOptions, bool outputPolygons,
                                    FieldBandFilter fieldBandFilter, IRasterProgressTracker progressTracker = null)
        {
            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRasterFilePath),
                        new KeyValuePair<string,object>("outputTabFilePath",outputTabFilePath),
                        new KeyValuePair<string,object>("resolution",resolution),                        
                        new KeyValuePair<string,object>("fieldBandFilter",fieldBandFilter),
                        new KeyValuePair<string,object>("ContourOptions",contourOptions),
                        new KeyValuePair<string,object>("outputPolygons",outputPolygons),
                    };

            LogUtility.WriteLog("RasterAnalysis.Contour", inputParams);

            // Logging happens before this check, so a null options object is still recorded. Code
            // 8 goes through VerifyRetValue to raise the same error type as a native failure; the
            // return is only reached if that call does not throw.
            if (contourOptions == null)
            {
                MIRasterError.VerifyRetValue(8);
                return;
            }
            // fieldBandFilter has no null guard here, so a null filter throws
            // NullReferenceException once GetMarshalData is called on it.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_Contour(inputRasterFilePath, outputTabFilePath, resolution, contourOptions.GetMarshalData(),
                outputPolygons, fieldBandFilter.GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));

            // These objects are kept reachable until native code has returned. This matters
            // because their marshalled data may still be in use during the call.
            GC.KeepAlive(contourOptions);
            GC.KeepAlive(fieldBandFilter);
        }

        /// <summary>
        /// This API is an alternative to the polygonise operation for polygonising classified rasters, 
        /// i.e. data where exactly two coordinates are adjacent in a polygon/output region file 
        /// if and only if their value from the raster is the same.
        /// </summary>
        /// <param name="inputRasterFilePath">Path to the Input raster file.</param>
        /// <param name="outputTabFilePath">Path to the Output file.</param>
        /// <param name="fieldIndex">Field index of the raster file from which output classes are to be taken.</param>
        /// <param name="polygonStyle">Defines the fill and outline style of the polygons</param>
        public static void ClassifiedPolygonContour(string inputRasterFilePath, string outputTabFilePath, UInt32 fieldIndex,
                                                    ClassifiedContourPolygonStyle polygonStyle = null, IRasterProgressTracker progressTracker = null)
        {
            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRasterFilePath),
                        new KeyValuePair<string,object>("outputTabFilePath",outputTabFilePath),
                        new KeyValuePair<string,object>("fieldIndex",fieldIndex),
                        new KeyValuePair<string,object>("polygonStyle",polygonStyle),            
                    };

            LogUtility.WriteLog("RasterAnalysis.ClassifiedPolygonContour", inputParams);

            // Polygonisation runs in three steps, Begin, SetIO and Run, on one handle. The order
            // must stay as it is.
            uint polygonContourHandle;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_PolygonisationBegin(out polygonContourHandle));
            // A null style is replaced with a default style. This happens after Begin, so the
            // handle already exists at this point.
            if (polygonStyle == null)
            {
                polygonStyle = new ClassifiedContourPolygonStyle();
            }

            MIRasterError.VerifyRetValue(NativeMethods.MIR_PolygonisationSetIO(polygonContourHandle,
                inputRasterFilePath, fieldIndex, outputTabFilePath, polygonStyle.FillColor, !polygonStyle.Outline, polygonStyle.ColorFromClassTable));

            // The handle is passed by ref, so Run can change or release it. If an earlier step
            // throws, the handle from Begin is not passed to any release call.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_PolygonisationRun(ref polygonContourHandle, RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Generate a polygon or line contour, which generates a line or region TeltaTro table from a raster input
        /// </summary>
        /// <param name="inputRaster">Input raster details.</param>
        /// <param name="outputTabFilePath">Path to the output file.</param>
        /// <param name="polygoniseParameters">Polygonise Parameters.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api.</param>
        /// <exception cref="TeltaTro.RasterEngine.Common.MIRasterException">Throws MIRasterException in case the native API returns error code.</exception>
        public static void Polygonise(RasterInputDetails inputRaster, string outputTabFilePath, PolygoniseParameters polygoniseParameters,
                                        IRasterProgressTracker progressTracker = null)
        {
            // Code 8 is raised for null parameters or a null input before any logging. This
            // assumes VerifyResult throws for that code; if it did not, the null would fail later
            // anyway.
            if (polygoniseParameters == null || inputRaster == null)
            {
                MIRasterError.VerifyResult(8);
            }

            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("RasterInputDetails",inputRaster),
                        new KeyValuePair<string,object>("outputTabFilePath",outputTabFilePath),
                        new KeyValuePair<string,object>("PolygoniseParameters", polygoniseParameters),            
                    };

            LogUtility.WriteLog("RasterAnalysis.Polygonise", inputParams);

            uint polygonContourHandle;
            MIRasterError.VerifyResult(NativeMethods.MIR_PolygonisationBegin(out polygonContourHandle));
            // GetMarshalData is marked obsolete, and warning 618 is suppressed only around this
            // argument.
            MIRasterError.VerifyResult(NativeMethods.MIR_PolygonisationSetParams(polygonContourHandle, inputRaster.GetMarshalData(), outputTabFilePath, polygoniseParameters.GetPolygoniseType(),
                # pragma warning disable 0618
                                    polygoniseParameters.GetMarshalData()));
            # pragma warning restore 0618

            // Run is the last of the three steps and needs the handle that SetParams configured.
            MIRasterError.VerifyResult(NativeMethods.MIR_PolygonisationRun(ref polygonContourHandle, RasterProgressFactory.GetHandle(progressTracker)));
        }


        /// <summary>
        /// The Viewshed API - single tower
        /// </summary>
        /// <param name="inputRasterFilePath">Input raster file path.</param>
        /// <param name="outputRasterFilePath">Path of the Output grid file.</param>
        /// <param name="outputRasterDriverID">DriverID of the Output raster file.</param>
        /// <param name="commonParameters">Viewshed Parameters.</param>
        /// <param name="singleTowerParameters">Parameters relevant to the single tower analysis.</param>
        /// <param name="coveragePercentage">A value ranging from 0 to 1.0, which contains the percentage of coverage, the bottom shifted towers contribute to the overall coverage and are excluded from the greedy algorithm.</param>
        /// <param name="apiOptions">Options for API processing.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        public static void Viewshed(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID,
                                ViewshedCommonParameters commonParameters, ViewshedSingleTowerParameters singleTowerParameters, ref double coveragePercentage,
                                RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRasterFilePath),
                        new KeyValuePair<string,object>("outputRasterFilePath",outputRasterFilePath),                        
                        new KeyValuePair<string,object>("outputRasterDriverID",outputRasterDriverID),
                        new KeyValuePair<string,object>("commonParameters",commonParameters),
                        new KeyValuePair<string,object>("singleTowerParameters",singleTowerParameters),
                        new KeyValuePair<string,object>("coveragePercentage",coveragePercentage),
                        new KeyValuePair<string,object>("RasterApiOptions", RasterProcessing.GetRasterApiOptions(apiOptions))
                    };

            LogUtility.WriteLog("RasterAnalysis.Viewshed", inputParams);

            // commonParameters and singleTowerParameters are dereferenced without a check, so null
            // throws before native code runs. coveragePercentage is both input and output.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ViewshedSingleTower(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, commonParameters.GetMarshalData(), 
                                        singleTowerParameters.GetMarshalData(), ref coveragePercentage,
                                         RasterProcessing.GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// The Viewshed API - multiple tower
        /// </summary>
        /// <param name="inputRasterFilePath">Input raster file path.</param>
        /// <param name="outputRasterFilePath">Path of the Output grid file.</param>
        /// <param name="outputRasterDriverID">DriverID of the Output raster file.</param>
        /// <param name="commonParameters">Viewshed Parameters.</param>
        /// <param name="multipleTowerParameters">Parameters relevant to the multiple towers analysis.</param>
        /// <param name="coveragePercentage">A value ranging from 0 to 1.0, which contains the percentage of coverage, the bottom shifted towers contribute to the overall coverage and are excluded from the greedy algorithm.</param>
        /// <param name="apiOptions">Options for API processing.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        public static void Viewshed(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID,
                                    ViewshedCommonParameters commonParameters,ViewshedMultipleTowerParameters multipleTowerParameters,  ref double coveragePercentage,
                                    RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {

            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRasterFilePath),
                        new KeyValuePair<string,object>("outputRasterFilePath",outputRasterFilePath),                        
                        new KeyValuePair<string,object>("outputRasterDriverID",outputRasterDriverID),
                        new KeyValuePair<string,object>("commonParameters",commonParameters),
                        new KeyValuePair<string,object>("multipleTowerParameters",multipleTowerParameters),
                        new KeyValuePair<string,object>("coveragePercentage",coveragePercentage),
                        new KeyValuePair<string,object>("RasterApiOptions", RasterProcessing.GetRasterApiOptions(apiOptions))
                    };
            LogUtility.WriteLog("RasterAnalysis.Viewshed", inputParams);
            
            // This follows the single-tower overload, but takes a multiple-tower parameter object
            // and calls a different native entry point.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ViewshedMultipleTowers(inputRasterFilePath, outputRasterFilePath, outputRasterDriverID, commonParameters.GetMarshalData(), 
                                                                multipleTowerParameters.GetMarshalData(), ref coveragePercentage, RasterProcessing.GetRasterApiOptions(apiOptions).GetMarshalData(),
                                                                 RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// The Line Of Sight API
        /// </summary>
        /// <param name="inputRaster">Input raster file path details.</param>
        /// <param name="parameters">Line of Sight Parameters.</param>
        /// <param name="outputTabFilePath">Path of the Output region file.</param>        
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        /// <returns>Structure with details of the maximum observed height, terrain height and LOS point.</returns>
        public static LineOfSightOutput LineOfSight(RasterInputDetails inputRaster, LineOfSightParameters parameters, string outputTabFilePath = null, IRasterProgressTracker progressTracker = null)
        {
            // The result struct is created before validation, so native code can fill it through
            // ref.
            LineOfSightOutput outputDetails = new LineOfSightOutput();
            if (inputRaster == null)
            {
                MIRasterError.VerifyResult(8);
            }

            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRaster.RasterFilePath),
                        new KeyValuePair<string,object>("outputTabFilePath",outputTabFilePath),
                        new KeyValuePair<string,object>("parameters",parameters)   
                    };

            LogUtility.WriteLog("RasterAnalysis.LineOfSight", inputParams);

            // outputTabFilePath may be null, its default, and is passed through unchanged.
            MIRasterError.VerifyResult(NativeMethods.MIR_LineOfSight(inputRaster.GetMarshalData(), outputTabFilePath, parameters,
                        ref outputDetails, RasterProgressFactory.GetHandle(progressTracker)));
            return outputDetails;
        }

        /// <summary>
        /// Calculates an approximation of the volume between a terrain surface and the specified plane.
        /// </summary>
        /// <param name="inputRaster">Input raster file details.</param>
        /// <param name="parameters">Parameters relevant to the volume operation.</param>
        /// <param name="outputRaster">Optional params for control over the outputted raster file.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        /// <returns>A structure containing information about the analysed cut and fill areas.</returns>
        public static VolumeOutput Volume(RasterInputDetails inputRaster, VolumeParameters parameters, OutputRasterDetails outputRaster = null, IRasterProgressTracker progressTracker = null)
        {
            if (inputRaster == null || parameters == null)
            {
                MIRasterError.VerifyResult(8);
            }

            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("RasterInputDetails",inputRaster),
                        new KeyValuePair<string,object>("VolumeParameters",parameters),
                        new KeyValuePair<string,object>("OutputRasterDetails",outputRaster)
                    };

            LogUtility.WriteLog("RasterAnalysis.Volume", inputParams);

            VolumeOutput outputDetails = new VolumeOutput();

            // With no output raster given, an empty internal struct is passed, so native code
            // always receives a value.
            OutputRasterDetailsInternals internalOutputRaster =
            outputRaster != null ? outputRaster.GetMarshalData() : new OutputRasterDetailsInternals();

            MIRasterError.VerifyResult(NativeMethods.MIR_Volume(inputRaster.GetMarshalData(), parameters.GetMarshalData(), ref outputDetails, internalOutputRaster, RasterProgressFactory.GetHandle(progressTracker)));
            return outputDetails;

        }

        /// <summary>
        /// Execute the operation as given in the XML file..
        /// </summary>
        /// <param name="xmlFilePath">File path of the XML File.</param>
        /// <param name="xmlString">XML String</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        public static void ExecuteProcess(string xmlFilePath, string xmlString, IRasterProgressTracker progressTracker = null)
        {
            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("xmlFilePath",xmlFilePath),
                    };

            // This logs under the "RasterAnalysis.Viewshed" tag, so entries from ExecuteProcess
            // look like viewshed calls in the log. Only the file path is logged, not xmlString.
            LogUtility.WriteLog("RasterAnalysis.Viewshed", inputParams);
            // The two trailing empty strings are fixed native arguments; this method never sets
            // them.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ExecuteProcess(xmlFilePath, xmlString, "", "", RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Render the specified raster file to another file.
        /// </summary>
        /// <param name="inputRasterFilePath">Input raster (path)</param>
        /// <param name="pixelsPerCell"> Zoom factor used when rendering - the number of pixels per raster cell</param>
        /// <param name="cellsPerPixel"> Zoom factor used when rendering - how many raster cells to use for one pixel</param>
        /// <param name="outputRasterFilePath">Raster file in which the render should be written to.</param>
        /// <param name="outputRasterDriverID">DriverID of the Output raster file.</param>
        /// <param name="apiOptions">Options for API processing.</param>
        /// <param name="progressTracker">The progress object to subscribe to for progress changes percentage communication between the native api and managed api</param>
        public static void RenderToFile(string inputRasterFilePath, string outputRasterFilePath, string outputRasterDriverID,
                                        uint pixelsPerCell = 0, uint cellsPerPixel= 0,
                                        RasterApiOptions apiOptions = null, IRasterProgressTracker progressTracker = null)
        {
            List<KeyValuePair<string, object>> inputParams = new List<KeyValuePair<string, object>>(){
                        new KeyValuePair<string,object>("inputRasterFilePath",inputRasterFilePath),
                        new KeyValuePair<string,object>("nPixelsPerCell",pixelsPerCell),
                        new KeyValuePair<string,object>("nCellsPerPixel",cellsPerPixel),
                        new KeyValuePair<string,object>("outputRasterFilePath",outputRasterFilePath),                        
                        new KeyValuePair<string,object>("commonParameters",outputRasterDriverID),
                        new KeyValuePair<string,object>("RasterApiOptions", RasterProcessing.GetRasterApiOptions(apiOptions))
                    };

            LogUtility.WriteLog("Utilities.RenderToFile", inputParams);

         // Both zoom factors default to 0 and are passed through without validation.
         MIRasterError.VerifyRetValue(NativeMethods.MIR_RenderToFile(inputRasterFilePath, pixelsPerCell, cellsPerPixel, outputRasterFilePath, outputRasterDriverID,
                                RasterProcessing.GetRasterApiOptions(apiOptions).GetMarshalData(), RasterProgressFactory.GetHandle(progressTracker)));
            
        }
    }
}
