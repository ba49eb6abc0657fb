/*
 * Turns point data into raster output and inspects the input files that feed it, as static
 * wrappers that each forward to one NativeMethods entry point. Most methods follow the same path.
 * They build a list of name/value pairs from their arguments and pass it to LogUtility.WriteLog
 * under a method label. They prepare default option objects where needed, convert option objects
 * with GetMarshalData, wrap the optional progress tracker with RasterProgressFactory.GetHandle,
 * and pass the native return code to MIRasterError.VerifyRetValue. The ComputeDefaults family also
 * gets a pointer back from the native side, fills a RasterInterpolationDefaults from it and then
 * hands the pointer to MIR_ReleaseData. The class holds no fields, so no state carries over from
 * one call to the next.
 */
using System;
using System.Collections.Generic;
using TeltaTro.RasterEngine.Common;
namespace TeltaTro.RasterEngine.Operations
{
    /// <summary>
    /// class interpolate raster file from vector file
    /// <para/> 
    /// Provides methods for Interpolation.
    /// </summary>
    public static class RasterInterpolation
    {
        /// <summary>
        /// This function executes an interpolation based on an XML control file.
        /// </summary>
        /// <param name="inputControlFilePath">(IN) A file path to the XML control file</param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param> 
        public static void InterpolateControlFile(string inputControlFilePath,
                                                   RasterApiOptions apiOptions = null,
                                                   IRasterProgressTracker progressTracker = null)
        {
            // Only the control file path goes into the log entry; apiOptions and the tracker are
            // left out. The path reaches the native call unchanged, with no check made on it here.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("inputControlFilePath", inputControlFilePath)
                                                        };

            // The log call comes before the native call, so an entry is written even when the
            // native side then returns a failure code.
            LogUtility.WriteLog("RasterInterpolation.InterpolateControlFile", applicationParameters);

            // A null apiOptions is replaced by a new RasterApiOptions so that GetMarshalData below
            // has an instance to work on. Unlike the mode-specific wrappers, this one does not
            // touch CreationOptions on a caller-supplied object; it is passed on as given.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }

            // C# evaluates the arguments left to right: the path, then the marshalled API options,
            // then the progress handle. The native return code is then handed to VerifyRetValue.
            // The method returns nothing, so the caller learns the outcome only through
            // VerifyRetValue and the tracker.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateControlFile(inputControlFilePath,
                                                                        apiOptions.GetMarshalData(),
                                                                        RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Interpolate over a set of Xyz data using a specified IDW mode. This method is blocking.
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="idwOptions">(IN) see <see cref="RasterInterpolationIDW"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateIDW(RasterInterpolationOptions interpolationOptions,
                                         RasterInterpolationIDW idwOptions,
                                         RasterApiOptions apiOptions = null,
                                         IRasterProgressTracker progressTracker = null)
        {
            // The log list is built before apiOptions is defaulted. When the caller passes null,
            // the entry therefore records null, not the RasterApiOptions created below. The key
            // names given here are how these values are labelled in the log.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("inverseDistanceWeightedParameters", idwOptions),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions)
                                                        };

            // The label carries the class and method name, so entries from the many wrappers in
            // this class can be told apart.
            LogUtility.WriteLog("RasterInterpolation.InterpolateIDW", applicationParameters);

            // Two cases are handled. A null apiOptions becomes a new RasterApiOptions. A
            // caller-supplied object whose CreationOptions is null gets a new
            // RasterCreationOptions set on it. The second branch writes into the caller's own
            // object, so after the call its CreationOptions is no longer null. The first branch
            // leaves CreationOptions as the RasterApiOptions constructor sets it; the else branch
            // does not revisit that object.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            else if (apiOptions.CreationOptions == null)
            {
                apiOptions.CreationOptions = new RasterCreationOptions();
            }

            // The four arguments are produced in order: the common interpolation options, the
            // IDW-specific options, the API options and the progress handle. A tracker left at its
            // null default is passed to GetHandle as it stands.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateIDW(interpolationOptions.GetMarshalData(),
                                                                          idwOptions.GetMarshalData(),
                                                                          apiOptions.GetMarshalData(),
                                                                          RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Interpolate over a set of Xyz data using a specified Distance mode. This method is blocking.
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="distanceOptions">(IN) see <see cref="RasterInterpolationDistance"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateDistance(RasterInterpolationOptions interpolationOptions,
                                              RasterInterpolationDistance distanceOptions,
                                              RasterApiOptions apiOptions = null,
                                              IRasterProgressTracker progressTracker = null)
        {
            // Same pattern as the IDW wrapper: apiOptions is captured for the log before any
            // defaulting, so a null argument is logged as null. The distance-specific options are
            // logged under distanceParameters.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("distanceParameters", distanceOptions),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions)
                                                        };

            // The label names this wrapper; the native entry point below is
            // MIR_InterpolateDistance.
            LogUtility.WriteLog("RasterInterpolation.InterpolateDistance", applicationParameters);

            // Supplies a RasterApiOptions when none is given, or a RasterCreationOptions when the
            // given object lacks one. The second case changes the caller's object before the
            // native call sees it.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            else if (apiOptions.CreationOptions == null)
            {
                apiOptions.CreationOptions = new RasterCreationOptions();
            }

