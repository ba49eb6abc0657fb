/*
 * Stand-in for MIRasterAPI.dll, the native raster engine under the raster wrapper
 * (064 TeltaTro.RasterEngine.Common, NativeMethods). The engine itself is not rebuilt: every entry
 * point the managed code calls is here and fails. Status functions return
 * MIR_STANDIN_NOT_AVAILABLE, cell functions return false and count functions 0, so the managed
 * code reports the failure as a RasterException. MIR_GetErrorText names the last entry point
 * that was called. Built with gcc into libMIRasterAPI.so (see tests/Raster.Tests), which Mono
 * loads for DllImport("MIRasterAPI.dll").
 */
#include <stdio.h>
#include <stdint.h>
#include <stddef.h>

#define MIR_STANDIN_NOT_AVAILABLE 1

/* Per thread, as each caller asks for the text of its own failure. */
static _Thread_local const char *last_call = "";
static _Thread_local char error_text[256];

#define STATUS(name) int name(void) { last_call = #name; return MIR_STANDIN_NOT_AVAILABLE; }
#define CELL(name) unsigned char name(void) { last_call = #name; return 0; }
#define COUNT(name) uint32_t name(void) { last_call = #name; return 0; }

/* Status entry points: int result, 0 is success. */
STATUS(MIR_Align) STATUS(MIR_BandInfo) STATUS(MIR_BeginLogging) STATUS(MIR_CalcEqualRangeBreaks)
STATUS(MIR_Calculate) STATUS(MIR_ClassTableGetFieldName) STATUS(MIR_ClassTableGetRecord)
STATUS(MIR_ClassTableGetRecordCount) STATUS(MIR_ClassTableSetRecord) STATUS(MIR_ClassifyGrids)
STATUS(MIR_ClipRasterToRaster) STATUS(MIR_ClipToPolygon) STATUS(MIR_ClipToRectangle)
STATUS(MIR_CloseRaster) STATUS(MIR_CombineRasters) STATUS(MIR_ComputeStatistics)
STATUS(MIR_Contour) STATUS(MIR_Convert) STATUS(MIR_ConvertBegin) STATUS(MIR_ConvertCellToCell)
STATUS(MIR_ConvertCellToGrid) STATUS(MIR_ConvertCellToTile) STATUS(MIR_ConvertCellToWorld)
STATUS(MIR_ConvertEnd) STATUS(MIR_ConvertFieldType) STATUS(MIR_ConvertGridToCell)
STATUS(MIR_ConvertGridToWorld) STATUS(MIR_ConvertTileToCell) STATUS(MIR_ConvertWorldToCell)
STATUS(MIR_ConvertWorldToGrid) STATUS(MIR_Copy) STATUS(MIR_CreateRaster) STATUS(MIR_Delete)
STATUS(MIR_DeleteTracker) STATUS(MIR_EndLogging) STATUS(MIR_EventInfo) STATUS(MIR_ExecuteProcess)
STATUS(MIR_ExportGrid) STATUS(MIR_ExportGridEx) STATUS(MIR_ExportToTab) STATUS(MIR_FieldInfo)
STATUS(MIR_FilterAverage) STATUS(MIR_FilterClassified) STATUS(MIR_FilterFocal)
STATUS(MIR_FilterFromKernelFile) STATUS(MIR_FilterGaussian) STATUS(MIR_FilterGeneral)
STATUS(MIR_GetCellOffsetFromSource) STATUS(MIR_GetColorInflectionPoints)
STATUS(MIR_GetDriverCapabilities) STATUS(MIR_GetDriverCapabilitiesByID) STATUS(MIR_GetDriverCount)
STATUS(MIR_GetDriverID) STATUS(MIR_ReleaseAString) STATUS(MIR_GetInfo)
STATUS(MIR_CreateTABFile) STATUS(MIR_EditRasterProperty) STATUS(MIR_ClassTableModify)
STATUS(MIR_GetLASInfo) STATUS(MIR_GetLineStats) STATUS(MIR_GetOpenInfo) STATUS(MIR_GetPointCellVal)
STATUS(MIR_GetPointCellValCustomOutput) STATUS(MIR_GetPolygonStats) STATUS(MIR_GetRasterCellRange)
STATUS(MIR_GetResolutionRange) STATUS(MIR_GetStatistics) STATUS(MIR_GetXSection)
STATUS(MIR_ImportGrid) STATUS(MIR_InterpolateComputeDefaults)
STATUS(MIR_InterpolateComputeDefaultsDensity) STATUS(MIR_InterpolateComputeDefaultsDistance)
STATUS(MIR_InterpolateComputeDefaultsIDW) STATUS(MIR_InterpolateComputeDefaultsMinimumCurvature)
STATUS(MIR_InterpolateComputeDefaultsNaturalNeighbourIntegration)
STATUS(MIR_InterpolateComputeDefaultsNearestNeighbour) STATUS(MIR_InterpolateComputeDefaultsStamp)
STATUS(MIR_InterpolateComputeDefaultsTriangulation) STATUS(MIR_InterpolateControlFile)
STATUS(MIR_InterpolateDensity) STATUS(MIR_InterpolateDistance) STATUS(MIR_InterpolateGetColumnInfo)
STATUS(MIR_InterpolateGetFileChunk) STATUS(MIR_InterpolateGetGroups)
STATUS(MIR_InterpolateGetOutputFileNames) STATUS(MIR_InterpolateIDW)
STATUS(MIR_InterpolateMinimumCurvature) STATUS(MIR_InterpolateNaturalNeighbourIntegration)
STATUS(MIR_InterpolateNearestNeighbour) STATUS(MIR_InterpolateStamp)
STATUS(MIR_InterpolateTriangulation) STATUS(MIR_LevelInfo)
STATUS(MIR_LiDARAnalysis_TreeCanopyCoverage) STATUS(MIR_LiDARAnalysis_TreeCanopyDensity)
STATUS(MIR_LiDARAnalysis_TreeCanopyHeight) STATUS(MIR_LineOfSight) STATUS(MIR_Merge)
STATUS(MIR_OpenRasterEditCell) STATUS(MIR_OpenRasterReadOnly) STATUS(MIR_PolygonisationBegin)
STATUS(MIR_PolygonisationRun) STATUS(MIR_PolygonisationSetIO) STATUS(MIR_PolygonisationSetParams)
STATUS(MIR_R2RI_Begin) STATUS(MIR_R2RI_End) STATUS(MIR_RBI_BeginRead) STATUS(MIR_RBI_BeginWrite)
STATUS(MIR_RBI_End) STATUS(MIR_RBI_GetBlock) STATUS(MIR_RBI_SetBlock) STATUS(MIR_RCI_BeginRead)
STATUS(MIR_RCI_BeginWrite) STATUS(MIR_RCI_End) STATUS(MIR_RGTI_Begin) STATUS(MIR_RGTI_End)
STATUS(MIR_RGTI_NextTile) STATUS(MIR_RGTI_TileCoord) STATUS(MIR_RGTI_TileSize)
STATUS(MIR_RTCI_BeginRead) STATUS(MIR_RTCI_BeginWrite) STATUS(MIR_RTCI_End) STATUS(MIR_RasterInfo)
STATUS(MIR_RasterVolume) STATUS(MIR_ReadGridBlock) STATUS(MIR_ReadGridBlock_t)
STATUS(MIR_ReadGridCell) STATUS(MIR_ReadGridCell_t) STATUS(MIR_ReadRegistrationPoints)
STATUS(MIR_ReadWorldFile) STATUS(MIR_ReclassifyGrid) STATUS(MIR_ReleaseRasterInfo)
STATUS(MIR_Rename) STATUS(MIR_RenderToFile) STATUS(MIR_Reproject) STATUS(MIR_ReprojectSuggestRange)
STATUS(MIR_Resample) STATUS(MIR_STCI_BeginRead) STATUS(MIR_STCI_BeginWrite) STATUS(MIR_STCI_End)
STATUS(MIR_STCI_GetTile) STATUS(MIR_STCI_NextTile) STATUS(MIR_STCI_TileCoord)
STATUS(MIR_STCI_TileDecimation) STATUS(MIR_STCI_TileSize) STATUS(MIR_SaveXSection)
STATUS(MIR_SetTrackerOperationState) STATUS(MIR_StampRaster) STATUS(MIR_SurfaceAnalysis)
STATUS(MIR_VectorToGrid) STATUS(MIR_ViewshedMultipleTowers) STATUS(MIR_ViewshedSingleTower)
STATUS(MIR_WarpCheck) STATUS(MIR_WarpImage) STATUS(MIR_WorldPointValueReport)

