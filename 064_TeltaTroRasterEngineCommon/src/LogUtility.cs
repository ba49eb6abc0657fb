/*
 * Appends diagnostic text for raster operations to a per-day log file, either as a single
 * timestamped message or as an operation name followed by an indented dump of its parameters. Each
 * call re-reads an enable flag and a log folder from a fixed registry key under
 * HKEY_LOCAL_MACHINE, and writes nothing unless the flag is nonzero. The parameter overload picks
 * a formatter for each value by testing its runtime type in a fixed order. It hands its open
 * StreamWriter to the private Write helpers, which may only be called while that writer is open.
 * Failures are swallowed, so logging never throws into the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TeltaTro.RasterEngine.Common
{
    // Used to Log Method Name and Input Parameters
    internal static class LogUtility
    {
        //Write log of generic sylte
        public static void WriteLog(string message)
        {
            // Everything is caught below and discarded, including file-system errors. A call that
            // cannot log simply returns, and the caller never learns that the line was lost.
            try
            {
                // The registry is read on every call, so changing EnableLogger takes effect
                // without a restart. Unlike the parameter overload, this overload does not take
                // _lockable, so its writes are not serialized against other threads in this
                // process.
                if (_isLoggingEnabled)
                {
                    //open File
                    using (System.IO.FileStream fs = new System.IO.FileStream(_logFilePath + GetFilenameDdmmyyyy("_Raster", ".log"), System.IO.FileMode.Append))
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                    {
                    // The file path is the log folder plus the date-stamped name from
                    // GetFilenameDdmmyyyy, so a folder value of Logs yields
                    // Logs\dd_MM_yyyy_Raster.log with today's digits filled in. FileMode.Append
                    // creates the file when it is absent and positions at its end. The timestamp
                    // is DateTime.Now in the current culture's default format, followed by one
                    // space and the message.
                    sw.WriteLine(DateTime.Now + " " + message);
                    // Flush pushes the buffered line to the file. Closing the writer also closes
                    // fs, so the explicit Close calls and the using blocks that follow release a
                    // handle that is already closed.
                    sw.Flush();
                    // close StreamWriter object 
                    sw.Close();
                    // close FileStream object 
                    fs.Close();
                    }
                }
            }

            catch (System.Exception) { }
        }

       

        ///Writes the log info.
        public static void WriteLog(string operationName, List<KeyValuePair<string, object>> parameterPairs)
        {
            // Same swallow-all contract as the message overload: any exception ends the entry and
            // returns silently. Lines already handed to the writer before the failure are still
            // flushed when the using block disposes it, so a truncated entry can appear in the
            // file.
            try
            {
                // The lock is taken before the enable check and held while the whole entry is
                // written, so entries from concurrent calls in this process do not interleave. It
                // does not coordinate with other processes. A FileStream opened this way lets
                // others share the file for reading only, so a second writer at the same moment
                // gets an IOException, which is swallowed.
                lock (_lockable)
                {
                    // Checked inside the lock, so even a disabled logger takes the lock and reads
                    // the registry once per call.
                    if (_isLoggingEnabled)
                    {
                        //open File
                        using (System.IO.FileStream fs = new System.IO.FileStream(_logFilePath + GetFilenameDdmmyyyy("_Raster", ".log"), System.IO.FileMode.Append))
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                        {
                        // Header line: the timestamp and the operation name. One indented block
                        // per parameter follows, in list order.
                        sw.WriteLine(DateTime.Now + " " + operationName);

                        // Duplicate keys are written once per occurrence, and an empty list
                        // produces just the header line. A null list throws here, and the outer
                        // catch leaves only the header in the file.
                        foreach (var param in parameterPairs)
                        {
                            // A null value is written as key : null, and no type test runs. For
                            // non-null values the if/else chain below picks the first matching
                            // type, so the order matters: a value whose type derives from one
                            // tested earlier takes that earlier branch. Anything unmatched ends in
                            // a tab-indented key : value line built from the value's ToString.
                            if (param.Value != null)
                            {
                                // This test stands alone rather than heading the else-if chain.
                                // After its block runs, the value is tested again from
                                // RasterFinalizationOptions downward, and unless it also matches a
                                // later type, the final branch adds a key : value line as well.
                                // Only file-level fields are printed here; Grouping is printed
                                // only by WriteInterpolationParameters.
                                if (param.Value is RasterInterpolationInputFileDetails)
                                {
                                    var info = (RasterInterpolationInputFileDetails)param.Value;
                                    sw.WriteLine("\tInputFiles  : ");
                                    sw.WriteLine("\t\tType  : " + info.FileType);
                                    sw.WriteLine("\t\tFile  : " + info.FilePath);
                                    sw.WriteLine("\t\tHeaderRows  : " + info.HeaderRows);
                                    sw.WriteLine("\t\tCoordinateSystem  : " + info.CoordSysString);
                                    sw.WriteLine("\t\tSubFile  : " + info.SubFileName);
                                    sw.WriteLine("\t\tInputCoordinateX  : " + info.XFieldIndex);
                                    sw.WriteLine("\t\tInputCoordinateY  : " + info.YFieldIndex);
                                    
                                    // When DataFieldIndexes is null, the DataFields heading is
                                    // left out. An empty collection prints the heading with no
                                    // entries.
                                    if (info.DataFieldIndexes != null)
                                    {
                                        sw.WriteLine("\t\t\tDataFields  : ");
                                        foreach (var dataFieldIndex in info.DataFieldIndexes)
                                        {
                                            sw.WriteLine("\t\t\tDataField  : " + dataFieldIndex);
                                        }
                                    }

                                }
                                // Prints the same fields, with the same labels, as
                                // WriteFinalizationOptions, so a change to the logged fields has
                                // to be made in both places to keep the two outputs matching.
                                if (param.Value is RasterFinalizationOptions)
                                {
                                    var options = (RasterFinalizationOptions)param.Value;
                                    sw.WriteLine("\tRasterFinalizationOptions -");
                                    sw.WriteLine("\t\tBuildOverviews  : " + options.BuildOverviews);
                                    sw.WriteLine("\t\tComputeStatistics  : " + options.ComputeStatistics);
                                    sw.WriteLine("\t\tStatisticsMode  : " + options.StatisticsMode);
                                    // _deleteRaster and _discardRaster are read directly, so these
                                    // members must stay accessible to this class.
                                    sw.WriteLine("\t\tDeleteRaster  : " + options._deleteRaster);
                                    sw.WriteLine("\t\tDiscardRaster  : " + options._discardRaster);

                                }
                                else if (param.Value is RasterCreationOptions)
                                {
                                    // WriteCreationOptions tolerates a null argument or a null
                                    // CompressionOptions and then prints only its heading.
                                    var options = (RasterCreationOptions)param.Value;
                                    WriteCreationOptions(sw, options);
                                }
                                else if (param.Value is RasterApiOptions)
                                {
                                    var options = (RasterApiOptions)param.Value;
                                    sw.WriteLine("\tRasterApiOptions -");
                                    // The four nested option objects are passed to helpers that
                                    // read them without null checks, except WriteCreationOptions.
                                    // A null FinalizationOptions, FieldBandFilter or ClipExtent
                                    // throws inside its helper, and the outer catch ends the entry
                                    // after the lines already written.
                                    WriteFinalizationOptions(sw, options.FinalizationOptions);
                                    WriteCreationOptions(sw, options.CreationOptions);
                                    WriteFieldBandFilter(sw, options.FieldBandFilter);
                                    WriteClipExtentDetails(sw, options.ClipExtent);
                                }
                                else if (param.Value is OutputCellSizeOptions)
                                {
                                    // The key goes on its own line and the three fields on the
                                    // next, formatted by string.Format with a leading space
                                    // instead of a tab.
                                    var cellSizeOptions = (OutputCellSizeOptions)param.Value;
                                    sw.WriteLine(param.Key + " :");
                                    sw.WriteLine(string.Format(" setOutputCellSize: {0}, outputCellSizeX: {1}, outputCellSizeY: {2}", cellSizeOptions.setOutputCellSize, cellSizeOptions.outputCellSizeX, cellSizeOptions.outputCellSizeY));
                                }
                                else if (param.Value is OutputOriginOptions)
                                {
                                    // The preceding is test guarantees that this as conversion
                                    // yields a non-null result.
                                    var outputOriginOptions = param.Value as OutputOriginOptions;
                                    sw.WriteLine(param.Key + " :");
                                    sw.WriteLine(string.Format(" setOutputOriginOptions: {0}, originX: {1}, originY: {2}",
                                        outputOriginOptions.setOutputOriginOptions, outputOriginOptions.originX, outputOriginOptions.originY));
                                }
                                else if (param.Value is Array)
                                {
                                    // Any array value of any element type lands here once the
                                    // specific types above have been rejected. The key is written
                                    // once as a heading, and each element is then dispatched by
                                    // its own runtime type, so an empty array leaves just the
                                    // heading. Collections that are not arrays, such as List<T>,
                                    // do not match; they fall through to the final branch, which
                                    // prints their ToString instead of their items.
                                    sw.WriteLine("\t" + param.Key + " : -");
                                    // A null element matches none of the type tests and reaches
                                    // the last branch, which writes two tabs and nothing else.
                                    foreach (object arr in param.Value as Array)
                                    {
                                        // Element tests follow the same first-match rule as the
                                        // outer chain, so their order decides which writer handles
                                        // an element.
                                        if (arr is ClassInfo)
                                        {
                                            WriteClassificationDetails(sw, (ClassInfo)arr);
                                        }
                                        else if (arr is ReclassInfo)
                                        {
                                            WriteReclassClassificationDetails(sw, (ReclassInfo)arr);
                                        }
                                        else if (arr is RasterPoint)
                                        {
                                            WriteRasterPoints(sw, (RasterPoint)arr);
                                        }
                                        else if (arr is RasterOutputFieldDetails)
                                        {
                                            WriteOutputRasterFieldDetails(sw, (RasterOutputFieldDetails)arr);

                                        }
                                        else if (arr is string)
                                        {
                                            // Every string element is treated as an input file
                                            // path, so any string array is labelled Input File
                                            // Path line by line, whatever it holds.
                                            WriteInputFilePaths(sw, (string)arr);
                                        }
                                        else if (arr is RasterExpressionInputs)
                                        {
                                            WriteRasterExpressionInputParams(sw, (RasterExpressionInputs)arr);
                                        }
                                        else if (arr is ControlPoint)
                                        {
                                            // Control points are written on a single line without
                                            // leading tabs, unlike the other element kinds.
                                            ControlPoint cpl = arr as ControlPoint;
                                            sw.WriteLine(string.Format("Label: {0},ImageX: {1}, ImageY: {2}, WorldX: {3}, WorldY: {4} ", cpl.Label, cpl.ImageX, cpl.ImageY, cpl.WorldX, cpl.WorldY));

                                        }
                                        else
                                        {
                                            // Unrecognised elements, including numbers and enums,
                                            // are written with their ToString under a two-tab
                                            // indent.
                                            sw.WriteLine("\t\t" + arr);
                                        }
                                    }
                                }
                                else if (param.Value is ContourOptions)
                                {
                                    // WriteContourOptions reads Levels and Styles without null
                                    // checks, while its other nested sections are guarded.
                                    var options = (ContourOptions)param.Value;
                                    WriteContourOptions(sw, options);
                                }
                                else if (param.Value is RasterEnvelope)
                                {
                                    // The maxima come before the minima here, whereas
                                    // WriteClipExtentDetails writes the minima first.
                                    var envelope = (RasterEnvelope)param.Value;
                                    sw.WriteLine("\tRasterEnvelope -");
                                    sw.WriteLine("\t\tXMax  : " + envelope.XMax);
                                    sw.WriteLine("\t\tXMin  : " + envelope.XMin);
                                    sw.WriteLine("\t\tYMax  : " + envelope.YMax);
                                    sw.WriteLine("\t\tYMin  : " + envelope.YMin);
                                }
                                else if (param.Value is SurfaceAnalysisOptions)
                                {
                                    var options = (SurfaceAnalysisOptions)param.Value;
                                    WriteSurfaceAnalysisOptions(sw, options);
                                }
                                else if (param.Value is ViewshedCommonParameters)
                                {
                                    // The three viewshed parameter types are tested separately. A
                                    // call that passes common and per-tower parameters as two list
                                    // entries therefore gets both blocks, each under its own
                                    // heading.
                                    var options = (ViewshedCommonParameters)param.Value;
                                    WriteViewshedCommonParameters(sw, options);
                                }
                                else if (param.Value is ViewshedSingleTowerParameters)
                                {
                                    var options = (ViewshedSingleTowerParameters)param.Value;
                                    WriteViewshedSingleTowerParameters(sw, options);
                                }
                                else if (param.Value is ViewshedMultipleTowerParameters)
                                {
                                    var options = (ViewshedMultipleTowerParameters)param.Value;
                                    WriteViewshedMultipleTowerParameters(sw, options);
                                }

                                else if (param.Value is FieldBandFilter)
                                {
                                    // A standalone FieldBandFilter uses the same writer as the one
                                    // nested in RasterApiOptions, so both render the same way.
                                    var filter = (FieldBandFilter)param.Value;
                                    WriteFieldBandFilter(sw, filter);
                                }
                                else if (param.Value is PolygonStatisticFlags)
                                {
                                    var flags = (PolygonStatisticFlags)param.Value;
                                    WritePlygonStatsFlagsParameters(sw, flags);
                                }
                                else if (param.Value is LineStatisticFlags)
                                {
                                    var flags = (LineStatisticFlags)param.Value;
                                    WriteLineStatsFlagsParameters(sw, flags);
                                }
                                else if (param.Value is RasterExpressionInputs)
                                {
                                    var expInput = (RasterExpressionInputs)param.Value;
                                    WriteRasterExpressionInputParams(sw, expInput);
                                }
                                else if (param.Value is RasterInterpolationOptions)
                                {
                                    // RasterInterpolationOptions gets the longest dump, covering
                                    // preferences, inputs, outputs, grid geometry, data
                                    // conditioning, LAS filtering and coincident points.
                                    var sframe = (RasterInterpolationOptions)param.Value;
                                    WriteInterpolationParameters(sw, sframe);

                                }
                                else if (param.Value is RasterInterpolationIDW)
                                {
                                    // Each interpolation method type has its own writer. They
                                    // share the Clipping and Smoothing sub-blocks but differ in
                                    // their method-specific fields.
                                    var sframe = (RasterInterpolationIDW)param.Value;
                                    WriteInterpolationIDWParameters(sw, sframe);
                                }
                                else if (param.Value is RasterInterpolationDistance)
                                {
                                    var sframe = (RasterInterpolationDistance)param.Value;
                                    WriteInterpolationDistanceParameters(sw, sframe);
                                }
                                else if (param.Value is RasterInterpolationDensity)
                                {
                                    var sframe = (RasterInterpolationDensity)param.Value;
                                    WriteInterpolationDensityParameters(sw, sframe);
                                }
                                    
                                else if (param.Value is RasterInterpolationStamp)
                                {
                                    var sframe = (RasterInterpolationStamp)param.Value;
                                    WriteInterpolationStampParameters(sw, sframe);
                                }
                                else if (param.Value is RasterInterpolationMinimumCurvature)
                                {
                                    var sframe = (RasterInterpolationMinimumCurvature)param.Value;
                                    WriteInterpolationMinimumCurvatureParameters(sw, sframe);
                                }
                                else if (param.Value is RasterInterpolationTriangulation)
                                {
                                    var sframe = (RasterInterpolationTriangulation)param.Value;
                                    WriteInterpolationTriangulationParameters(sw, sframe);
                                }
                                else if (param.Value is UndefinedClassInfo)
                                {
                                    // WriteClassificationNullDetails has its own null branch, but
                                    // the value here is already non-null, so the four
                                    // undefined-class fields are printed.
                                    var undefinedclassInfo = (UndefinedClassInfo)param.Value;
                                    WriteClassificationNullDetails(sw, undefinedclassInfo);
                                }
                                else if (param.Value is ClassifiedContourPolygonStyle)
                                {
                                    var contourStyle = (ClassifiedContourPolygonStyle)param.Value;
                                    // The labels differ from the properties they show: bClassData
                                    // shows ColorFromClassTable, bFilled shows FillColor and
                                    // bOutlined shows Outline.
                                    sw.WriteLine("\tbClassData : " + contourStyle.ColorFromClassTable.ToString());
                                    sw.WriteLine("\tbFilled : " + contourStyle.FillColor.ToString());
                                    sw.WriteLine("\tbOutlined : " + contourStyle.Outline.ToString());
                                }
                                else if (param.Value is LineOfSightParameters)
                                {
                                    var lineOfSightParams = (LineOfSightParameters)param.Value;
                                    WriteLineOfSightParameterDetails(sw, lineOfSightParams);
                                }
                                else if (param.Value is VolumeParameters)
                                {
                                    var volumeParams = (VolumeParameters)param.Value;
                                    WriteVolumeParameters(sw, volumeParams);
                                }
                                else if (param.Value is RasterInputDetails)
                                {
                                    var inputDetails = (RasterInputDetails)param.Value;
                                    WriteRasterInputDetails(sw, inputDetails);
                                }
                                else if (param.Value is RasterExportToTabOptions)
                                {
                                    var exportToTabOptions = (RasterExportToTabOptions)param.Value;
                                    WriteExportToTabOptionsDetails(sw, exportToTabOptions);
                                }
                                else if (param.Value is RasterInterpolationNearestNeighbour)
                                {
                                    // The nearest-neighbour and natural-neighbour parameters are
                                    // written inline rather than through a helper. ParameterType,
                                    // Clip and Smoothing are read without null checks.
                                    var nn = (RasterInterpolationNearestNeighbour)param.Value;
                                    sw.WriteLine("\t RasterInterpolationNearestNeighbour");
                                    sw.WriteLine("\t\tParameter Type -");
                                    sw.WriteLine("\t\t\tUnitsType  : " + nn.ParameterType.UnitsType);
                                    sw.WriteLine("\t\t\tUnitsCode  : " + nn.ParameterType.UnitCode);
                                    sw.WriteLine("\t\tClipping -");
                                    sw.WriteLine("\t\t\tMethod  : " + nn.Clip.Method);
                                    sw.WriteLine("\t\t\tNear  : " + nn.Clip.Near);
                                    sw.WriteLine("\t\t\tFar  : " + nn.Clip.Far);
                                    sw.WriteLine("\t\t\tKeepWithonPolygon  : " + nn.Clip.KeepWithinPolygon);
                                    sw.WriteLine("\t\t\tPolygonFile  : " + nn.Clip.PolygonFile);
                                    sw.WriteLine("\t\tMaxSearchDistance : " + nn.MaximumSearchDistance);
                                    sw.WriteLine("\t\tSmoothing -");
                                    sw.WriteLine("\t\t\tType  : " + nn.Smoothing.Type);
                                    sw.WriteLine("\t\t\tLevel  : " + nn.Smoothing.Level);

                                }
                                else if (param.Value is RasterInterpolationNaturalNeighbourIntegration)
                                {
                                    // Adds a Gaussian block between the parameter type and
                                    // clipping sections. Otherwise the layout matches the
                                    // nearest-neighbour branch above.
                                    var nn = (RasterInterpolationNaturalNeighbourIntegration)param.Value;
                                    sw.WriteLine("\t RasterInterpolationNaturalNeighbourIntegration");
                                    sw.WriteLine("\t\tParameter Type -");
                                    sw.WriteLine("\t\t\tParameterUnitsType : " + nn.ParameterType.UnitsType);
                                    sw.WriteLine("\t\t\tUnitsCode  : " + nn.ParameterType.UnitCode);
                                    sw.WriteLine("\t\tGaussian -");
                                    sw.WriteLine("\t\t\tDistanceWeighted  : " + nn.Gaussian.DistanceWeighted);
                                    sw.WriteLine("\t\t\tAutoRange  : " + nn.Gaussian.AutoRange);
                                    sw.WriteLine("\t\t\tRange  : " + nn.Gaussian.Range);
                                    sw.WriteLine("\t\tClipping -");
                                    sw.WriteLine("\t\t\tMethod  : " + nn.Clip.Method);
                                    sw.WriteLine("\t\t\tNear  : " + nn.Clip.Near);
                                    sw.WriteLine("\t\t\tFar  : " + nn.Clip.Far);
                                    sw.WriteLine("\t\t\tKeepWithonPolygon  : " + nn.Clip.KeepWithinPolygon);
                                    sw.WriteLine("\t\t\tPolygonFile  : " + nn.Clip.PolygonFile);
                                    sw.WriteLine("\t\tMaxSearchDistance : " + nn.MaximumSearchDistance);
                                    sw.WriteLine("\t\tSmoothing -");
                                    sw.WriteLine("\t\t\tType  : " + nn.Smoothing.Type);
                                    sw.WriteLine("\t\t\tLevel  : " + nn.Smoothing.Level);

                                }
                                    
                                else if (param.Value is RasterExportExOptions)
                                {
                                    // Export options are written with two tabs and no heading
                                    // line, so in the log they follow the previous parameter
                                    // directly.
                                    var options = (RasterExportExOptions)param.Value;
                                    sw.WriteLine("\t\t NullCellValue : " + options.NullCellValue);
                                    sw.WriteLine("\t\t Delimiter : " + options.Delimiter);
                                    sw.WriteLine("\t\t IsOriginTopLeft : " + options.IsOriginTopLeft);
                                    sw.WriteLine("\t\t IsXYLLCorner : " + options.IsXYLLCorner);
                                    sw.WriteLine("\t\t MaxDecimals : " + options.MaxDecimals.ToString());
                                    sw.WriteLine("\t\t IsOriginTopLeft : " + options.IsOriginTopLeft);
                                    sw.WriteLine("\t\t WriteCellXYCoordinates : " + options.WriteCellXYCoordinates);
                                }
                                else if (param.Value is RasterInputDetails)
                                {
                                    var info = (RasterInputDetails)param.Value;
                                    sw.WriteLine("\tInputFiles  : ");
                                    sw.WriteLine("\t\tFile  : " + info.RasterFilePath);
                                    sw.WriteLine("\t\tFieldIndex  : " + info.FieldIndex);
                                    sw.WriteLine("\t\tBandIndex  : " + info.BandIndex);
                                    sw.WriteLine("\t\tEventIndex  : " + info.EventIndex);
                                }
                                else if (param.Value is PolygoniseParameters)
                                {
                                    // GetPolygoniseType and GetUserBreaks are called for their
                                    // return values. User breaks are printed only when that call
                                    // returns non-null.
                                    var options = (PolygoniseParameters)param.Value;
                                    sw.WriteLine("\t\tPolygoniseType  : " + options.GetPolygoniseType());
                                    sw.WriteLine("\t\tFillColorFromSourceRaster  : " + options.FillColorFromSourceRaster);
                                    sw.WriteLine("\t\tOutlineColorFromSourceRaster  : " + options.OutlineColorFromSourceRaster);
                                    var userbreaks = options.GetUserBreaks();
                                    if (userbreaks != null)
                                    {
                                        // Each break is a tuple: Item1 is printed as min, Item2 as
                                        // max, and Item3 supplies the six style fields. Item3 is
                                        // read without a null check, so a break with no style
                                        // throws and ends the entry.
                                        foreach (Tuple<double, double, ContourStyle> item in userbreaks)
                                        {
                                            sw.WriteLine("\t\t\tmin  : " + item.Item1);
                                            sw.WriteLine("\t\t\tmax  : " + item.Item2);
                                            sw.WriteLine("\t\t\tcontourStyle  : ");
                                            sw.WriteLine("\t\t\t\tBrushPattern -   : " + item.Item3.BrushPattern);
                                            sw.WriteLine("\t\t\t\tBrushBackColor -   : " + item.Item3.BrushBackColor);

                                            sw.WriteLine("\t\t\t\tBrushForeColor -   : " + item.Item3.BrushForeColor);

                                            sw.WriteLine("\t\t\t\tLineColor -   : " + item.Item3.LineColor);

                                            sw.WriteLine("\t\t\t\tLinePattern -   : " + item.Item3.LinePattern);

                                            sw.WriteLine("\t\t\t\tLineWidth -   : " + item.Item3.LineWidth);

                                        }
                                    }
                                }
                                else if (param.Value is RasterInterpolationCoordinateConditioning)
                                {
                                    // Coordinate conditioning passed on its own is written by
                                    // WriteCoordinateConditioningDetails. Inside
                                    // WriteInterpolationParameters the same data is written inline
                                    // with a different layout.
                                    var coordCondition = (RasterInterpolationCoordinateConditioning)param.Value;
                                    WriteCoordinateConditioningDetails(sw, coordCondition);
                                }
                                else if (param.Value is LiDAR_TreeCanopy_CoverageParams)
                                {
                                    // The tree-canopy values are converted with as after a
                                    // matching is test, so the helpers never receive null from
                                    // here. Each helper has its own try/catch and writes an error
                                    // line instead of ending the entry.
                                    WriteLIDAR_TreeCanopyCoverageDetails(sw, param.Value as LiDAR_TreeCanopy_CoverageParams);
                                }
                                else if (param.Value is LiDAR_TreeCanopy_DensityParams)
                                {
                                    WriteLIDAR_TreeCanopyDensityDetails(sw, param.Value as LiDAR_TreeCanopy_DensityParams);
                                }
                                else if (param.Value is LiDAR_TreeCanopy_HeightParams)
                                {
                                    WriteLIDAR_TreeCanopyHeightDetails(sw, param.Value as LiDAR_TreeCanopy_HeightParams);
                                }
                                else
                                    sw.WriteLine("\t" + param.Key + " : " + param.Value); //Write param details
                            }
                            else
                                sw.WriteLine("\t " + param.Key + " : null"); //Write param details
                        }
                        // Reaching this Flush means no exception escaped a helper, so every
                        // parameter's lines are pushed to the file before the Close calls.
                        sw.Flush();
                        // close StreamWriter object 
                        sw.Close();
                        // close FileStream object 
                        fs.Close();
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Writes the clip rectangle minima first, then the maxima. Called only from the
        /// RasterApiOptions branch.
        /// </summary>
        private static void WriteClipExtentDetails(System.IO.StreamWriter sw, RasterClipExtent clipExtent)
        {
            sw.WriteLine("\tClipExtent -");
            sw.WriteLine("\t\tXMin  : " + clipExtent.XMin);
            sw.WriteLine("\t\tYMin  : " + clipExtent.YMin);
            sw.WriteLine("\t\tXMax  : " + clipExtent.XMax);
            sw.WriteLine("\t\tYMax  : " + clipExtent.YMax);
        }

        /// <summary>
        /// Layout for a standalone RasterInterpolationCoordinateConditioning: the method, the
        /// polygon flag, the bounds in X/Y min then max order, and finally the polygon file.
        /// </summary>
        private static void WriteCoordinateConditioningDetails(System.IO.StreamWriter sw, RasterInterpolationCoordinateConditioning coordinateConditioning)
        {
            sw.WriteLine("\t\tCoordinateConditioning -");
            sw.WriteLine("\t\tMethod  : " + coordinateConditioning.Method);
            sw.WriteLine("\t\tKeepWithingPolygon  : " + coordinateConditioning.KeepWithinPolygon);
            sw.WriteLine("\t\tXMin  : " + coordinateConditioning.MinimumX);
            sw.WriteLine("\t\tYMin  : " + coordinateConditioning.MinimumY);
            sw.WriteLine("\t\tXMax  : " + coordinateConditioning.MaximumX);
            sw.WriteLine("\t\tYMax  : " + coordinateConditioning.MaximumY);
            sw.WriteLine("\t\tPolygonFile  : " + coordinateConditioning.PolygonFile);
        }

        /// <summary>
        /// Writes the action and the constant plane, then two optional sections. The secondary
        /// raster's path, field and band appear only when SecondaryRaster is set, and the unit pair
        /// only when OptionalParams is set. BetweenRasters is always written, between the two
        /// optional sections.
        /// </summary>
        private static void WriteVolumeParameters(System.IO.StreamWriter sw, VolumeParameters volumeParams)
        {
            sw.WriteLine("\tVolumeParameters -");
            sw.WriteLine("\t\tAction  : " + volumeParams.Action);
            sw.WriteLine("\t\tConstantPlane  : " + volumeParams.ConstantPlane);
            if (volumeParams.SecondaryRaster != null)
            {
                sw.WriteLine("\t\tSecondaryRaster  Path : " + volumeParams.SecondaryRaster.RasterFilePath);
                sw.WriteLine("\t\tSecondaryRaster  FieldIndex : " + volumeParams.SecondaryRaster.FieldIndex);
                sw.WriteLine("\t\tSecondaryRaster  BandIndex : " + volumeParams.SecondaryRaster.BandIndex);
            }
            sw.WriteLine("\t\tBetweenRasters  : " + volumeParams.BetweenRasters);
            if (volumeParams.OptionalParams != null)
            {
                sw.WriteLine("\t\tVolume Units ");
                sw.WriteLine("\t\t\tRasterVerticalUnit  : " + volumeParams.OptionalParams.RasterVerticalUnit);
                sw.WriteLine("\t\t\tVolumeOutputUnit  : " + volumeParams.OptionalParams.VolumeOutputUnit);
            }
        }

        /// <summary>
        /// Four fixed lines for a single raster input. The same fields, minus EventIndex, appear
        /// for SecondaryRaster inside WriteVolumeParameters.
        /// </summary>
        private static void WriteRasterInputDetails(System.IO.StreamWriter sw, RasterInputDetails inputDetails)
        {
            sw.WriteLine("\tRasterInputDetails -");
            sw.WriteLine("\t\tRasterFilePath  : " + inputDetails.RasterFilePath);
            sw.WriteLine("\t\tFieldIndex  : " + inputDetails.FieldIndex);
            sw.WriteLine("\t\tBandIndex  : " + inputDetails.BandIndex);
            sw.WriteLine("\t\tEventIndex  : " + inputDetails.EventIndex);
        }

        /// <summary>
        /// The heading is always written, even for null options, so the log shows that the section
        /// was passed. PredictiveEncoding belongs to the creation options but is printed only when
        /// CompressionOptions is also set.
        /// </summary>
        private static void WriteCreationOptions(System.IO.StreamWriter sw, RasterCreationOptions creationOptions)
        {
            sw.WriteLine("\tRasterCreationOptions -");
            if (creationOptions != null && creationOptions.CompressionOptions != null)
            {
                sw.WriteLine("\t\tCompressionType  : " + creationOptions.CompressionOptions.CompressionType);
                sw.WriteLine("\t\tCompressionLevel  : " + creationOptions.CompressionOptions.CompressionLevel);
                sw.WriteLine("\t\tPredictiveEncoding  : " + creationOptions.PredictiveEncoding);
            }
        }

        /// <summary>
        /// The argument is read without a null check. A null argument throws on the first field and
        /// ends the caller's entry after the heading.
        /// </summary>
        private static void WriteFinalizationOptions(System.IO.StreamWriter sw, RasterFinalizationOptions finalizationOpts)
        {
            sw.WriteLine("\tRasterFinalizationOptions -");
            sw.WriteLine("\t\tBuildOverviews  : " + finalizationOpts.BuildOverviews);
            sw.WriteLine("\t\tComputeStatistics  : " + finalizationOpts.ComputeStatistics);
            sw.WriteLine("\t\tStatisticsMode  : " + finalizationOpts.StatisticsMode);
            sw.WriteLine("\t\tDeleteRaster  : " + finalizationOpts._deleteRaster);
            sw.WriteLine("\t\tDiscardRaster  : " + finalizationOpts._discardRaster);
        }

        /// <summary>
        /// Logs one calculator input: the alias, the field and the source file path. Reached both
        /// for a single value and for each element of an array.
        /// </summary>
        private static void WriteRasterExpressionInputParams(System.IO.StreamWriter sw, RasterExpressionInputs param)
        {
            sw.WriteLine("\tCalculator Expression parameter -");
            sw.WriteLine("\t\t File Alias : " + param.alias);
            sw.WriteLine("\t\t Field : " + param.field);
            sw.WriteLine("\t\t File Path : " + param.filePath);
        }

        /// <summary>
        /// param is already a string, so ToString returns it unchanged. Null elements never reach
        /// here, because they fail the is string test.
        /// </summary>
        private static void WriteInputFilePaths(System.IO.StreamWriter sw, string param)
        {
            sw.WriteLine("\t\tInput File Path : " + param.ToString());

        }

        /// <summary>
        /// One point per call, so an array of points produces a heading line for every point.
        /// </summary>
        private static void WriteRasterPoints(System.IO.StreamWriter sw, RasterPoint param)
        {
            sw.WriteLine("\t RasterPoints Parameters -");
            sw.WriteLine("\t\tX : " + param.X);
            sw.WriteLine("\t\tY : " + param.Y);

        }

        /// <summary>
        /// MiddleValue is printed under the label median.
        /// </summary>
        private static void WriteLineStatsFlagsParameters(System.IO.StreamWriter sw, LineStatisticFlags param)
        {
            sw.WriteLine("\tLineStatsFlags Parameters -");
            sw.WriteLine("\t\tmax : " + param.Max);
            sw.WriteLine("\t\tmin : " + param.Min);
            sw.WriteLine("\t\tmean : " + param.Mean);
            sw.WriteLine("\t\tmedian : " + param.MiddleValue);
            sw.WriteLine("\t\tRange : " + param.Range);
            sw.WriteLine("\t\tStartValue : " + param.StartValue);
            sw.WriteLine("\t\tEndValue : " + param.EndValue);
        }

        /// <summary>
        /// Writes every polygon statistic flag in a fixed order. SumOfCells appears under the label
        /// Node Sum and StandardDeviation under Std Dev.
        /// </summary>
        private static void WritePlygonStatsFlagsParameters(System.IO.StreamWriter sw, PolygonStatisticFlags param)
        {
            sw.WriteLine("\t PlygonStatsFlags Parameters -");
            sw.WriteLine("\t\tmax : " + param.Max);
            sw.WriteLine("\t\tmin : " + param.Min);
            sw.WriteLine("\t\tmean : " + param.Mean);
            sw.WriteLine("\t\tmedian : " + param.Median);
            sw.WriteLine("\t\tRange : " + param.Range);
            sw.WriteLine("\t\tCoefficientOfVariance : " + param.CoefficientOfVariance);
            sw.WriteLine("\t\tTotal Cells : " + param.TotalCells);
            sw.WriteLine("\t\tNode Sum : " + param.SumOfCells);
            sw.WriteLine("\t\tStd Dev : " + param.StandardDeviation);
            sw.WriteLine("\t\tUpperQuartile : " + param.UpperQuartile);
            sw.WriteLine("\t\tLowerQuartile : " + param.LowerQuartile);
            sw.WriteLine("\t\tInterQuartileRange : " + param.InterQuartileRange);
            sw.WriteLine("\t\tMode : " + param.Mode);
            sw.WriteLine("\t\tNullCellPercentage : " + param.NullCellPercentage);
            sw.WriteLine("\t\tNullCells : " + param.TotalNullCells);
            sw.WriteLine("\t\tTotalCells : " + param.TotalCells);
        }

        /// <summary>
        /// The old label and value identify the source class. The new colour, label and value
        /// describe its replacement, and SetNull is printed under the label out Class null.
        /// </summary>
        private static void WriteReclassClassificationDetails(System.IO.StreamWriter sw, ReclassInfo param)
        {
            sw.WriteLine("\tRe Classification Parameters -");
            sw.WriteLine("\t\tclass label : " + param.OldLabel);
            sw.WriteLine("\t\tClass value : " + param.OldValue);
            sw.WriteLine("\t\tnew classs color RGB : " + param.NewColor);
            sw.WriteLine("\t\tnew Class Name : " + param.NewLabel);
            sw.WriteLine("\t\tnew Class Value : " + param.NewValue);
            sw.WriteLine("\t\tout Class null : " + param.SetNull);
        }

        /// <summary>
        /// Used for the elements of classification arrays: prints the colour, the source value
        /// range, and the new value and label.
        /// </summary>
        private static void WriteClassificationDetails(System.IO.StreamWriter sw, ClassInfo param)
        {
            sw.WriteLine("\t Classification Parameters -");
            sw.WriteLine("\t\tcolor : " + param.NewColor);
            // This WriteLine overload treats its first argument as a composite format string, so
            // bounds 10 and 20 print as :10------20 with a trailing space. A literal brace added
            // to this text would need doubling; otherwise a FormatException ends the entry.
            sw.WriteLine("\t\tLowerBound-UpperBound of existing cell :{0}------{1} ", param.LowerBound, param.UpperBound);
            sw.WriteLine("\t\tnew Grid Value : " + param.NewValue);
            sw.WriteLine("\t\tnewClassName : " + param.NewLabel);

        }

        /// <summary>
        /// A null argument writes the heading a second time, followed by a null note instead of the
        /// four fields.
        /// </summary>
        private static void WriteClassificationNullDetails(System.IO.StreamWriter sw, UndefinedClassInfo param)
        {
            sw.WriteLine("\t Classification Undefined Class Info -");
            if (param != null)
            {
                sw.WriteLine("\t SetNullForUndefinedRange : " + param.SetNullForUndefinedRange);
                sw.WriteLine("\t UndefinedValue : " + param.UndefinedValue);
                sw.WriteLine("\t UndefinedClassLabel : " + param.UndefinedClassLabel);
                sw.WriteLine("\t UndefinedClassColor : " + param.UndefinedClassColor);
            }
            else
            {
                sw.WriteLine("\t Classification Undefined Class Info -");
                sw.WriteLine("\t UndefinedClassInfo is Null");
            }

        }

        /// <summary>
        /// Mode and FieldIndex are always written. The band count and each index follow only when
        /// BandIndices is non-null, so a null list shows neither, while an empty list shows
        /// numBands : 0 with no indices.
        /// </summary>
        private static void WriteFieldBandFilter(System.IO.StreamWriter sw, FieldBandFilter filter)
        {
            sw.WriteLine("\t Field Band Filter -");
            sw.WriteLine("\t\tfilterMode : " + filter.Mode);
            sw.WriteLine("\t\tnFieldId : " + filter.FieldIndex);
            if (filter.BandIndices != null)
            {
                sw.WriteLine("\t\tnumBands : " + filter.BandIndices.Count);

                sw.WriteLine("\t\t\tindex : ");
                foreach (uint index in filter.BandIndices)
                {
                    sw.WriteLine("\t\t\t\t" + index);
                }
            }
        }

        /// <summary>
        /// Labels differ from the property paths they print: bSmooth is Smoothing.UseSmoothing,
        /// nClassification is Smoothing.Classification, and the Specify flags and Units values come
        /// from ParameterUnits and RasterVerticalUnits. Smoothing, ParameterUnits and
        /// RasterVerticalUnits are read without null checks.
        /// </summary>
        private static void WriteViewshedCommonParameters(System.IO.StreamWriter sw, ViewshedCommonParameters param)
        {
            sw.WriteLine("\t Viewshed Common Parameters -");
            sw.WriteLine("\t\tbClipToViewshedRadii : " + param.ClipToRadii);
            sw.WriteLine("\t\tbNullCellsOutsideViewshed : " + param.FillNullCellsOutside);
            sw.WriteLine("\t\tbOutputClassifiedRaster : " + param.OutputClassifiedRaster);
            sw.WriteLine("\t\tbComplexCalculation : " + param.ComplexCalculation);
            sw.WriteLine("\t\tbSmooth : " + param.Smoothing.UseSmoothing);
            sw.WriteLine("\t\tbSpecifyParameterUnits : " + param.ParameterUnits.Specify);
            sw.WriteLine("\t\tbSpecifyRasterVerticalUnits : " + param.RasterVerticalUnits.Specify);
            sw.WriteLine("\t\tdViewshedOffset : " + param.Offset);
            sw.WriteLine("\t\tnClassification : " + param.Smoothing.Classification);
            sw.WriteLine("\t\tnEarthCurvatureModel : " + param.EarthCurvatureModel);
            sw.WriteLine("\t\tnFilterSize : " + param.Smoothing.FilterSize);
            sw.WriteLine("\t\tnParameterUnits : " + param.ParameterUnits.Units);
            sw.WriteLine("\t\tnRasterVerticalUnits : " + param.RasterVerticalUnits.Units);
        }

        /// <summary>
        /// Writes one tower's origin, radius, sweep and viewpoint height. Sweep is read without a
        /// null check.
        /// </summary>
        private static void WriteViewshedSingleTowerParameters(System.IO.StreamWriter sw, ViewshedSingleTowerParameters param)
        {
            sw.WriteLine("\t Viewshed Single Tower Parameters -");
            sw.WriteLine("\t\tbUseSweep : " + param.Sweep.UseSweep);
            sw.WriteLine("\t\tdOriginX : " + param.OriginX);
            sw.WriteLine("\t\tdOriginY : " + param.OriginY);
            sw.WriteLine("\t\tdRadius : " + param.Radius);
            sw.WriteLine("\t\tdSweepAngle : " + param.Sweep.Angle);
            sw.WriteLine("\t\tdSweepAzimuth : " + param.Sweep.Azimuth);
            sw.WriteLine("\t\tdViewPointHeight : " + param.ViewPointHeight);
        }

        /// <summary>
        /// Radius, sweep angle, sweep azimuth and viewpoint height are each logged three ways: the
        /// use-constant flag, the constant and the TAB field index. The lines are grouped by kind
        /// rather than by quantity, and the TAB file path comes last.
        /// </summary>
        private static void WriteViewshedMultipleTowerParameters(System.IO.StreamWriter sw, ViewshedMultipleTowerParameters param)
        {
            sw.WriteLine("\t Viewshed Multiple Tower Parameters -");
            sw.WriteLine("\t\tbComputeVisibilityCount:" + param.ComputeVisibilityCount);
            sw.WriteLine("\t\tbUseConstantRadius : " + param.Radius.UseConstantValue);
            sw.WriteLine("\t\tbUseConstantSweepAngle : " + param.Sweep.Angle.UseConstantValue);
            sw.WriteLine("\t\tbUseConstantSweepAzimuth : " + param.Sweep.Azimuth.UseConstantValue);
            sw.WriteLine("\t\tbUseConstantViewPointHeight : " + param.ViewPointHeight.UseConstantValue);
            sw.WriteLine("\t\tbUseSweep : " + param.Sweep.UseSweep);
            sw.WriteLine("\t\tdConstantRadius : " + param.Radius.ConstantValue);
            sw.WriteLine("\t\tdConstantSweepAngle : " + param.Sweep.Angle.ConstantValue);
            sw.WriteLine("\t\tdConstantSweepAzimuth : " + param.Sweep.Azimuth.ConstantValue);
            sw.WriteLine("\t\tdConstantViewPointHeight : " + param.ViewPointHeight.ConstantValue);
            sw.WriteLine("\t\tnRadiusTABFieldIndex : " + param.Radius.TABFieldIndex);
            sw.WriteLine("\t\tnSweepAngleTABFieldIndex : " + param.Sweep.Angle.TABFieldIndex);
            sw.WriteLine("\t\tnSweepAzimuthTABFieldIndex : " + param.Sweep.Azimuth.TABFieldIndex);
            sw.WriteLine("\t\tnViewPointHeightTABFieldIndex : " + param.ViewPointHeight.TABFieldIndex);
            sw.WriteLine("\t\tsTABFilePath : " + param.TABFilePath);
        }

        /// <summary>
        /// Writes the contour settings in sections. Levels and Styles are dereferenced directly.
        /// ManualLevels, MajorStyle, MinorStyle, LevelRange, CoordinateRange, MinimumPolygonArea
        /// and AutoRegions are each checked, and when one is null only its heading line is written.
        /// </summary>
        private static void WriteContourOptions(System.IO.StreamWriter sw, ContourOptions contourOptions)
        {
            sw.WriteLine("\tContour Options -");
            sw.WriteLine("\t\tCreateSeamlessTAB  : " + contourOptions.SeamlessTABCreation);
            sw.WriteLine("\t\tInterpolationMethod  : " + contourOptions.InterpolationMethod);
            sw.WriteLine("\t\tContour Levels -");
            sw.WriteLine("\t\t\tLevelType  : " + contourOptions.Levels.Type);
            sw.WriteLine("\t\t\tConstantSpacing  : " + contourOptions.Levels.Spacing);
            // Every manual level prints its level and all six style fields. Style itself is not
            // null-checked, so a level without a style throws and ends the caller's entry.
            if (contourOptions.Levels.ManualLevels != null)
            {
                sw.WriteLine("\t\t\tManualLevels  : ");
                foreach (ManualLevel manualLevel in contourOptions.Levels.ManualLevels)
                {
                    sw.WriteLine("\t\t\t\tLevel  : " + manualLevel.Level);
                    sw.WriteLine("\t\t\t\tStyle -  ");
                    sw.WriteLine("\t\t\t\tBrushPattern -   : " + manualLevel.Style.BrushPattern);
                    sw.WriteLine("\t\t\t\tBrushBackColor -   : " + manualLevel.Style.BrushBackColor);
                    sw.WriteLine("\t\t\t\tBrushForeColor -   : " + manualLevel.Style.BrushForeColor);
                    sw.WriteLine("\t\t\t\tLineColor -   : " + manualLevel.Style.LineColor);
                    sw.WriteLine("\t\t\t\tLinePattern -   : " + manualLevel.Style.LinePattern);
                    sw.WriteLine("\t\t\t\tLineWidth -   : " + manualLevel.Style.LineWidth);
                }
            }
            // ColorFromSourceRaster and MajorStep are written before the major and minor styles.
            sw.WriteLine("\t\tContour styling");
            sw.WriteLine("\t\t\tColorFromSourceRaster  : " + contourOptions.Styles.ColorFromSourceRaster);
            sw.WriteLine("\t\t\tMajorStep  : " + contourOptions.Styles.MajorStep);
            sw.WriteLine("\t\t\tMajorStyle - ");
            if (contourOptions.Styles.MajorStyle != null)
            {
                sw.WriteLine("\t\t\t\tBrushPattern -   : " + contourOptions.Styles.MajorStyle.BrushPattern);
                sw.WriteLine("\t\t\t\tBrushBackColor -   : " + contourOptions.Styles.MajorStyle.BrushBackColor);

                sw.WriteLine("\t\t\t\tBrushForeColor -   : " + contourOptions.Styles.MajorStyle.BrushForeColor);

                sw.WriteLine("\t\t\t\tLineColor -   : " + contourOptions.Styles.MajorStyle.LineColor);

                sw.WriteLine("\t\t\t\tLinePattern -   : " + contourOptions.Styles.MajorStyle.LinePattern);

                sw.WriteLine("\t\t\t\tLineWidth -   : " + contourOptions.Styles.MajorStyle.LineWidth);
            }

            sw.WriteLine("\t\t\tMinorStyle - ");
            if (contourOptions.Styles.MinorStyle != null)
            {
                sw.WriteLine("\t\t\t\tBrushPattern -   : " + contourOptions.Styles.MinorStyle.BrushPattern);
                sw.WriteLine("\t\t\t\tBrushBackColor -   : " + contourOptions.Styles.MinorStyle.BrushBackColor);

                sw.WriteLine("\t\t\t\tBrushForeColor -   : " + contourOptions.Styles.MinorStyle.BrushForeColor);

                sw.WriteLine("\t\t\t\tLineColor -   : " + contourOptions.Styles.MinorStyle.LineColor);

                sw.WriteLine("\t\t\t\tLinePattern -   : " + contourOptions.Styles.MinorStyle.LinePattern);

                sw.WriteLine("\t\t\t\tLineWidth -   : " + contourOptions.Styles.MinorStyle.LineWidth);
            }
            sw.WriteLine("\t\tLevel Range");
            if (contourOptions.LevelRange != null)
            {
                sw.WriteLine("\t\t\tMinimum  : " + contourOptions.LevelRange.Minimum);
                sw.WriteLine("\t\t\tMaximum  : " + contourOptions.LevelRange.Maximum);
            }
            sw.WriteLine("\t\tCoordinateRange");
            if (contourOptions.CoordinateRange != null)
            {
                sw.WriteLine("\t\t\tRangeType  : " + contourOptions.CoordinateRange.Type);
                sw.WriteLine("\t\t\tMaxX  : " + contourOptions.CoordinateRange.MaximumX);
                sw.WriteLine("\t\t\tMaxY  : " + contourOptions.CoordinateRange.MaximumY);
                sw.WriteLine("\t\t\tMinX  : " + contourOptions.CoordinateRange.MinimumX);
                sw.WriteLine("\t\t\tMinY  : " + contourOptions.CoordinateRange.MinimumY);
            }
            sw.WriteLine("\t\tMinimum Polygon Area");
            if (contourOptions.MinimumPolygonArea != null)
            {
                sw.WriteLine("\t\t\tUseMinimumPolygonArea  : " + contourOptions.MinimumPolygonArea.Apply);
                sw.WriteLine("\t\t\tMinimumPolygonArea  : " + contourOptions.MinimumPolygonArea.Area);
            }
            sw.WriteLine("\t\tAuto Region");
            if (contourOptions.AutoRegions != null)
            {
                sw.WriteLine("\t\t\tApply  : " + contourOptions.AutoRegions.Apply);
                sw.WriteLine("\t\t\tCellCountX  : " + contourOptions.AutoRegions.CellCountX);
                sw.WriteLine("\t\t\tCellCountY  : " + contourOptions.AutoRegions.CellCountY);
            }
        }

        /// <summary>
        /// Only the curvature type and the slope unit type are logged for surface analysis.
        /// </summary>
        private static void WriteSurfaceAnalysisOptions(System.IO.StreamWriter sw, SurfaceAnalysisOptions options)
        {
            sw.WriteLine("\t Surface Analysis Options -");
            sw.WriteLine("\t\tCurvature Type  : " + options.CurvatureType);
            sw.WriteLine("\t\tSlope Units  : " + options.SlopeType);
        }

        /// <summary>
        /// This method has its own try/catch. A failure inside it, such as a band entry whose
        /// RasterInputDetails is null, writes an error line with the exception message and lets the
        /// caller continue with the next array element.
        /// </summary>
        private static void WriteOutputRasterFieldDetails(System.IO.StreamWriter sw, RasterOutputFieldDetails param)
        {
            try
            {
                sw.WriteLine("\t OutputRasterFieldDetails -");
                sw.WriteLine("\t\t FieldName : " + param.FieldName);
                if (param.FieldCompressionOptions != null)
                {
                    sw.WriteLine("\t\t FieldCompressionOptions.CompressionLevel : " + param.FieldCompressionOptions.CompressionLevel);
                    sw.WriteLine("\t\t FieldCompressionOptions.CompressionType : " + param.FieldCompressionOptions.CompressionType);
                }
                if (param.OutputRasterBandDetails != null)
                {
                    sw.WriteLine("\t\t\tOutputRasterBandDetails");
                    foreach (RasterOutputBandDetails item in param.OutputRasterBandDetails)
                    {
                        sw.WriteLine("\t\t\tBandName : " + item.BandName);
                        // BandIndex, FieldIndex and the path come from each band's
                        // RasterInputDetails, which is not checked for null.
                        sw.WriteLine("\t\t\tBandIndex : " + item.RasterInputDetails.BandIndex);
                        sw.WriteLine("\t\t\tFieldIndex : " + item.RasterInputDetails.FieldIndex);
                        sw.WriteLine("\t\t\tRasterFilePath : " + item.RasterInputDetails.RasterFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                sw.WriteLine("\t Error in Writing to Log File=" + ex.Message);
            }

        }

        /// <summary>
        /// Shared by the three tree-canopy writers for their CommonLASFilter. Its own catch means a
        /// failure here writes an error line and returns to the calling writer, which goes on to
        /// the type-specific fields.
        /// </summary>
        private static void WriteLIDAR_TreeCanopyCommonDetails(System.IO.StreamWriter sw, LIDAR_TreeCanopyCommonParams param)
        {
            try
            {
                sw.WriteLine("\t\t ExtendedClassification : " + param.ExtendedClassification);
                sw.WriteLine("\t\t EmptyIsZero : " + param.EmptyIsZero);
                sw.WriteLine("\t\t SuppliedClassRule : " + param.GetSuppliedClassRule());

                // When GroundClass and VegetationClass are collections of numbers, string.Concat
                // runs them together with no separator, so class codes 2 and 5 print as 25.
                // WriteInterpolationParameters, by contrast, joins class numbers with commas.
                sw.WriteLine("\t\t GroundClass : " + string.Concat(param.GroundClass));
                sw.WriteLine("\t\t VegetationClass : " + string.Concat(param.VegetationClass));
                // The Clipping block is written only when CellClip is set.
                if (param.CellClip != null)
                {
                    sw.WriteLine("\t\tClipping -");
                    sw.WriteLine("\t\t\tMethod : " + param.CellClip.Method);
                    sw.WriteLine("\t\t\tNear : " + param.CellClip.Near);
                    sw.WriteLine("\t\t\tFar : " + param.CellClip.Far);
                    sw.WriteLine("\t\t\tKeepWithonPolygon : " + param.CellClip.KeepWithinPolygon);
                    sw.WriteLine("\t\t\tPolygonFile : " + param.CellClip.PolygonFile);
                }

            }
            catch (Exception ex)
            {
                sw.WriteLine("\t Error in Writing to Log File=" + ex.Message);
            }

        }

        /// <summary>
        /// Writes the heading, the common filter block, then three coverage settings. A null
        /// CommonLASFilter throws inside the common writer, whose own catch logs the error and
        /// returns, so these three lines are still written.
        /// </summary>
        private static void WriteLIDAR_TreeCanopyCoverageDetails(System.IO.StreamWriter sw, LiDAR_TreeCanopy_CoverageParams param)
        {
            try
            {
                sw.WriteLine("\t LiDAR_TreeCanopy_CoverageParams Details -");
                WriteLIDAR_TreeCanopyCommonDetails(sw, param.CommonLASFilter);
                sw.WriteLine("\t\t IntegrateOverCell : " + param.IntegrateOverCell);
                sw.WriteLine("\t\t QuarticKernel : " + param.QuarticKernel);
                sw.WriteLine("\t\t SearchRadius : " + param.SearchRadius);
            }
            catch (Exception ex)
            {
                sw.WriteLine("\t Error in Writing to Log File=" + ex.Message);
            }

        }

        /// <summary>
        /// Same layout as the coverage writer, applied to the density parameter type.
        /// </summary>
        private static void WriteLIDAR_TreeCanopyDensityDetails(System.IO.StreamWriter sw, LiDAR_TreeCanopy_DensityParams param)
        {
            try
            {
                sw.WriteLine("\t LiDAR_TreeCanopy_DensityParams Details -");
                WriteLIDAR_TreeCanopyCommonDetails(sw, param.CommonLASFilter);
                sw.WriteLine("\t\t IntegrateOverCell : " + param.IntegrateOverCell);
                sw.WriteLine("\t\t QuarticKernel : " + param.QuarticKernel);
                sw.WriteLine("\t\t SearchRadius : " + param.SearchRadius);
            }
            catch (Exception ex)
            {
                sw.WriteLine("\t Error in Writing to Log File=" + ex.Message);
            }

        }

        private static void WriteLIDAR_TreeCanopyHeightDetails(System.IO.StreamWriter sw, LiDAR_TreeCanopy_HeightParams param)
        {
            try
            {
                sw.WriteLine("\t LiDAR_TreeCanopy_HeightParams Details -");
                WriteLIDAR_TreeCanopyCommonDetails(sw, param.CommonLASFilter);
                // The value written under the IntegrateOverCell label is PatchMultiplier. Height
                // parameters get no kernel or radius lines.
                sw.WriteLine("\t\t IntegrateOverCell : " + param.PatchMultiplier);
            }
            catch (Exception ex)
            {
                sw.WriteLine("\t Error in Writing to Log File=" + ex.Message);
            }

        }

        /// <summary>
        /// Gets a value indicating whether [logging enabled].
        /// </summary>
        private static bool _isLoggingEnabled
        {
            // Evaluated afresh on each access and never cached. Every WriteLog call reads the
            // registry here and again through _logFilePath.
            get
            {
                bool retVal = false;
                try
                {
                    // The key is opened read-only. A missing key leaves the default false, so
                    // logging stays off unless the key exists.
                    var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\TeltaTro\TeltaTro\Raster\700", false);
                    if (key != null)
                    {
                        // GetValue falls back to 0 when EnableLogger is absent. Any nonzero number
                        // enables logging. A value not stored as a 32-bit integer fails the
                        // unboxing cast, the catch below swallows the exception, and logging stays
                        // off.
                        retVal = ((int)key.GetValue("EnableLogger", 0)) == 0 ? false : true;
                    }

                }
                catch { }

                return retVal;
            }
        }

        /// <summary>
        /// Writes the full interpolation request in fixed sections. Preferences, OutputDetails and
        /// Geometry with its Extent and CellSize are dereferenced without checks. InputDetails,
        /// DataConditioning, LASFilter and CoincidentPoint are optional. The LAS section has its
        /// own catch; failures elsewhere fall into the caller's catch.
        /// </summary>
        private static void WriteInterpolationParameters(System.IO.StreamWriter sw, RasterInterpolationOptions parameters)
        {

            sw.WriteLine("\t Raster Interpolation Parameters -");
            sw.WriteLine("\t\t Preferences -");
            sw.WriteLine("\t\t\tAutoCacheSize  : " + parameters.Preferences.AutoCacheSize);
            sw.WriteLine("\t\t\tCacheSize  : " + parameters.Preferences.CacheSize);
            sw.WriteLine("\t\t\tTempDirectory  : " + parameters.Preferences.TemporaryDirectory);
            sw.WriteLine("\t\t Input -");
            // With no input details, only the Input heading appears and the method moves on to
            // Output.
            if (parameters.InputDetails != null)
            {
                sw.WriteLine("\t\t\tInputFiles  : ");
                
                // InterpolateFeatures is written once per call, under the label
                // InterpolateAlongEdges, before the per-file entries and only when input details
                // exist.
                sw.WriteLine("\t\t\t\tInterpolateAlongEdges : " + parameters.InterpolateFeatures);
                // Each input file gets the same fields as the standalone
                // RasterInterpolationInputFileDetails branch of WriteLog, plus its Grouping when
                // present. The entries follow one another without a separator line.
                foreach (RasterInterpolationInputFileDetails info in parameters.InputDetails)
                {
                    sw.WriteLine("\t\t\t\tType  : " + info.FileType);
                    sw.WriteLine("\t\t\t\tFile  : " + info.FilePath);
                    sw.WriteLine("\t\t\t\tHeaderRows  : " + info.HeaderRows);
                    sw.WriteLine("\t\t\t\tCoordinateSystem  : " + info.CoordSysString);
                    sw.WriteLine("\t\t\t\tSubFile  : " + info.SubFileName);
                    sw.WriteLine("\t\t\t\tInputCoordinateX  : " + info.XFieldIndex);
                    sw.WriteLine("\t\t\t\tInputCoordinateY  : " + info.YFieldIndex);
                    if (info.DataFieldIndexes != null)
                    {
                        sw.WriteLine("\t\t\t\tDataFields  : ");
                        foreach (var dataFieldIndex in info.DataFieldIndexes)
                        {
                            sw.WriteLine("\t\t\t\t\tDataField  : " + dataFieldIndex);
                        }
                    }
                    // Grouping is optional per file. When present, its values and ranges are
                    // printed through Value.ToString, so an entry whose Value is null throws here
                    // and ends the caller's entry.
                    if (info.Grouping != null)
                    {
                        sw.WriteLine("\t\t\t\tGrouping -");

                        sw.WriteLine("\t\t\t\t\tApply  : " + info.Grouping.Apply.ToString());
                        sw.WriteLine("\t\t\t\t\tColumnIndex  : " + info.Grouping.ColumnIndex);

                        sw.WriteLine("\t\t\t\t\tDataType  : " + info.Grouping.DataType);
                        sw.WriteLine("\t\t\t\t\tDateTimeFormat  : " + info.Grouping.DateTimeFormat);

                        sw.WriteLine("\t\t\t\t\tValues  : ");
                        // values, minimumValues and maximumValues are read with Count and
                        // indexers, so none of them may be null once Grouping exists.
                        for (int index = 0; index < info.Grouping.values.Count; index++)
                        {
                            Variant value = info.Grouping.values[index];
                            sw.WriteLine("\t\t\t\t\t\tValue  : " + value.Value.ToString());
                        }
                        sw.WriteLine("\t\t\t\t\tRanges  : ");
                        // Ranges are paired by position: the loop runs over minimumValues and
                        // takes the maximum at the same index, so maximumValues needs at least as
                        // many entries. With 3 minima and 2 maxima, the third iteration throws and
                        // the entry ends.
                        for (int index = 0; index < info.Grouping.minimumValues.Count; index++)
                        {
                            Variant min = info.Grouping.minimumValues[index];
                            Variant max = info.Grouping.maximumValues[index];
                            sw.WriteLine("\t\t\t\t\t\tValueMin  : " + min.Value.ToString());
                            sw.WriteLine("\t\t\t\t\t\tValueMax  : " + max.Value.ToString());
                        }
                    }
                }
            }
            sw.WriteLine("\t\t Output -");

            // OutputDetails is required here: if it is null, the entry ends after the Output
            // heading.
            sw.WriteLine("\t\t\tAutoDataType  : " + parameters.OutputDetails.AutoDataType);
            sw.WriteLine("\t\t\tFile  : " + parameters.OutputDetails.FilePath);
            sw.WriteLine("\t\t\tDriverId  : " + parameters.OutputDetails.DriverId);
            sw.WriteLine("\t\t\tCoordinateSystem  : " + parameters.OutputDetails.CoordSysString);
            // When DataTypes is set, it is listed one band data type per line.
            if (parameters.OutputDetails.DataTypes != null)
            {
                sw.WriteLine("\t\t\tDataTypes  : ");
                foreach (RasterBandDataType dataType in parameters.OutputDetails.DataTypes)
                {
                    sw.WriteLine("\t\t\t\tType  : " + dataType);
                }
            }
            sw.WriteLine("\t\t Geometry -");

            // Extent and CellSize each log their Auto flag followed by their explicit values.
            sw.WriteLine("\t\t\tAutoGridExtents  : " + parameters.Geometry.Extent.Auto);
            sw.WriteLine("\t\t\tOriginX  : " + parameters.Geometry.Extent.OriginX);
            sw.WriteLine("\t\t\tOriginY  : " + parameters.Geometry.Extent.OriginY);

            sw.WriteLine("\t\t\tExtentType  : " + parameters.Geometry.Extent.Type);
            sw.WriteLine("\t\t\tExtentX  : " + parameters.Geometry.Extent.ExtentX);
            sw.WriteLine("\t\t\tExtentY  : " + parameters.Geometry.Extent.ExtentY);
            sw.WriteLine("\t\t\tAutoGridCellSize  : " + parameters.Geometry.CellSize.Auto);
            sw.WriteLine("\t\t\tCellSizeX  : " + parameters.Geometry.CellSize.X);
            sw.WriteLine("\t\t\tCellSizeY  : " + parameters.Geometry.CellSize.Y);

            // DataConditioning is written as its count first, then one block per entry.
            if (parameters.DataConditioning != null)
            {
                sw.WriteLine("\t\t DataConditioning : Count " + parameters.DataConditioning.Count);
                foreach (RasterDataConditioning conditioning in parameters.DataConditioning)
                {
                    sw.WriteLine("\t\t\tBandIndex  : " + conditioning.BandIndex);
                    sw.WriteLine("\t\t\tConditionValues  : ");
                    // Values and Ranges expose their size through Count() and their items through
                    // the Value(i), ValueMin(i) and ValueMax(i) methods rather than indexers. The
                    // loops stop at Count(), so an empty set writes only its heading.
                    for (int index = 0; index < conditioning.Values.Count(); index++)
                    {
                        sw.WriteLine("\t\t\t\tValue  : " + conditioning.Values.Value(index));
                    }
                    sw.WriteLine("\t\t\tRangeValues  : ");
                    for (int index = 0; index < conditioning.Ranges.Count(); index++)
                    {
                        sw.WriteLine("\t\t\t\tValueMin  : " + conditioning.Ranges.ValueMin(index));
                        sw.WriteLine("\t\t\t\tValueMax  : " + conditioning.Ranges.ValueMax(index));
                    }
                    // Background, CapMinimum and CapMaximum are each written as an Apply flag and
                    // a value, with the caps' flags under the label Cap. None of the three is
                    // null-checked.
                    sw.WriteLine("\t\t\tBackground  : ");
                    sw.WriteLine("\t\t\t\tApply  : " + conditioning.Background.Apply);
                    sw.WriteLine("\t\t\t\tValue  : " + conditioning.Background.Value);
                    sw.WriteLine("\t\t\tCapMinimum  : ");
                    sw.WriteLine("\t\t\t\tCap  : " + conditioning.CapMinimum.Apply);
                    sw.WriteLine("\t\t\t\tValue  : " + conditioning.CapMinimum.Value);
                    sw.WriteLine("\t\t\tCapMaximum  : ");
                    sw.WriteLine("\t\t\t\tCap  : " + conditioning.CapMaximum.Apply);
                    sw.WriteLine("\t\t\t\tValue  : " + conditioning.CapMaximum.Value);
                }
            }
            // The LAS filter block has its own try/catch. A failure inside it writes a failure
            // line with the message, and the method continues with CoincidentPoint.
            if (parameters.LASFilter != null)
            {
                try
                {

                    sw.WriteLine("\t\t LasFilter Options -");
                    sw.WriteLine("\t\t\t\tRule  : " + parameters.LASFilter.rule);
                    sw.WriteLine("\t\t\t\tReturnFilter  : ");
                    if (parameters.LASFilter.returnFilter != null)
                    {
                        sw.WriteLine("\t\t\t\t\tReturnRule  : " + parameters.LASFilter.returnFilter.eReturnRule);
                        // string.Join places commas between the return numbers, so 1, 2 and 3
                        // print as 1,2,3.
                        if (parameters.LASFilter.returnFilter?.vnReturnNumbers != null)
                            sw.WriteLine("\t\t\t\t\tReturnNumbers  : " + string.Join(",", parameters.LASFilter.returnFilter?.vnReturnNumbers));

                        sw.WriteLine("\t\t\t\t\tReturnCount  : " + parameters.LASFilter.returnFilter.returnCount);
                        sw.WriteLine("\t\t\t\t\tReturnSetCount  : " + parameters.LASFilter.returnFilter.returnSetCount);
                    }
                    sw.WriteLine("\t\t\t\tIntensityRule  : " + parameters.LASFilter.intensityRule);
                    // Class numbers are written only when present. Unlike the return filter, no
                    // heading appears when they are absent.
                    if (parameters.LASFilter.classNumbers != null)
                        sw.WriteLine("\t\t\t\tClassNumbers  : " + string.Join(",", parameters.LASFilter.classNumbers));
                    sw.WriteLine("\t\t\t\tElevationBandpass :");
                    // Each bandpass is converted by GetMarshalData into a
                    // LASFilter_BandpassInternal before its apply flag and bounds are printed.
                    if (parameters.LASFilter.elevationBandpass != null)
                    {
                        LASFilter_BandpassInternal elevationBandpass = parameters.LASFilter.elevationBandpass.GetMarshalData();
                        sw.WriteLine("\t\t\t\t\tApply  : " + elevationBandpass.bApply.ToString());
                        sw.WriteLine("\t\t\t\t\tMinValue  : " + elevationBandpass.dMinimum);
                        sw.WriteLine("\t\t\t\t\tMaxValue  : " + elevationBandpass.dMaximum);
                        // The ScanAngleBandpass heading is written inside this block. When
                        // elevationBandpass is null, the scan-angle lines that follow appear
                        // without their heading.
                        sw.WriteLine("\t\t\t\tScanAngleBandpass :");
                    }
                    if (parameters.LASFilter.scanAngleBandpass != null)
                    {
                        LASFilter_BandpassInternal scanAngleBandpass = parameters.LASFilter.scanAngleBandpass.GetMarshalData();
                        sw.WriteLine("\t\t\t\t\tApply  : " + scanAngleBandpass.bApply.ToString());
                        sw.WriteLine("\t\t\t\t\tMinValue  : " + scanAngleBandpass.dMinimum);
                        sw.WriteLine("\t\t\t\t\tMaxValue  : " + scanAngleBandpass.dMaximum);
                    }
                    sw.WriteLine("\t\t\t\tIntensityBandpass : ");
                    if (parameters.LASFilter.intensityBandpass != null)
                    {
                        LASFilter_BandpassInternal intensityBandpass = parameters.LASFilter.intensityBandpass.GetMarshalData();
                        sw.WriteLine("\t\t\t\t\tApply  : " + intensityBandpass.bApply.ToString());
                        sw.WriteLine("\t\t\t\t\tMinValue  : " + intensityBandpass.dMinimum);
                        sw.WriteLine("\t\t\t\t\tMaxValue  : " + intensityBandpass.dMaximum);
                    }
                    // The four point-flag settings come last, after the three bandpass blocks.
                    sw.WriteLine("\t\t\t\tWithheld  : " + parameters.LASFilter.withheld);
                    sw.WriteLine("\t\t\t\tSynthetic  : " + parameters.LASFilter.synthetic);
                    sw.WriteLine("\t\t\t\tKeypoint  : " + parameters.LASFilter.keyPoint);
                    sw.WriteLine("\t\t\t\tOverlap  : " + parameters.LASFilter.overlap);
                }
                catch (Exception ex)
                {
                    sw.WriteLine("\t\t\t\tLog write fail in Las Filtering  : " + ex.Message);
                }
            }
            // CoordinateConditioning is written only inside this CoincidentPoint check and is read
            // without its own null test, so it appears in the log only when coincident-point
            // options are set.
            if (parameters.CoincidentPoint != null)
            {
                sw.WriteLine("\t\t CoincidentCellOptions -");
                sw.WriteLine("\t\t\t\tMethod  : " + parameters.CoincidentPoint.Method);
                sw.WriteLine("\t\t\t\tAutoRange  : " + parameters.CoincidentPoint.AutoRange);
                sw.WriteLine("\t\t\t\tRange  : " + parameters.CoincidentPoint.Range);
                sw.WriteLine("\t\t CoordinateConditioning -");
                sw.WriteLine("\t\t\t\tMethod  : " + parameters.CoordinateConditioning.Method);
                sw.WriteLine("\t\t\t\tMinimumX  : " + parameters.CoordinateConditioning.MinimumX);
                sw.WriteLine("\t\t\t\tMinimumY  : " + parameters.CoordinateConditioning.MinimumY);
                sw.WriteLine("\t\t\t\tMaximumX  : " + parameters.CoordinateConditioning.MaximumX);
                sw.WriteLine("\t\t\t\tMaximumY  : " + parameters.CoordinateConditioning.MaximumY);
                sw.WriteLine("\t\t\t\tKeepWithinPolygon  : " + parameters.CoordinateConditioning.KeepWithinPolygon);
                sw.WriteLine("\t\t\t\tPolygonFile  : " + parameters.CoordinateConditioning.PolygonFile);
            }
        }

        /// <summary>
        /// Writes the parameter type, the search ellipse, the weighting model with its taper, then
        /// clipping, smoothing and the search sectors. Search, WeightingModel, Taper, Clip,
        /// Smoothing and Sectors are read without null checks.
        /// </summary>
        private static void WriteInterpolationIDWParameters(System.IO.StreamWriter sw, RasterInterpolationIDW idw)
        {
            sw.WriteLine("\t Raster Interpolation IDW Parameters -");
            sw.WriteLine("\t\tParameter Type -");

            sw.WriteLine("\t\t\tUnitsType  : " + idw.ParameterType.UnitsType);
            sw.WriteLine("\t\t\tUnitsCode  : " + idw.ParameterType.UnitCode);
            sw.WriteLine("\t\tSearch -");
            sw.WriteLine("\t\t\tRadiusX  : " + idw.Search.RadiusX);
            sw.WriteLine("\t\t\tRadiusY  : " + idw.Search.RadiusY);
            sw.WriteLine("\t\t\tSearchType  : " + idw.Search.Type);
            sw.WriteLine("\t\t\tOrientation  : " + idw.Search.Orientation);
            sw.WriteLine("\t\t\tIncrement  : " + idw.Search.Increment);
            sw.WriteLine("\t\tWeighting Model -");
            sw.WriteLine("\t\t\tModel  : " + idw.WeightingModel.Model);
            sw.WriteLine("\t\t\tPower  : " + idw.WeightingModel.Power);
            sw.WriteLine("\t\t\tNugget  : " + idw.WeightingModel.Nugget);
            sw.WriteLine("\t\t\tRange  : " + idw.WeightingModel.Range);
            sw.WriteLine("\t\tTaper -");
            sw.WriteLine("\t\t\tApply  : " + idw.WeightingModel.Taper.Apply);
            sw.WriteLine("\t\t\tTaperFrom  : " + idw.WeightingModel.Taper.From);
            sw.WriteLine("\t\t\tTaperTo  : " + idw.WeightingModel.Taper.To);
            sw.WriteLine("\t\t\tTaperBackground  : " + idw.WeightingModel.Taper.Background);
            sw.WriteLine("\t\tClipping -");
            sw.WriteLine("\t\t\tMethod  : " + idw.Clip.Method);
            sw.WriteLine("\t\t\tNear  : " + idw.Clip.Near);
            sw.WriteLine("\t\t\tFar  : " + idw.Clip.Far);
            sw.WriteLine("\t\t\tKeepWithonPolygon  : " + idw.Clip.KeepWithinPolygon);
            sw.WriteLine("\t\t\tPolygonFile  : " + idw.Clip.PolygonFile);
            sw.WriteLine("\t\tSmoothing -");
            sw.WriteLine("\t\t\tType  : " + idw.Smoothing.Type);
            sw.WriteLine("\t\t\tLevel  : " + idw.Smoothing.Level);
            sw.WriteLine("\t\tSectors -");
            sw.WriteLine("\t\t\tApply  : " + idw.Search.Sectors.Apply);
            sw.WriteLine("\t\t\tCount  : " + idw.Search.Sectors.Count);
            sw.WriteLine("\t\t\tMinimumCount  : " + idw.Search.Sectors.MinimumCount);
            sw.WriteLine("\t\t\tMinimumPoints  : " + idw.Search.Sectors.MinimumPoints);
            sw.WriteLine("\t\t\tMaximumPoints  : " + idw.Search.Sectors.MaximumPoints);
            sw.WriteLine("\t\t\tUseNearestPoints  : " + idw.Search.Sectors.UseNearestPoints);
        }

        /// <summary>
        /// Same parameter type, search, clipping and smoothing blocks as the IDW writer, without
        /// the weighting model, taper, increment or sectors.
        /// </summary>
        private static void WriteInterpolationDistanceParameters(System.IO.StreamWriter sw, RasterInterpolationDistance distance)
        {
            sw.WriteLine("\t Raster Interpolation Distance Parameters -");
            sw.WriteLine("\t\tParameter Type -");
            sw.WriteLine("\t\t\tUnitsType  : " + distance.ParameterType.UnitsType);
            sw.WriteLine("\t\t\tUnitsCode  : " + distance.ParameterType.UnitCode);
            sw.WriteLine("\t\tSearch -");
            sw.WriteLine("\t\t\tRadiusX  : " + distance.Search.RadiusX);
            sw.WriteLine("\t\t\tRadiusY  : " + distance.Search.RadiusY);
            sw.WriteLine("\t\t\tSearchType  : " + distance.Search.Type);
            sw.WriteLine("\t\t\tOrientation  : " + distance.Search.Orientation);
            sw.WriteLine("\t\tClipping -");
            sw.WriteLine("\t\t\tMethod  : " + distance.Clip.Method);
            sw.WriteLine("\t\t\tNear  : " + distance.Clip.Near);
            sw.WriteLine("\t\t\tFar  : " + distance.Clip.Far);
            sw.WriteLine("\t\t\tKeepWithonPolygon  : " + distance.Clip.KeepWithinPolygon);
            sw.WriteLine("\t\t\tPolygonFile  : " + distance.Clip.PolygonFile);
            sw.WriteLine("\t\tSmoothing -");
            sw.WriteLine("\t\t\tType  : " + distance.Smoothing.Type);
            sw.WriteLine("\t\t\tLevel  : " + distance.Smoothing.Level);
        }

        /// <summary>
        /// Adds the kernel, sharpening level, input bias and normalisation settings between the
        /// search and clipping blocks.
        /// </summary>
        private static void WriteInterpolationDensityParameters(System.IO.StreamWriter sw, RasterInterpolationDensity density)
        {
            sw.WriteLine("\t Raster Interpolation Density Parameters -");
            sw.WriteLine("\t\tParameter Type -");
            sw.WriteLine("\t\t\tUnitsType  : " + density.ParameterType.UnitsType);
            sw.WriteLine("\t\t\tUnitsCode  : " + density.ParameterType.UnitCode);
            sw.WriteLine("\t\tSearch -");
            sw.WriteLine("\t\t\tRadiusX  : " + density.Search.RadiusX);
            sw.WriteLine("\t\t\tRadiusY  : " + density.Search.RadiusY);
            sw.WriteLine("\t\t\tSearchType  : " + density.Search.Type);
            sw.WriteLine("\t\t\tOrientation  : " + density.Search.Orientation);
            sw.WriteLine("\t\tKernel  : " + density.Kernel);
            // SharpeningLevel is read with ?., so when it is null the line ends after the label.
            sw.WriteLine("\t\tSharpeningLevel  : " + density.SharpeningLevel?.Value);
            sw.WriteLine("\t\tBiasByInput  : " + density.BiasByInput);

            sw.WriteLine("\t\tNormalise  : " + density.Normalise);
            sw.WriteLine("\t\tClipping -");
            sw.WriteLine("\t\t\tMethod  : " + density.Clip.Method);
            sw.WriteLine("\t\t\tNear  : " + density.Clip.Near);
            sw.WriteLine("\t\t\tFar  : " + density.Clip.Far);
            sw.WriteLine("\t\t\tKeepWithonPolygon  : " + density.Clip.KeepWithinPolygon);
            sw.WriteLine("\t\t\tPolygonFile  : " + density.Clip.PolygonFile);
            sw.WriteLine("\t\tSmoothing -");
            sw.WriteLine("\t\t\tType  : " + density.Smoothing.Type);
            sw.WriteLine("\t\t\tLevel  : " + density.Smoothing.Level);
        }

        /// <summary>
        /// Writes the patch multiplier and the long-triangle setting between the parameter type and
        /// clipping blocks.
        /// </summary>
        private static void WriteInterpolationTriangulationParameters(System.IO.StreamWriter sw, RasterInterpolationTriangulation triangulation)
        {
            sw.WriteLine("\t Raster Interpolation Triangulation Parameters -");
            sw.WriteLine("\t\tParameter Type -");
            sw.WriteLine("\t\t\tUnitsType  : " + triangulation.ParameterType.UnitsType);
            sw.WriteLine("\t\t\tUnitsCode  : " + triangulation.ParameterType.UnitCode);
            sw.WriteLine("\t\tTriangulation -");
            sw.WriteLine("\t\t\tPatchMultiplier  : " + triangulation.Triangulation.PatchMultiplier);
            sw.WriteLine("\t\t\tLongTriangle  : " + triangulation.Triangulation.LongTriangle);
            sw.WriteLine("\t\tClipping -");
            sw.WriteLine("\t\t\tMethod  : " + triangulation.Clip.Method);
            sw.WriteLine("\t\t\tNear  : " + triangulation.Clip.Near);
            sw.WriteLine("\t\t\tFar  : " + triangulation.Clip.Far);
            sw.WriteLine("\t\t\tKeepWithonPolygon  : " + triangulation.Clip.KeepWithinPolygon);
            sw.WriteLine("\t\t\tPolygonFile  : " + triangulation.Clip.PolygonFile);
            sw.WriteLine("\t\tSmoothing -");
            sw.WriteLine("\t\t\tType  : " + triangulation.Smoothing.Type);
            sw.WriteLine("\t\t\tLevel  : " + triangulation.Smoothing.Level);
        }

        /// <summary>
        /// Has no parameter type block: StampMethod is followed directly by clipping and smoothing.
        /// </summary>
        private static void WriteInterpolationStampParameters(System.IO.StreamWriter sw, RasterInterpolationStamp stamp)
        {
            sw.WriteLine("\t Raster Interpolation Stamp Parameters -");
            sw.WriteLine("\t\tStampMethod  : " + stamp.StampMethod);
            sw.WriteLine("\t\tClipping -");
            sw.WriteLine("\t\t\tMethod  : " + stamp.Clip.Method);
            sw.WriteLine("\t\t\tNear  : " + stamp.Clip.Near);
            sw.WriteLine("\t\t\tFar  : " + stamp.Clip.Far);
            sw.WriteLine("\t\t\tKeepWithonPolygon  : " + stamp.Clip.KeepWithinPolygon);
            sw.WriteLine("\t\t\tPolygonFile  : " + stamp.Clip.PolygonFile);
            sw.WriteLine("\t\tSmoothing -");
            sw.WriteLine("\t\t\tType  : " + stamp.Smoothing.Type);
            sw.WriteLine("\t\t\tLevel  : " + stamp.Smoothing.Level);
        }

        /// <summary>
        /// Writes the iteration count, percent change, stamp method, radius and range, then
        /// clipping and smoothing.
        /// </summary>
        private static void WriteInterpolationMinimumCurvatureParameters(System.IO.StreamWriter sw, RasterInterpolationMinimumCurvature minCurv)
        {
            sw.WriteLine("\t Raster Interpolation Minimum Curvature Parameters -");
            sw.WriteLine("\t\tParameter Type -");
            sw.WriteLine("\t\t\tUnitsType  : " + minCurv.ParameterType.UnitsType);
            sw.WriteLine("\t\t\tUnitsCode  : " + minCurv.ParameterType.UnitCode);
            sw.WriteLine("\t\tIterations  : " + minCurv.Iterations);
            sw.WriteLine("\t\tPercentChange  : " + minCurv.PercentChange);
            sw.WriteLine("\t\tStampMethod  : " + minCurv.StampMethod);
            // Radius and Range are printed under the labels IDWRadius and IDWRange.
            sw.WriteLine("\t\tIDWRadius  : " + minCurv.Radius);
            sw.WriteLine("\t\tIDWRange  : " + minCurv.Range);
            sw.WriteLine("\t\tClipping -");
            sw.WriteLine("\t\t\tMethod  : " + minCurv.Clip.Method);
            sw.WriteLine("\t\t\tNear  : " + minCurv.Clip.Near);
            sw.WriteLine("\t\t\tFar  : " + minCurv.Clip.Far);
            sw.WriteLine("\t\t\tKeepWithonPolygon  : " + minCurv.Clip.KeepWithinPolygon);
            sw.WriteLine("\t\t\tPolygonFile  : " + minCurv.Clip.PolygonFile);
            sw.WriteLine("\t\tSmoothing -");
            sw.WriteLine("\t\t\tType  : " + minCurv.Smoothing.Type);
            sw.WriteLine("\t\t\tLevel  : " + minCurv.Smoothing.Level);
        }

        /// <summary>
        /// Writes the sample count, both view points with origin and offset, the units, the
        /// curvature model and the output type. SourceViewPoint and DestinationViewPoint are read
        /// without null checks.
        /// </summary>
        private static void WriteLineOfSightParameterDetails(System.IO.StreamWriter sw, LineOfSightParameters param)
        {
            sw.WriteLine("\t Line Of Sight Parameters Info -");
            sw.WriteLine("\t\t SampleCount : " + param.SampleCount);
            sw.WriteLine("\t\t SourceViewPoint : ");
            sw.WriteLine("\t\t\t OriginX : " + param.SourceViewPoint.OriginX);
            sw.WriteLine("\t\t\t OriginY : " + param.SourceViewPoint.OriginY);
            sw.WriteLine("\t\t\t Offset : " + param.SourceViewPoint.Offset);
            sw.WriteLine("\t\t DestinationViewPoint : ");
            sw.WriteLine("\t\t\t OriginX : " + param.DestinationViewPoint.OriginX);
            sw.WriteLine("\t\t\t OriginY : " + param.DestinationViewPoint.OriginY);
            sw.WriteLine("\t\t\t Offset : " + param.DestinationViewPoint.Offset);
            sw.WriteLine("\t\t ParameterUnits : " + param.ParameterUnits);
            sw.WriteLine("\t\t RasterVerticalUnits : " + param.RasterVerticalUnits);
            sw.WriteLine("\t\t DistanceUnitCode : " + param.DistanceUnitCode);
            sw.WriteLine("\t\t EarthCurvatureModel : " + param.EarthCurvatureModel);
            sw.WriteLine("\t\t OutputType : " + param.OutputType);
        }

        /// <summary>
        /// ColorFromSource is written under the label OutputColor; the other lines use the property
        /// names.
        /// </summary>
        private static void WriteExportToTabOptionsDetails(System.IO.StreamWriter sw, RasterExportToTabOptions param)
        {
            sw.WriteLine("\t ExportToTabOptions Parameters Info -");
            sw.WriteLine("\t\t NullCellValue : " + param.NullCellValue);
            sw.WriteLine("\t\t WriteNullCells : " + param.WriteNullCells);
            sw.WriteLine("\t\t OutputColor : " + param.ColorFromSource);
            sw.WriteLine("\t\t WriteCellXYCoordinates : " + param.WriteCellXYCoordinates);
            sw.WriteLine("\t\t IsXYLLCorner : " + param.IsXYLLCorner);
            sw.WriteLine("\t\t OutputAsRectangles : " + param.OutputAsRectangles);
        }

        /// <summary>
        /// Gets the log file path.
        /// </summary>
        private static string _logFilePath
        {
            // Recomputed on each access, like _isLoggingEnabled. The result always ends in a
            // backslash, so WriteLog can append the file name directly.
            get
            {
                // The default is the current working directory of the process, not the folder of
                // the executable. It is used when the key is missing or reading it fails.
                string retVal = @".\";
                try
                {
                    var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\TeltaTro\TeltaTro\Raster\700", false);
                    if (key != null)
                    {
                        // LogFilePath is expected without a trailing separator, and one is
                        // appended. When the key exists but the value does not, GetValue returns
                        // the default, so the result becomes .\\ with a doubled backslash. A
                        // non-string value fails the cast before retVal is assigned, which leaves
                        // the default.
                        retVal = ((string)key.GetValue("LogFilePath", retVal)) + @"\";
                    }
                }
                catch (System.Exception ex) { }

                return retVal;
            }
        }

        /// <summary>
        /// Builds the daily file name from local time, so a new file starts at local midnight and
        /// every call on the same day appends to the same file. Suffix _Raster and extension .log
        /// give dd_MM_yyyy_Raster.log with the day, month and four-digit year filled in.
        /// </summary>
        private static string GetFilenameDdmmyyyy(string suffix, string extension)
        {
            // Underscores are literal characters in a custom format string, so the name contains
            // no culture-dependent date separators.
            return DateTime.Now.ToString("dd_MM_yyyy") + suffix + extension;
        }

        /// <summary>
        /// Guards only the parameter overload of WriteLog. Because it is static, it serializes
        /// entries across all threads of the process that use this class.
        /// </summary>
        private static readonly object _lockable = new object();
    }
}