            // The distance options are marshalled in second place, which is where the native
            // signature takes the mode-specific settings in each of the four-argument
            // interpolation calls.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateDistance(interpolationOptions.GetMarshalData(),
                                                                               distanceOptions.GetMarshalData(),
                                                                               apiOptions.GetMarshalData(),
                                                                               RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Interpolate over a set of Xyz data using a specified Density mode. This method is blocking.
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="densityOptions">(IN) see <see cref="RasterInterpolationDensity"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <param name="hmType">(IN) see <see cref="HeatMapType"/></param>
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateDensity(RasterInterpolationOptions interpolationOptions,
                                             RasterInterpolationDensity densityOptions,
                                             RasterApiOptions apiOptions = null,
                                             IRasterProgressTracker progressTracker = null,
                                             HeatMapType hmType = HeatMapType.FourSurfaceWeightedAverage)
        {
            // Here the null check comes before the log list is built, so, unlike the IDW and
            // Distance wrappers, the log records the substituted RasterApiOptions instead of null.
            // There is no else branch, so a caller-supplied object whose CreationOptions is null
            // reaches GetMarshalData unchanged.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            // hmType is logged as its enum value. When the caller omits it,
            // FourSurfaceWeightedAverage is both logged and passed on.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("densityParameters", densityOptions),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions),
                                                            new KeyValuePair<string, object>("HeatMapType", hmType)
                                                        };

            // Because defaulting has already run, this entry shows the exact apiOptions instance
            // that the native call receives.
            LogUtility.WriteLog("RasterInterpolation.InterpolateDensity", applicationParameters);

