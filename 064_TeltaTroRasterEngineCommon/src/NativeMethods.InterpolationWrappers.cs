/*
 * Copies managed interpolation, LiDAR and input-file parameter structs into unmanaged memory so
 * native raster routines can read them, and turns native results back into managed strings and
 * arrays. Each wrapper follows the same order: allocate an HGlobal block sized to the unmanaged
 * layout, marshal the struct into it, call the IntPtr-based native overload of the same name, free
 * the blocks, and return the native integer result unchanged. The compute-defaults wrappers pass
 * the caller's defaults pointer by reference and leave it to the caller. The wrappers that return
 * text, columns, file names or groups copy the native data into managed objects first, then hand
 * the native buffers back through MIR_ReleaseString or MIR_ReleaseData. The tracker handle is
 * forwarded as given, defaulting to 0xFFFFFFFF.
 */
using System;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
      internal static partial class NativeMethods
      {
          /// <summary>
          /// Runs minimum-curvature interpolation by copying the shared parameters and the
          /// method-specific settings into two separate unmanaged blocks and passing their
          /// addresses to the native call. The returned integer is whatever the native code
          /// reports; this method adds no checks of its own, and apiOptions is passed straight
          /// through without being copied into a block.
          /// </summary>
          public static int MIR_InterpolateMinimumCurvature(RasterInterpolationParametersInternal cParameters, RasterInterpolationMinimumCurvatureInternal cMinCurv, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = 0xFFFFFFFF)
          {
              // The size comes from Marshal.SizeOf on the type, so it matches the unmanaged layout
              // that StructureToPtr writes, which can differ from the managed field layout.
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              // The last argument is false because the block was just allocated and holds no
              // earlier structure whose embedded references would need freeing first.
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrMinCurv = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationMinimumCurvatureInternal)));
              IntPtr pMinCurvNext = ptrMinCurv;
              Marshal.StructureToPtr(cMinCurv, pMinCurvNext, false);
              pMinCurvNext = IntPtr.Add(pMinCurvNext, Marshal.SizeOf(typeof(RasterInterpolationMinimumCurvatureInternal)));

              // The arguments here are IntPtr values, so overload resolution picks the native
              // entry point that takes pointers rather than calling back into this wrapper.
              int nResult = NativeMethods.MIR_InterpolateMinimumCurvature(ptrParameters, ptrMinCurv, apiOptions, nTrackerHandle);

              // Both blocks are freed as soon as the native call returns, so the native side can
              // read them only during the call and must not keep the addresses for later use.
              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrMinCurv);
              pParametersNext = IntPtr.Zero;
              ptrMinCurv = IntPtr.Zero;

              return nResult;
          }

          /// <summary>
          /// Runs nearest-neighbour interpolation with the same sequence as the minimum-curvature
          /// wrapper: the parameters and the nearest-neighbour settings each get their own freshly
          /// allocated block, and the native result code is returned unchanged.
          /// </summary>
          public static int MIR_InterpolateNearestNeighbour(RasterInterpolationParametersInternal cParameters, RasterInterpolationNearestNeighbourInternal cNearestNeighbour, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrNearestNeighbour = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationNearestNeighbourInternal)));
              IntPtr pNearestNeighbourNext = ptrNearestNeighbour;
              Marshal.StructureToPtr(cNearestNeighbour, pNearestNeighbourNext, false);
              pNearestNeighbourNext = IntPtr.Add(pNearestNeighbourNext, Marshal.SizeOf(typeof(RasterInterpolationNearestNeighbourInternal)));

              // Both blocks are still live here; they are released only after this call returns.
              int nResult = NativeMethods.MIR_InterpolateNearestNeighbour(ptrParameters, ptrNearestNeighbour, apiOptions, nTrackerHandle);

              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrNearestNeighbour);
              pParametersNext = IntPtr.Zero;
              ptrNearestNeighbour = IntPtr.Zero;

              return nResult;
          }

          /// <summary>
          /// Runs natural-neighbour-integration interpolation; the shared parameters and the method
          /// settings are marshalled into two blocks, passed by address, then freed.
          /// </summary>
          public static int MIR_InterpolateNaturalNeighbourIntegration(RasterInterpolationParametersInternal cParameters, RasterInterpolationNaturalNeighbourIntegrationInternal cNaturalNeighbourIntegration, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrNaturalNeighbourIntegration = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationNaturalNeighbourIntegrationInternal)));
              IntPtr pNaturalNeighbourIntegrationNext = ptrNaturalNeighbourIntegration;
              Marshal.StructureToPtr(cNaturalNeighbourIntegration, pNaturalNeighbourIntegrationNext, false);
              pNaturalNeighbourIntegrationNext = IntPtr.Add(pNaturalNeighbourIntegrationNext, Marshal.SizeOf(typeof(RasterInterpolationNaturalNeighbourIntegrationInternal)));

              int nResult = NativeMethods.MIR_InterpolateNaturalNeighbourIntegration(ptrParameters, ptrNaturalNeighbourIntegration, apiOptions, nTrackerHandle);

              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrNaturalNeighbourIntegration);
              pParametersNext = IntPtr.Zero;
              ptrNaturalNeighbourIntegration = IntPtr.Zero;

              return nResult;
          }

          /// <summary>
          /// Computes LiDAR tree canopy coverage using the same interpolation parameter struct as
          /// the interpolation wrappers plus a coverage-specific struct, each copied into its own
          /// unmanaged block for the duration of the native call.
          /// </summary>
          public static int MIR_LiDARAnalysis_TreeCanopyCoverage(
              RasterInterpolationParametersInternal pParameters,
              LiDAR_TreeCanopy_CoverageInternal pCoverage,
              RasterApiOptionsInternal apiOptions,
              uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(pParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrCoverage = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LiDAR_TreeCanopy_CoverageInternal)));
              IntPtr pCoverageNext = ptrCoverage;
              Marshal.StructureToPtr(pCoverage, pCoverageNext, false);
              pCoverageNext = IntPtr.Add(pCoverageNext, Marshal.SizeOf(typeof(LiDAR_TreeCanopy_CoverageInternal)));

              // The coverage settings travel by pointer while apiOptions is passed by value, so
              // only the first two arguments depend on the blocks allocated above.
              int nResult = NativeMethods.MIR_LiDARAnalysis_TreeCanopyCoverage(ptrParameters, ptrCoverage, apiOptions, nTrackerHandle);

              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrCoverage);
              pParametersNext = IntPtr.Zero;
              ptrCoverage = IntPtr.Zero;

              return nResult;
          }

          /// <summary>
          /// Computes LiDAR tree canopy density; parameters and density settings are marshalled,
          /// passed by address, freed after the call, and the native code is returned.
          /// </summary>
          public static int MIR_LiDARAnalysis_TreeCanopyDensity(
              RasterInterpolationParametersInternal pParameters,
              LiDAR_TreeCanopy_DensityInternal pDensity,
              RasterApiOptionsInternal apiOptions,
              uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(pParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrDensity = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LiDAR_TreeCanopy_DensityInternal)));
              IntPtr pDensityNext = ptrDensity;
              Marshal.StructureToPtr(pDensity, pDensityNext, false);
              pDensityNext = IntPtr.Add(pDensityNext, Marshal.SizeOf(typeof(LiDAR_TreeCanopy_DensityInternal)));

              int nResult = NativeMethods.MIR_LiDARAnalysis_TreeCanopyDensity(ptrParameters, ptrDensity, apiOptions, nTrackerHandle);

              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrDensity);
              pParametersNext = IntPtr.Zero;
              ptrDensity = IntPtr.Zero;

              return nResult;
          }

          /// <summary>
          /// Computes LiDAR tree canopy height with the same allocate, copy, call, free and return
          /// sequence as the coverage and density wrappers.
          /// </summary>
          public static int MIR_LiDARAnalysis_TreeCanopyHeight(RasterInterpolationParametersInternal pParameters, LiDAR_TreeCanopy_HeightInternal pHeight, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(pParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrHeight = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LiDAR_TreeCanopy_HeightInternal)));
              IntPtr pHeightNext = ptrHeight;
              Marshal.StructureToPtr(pHeight, pHeightNext, false);
              pHeightNext = IntPtr.Add(pHeightNext, Marshal.SizeOf(typeof(LiDAR_TreeCanopy_HeightInternal)));

              int nResult = NativeMethods.MIR_LiDARAnalysis_TreeCanopyHeight(ptrParameters, ptrHeight, apiOptions, nTrackerHandle);

              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrHeight);
              pParametersNext = IntPtr.Zero;
              ptrHeight = IntPtr.Zero;

              return nResult;
          }

          /// <summary>
          /// Asks the native side for default settings when only the shared parameters are known;
          /// the interpolation kind is chosen by eType instead of a method-specific struct, so only
          /// one block is allocated. bComputeBounds is forwarded unchanged. Whatever the native
          /// call stores in ptrDefaults goes back to the caller through the ref parameter; this
          /// wrapper neither reads nor frees it, so releasing that memory is the caller's job.
          /// </summary>
          public static int MIR_InterpolateComputeDefaults(RasterInterpolationParametersInternal cParameters, ref IntPtr ptrDefaults, bool bComputeBounds, RasterInterpolationType eType, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              // ptrDefaults is passed by ref, so a value written by the native side is visible to
              // the caller after this method returns.
              int nResult = NativeMethods.MIR_InterpolateComputeDefaults(ptrParameters, ref ptrDefaults, bComputeBounds, eType, nTrackerHandle);

              //Free the unmanaged memory at the end in all cases.
              Marshal.FreeHGlobal(ptrParameters);
              pParametersNext = IntPtr.Zero;

              return nResult;
          }

          /// <summary>
          /// Computes defaults for triangulation; unlike the eType-based overload, the method is
          /// implied by which native function is called and its settings struct is copied into a
          /// second block alongside the parameters.
          /// </summary>
          public static int MIR_InterpolateComputeDefaultsTriangulation(RasterInterpolationParametersInternal cParameters, RasterInterpolationTriangulationInternal cTriangulation, ref IntPtr ptrDefaults, bool bComputeBounds, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrTriangulation = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationTriangulationInternal)));
              IntPtr pTriangulationNext = ptrTriangulation;
              Marshal.StructureToPtr(cTriangulation, pTriangulationNext, false);
              pTriangulationNext = IntPtr.Add(pTriangulationNext, Marshal.SizeOf(typeof(RasterInterpolationTriangulationInternal)));

              // The defaults pointer is neither inspected nor released here; the caller receives
              // it exactly as the native function leaves it.
              int nResult = NativeMethods.MIR_InterpolateComputeDefaultsTriangulation(ptrParameters, ptrTriangulation, ref ptrDefaults, bComputeBounds, nTrackerHandle);

              //Free the unmanaged memory at the end in all cases.
              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrTriangulation);
              pParametersNext = IntPtr.Zero;
              ptrTriangulation = IntPtr.Zero;

              return nResult;
          }


          /// <summary>
          /// Computes defaults for IDW interpolation; the IDW settings are marshalled next to the
          /// shared parameters and both blocks are freed after the call, whatever the result code.
          /// </summary>
          public static int MIR_InterpolateComputeDefaultsIDW(RasterInterpolationParametersInternal cParameters, RasterInterpolationIdwInternal cIDW, ref IntPtr ptrDefaults, bool bComputeBounds, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrIDW = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationIdwInternal)));
              IntPtr pIDWNext = ptrIDW;
              Marshal.StructureToPtr(cIDW, pIDWNext, false);
              pIDWNext = IntPtr.Add(pIDWNext, Marshal.SizeOf(typeof(RasterInterpolationIdwInternal)));

              int nResult = NativeMethods.MIR_InterpolateComputeDefaultsIDW(ptrParameters, ptrIDW, ref ptrDefaults, bComputeBounds, nTrackerHandle);

              //Free the unmanaged memory at the end in all cases.
              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrIDW);
              pParametersNext = IntPtr.Zero;
              ptrIDW = IntPtr.Zero;

              return nResult;
          }


          /// <summary>
          /// Computes defaults for distance interpolation with the same two-block pattern; the
          /// result code is returned without being checked.
          /// </summary>
          public static int MIR_InterpolateComputeDefaultsDistance(RasterInterpolationParametersInternal cParameters, RasterInterpolationDistanceInternal cDistance, ref IntPtr ptrDefaults, bool bComputeBounds, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrDistance = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationDistanceInternal)));
              IntPtr pDistanceNext = ptrDistance;
              Marshal.StructureToPtr(cDistance, pDistanceNext, false);
              pDistanceNext = IntPtr.Add(pDistanceNext, Marshal.SizeOf(typeof(RasterInterpolationDistanceInternal)));

              int nResult = NativeMethods.MIR_InterpolateComputeDefaultsDistance(ptrParameters, ptrDistance, ref ptrDefaults, bComputeBounds, nTrackerHandle);

              //Free the unmanaged memory at the end in all cases.
              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrDistance);
              pParametersNext = IntPtr.Zero;
              ptrDistance = IntPtr.Zero;

              return nResult;
          }


          /// <summary>
          /// Computes defaults for density interpolation; parameters and density settings go into
          /// separate blocks that live only for the duration of the native call.
          /// </summary>
          public static int MIR_InterpolateComputeDefaultsDensity(RasterInterpolationParametersInternal cParameters, RasterInterpolationDensityInternal cDensity, ref IntPtr ptrDefaults, bool bComputeBounds, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrDensity = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationDensityInternal)));
              IntPtr pDensityNext = ptrDensity;
              Marshal.StructureToPtr(cDensity, pDensityNext, false);
              pDensityNext = IntPtr.Add(pDensityNext, Marshal.SizeOf(typeof(RasterInterpolationDensityInternal)));

              int nResult = NativeMethods.MIR_InterpolateComputeDefaultsDensity(ptrParameters, ptrDensity, ref ptrDefaults, bComputeBounds, nTrackerHandle);

              //Free the unmanaged memory at the end in all cases.
              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrDensity);
              pParametersNext = IntPtr.Zero;
              ptrDensity = IntPtr.Zero;

              return nResult;
          }


          /// <summary>
          /// Computes defaults for stamp interpolation; the stamp settings are copied into their
          /// own block and freed together with the parameter block after the call.
          /// </summary>
          public static int MIR_InterpolateComputeDefaultsStamp(RasterInterpolationParametersInternal cParameters, RasterInterpolationStampInternal cStamp, ref IntPtr ptrDefaults, bool bComputeBounds, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrStamp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationStampInternal)));
              IntPtr pStampNext = ptrStamp;
              Marshal.StructureToPtr(cStamp, pStampNext, false);
              pStampNext = IntPtr.Add(pStampNext, Marshal.SizeOf(typeof(RasterInterpolationStampInternal)));

              int nResult = NativeMethods.MIR_InterpolateComputeDefaultsStamp(ptrParameters, ptrStamp, ref ptrDefaults, bComputeBounds, nTrackerHandle);

              //Free the unmanaged memory at the end in all cases.
              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrStamp);
              pParametersNext = IntPtr.Zero;
              ptrStamp = IntPtr.Zero;

              return nResult;
          }


          /// <summary>
          /// Computes defaults for minimum-curvature interpolation using the same settings struct
          /// that MIR_InterpolateMinimumCurvature takes, so one settings value can be passed to
          /// both.
          /// </summary>
          public static int MIR_InterpolateComputeDefaultsMinimumCurvature(RasterInterpolationParametersInternal cParameters, RasterInterpolationMinimumCurvatureInternal cMinCurv, ref IntPtr ptrDefaults, bool bComputeBounds, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrMinCurv = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationMinimumCurvatureInternal)));
              IntPtr pMinCurvNext = ptrMinCurv;
              Marshal.StructureToPtr(cMinCurv, pMinCurvNext, false);
              pMinCurvNext = IntPtr.Add(pMinCurvNext, Marshal.SizeOf(typeof(RasterInterpolationMinimumCurvatureInternal)));

              int nResult = NativeMethods.MIR_InterpolateComputeDefaultsMinimumCurvature(ptrParameters, ptrMinCurv, ref ptrDefaults, bComputeBounds, nTrackerHandle);

              //Free the unmanaged memory at the end in all cases.
              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrMinCurv);
              pParametersNext = IntPtr.Zero;
              ptrMinCurv = IntPtr.Zero;

              return nResult;
          }


          /// <summary>
          /// Computes defaults for nearest-neighbour interpolation with the same settings struct as
          /// the nearest-neighbour run wrapper, marshalled into its own block.
          /// </summary>
          public static int MIR_InterpolateComputeDefaultsNearestNeighbour(RasterInterpolationParametersInternal cParameters, RasterInterpolationNearestNeighbourInternal cNearestNeighbour, ref IntPtr ptrDefaults, bool bComputeBounds, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrNearestNeighbour = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationNearestNeighbourInternal)));
              IntPtr pNearestNeighbourNext = ptrNearestNeighbour;
              Marshal.StructureToPtr(cNearestNeighbour, pNearestNeighbourNext, false);
              pNearestNeighbourNext = IntPtr.Add(pNearestNeighbourNext, Marshal.SizeOf(typeof(RasterInterpolationNearestNeighbourInternal)));

              int nResult = NativeMethods.MIR_InterpolateComputeDefaultsNearestNeighbour(ptrParameters, ptrNearestNeighbour, ref ptrDefaults, bComputeBounds, nTrackerHandle);

              //Free the unmanaged memory at the end in all cases.
              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrNearestNeighbour);
              pParametersNext = IntPtr.Zero;
              ptrNearestNeighbour = IntPtr.Zero;

              return nResult;
          }

          /// <summary>
          /// Computes defaults for natural-neighbour-integration interpolation; both structs are
          /// copied in, the defaults pointer is returned through ref, and the blocks are freed.
          /// </summary>
          public static int MIR_InterpolateComputeDefaultsNaturalNeighbourIntegration(RasterInterpolationParametersInternal cParameters, RasterInterpolationNaturalNeighbourIntegrationInternal cNaturalNeighbourIntegration, ref IntPtr ptrDefaults, bool bComputeBounds, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrParameters = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pParametersNext = ptrParameters;
              Marshal.StructureToPtr(cParameters, pParametersNext, false);
              pParametersNext = IntPtr.Add(pParametersNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrNaturalNeighbourIntegration = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationNaturalNeighbourIntegrationInternal)));
              IntPtr pNaturalNeighbourIntegrationNext = ptrNaturalNeighbourIntegration;
              Marshal.StructureToPtr(cNaturalNeighbourIntegration, pNaturalNeighbourIntegrationNext, false);
              pNaturalNeighbourIntegrationNext = IntPtr.Add(pNaturalNeighbourIntegrationNext, Marshal.SizeOf(typeof(RasterInterpolationNaturalNeighbourIntegrationInternal)));

              int nResult = NativeMethods.MIR_InterpolateComputeDefaultsNaturalNeighbourIntegration(ptrParameters, ptrNaturalNeighbourIntegration, ref ptrDefaults, bComputeBounds, nTrackerHandle);

              //Free the unmanaged memory at the end in all cases.
              Marshal.FreeHGlobal(ptrParameters);
              Marshal.FreeHGlobal(ptrNaturalNeighbourIntegration);
              pParametersNext = IntPtr.Zero;
              ptrNaturalNeighbourIntegration = IntPtr.Zero;

              return nResult;
          }


          /// <summary>
          /// Reads a piece of text from an input file through the native reader and returns it as a
          /// managed string. The file details are converted with GetMarshalData before being
          /// copied, and nChunkSize is forwarded unchanged.
          /// </summary>
          public static int MIR_InterpolateGetFileChunk(RasterInterpolationInputFileDetails cInputFile, uint nChunkSize, out string pwsTextChunk, uint nTrackerHandle = 0xFFFFFFFF)
          {
              IntPtr ptrFileDetails = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationInputFileInternal)));
              IntPtr pFileDetailsNext = ptrFileDetails;
              // GetMarshalData supplies the unmanaged-layout struct, and the block is sized to
              // RasterInterpolationInputFileInternal to hold it.
              Marshal.StructureToPtr(cInputFile.GetMarshalData(), pFileDetailsNext, false);
              pFileDetailsNext = IntPtr.Add(pFileDetailsNext, Marshal.SizeOf(typeof(RasterInterpolationInputFileInternal)));

              IntPtr ptrTextChunk;
              int nResult = NativeMethods.MIR_InterpolateGetFileChunk(ptrFileDetails, nChunkSize, out ptrTextChunk, nTrackerHandle);

              // The text is copied into a managed string before the native buffer is released
              // below; PtrToStringAuto returns null for a zero pointer. The conversion runs
              // whatever nResult says, so the caller should check the result before trusting the
              // text.
              pwsTextChunk = System.Runtime.InteropServices.Marshal.PtrToStringAuto(ptrTextChunk);

              Marshal.FreeHGlobal(ptrFileDetails);
              pFileDetailsNext = IntPtr.Zero;
              // Releasing is safe after the copy because the managed string no longer depends on
              // the native buffer.
              NativeMethods.MIR_ReleaseString(ref ptrTextChunk);

              return nResult;
          }

          /// <summary>
          /// Lists the columns of an input file as name and data type pairs. The file details are
          /// marshalled in, the native call returns a pointer to a column set, and on success each
          /// entry is copied into a managed RasterInterpolationColumn before the native data is
          /// released.
          /// </summary>
          public static int MIR_InterpolateGetColumnInfo(RasterInterpolationInputFileDetails cInputFile, out RasterInterpolationColumn[] columnInfo, uint nTrackerHandle = 0xFFFFFFFF)
          {
              // The out parameter is set first so every return path assigns it; on failure the
              // caller receives null rather than an empty array.
              columnInfo = null;

              IntPtr ptrFileDetails = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationInputFileInternal)));
              IntPtr pFileDetailsNext = ptrFileDetails;
              Marshal.StructureToPtr(cInputFile.GetMarshalData(), pFileDetailsNext, false);
              pFileDetailsNext = IntPtr.Add(pFileDetailsNext, Marshal.SizeOf(typeof(RasterInterpolationInputFileInternal)));

              IntPtr ptrColumnInfo;
              int nResult = NativeMethods.MIR_InterpolateGetColumnInfo(ptrFileDetails, out ptrColumnInfo, nTrackerHandle);

              // The input block is freed before the result is checked, so it is released on both
              // the success and failure paths.
              Marshal.FreeHGlobal(ptrFileDetails);
              pFileDetailsNext = IntPtr.Zero;

              // On failure the method returns before touching ptrColumnInfo, so it neither reads
              // nor releases that pointer.
              if (nResult != (int)MIRasterResult.MIR_SUCCESS)
              {
                  return nResult;
              }

              // Copies the native header into a managed struct; the array length comes from
              // columnCount, so a count of zero gives an empty array rather than null.
              RasterInterpolationColumnsInternal data = (RasterInterpolationColumnsInternal)Marshal.PtrToStructure(ptrColumnInfo, typeof(RasterInterpolationColumnsInternal));
              columnInfo = new RasterInterpolationColumn[data.columnCount];

              for (uint i = 0; i < data.columnCount; i++)
              {
                  // Each column keeps only its name and data type; for example with columnCount 3,
                  // entries 0 to 2 of vColumns are copied and nothing else.
                  columnInfo[i] = new RasterInterpolationColumn(data.vColumns[i].sName, data.vColumns[i].nDataType);
              }

              // Released only after all names have been copied into managed objects, which do not
              // depend on the native buffer.
              NativeMethods.MIR_ReleaseData(ref ptrColumnInfo);

              return nResult;
          }

          /// <summary>
          /// Asks the native side which output files an interpolation with the given options would
          /// produce. The options are converted with GetMarshalData, passed by address, and on
          /// success each file name is copied into a managed string array.
          /// </summary>
          public static int MIR_InterpolateGetOutputFileNames(
              RasterInterpolationOptions interpolationOptions,                             
              out string[] fileNames,
              uint nTrackerHandle = 0xFFFFFFFF)
          {
              // Assigned up front so a failing call leaves the caller with null.
              fileNames = null;

              IntPtr ptrOptions = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));
              IntPtr pOptionsNext = ptrOptions;
              Marshal.StructureToPtr(interpolationOptions.GetMarshalData(), pOptionsNext, false);
              pOptionsNext = IntPtr.Add(pOptionsNext, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

              IntPtr ptrInterpolationOutputFiles;
              int nResult = NativeMethods.MIR_InterpolateGetOutputFileNames(ptrOptions, out ptrInterpolationOutputFiles, nTrackerHandle);

              // Freed before the result check so the options block is released on every path.
              Marshal.FreeHGlobal(ptrOptions);
              pOptionsNext = IntPtr.Zero;

              // On failure the native output pointer is neither read nor released.
              if (nResult != (int)MIRasterResult.MIR_SUCCESS)
              {
                  return nResult;
              }

              // The array length comes from fileCount; a count of zero gives an empty array.
              RasterInterpolationFileNamesInternal data = (RasterInterpolationFileNamesInternal)Marshal.PtrToStructure(ptrInterpolationOutputFiles, typeof(RasterInterpolationFileNamesInternal));
              fileNames = new string[data.fileCount];

              for (uint i = 0; i < data.fileCount; i++)
              {
                  // Only the name of each entry is kept; for example fileCount 2 copies
                  // vFileNames[0] and vFileNames[1].
                  fileNames[i] = data.vFileNames[i].sName;
              }

              // The native result is handed back after all names have been copied into managed
              // strings.
              NativeMethods.MIR_ReleaseString(ref ptrInterpolationOutputFiles);

              return nResult;
          }

          /// <summary>
          /// Reads the distinct groups in an input file, each as an item value and its count.
          /// getMinMaxValueOnly and maxGroupCount are forwarded to the native call, and
          /// totalGroupCount is written by that call on every path, while groups stays null unless
          /// the call succeeds.
          /// </summary>
          public static int MIR_InterpolateGetGroups(RasterInterpolationInputFileDetails cInputFile, out RasterInterpolationGroup[] groups, out uint totalGroupCount, bool getMinMaxValueOnly, uint maxGroupCount, uint nTrackerHandle = 0xFFFFFFFF)
          {
              groups = null;

              IntPtr ptrFileDetails = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationInputFileInternal)));
              IntPtr pFileDetailsNext = ptrFileDetails;
              Marshal.StructureToPtr(cInputFile.GetMarshalData(), pFileDetailsNext, false);
              pFileDetailsNext = IntPtr.Add(pFileDetailsNext, Marshal.SizeOf(typeof(RasterInterpolationInputFileInternal)));

              IntPtr ptrGroups;
              int nResult = NativeMethods.MIR_InterpolateGetGroups(ptrFileDetails, out ptrGroups, out totalGroupCount, getMinMaxValueOnly, maxGroupCount, nTrackerHandle);

              Marshal.FreeHGlobal(ptrFileDetails);
              pFileDetailsNext = IntPtr.Zero;

              if (nResult != (int)MIRasterResult.MIR_SUCCESS)
              {
                  return nResult;
              }

              // The stride between items is the unmanaged size of one group struct, which is used
              // to step through the native array below.
              int nDataSize = Marshal.SizeOf(typeof(RasterInterpolationGroupInternal));
              // The header gives the number of items returned and a pointer, pGroups, to a
              // contiguous array of group structs.
              RasterInterpolationGroupsInternal data = (RasterInterpolationGroupsInternal)Marshal.PtrToStructure(ptrGroups, typeof(RasterInterpolationGroupsInternal));
              groups = new RasterInterpolationGroup[data.nCount];

              for (uint i = 0; i < data.nCount; i++)
              {
                  // Item i is read at pGroups plus i times the stride; with a 16-byte struct, i =
                  // 3 is read at pGroups + 48. i is uint and nDataSize is int, so their product is
                  // computed as long and added to the 64-bit address.
                  RasterInterpolationGroupInternal item = (RasterInterpolationGroupInternal)Marshal.PtrToStructure(new IntPtr(data.pGroups.ToInt64() + i * nDataSize), typeof(RasterInterpolationGroupInternal));
                  // Each managed group keeps the item text and its count, so nothing here refers
                  // to native memory once the loop ends.
                  groups[i] = new RasterInterpolationGroup(item.sItem, item.nCount);
              }

              // Two separate releases are made: one for the item array at pGroups and one for the
              // header block at ptrGroups. data is a managed copy, so passing its field by ref
              // affects only that copy.
              NativeMethods.MIR_ReleaseData(ref data.pGroups);
              NativeMethods.MIR_ReleaseData(ref ptrGroups);

              return nResult;
          }

          /// <summary>
          /// Reads summary information about a LAS file: compression flag, format version, point
          /// count, the bounding box and the coordinate system. All numeric outputs are written
          /// directly by the native call through out parameters; only the coordinate system arrives
          /// as a native string that needs converting and releasing.
          /// </summary>
          public static int MIR_GetLASInfo(string inputFilePath, out bool bCompressed, out byte nMajorVersion, out byte nMinorVersion, out ulong nPointCount, out double dMinX, out double dMinY, out double dMinZ, out double dMaxX, out double dMaxY, out double dMaxZ, out String Coordsys)
          {
              IntPtr ptrCoordsys;
              int nResult = NativeMethods.MIR_GetLASInfo(inputFilePath, out bCompressed, out nMajorVersion, out nMinorVersion, out nPointCount, out dMinX, out dMinY, out dMinZ, out dMaxX, out dMaxY, out dMaxZ, out ptrCoordsys);

              // Copied into a managed string before the release below, and converted whatever
              // nResult is, so the caller should check the result first.
              Coordsys = System.Runtime.InteropServices.Marshal.PtrToStringAuto(ptrCoordsys);

              // The native string is released only after it has been copied, and the returned
              // managed string stays valid after that.
              NativeMethods.MIR_ReleaseString(ref ptrCoordsys);

              return nResult;
          }
      }
}