/* Cell access entry points: bool result. */
CELL(MIR_R2RI_GetBlock) CELL(MIR_R2RI_GetCell) CELL(MIR_RCI_GetCellI1) CELL(MIR_RCI_GetCellI2)
CELL(MIR_RCI_GetCellI4) CELL(MIR_RCI_GetCellI8) CELL(MIR_RCI_GetCellR4) CELL(MIR_RCI_GetCellR8)
CELL(MIR_RCI_GetCellUI1) CELL(MIR_RCI_GetCellUI2) CELL(MIR_RCI_GetCellUI4) CELL(MIR_RCI_GetCellUI8)
CELL(MIR_RCI_SetCellI1) CELL(MIR_RCI_SetCellI2) CELL(MIR_RCI_SetCellI4) CELL(MIR_RCI_SetCellI8)
CELL(MIR_RCI_SetCellR4) CELL(MIR_RCI_SetCellR8) CELL(MIR_RCI_SetCellUI1) CELL(MIR_RCI_SetCellUI2)
CELL(MIR_RCI_SetCellUI4) CELL(MIR_RCI_SetCellUI8)

/* Count entry points of an info handle. */
COUNT(MIR_InfoBandCount) COUNT(MIR_InfoEventCount) COUNT(MIR_InfoFieldCount)
COUNT(MIR_InfoLevelCount)

/* No tracker is made: UInt32.MaxValue is the code's "no tracker" handle. */
uint32_t MIR_CreateTracker(void *callback, unsigned char fileLogging)
{
    last_call = "MIR_CreateTracker";
    return UINT32_MAX;
}

int MIR_DataTypeSizeInBits(int dataType)
{
    last_call = "MIR_DataTypeSizeInBits";
    return 0;
}

void MIR_GetGHXFilename(uint32_t datasetHandle, char **fileName)
{
    last_call = "MIR_GetGHXFilename";
    *fileName = NULL;
}

/* The text is read by Marshal.PtrToStringAuto, which is UTF-8 under Mono. Codes other than the
 * stand-in's own come from the managed checks, and the stand-in has no texts for them. */
void MIR_GetErrorText(int errorCode, const char **text)
{
    if (errorCode == MIR_STANDIN_NOT_AVAILABLE)
        snprintf(error_text, sizeof error_text,
                 "%s: the native raster engine is not installed (MIRasterAPI stand-in)", last_call);
    else
        snprintf(error_text, sizeof error_text, "raster error %d", errorCode);
    *text = error_text;
}

/* Nothing is ever allocated here, so releasing only clears the caller's pointer. */
int MIR_ReleaseString(void **p) { *p = NULL; return 0; }
int MIR_ReleaseData(void **p) { *p = NULL; return 0; }
int MIR_ReleaseStatistics(void **p) { *p = NULL; return 0; }