            // Among the Interpolate wrappers, only this native call takes a fifth argument: the
            // heat map type, passed as the enum itself and not through a marshalling helper.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateDensity(interpolationOptions.GetMarshalData(),
                                                                               densityOptions.GetMarshalData(),
                                                                               apiOptions.GetMarshalData(),
                                                                               RasterProgressFactory.GetHandle(progressTracker),
                                                                               hmType));
        }

        /// <summary>
        /// Interpolate over a set of Xyz data using a specified Stamp mode. This method is blocking.
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="stampOptions">(IN) see <see cref="RasterInterpolationStamp"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateStamp(RasterInterpolationOptions interpolationOptions,
                                             RasterInterpolationStamp stampOptions,
                                             RasterApiOptions apiOptions = null,
                                             IRasterProgressTracker progressTracker = null)
        {
            // apiOptions is logged before defaulting, as in the IDW wrapper; the stamp options go
            // under stampParameters.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("stampParameters", stampOptions),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions)
                                                        };

            // The label matches the method name, so log searches can use the public method name
            // directly.
            LogUtility.WriteLog("RasterInterpolation.InterpolateStamp", applicationParameters);

            // Fills in RasterApiOptions or its CreationOptions when missing. This keeps the
            // argument given to the native call free of a null top-level object, and of a null
            // CreationOptions when the caller supplied the object.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            else if (apiOptions.CreationOptions == null)
            {
                apiOptions.CreationOptions = new RasterCreationOptions();
            }


            // The stamp-specific options come second in the native argument list, as in the other
            // four-argument interpolation calls.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateStamp(interpolationOptions.GetMarshalData(),
                                                                               stampOptions.GetMarshalData(),
                                                                               apiOptions.GetMarshalData(),
                                                                               RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Interpolate over a set of Xyz data using a specified Minimum Curvature mode. This method is blocking.
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="minimumCurvatureOptions">(IN) see <see cref="RasterInterpolationMinimumCurvature"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateMinimumCurvature(RasterInterpolationOptions interpolationOptions,
                                             RasterInterpolationMinimumCurvature minimumCurvatureOptions,
                                             RasterApiOptions apiOptions = null,
                                             IRasterProgressTracker progressTracker = null)
        {
            // The minimum-curvature options are logged under minCurvParameters, the same key that
            // ComputeDefaultsMinimumCurvature uses.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("minCurvParameters", minimumCurvatureOptions),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions)
                                                        };

            // The label is RasterInterpolation.InterpolateMinCurv, shorter than the method name,
            // so a log search must use that form to find these entries.
            LogUtility.WriteLog("RasterInterpolation.InterpolateMinCurv", applicationParameters);

            // Same defaulting as the other mode wrappers; a caller-supplied apiOptions whose
            // CreationOptions is null is changed in place.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            else if (apiOptions.CreationOptions == null)
            {
                apiOptions.CreationOptions = new RasterCreationOptions();
            }

            // Arguments are marshalled in order and the return code goes to VerifyRetValue;
            // nothing is returned to the caller.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateMinimumCurvature(interpolationOptions.GetMarshalData(),
                                                                               minimumCurvatureOptions.GetMarshalData(),
                                                                               apiOptions.GetMarshalData(),
                                                                               RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Interpolate over a set of Xyz data using a specified Nearest Neighbour mode. This method is blocking.
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="nearestNeighbourOptions">(IN) see <see cref="RasterInterpolationNearestNeighbour"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateNearestNeighbour(RasterInterpolationOptions interpolationOptions,
                                             RasterInterpolationNearestNeighbour nearestNeighbourOptions,
                                             RasterApiOptions apiOptions = null,
                                             IRasterProgressTracker progressTracker = null)
        {
            // Defaulting happens before the log list is built here, so the logged apiOptions is
            // the object actually passed on, including any CreationOptions the else branch adds.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            else if (apiOptions.CreationOptions == null)
            {
                apiOptions.CreationOptions = new RasterCreationOptions();
            }

            // The nearest-neighbour options are logged under nearestNeighbourParameters, the same
            // key used by ComputeDefaultsNearestNeighbour.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("nearestNeighbourParameters", nearestNeighbourOptions),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions)
                                                        };

            // The log call sits between defaulting and the native call, so a failure reported by
            // the native side still leaves this entry behind.
            LogUtility.WriteLog("RasterInterpolation.InterpolateNearestNeighbour", applicationParameters);



            // The nearest-neighbour options are marshalled second, after the common options, as in
            // the other mode wrappers.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateNearestNeighbour(interpolationOptions.GetMarshalData(),
                                                                               nearestNeighbourOptions.GetMarshalData(),
                                                                               apiOptions.GetMarshalData(),
                                                                               RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Interpolate over a set of Xyz data using a specified Natural Neighbour Integration mode. This method is blocking.
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="naturalNeighbourIntegrationOptions">(IN) see <see cref="RasterInterpolationNaturalNeighbourIntegration"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateNaturalNeighbourIntegration(RasterInterpolationOptions interpolationOptions,
                                             RasterInterpolationNaturalNeighbourIntegration naturalNeighbourIntegrationOptions,
                                             RasterApiOptions apiOptions = null,
                                             IRasterProgressTracker progressTracker = null)
        {
            // As in the nearest-neighbour wrapper, defaulting runs first, so the log reflects the
            // options object after any RasterApiOptions or RasterCreationOptions has been filled
            // in.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            else if (apiOptions.CreationOptions == null)
            {
                apiOptions.CreationOptions = new RasterCreationOptions();
            }

            // The natural neighbour integration options are logged under
            // naturalNeighbourIntegrationParameters, matching the key in
            // ComputeDefaultsNaturalNeighbourIntegration.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("naturalNeighbourIntegrationParameters", naturalNeighbourIntegrationOptions),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions)
                                                        };

            // The label names this wrapper; the entry holds the already defaulted apiOptions.
            LogUtility.WriteLog("RasterInterpolation.InterpolateNaturalNeighbourIntegration", applicationParameters);

            // The mode-specific options come second, and the progress handle comes last as usual.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateNaturalNeighbourIntegration(interpolationOptions.GetMarshalData(),
                                                                               naturalNeighbourIntegrationOptions.GetMarshalData(),
                                                                               apiOptions.GetMarshalData(),
                                                                               RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Interpolate over a set of Xyz data using a specified Triangulation mode. This method is blocking.
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="triangulationOptions">(IN) see <see cref="RasterInterpolationTriangulation"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateTriangulation(RasterInterpolationOptions interpolationOptions,
                                             RasterInterpolationTriangulation triangulationOptions,
                                             RasterApiOptions apiOptions = null,
                                             IRasterProgressTracker progressTracker = null)
        {
            // Logging comes before defaulting here, so a null apiOptions is recorded as null. The
            // triangulation options use the same key as in ComputeDefaultsTriangulation.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("triangulationParameters", triangulationOptions),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions)
                                                        };

            // The label matches the method name.
            LogUtility.WriteLog("RasterInterpolation.InterpolateTriangulation", applicationParameters);

            // Creates RasterApiOptions or RasterCreationOptions when missing. The latter is set on
            // the caller's object.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            else if (apiOptions.CreationOptions == null)
            {
                apiOptions.CreationOptions = new RasterCreationOptions();
            }

            // The triangulation options are marshalled second and the native return code is
            // checked by VerifyRetValue.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateTriangulation(interpolationOptions.GetMarshalData(),
                                                                               triangulationOptions.GetMarshalData(),
                                                                               apiOptions.GetMarshalData(),
                                                                               RasterProgressFactory.GetHandle(progressTracker)));
        }


        /// <summary>
        /// Interpolate a LiDARLAS file based on the TreeCanopy Coverage Analysis Type
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>  
        /// <param name="LiDAR_TreeCanopy_CoverageParams">(IN) see <see cref="LiDAR_TreeCanopy_CoverageParams"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateLiDARAnalysis_TreeCanopyCoverage(RasterInterpolationOptions interpolationOptions,
                                             LiDAR_TreeCanopy_CoverageParams LiDAR_TreeCanopy_CoverageParams,
                                             RasterApiOptions apiOptions = null,
                                             IRasterProgressTracker progressTracker = null)
        {
            // The parameter shares its name with its type, and the log key uses that same name.
            // Inside the method the identifier refers to the argument being logged.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("LiDAR_TreeCanopy_CoverageParams", LiDAR_TreeCanopy_CoverageParams),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions)
                                                        };

            // The label names the public method, while the native entry point below is
            // MIR_LiDARAnalysis_TreeCanopyCoverage, not one of the MIR_Interpolate calls.
            LogUtility.WriteLog("RasterInterpolation.InterpolateLiDARAnalysis_TreeCanopyCoverage", applicationParameters);

            // Same defaulting as the interpolation modes: a new RasterApiOptions when null, or a
            // new RasterCreationOptions on a caller object that lacks one.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            else if (apiOptions.CreationOptions == null)
            {
                apiOptions.CreationOptions = new RasterCreationOptions();
            }

            // C# lets a variable share its type's name, and member access then binds to the
            // argument when GetMarshalData is an instance member. The coverage options are
            // marshalled second, as in the interpolation calls.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_LiDARAnalysis_TreeCanopyCoverage(interpolationOptions.GetMarshalData(),
                                                                               LiDAR_TreeCanopy_CoverageParams.GetMarshalData(),
                                                                               apiOptions.GetMarshalData(),
                                                                               RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Interpolate a LiDAR LAS file based on the TreeCanopy Density Analysis Type
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>  
        /// <param name="LiDAR_TreeCanopy_DensityParams">(IN) see <see cref="LiDAR_TreeCanopy_DensityParams"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>        
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateLiDARAnalysis_TreeCanopyDensity(RasterInterpolationOptions interpolationOptions,
                                             LiDAR_TreeCanopy_DensityParams LiDAR_TreeCanopy_DensityParams,
                                             RasterApiOptions apiOptions = null,
                                             IRasterProgressTracker progressTracker = null)
        {
            // The density parameters are logged under the name of their own type, matching the
            // parameter name.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("LiDAR_TreeCanopy_DensityParams", LiDAR_TreeCanopy_DensityParams),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions)
                                                        };

            // The label differs from the coverage and height wrappers only in its last word, which
            // lets the three canopy analyses be told apart in the log.
            LogUtility.WriteLog("RasterInterpolation.InterpolateLiDARAnalysis_TreeCanopyDensity", applicationParameters);

            // Fills in a missing RasterApiOptions or CreationOptions before marshalling; a
            // caller-supplied object is changed in place.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            else if (apiOptions.CreationOptions == null)
            {
                apiOptions.CreationOptions = new RasterCreationOptions();
            }

            // Calls MIR_LiDARAnalysis_TreeCanopyDensity with the same four-argument layout as the
            // other canopy analyses.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_LiDARAnalysis_TreeCanopyDensity(interpolationOptions.GetMarshalData(),
                                                                               LiDAR_TreeCanopy_DensityParams.GetMarshalData(),
                                                                               apiOptions.GetMarshalData(),
                                                                               RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Interpolate a LiDAR LAS file based on the TreeCanopy Height Analysis Type
        /// </summary>                                
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param> 
        /// <param name="LiDAR_TreeCanopy_HeightParams">(IN) see <see cref="LiDAR_TreeCanopy_HeightParams"/></param>
        /// <param name="apiOptions">(IN) see <see cref="RasterApiOptions"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <remarks>this method does not support the grouping feature</remarks>
        public static void InterpolateLiDARAnalysis_TreeCanopyHeight(RasterInterpolationOptions interpolationOptions,
                                             LiDAR_TreeCanopy_HeightParams LiDAR_TreeCanopy_HeightParams,
                                             RasterApiOptions apiOptions = null,
                                             IRasterProgressTracker progressTracker = null)
        {
            // The height parameters are logged under their type name; apiOptions is recorded
            // before defaulting, so a null argument appears as null.
            var applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("LiDAR_TreeCanopy_HeightParams", LiDAR_TreeCanopy_HeightParams),
                                                            new KeyValuePair<string, object>("RasterApiOptions", apiOptions)
                                                        };

            // The label names the height analysis wrapper.
            LogUtility.WriteLog("RasterInterpolation.InterpolateLiDARAnalysis_TreeCanopyHeight", applicationParameters);

            // The same two defaulting branches as the other canopy wrappers.
            if (apiOptions == null)
            {
                apiOptions = new RasterApiOptions();
            }
            else if (apiOptions.CreationOptions == null)
            {
                apiOptions.CreationOptions = new RasterCreationOptions();
            }

            // Calls MIR_LiDARAnalysis_TreeCanopyHeight with the common options first and the
            // height options second, then checks the return code.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_LiDARAnalysis_TreeCanopyHeight(interpolationOptions.GetMarshalData(),
                                                                               LiDAR_TreeCanopy_HeightParams.GetMarshalData(),
                                                                               apiOptions.GetMarshalData(),
                                                                               RasterProgressFactory.GetHandle(progressTracker)));
        }

        /// <summary>
        /// Computes interpolation defaults based on the given interpolation options.
        /// </summary>
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="computeBounds">(IN) when true, finds the lat/lon extents of valid heights</param>
        /// <param name="interpolationType">(IN) see <see cref="RasterInterpolationType"/></param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <returns><see cref="RasterInterpolationDefaults"/></returns>
        public static RasterInterpolationDefaults ComputeDefaults(RasterInterpolationOptions interpolationOptions,
                                                                 bool computeBounds = false,
                                                                 RasterInterpolationType interpolationType = RasterInterpolationType.Unknown,
                                                                 IRasterProgressTracker progressTracker = null)
        {
            // Only interpolationOptions is logged; computeBounds, interpolationType and the
            // tracker are left out of the entry.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions)
                                                        };

            // Logging runs before the native call, so an entry exists even if computing defaults
            // then fails.
            LogUtility.WriteLog("RasterInterpolation.ComputeDefaults", applicationParameters);

            // pDefaults starts at IntPtr.Zero and is passed by ref, so the native call can replace
            // it with the address of the defaults it produces. If the call leaves it at zero,
            // SetMarshalData below is given IntPtr.Zero.
            IntPtr pDefaults = IntPtr.Zero;
            // Unlike the mode-specific ComputeDefaults methods, this one names the interpolation
            // type as an enum argument, with Unknown as the default. computeBounds is passed
            // through as a plain bool.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateComputeDefaults(interpolationOptions.GetMarshalData(),
                                                                                ref pDefaults,
                                                                                computeBounds,
                                                                                interpolationType,
                                                                                RasterProgressFactory.GetHandle(progressTracker)));
            // A new managed RasterInterpolationDefaults receives the native result, so the caller
            // gets an object that does not depend on pDefaults.
            RasterInterpolationDefaults interpolationDefaults = new RasterInterpolationDefaults();
            // SetMarshalData must run before MIR_ReleaseData below. Released memory is not meant
            // to be read, so swapping these two lines would hand SetMarshalData a stale address.
            interpolationDefaults.SetMarshalData(pDefaults);
            // Passes the pointer by ref to MIR_ReleaseData once its contents have been taken, and
            // its return code is checked like that of the main call.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReleaseData(ref pDefaults));
            // Clearing the local keeps it from holding the address that was just released.
            pDefaults = IntPtr.Zero;
            // The returned object is the one filled by SetMarshalData; no native memory is tied to
            // it by this method.
            return interpolationDefaults;
        }

        /// <summary>
        /// Computes interpolation defaults based on the given interpolation and triangulation options.
        /// </summary>
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="triangulationOptions">(IN) see <see cref="RasterInterpolationTriangulation"/></param>
        /// <param name="computeBounds">(IN) when true, finds the lat/lon extents of valid heights</param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <returns><see cref="RasterInterpolationDefaults"/></returns>
        public static RasterInterpolationDefaults ComputeDefaultsTriangulation(RasterInterpolationOptions interpolationOptions,
                                                                           RasterInterpolationTriangulation triangulationOptions,
                                                                           bool computeBounds = false,
                                                                           IRasterProgressTracker progressTracker = null)
        {
            // Both the common and the triangulation options are logged; computeBounds and the
            // tracker are not.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("triangulationParameters", triangulationOptions)
                                                        };

            // The label names the triangulation variant of the defaults computation.
            LogUtility.WriteLog("RasterInterpolation.ComputeDefaultsTriangulation", applicationParameters);

            // Starts the out pointer at zero for the native call to fill, as in ComputeDefaults.
            IntPtr pDefaults = IntPtr.Zero;
            // The triangulation options take the place of the interpolation-type enum used by
            // ComputeDefaults, so the mode is implied by which native entry point is called.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateComputeDefaultsTriangulation(interpolationOptions.GetMarshalData(),
                                                                                triangulationOptions.GetMarshalData(),
                                                                                ref pDefaults,
                                                                                computeBounds,
                                                                                RasterProgressFactory.GetHandle(progressTracker)));
            // Builds the managed result from the native pointer in three steps: create, fill,
            // release. The order matters for the same reason as in ComputeDefaults.
            RasterInterpolationDefaults interpolationDefaults = new RasterInterpolationDefaults();
            interpolationDefaults.SetMarshalData(pDefaults);
            // Releases the native defaults only after SetMarshalData has run on them.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReleaseData(ref pDefaults));
            pDefaults = IntPtr.Zero;
            // Returns the managed copy; pDefaults has been reset to zero by this point.
            return interpolationDefaults;
        }

        /// <summary>
        /// Computes interpolation defaults based on the given interpolation and idw options.
        /// </summary>
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="idwOptions">(IN) see <see cref="RasterInterpolationIDW"/></param>
        /// <param name="computeBounds">(IN) when true, finds the lat/lon extents of valid heights</param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <returns><see cref="RasterInterpolationDefaults"/></returns>
        public static RasterInterpolationDefaults ComputeDefaultsIDW(RasterInterpolationOptions interpolationOptions,
                                                                           RasterInterpolationIDW idwOptions,
                                                                           bool computeBounds = false,
                                                                           IRasterProgressTracker progressTracker = null)
        {
            // The IDW options are logged under inverseDistanceWeightedParameters, the key
            // InterpolateIDW also uses, so the entries of a defaults computation and of the run
            // that follows line up.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("inverseDistanceWeightedParameters", idwOptions)
                                                        };

            // The label names the IDW variant; only the two option objects are recorded.
            LogUtility.WriteLog("RasterInterpolation.ComputeDefaultsIDW", applicationParameters);
            // Starts the out pointer at zero before the native call.
            IntPtr pDefaults = IntPtr.Zero;
            // The IDW options are marshalled second, and the ref pointer, computeBounds and
            // progress handle follow in the order the other variants use.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateComputeDefaultsIDW(interpolationOptions.GetMarshalData(),
                                                                                idwOptions.GetMarshalData(),
                                                                                ref pDefaults,
                                                                                computeBounds,
                                                                                RasterProgressFactory.GetHandle(progressTracker)));
            // A fresh RasterInterpolationDefaults is created for each call, so results from
            // separate calls are separate objects.
            RasterInterpolationDefaults interpolationDefaults = new RasterInterpolationDefaults();
            interpolationDefaults.SetMarshalData(pDefaults);
            // Releases the native result after it has been read into the managed object.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReleaseData(ref pDefaults));
            pDefaults = IntPtr.Zero;

            // The result holds the defaults the native side computed for these IDW settings.
            return interpolationDefaults;
        }

        /// <summary>
        /// Computes interpolation defaults based on the given interpolation and distance options.
        /// </summary>
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="distanceOptions">(IN) see <see cref="RasterInterpolationDistance"/></param>
        /// <param name="computeBounds">(IN) when true, finds the lat/lon extents of valid heights</param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <returns><see cref="RasterInterpolationDefaults"/></returns>
        public static RasterInterpolationDefaults ComputeDefaultsDistance(RasterInterpolationOptions interpolationOptions,
                                                                                RasterInterpolationDistance distanceOptions,
                                                                                bool computeBounds = false,
                                                                                IRasterProgressTracker progressTracker = null)
        {
            // Logs the common and distance options under the keys InterpolateDistance uses.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("distanceParameters", distanceOptions)
                                                        };

            // The label names the distance variant.
            LogUtility.WriteLog("RasterInterpolation.ComputeDefaultsDistance", applicationParameters);

            // The pointer is reset to zero before each call so it holds no earlier value.
            IntPtr pDefaults = IntPtr.Zero;
            // The distance options are marshalled second and the native side fills pDefaults
            // through the ref argument.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateComputeDefaultsDistance(interpolationOptions.GetMarshalData(),
                                                                                distanceOptions.GetMarshalData(),
                                                                                ref pDefaults,
                                                                                computeBounds,
                                                                                RasterProgressFactory.GetHandle(progressTracker)));
            // The usual create-fill-release sequence turns the native result into a managed
            // RasterInterpolationDefaults.
            RasterInterpolationDefaults interpolationDefaults = new RasterInterpolationDefaults();
            interpolationDefaults.SetMarshalData(pDefaults);
            // The release comes after SetMarshalData, never before it, in this and each of the
            // other ComputeDefaults methods.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReleaseData(ref pDefaults));
            pDefaults = IntPtr.Zero;
            return interpolationDefaults;
        }

        /// <summary>
        /// Computes interpolation defaults based on the given interpolation and density options.
        /// </summary>
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="densityOptions">(IN) see <see cref="RasterInterpolationDensity"/></param>
        /// <param name="computeBounds">(IN) when true, finds the lat/lon extents of valid heights</param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <returns><see cref="RasterInterpolationDefaults"/></returns>
        public static RasterInterpolationDefaults ComputeDefaultsDensity(RasterInterpolationOptions interpolationOptions,
                                                                                RasterInterpolationDensity densityOptions,
                                                                                bool computeBounds = false,
                                                                                IRasterProgressTracker progressTracker = null)
        {
            // Logs the density options under densityParameters, matching InterpolateDensity. No
            // heat map type is taken or logged here, unlike in the density interpolation itself.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("densityParameters", densityOptions)
                                                        };

            // The label names the density variant of the defaults computation.
            LogUtility.WriteLog("RasterInterpolation.ComputeDefaultsDensity", applicationParameters);

            IntPtr pDefaults = IntPtr.Zero;
            // Density defaults are computed without a HeatMapType argument; the native call takes
            // the same five arguments as the other option-specific variants.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateComputeDefaultsDensity(interpolationOptions.GetMarshalData(),
                                                                                densityOptions.GetMarshalData(),
                                                                                ref pDefaults,
                                                                                computeBounds,
                                                                                RasterProgressFactory.GetHandle(progressTracker)));
            // The managed defaults object is filled from the native pointer before the release.
            RasterInterpolationDefaults interpolationDefaults = new RasterInterpolationDefaults();
            interpolationDefaults.SetMarshalData(pDefaults);
            // Hands the pointer back to the native side once its data has been read.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReleaseData(ref pDefaults));
            pDefaults = IntPtr.Zero;
            return interpolationDefaults;
        }

        /// <summary>
        /// Computes interpolation defaults based on the given interpolation and stamp options.
        /// </summary>
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="stampOptions">(IN) see <see cref="RasterInterpolationStamp"/></param>
        /// <param name="computeBounds">(IN) when true, finds the lat/lon extents of valid heights</param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <returns><see cref="RasterInterpolationDefaults"/></returns>
        public static RasterInterpolationDefaults ComputeDefaultsStamp(RasterInterpolationOptions interpolationOptions,
                                                                                RasterInterpolationStamp stampOptions,
                                                                                bool computeBounds = false,
                                                                                IRasterProgressTracker progressTracker = null)
        {
            // Logs the stamp options under stampParameters, matching InterpolateStamp.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("stampParameters", stampOptions)
                                                        };

            // The label names the stamp variant.
            LogUtility.WriteLog("RasterInterpolation.ComputeDefaultsStamp", applicationParameters);

            IntPtr pDefaults = IntPtr.Zero;
            // The stamp options are marshalled second, then the ref pointer for the result.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateComputeDefaultsStamp(interpolationOptions.GetMarshalData(),
                                                                                stampOptions.GetMarshalData(),
                                                                                ref pDefaults,
                                                                                computeBounds,
                                                                                RasterProgressFactory.GetHandle(progressTracker)));
            // Creates and fills the managed result from the native pointer.
            RasterInterpolationDefaults interpolationDefaults = new RasterInterpolationDefaults();
            interpolationDefaults.SetMarshalData(pDefaults);
            // Releases the native result and checks that call's return code.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReleaseData(ref pDefaults));
            pDefaults = IntPtr.Zero;
            return interpolationDefaults;
        }

        /// <summary>
        /// Computes interpolation defaults based on the given interpolation and minimum curvature options.
        /// </summary>
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="minimumCurvatureOptions">(IN) see <see cref="RasterInterpolationMinimumCurvature"/></param>
        /// <param name="computeBounds">(IN) when true, finds the lat/lon extents of valid heights</param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <returns><see cref="RasterInterpolationDefaults"/></returns>
        public static RasterInterpolationDefaults ComputeDefaultsMinimumCurvature(RasterInterpolationOptions interpolationOptions,
                                                                                    RasterInterpolationMinimumCurvature minimumCurvatureOptions,
                                                                                    bool computeBounds = false,
                                                                                    IRasterProgressTracker progressTracker = null)
        {
            // Uses minCurvParameters as its log key, the same as InterpolateMinimumCurvature.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("minCurvParameters", minimumCurvatureOptions)
                                                        };

            // Unlike InterpolateMinimumCurvature, whose label is shortened to InterpolateMinCurv,
            // this label spells out the full method name.
            LogUtility.WriteLog("RasterInterpolation.ComputeDefaultsMinimumCurvature", applicationParameters);

            IntPtr pDefaults = IntPtr.Zero;
            // Marshals the minimum-curvature options second and receives the defaults through the
            // ref pointer.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateComputeDefaultsMinimumCurvature(interpolationOptions.GetMarshalData(),
                                                                                minimumCurvatureOptions.GetMarshalData(),
                                                                                ref pDefaults,
                                                                                computeBounds,
                                                                                RasterProgressFactory.GetHandle(progressTracker)));
            // Fills a new managed defaults object from the pointer before it is released.
            RasterInterpolationDefaults interpolationDefaults = new RasterInterpolationDefaults();
            interpolationDefaults.SetMarshalData(pDefaults);
            // Releases the native defaults after they have been read.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReleaseData(ref pDefaults));
            pDefaults = IntPtr.Zero;
            return interpolationDefaults;
        }

        /// <summary>
        /// Computes interpolation defaults based on the given interpolation and NearestNeighbour options.
        /// </summary>
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="nearestNeighbourOptions">(IN) see <see cref="RasterInterpolationNearestNeighbour"/></param>
        /// <param name="computeBounds">(IN) when true, finds the lat/lon extents of valid heights</param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <returns><see cref="RasterInterpolationDefaults"/></returns>
        public static RasterInterpolationDefaults ComputeDefaultsNearestNeighbour(RasterInterpolationOptions interpolationOptions,
                                                                          RasterInterpolationNearestNeighbour nearestNeighbourOptions,
                                                                          bool computeBounds = false,
                                                                          IRasterProgressTracker progressTracker = null)
        {
            // Logs the nearest-neighbour options under the key used by
            // InterpolateNearestNeighbour.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("nearestNeighbourParameters", nearestNeighbourOptions)
                                                        };

            // The label names the nearest-neighbour variant.
            LogUtility.WriteLog("RasterInterpolation.ComputeDefaultsNearestNeighbour", applicationParameters);

            IntPtr pDefaults = IntPtr.Zero;
            // Marshals the nearest-neighbour options second and passes computeBounds through
            // unchanged; the default of false is the one the signature gives.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateComputeDefaultsNearestNeighbour(interpolationOptions.GetMarshalData(),
                                                                                nearestNeighbourOptions.GetMarshalData(),
                                                                                ref pDefaults,
                                                                                computeBounds,
                                                                                RasterProgressFactory.GetHandle(progressTracker)));
            // The same create-fill-release sequence as the other ComputeDefaults methods.
            RasterInterpolationDefaults interpolationDefaults = new RasterInterpolationDefaults();
            interpolationDefaults.SetMarshalData(pDefaults);
            // Releases the pointer after SetMarshalData has read from it.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReleaseData(ref pDefaults));
            pDefaults = IntPtr.Zero;
            return interpolationDefaults;
        }

        /// <summary>
        /// Computes interpolation defaults based on the given interpolation and Natural Neighbour Integration options.
        /// </summary>
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>
        /// <param name="naturalNeighbourIntegrationOptions">(IN) see <see cref="RasterInterpolationNaturalNeighbourIntegration"/></param>
        /// <param name="computeBounds">(IN) when true, finds the lat/lon extents of valid heights</param>
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        /// <returns><see cref="RasterInterpolationDefaults"/></returns>
        public static RasterInterpolationDefaults ComputeDefaultsNaturalNeighbourIntegration(RasterInterpolationOptions interpolationOptions,
                                                                                    RasterInterpolationNaturalNeighbourIntegration naturalNeighbourIntegrationOptions,
                                                                                    bool computeBounds = false,
                                                                                    IRasterProgressTracker progressTracker = null)
        {
            // Logs the natural neighbour integration options under the key
            // InterpolateNaturalNeighbourIntegration uses.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions),
                                                            new KeyValuePair<string, object>("naturalNeighbourIntegrationParameters", naturalNeighbourIntegrationOptions)
                                                        };

            // The label names the natural neighbour integration variant.
            LogUtility.WriteLog("RasterInterpolation.ComputeDefaultsNaturalNeighbourIntegration", applicationParameters);

            IntPtr pDefaults = IntPtr.Zero;
            // The mode-specific options come second, followed by the ref pointer, computeBounds
            // and the progress handle.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateComputeDefaultsNaturalNeighbourIntegration(interpolationOptions.GetMarshalData(),
                                                                                naturalNeighbourIntegrationOptions.GetMarshalData(),
                                                                                ref pDefaults,
                                                                                computeBounds,
                                                                                RasterProgressFactory.GetHandle(progressTracker)));
            // A new managed defaults object receives the native result.
            RasterInterpolationDefaults interpolationDefaults = new RasterInterpolationDefaults();
            interpolationDefaults.SetMarshalData(pDefaults);
            // Releases the native data once it has been read into the managed object.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReleaseData(ref pDefaults));
            pDefaults = IntPtr.Zero;
            // Returns the managed defaults after the local pointer has been reset to zero.
            return interpolationDefaults;
        }

        /// <summary>
        /// Gets a chunk of a text file based on the columns, delimiter, and newline character of the file.
        /// </summary>
        /// <param name="inputFile">(IN) see <see cref="RasterInterpolationInputFileDetails"/></param>
        /// <param name="chunkSize">(IN) The size of file to read in bytes</param>
        /// <param name="chunkText">(OUT) The text interpreted from the file</param>            
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        public static void GetFileChunk(RasterInterpolationInputFileDetails inputFile,
                                        uint chunkSize,
                                        out string chunkText,
                                        IRasterProgressTracker progressTracker = null)
        {
            // Only the input file details are logged; chunkSize is not recorded.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationInputFile", inputFile)
                                                        };

            // The label names the chunk read.
            LogUtility.WriteLog("RasterInterpolation.GetFileChunk", applicationParameters);

            // inputFile is passed as the object itself, not through GetMarshalData, so its
            // conversion is left to the NativeMethods signature. chunkText is assigned by the
            // native call, which satisfies the C# rule that an out parameter is set before the
            // method returns; the requested size in bytes goes through unchanged.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateGetFileChunk(inputFile,
                                                                                                     chunkSize,
                                                                                                     out chunkText,
                                                                                                     RasterProgressFactory.GetHandle(
                                                                                                         progressTracker)));
        }

        /// <summary>
        /// Gets the column info from a text file such as the data type of each column.
        /// </summary>
        /// <param name="inputFile">(IN) see <see cref="RasterInterpolationInputFileDetails"/></param>
        /// <param name="columnInfo">(OUT) see <see cref="RasterInterpolationColumn"/></param>                        
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        public static void GetColumnInfo(RasterInterpolationInputFileDetails inputFile,
                                         out RasterInterpolationColumn[] columnInfo,
                                         IRasterProgressTracker progressTracker = null)
        {
            // Logs the input file details before they are read for column information.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationInputFile", inputFile)
                                                        };

            // The label names the column read.
            LogUtility.WriteLog("RasterInterpolation.GetColumnInfo", applicationParameters);

            // As in GetFileChunk, inputFile is passed as the object itself. The native call
            // assigns columnInfo, so the array and its length are set there, not here.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateGetColumnInfo(inputFile,
                                                                                                     out columnInfo,
                                                                                                     RasterProgressFactory.GetHandle(
                                                                                                         progressTracker)));
        }

        /// <summary>
        /// Gets the output file names that would be generated by interpolation if run. The
        /// file names are dependent on whether grouping is utilized.
        /// </summary>
        /// <param name="interpolationOptions">(IN) see <see cref="RasterInterpolationOptions"/></param>    
        /// <param name="fileNames">(OUT) a list of files names that would be created</param>                                                        
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        public static void GetOutputFileNames(RasterInterpolationOptions interpolationOptions,
                                              out string[] fileNames,
                                              IRasterProgressTracker progressTracker = null)
        {
            // Logs the interpolation options whose output names are wanted.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("interpolationParameters", interpolationOptions)
                                                        };

            // The label names the output-name query.
            LogUtility.WriteLog("RasterInterpolation.GetOutputFileNames", applicationParameters);

            // interpolationOptions is passed as the object itself, unlike in the Interpolate
            // wrappers, which call GetMarshalData on it first. The native call assigns fileNames.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateGetOutputFileNames(interpolationOptions,
                                                                                                     out fileNames,
                                                                                                     RasterProgressFactory.GetHandle(
                                                                                                         progressTracker)));
        }

        /// <summary>
        /// Gets the number of groups and the group boundaries based on the given inputFile.
        /// </summary>
        /// <param name="inputFile">(IN) see <see cref="RasterInterpolationInputFileDetails"/></param>
        /// <param name="groups">(OUT) the list of preview groups</param>
        /// <param name="totalGroupCount">(OUT) total groups in the file</param>
        /// <param name="getMinMaxValueOnly">(IN) specificed whether to only get the min and max values of the group. if true, totalGroupCount will be 0.
        /// Set to true to reduce computation cost</param>
        /// <param name="maxGroupCount">(IN) The maximum number of groups to return</param>                                                
        /// <param name="progressTracker">(IN) see <see cref="IRasterProgressTracker"/></param>
        public static void GetGroups(RasterInterpolationInputFileDetails inputFile,
                                             out RasterInterpolationGroup[] groups,
                                              out uint totalGroupCount,
                                             bool getMinMaxValueOnly,
                                             uint maxGroupCount = 1024,
                                             IRasterProgressTracker progressTracker = null)
        {
            // The log key here is intputFile, spelled as it stands, so log searches must use that
            // form.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("intputFile", inputFile)
                                                        };

            // The log call runs before the DataFieldIndexes change below.
            LogUtility.WriteLog("RasterInterpolation.GetGroups", applicationParameters);

            // When no data field has been chosen, one is added before grouping is computed, so the
            // native call sees at least one data field index.
            if (inputFile.DataFieldIndexes.Count == 0)
            {
                // The default data field is the first column that is not the grouping column. If
                // Grouping.ColumnIndex is 0, index 1 is added; for any other grouping column, such
                // as 3, index 0 is added. This keeps the default data field off the grouping
                // column.
                inputFile.DataFieldIndexes.Add((uint)(inputFile.Grouping.ColumnIndex == 0 ? 1 : 0));
            }

            // groups and totalGroupCount are assigned by the native call. maxGroupCount caps how
            // many groups come back and defaults to 1024; getMinMaxValueOnly is passed through
            // unchanged.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_InterpolateGetGroups(inputFile,
                                                                                                     out groups,
                                                                                                     out totalGroupCount,
                                                                                                     getMinMaxValueOnly,
                                                                                                     maxGroupCount,
                                                                                                     RasterProgressFactory.GetHandle(
                                                                                                         progressTracker)));
        }

     

        /// <summary>
        /// Gets the top-level information about a standalone LAS file.
        /// </summary>
        /// <param name="inputFile">(IN) file path to a LAS file</param>
        /// <returns>a populated <see cref="LasInfo"/></returns>
        public static LasInfo GetLASInfo(string inputFile)
        {
            // Logs the LAS path under the key intputFile, as GetGroups does.
            List<KeyValuePair<string, object>> applicationParameters = new List<KeyValuePair<string, object>>()
                                                        {
                                                            new KeyValuePair<string, object>("intputFile", inputFile)
                                                        };

            // The label names the LAS header query; no progress tracker is taken by this method.
            LogUtility.WriteLog("RasterInterpolation.GetLASInfo", applicationParameters);

            // These starting values do not reach the result. Each local is passed as an out
            // argument below, and the call writes every one of them before the LasInfo is built.
            bool isCompressed = false;
            // No initializer is needed, since C# treats a variable passed as an out argument as
            // assigned once the call returns.
            byte majorVersion;
            byte minorVersion = 0;
            ulong pointCount = 0;
            double minx, miny, minz, maxx, maxy;
            double maxz = 0;
            string coordsys = "";
            // A single native call returns the compression flag, the major and minor version, the
            // point count, the minimum and maximum of X, Y and Z, and the coordinate system
            // string, all through out arguments. Its return code is checked before any of them are
            // used.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetLASInfo(inputFile,
                out isCompressed,
                out majorVersion,
                out minorVersion,
                out pointCount,

                out minx,
                out miny,
                out minz,

                out maxx,
                out maxy,
                out maxz,

                out coordsys
            ));

            // Each native out value is copied into the matching LasInfo property one to one, so
            // the returned object reflects exactly what the native call reported.
            return new LasInfo()
            {
                IsCompressed = isCompressed,
                MajorVersion = majorVersion,
                MinorVersion = minorVersion,
                PointCount = pointCount,
                MinX = minx,
                MinY = miny,
                MinZ = minz,
                MaxX = maxx,
                MaxY = maxy,
                MaxZ = maxz,
                Coordsys = coordsys
            };

        }

        

       
    }
}
