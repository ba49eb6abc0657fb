using System.Resources;

namespace TeltaTro.RasterEngine.UI.Resources
{
    /// <summary>
    /// The string resources of the raster dialogs (Strings.resx).
    /// </summary>
    internal class Strings
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("TeltaTro.RasterEngine.UI.Resources.Strings", typeof(Strings).Assembly);
                }

                return _resourceManager;
            }
        }

        internal static string Auto => ResourceManager.GetString("Auto");

        internal static string Category_ClassifiedInputClassIntervals => ResourceManager.GetString("Category_ClassifiedInputClassIntervals");

        internal static string Category_ClassifiedInputDataRange => ResourceManager.GetString("Category_ClassifiedInputDataRange");

        internal static string Cell => ResourceManager.GetString("Cell");

        internal static string Classified_DefineNullClassValues => ResourceManager.GetString("Classified_DefineNullClassValues");

        internal static string Classified_DefineNullClassValues_Description => ResourceManager.GetString("Classified_DefineNullClassValues_Description");

        internal static string Classified_InputClassIntervals_Maximum => ResourceManager.GetString("Classified_InputClassIntervals_Maximum");

        internal static string Classified_InputClassIntervals_Maximum_Description => ResourceManager.GetString("Classified_InputClassIntervals_Maximum_Description");

        internal static string Classified_InputClassIntervals_Method => ResourceManager.GetString("Classified_InputClassIntervals_Method");

        internal static string Classified_InputClassIntervals_Method_Description => ResourceManager.GetString("Classified_InputClassIntervals_Method_Description");

        internal static string Classified_InputClassIntervals_Minimum => ResourceManager.GetString("Classified_InputClassIntervals_Minimum");

        internal static string Classified_InputClassIntervals_Minimum_Description => ResourceManager.GetString("Classified_InputClassIntervals_Minimum_Description");

        internal static string Classified_InputClassIntervals_Value => ResourceManager.GetString("Classified_InputClassIntervals_Value");

        internal static string Classified_InputClassIntervals_Value_Description => ResourceManager.GetString("Classified_InputClassIntervals_Value_Description");

        internal static string Classified_InputDataRange_Maximum => ResourceManager.GetString("Classified_InputDataRange_Maximum");

        internal static string Classified_InputDataRange_Maximum_Description => ResourceManager.GetString("Classified_InputDataRange_Maximum_Description");

        internal static string Classified_InputDataRange_Minimum => ResourceManager.GetString("Classified_InputDataRange_Minimum");

        internal static string Classified_InputDataRange_Minimum_Description => ResourceManager.GetString("Classified_InputDataRange_Minimum_Description");

        internal static string Classified_UseNullForUndefined => ResourceManager.GetString("Classified_UseNullForUndefined");

        internal static string Classified_UseNullForUndefined_Description => ResourceManager.GetString("Classified_UseNullForUndefined_Description");

        internal static string Classify_NullValueLabel => ResourceManager.GetString("Classify_NullValueLabel");

        internal static string Combine_CombineOptionAsCustom => ResourceManager.GetString("Combine_CombineOptionAsCustom");

        internal static string Combine_CombineOptionAsIndividiualField => ResourceManager.GetString("Combine_CombineOptionAsIndividiualField");

        internal static string Combine_CombineOptionAsSingleField => ResourceManager.GetString("Combine_CombineOptionAsSingleField");

        internal static string Combine_DefaultBandName => ResourceManager.GetString("Combine_DefaultBandName");

        internal static string Combine_DefaultFieldName => ResourceManager.GetString("Combine_DefaultFieldName");

        internal static string CopyRaster_CopyAppender => ResourceManager.GetString("CopyRaster_CopyAppender");

        internal static string DataBalanced => ResourceManager.GetString("DataBalanced");

        internal static string DataSpace => ResourceManager.GetString("DataSpace");

        internal static string DataSpeed => ResourceManager.GetString("DataSpeed");

        internal static string DisplayPreferences_DisplayMode_EqualFrequencyHistogram => ResourceManager.GetString("DisplayPreferences_DisplayMode_EqualFrequencyHistogram");

        internal static string DisplayPreferences_DisplayMode_EqualWidthHistogram => ResourceManager.GetString("DisplayPreferences_DisplayMode_EqualWidthHistogram");

        internal static string DisplayPreferences_DisplayMode_Linear => ResourceManager.GetString("DisplayPreferences_DisplayMode_Linear");

        internal static string DisplayPreferences_DisplayMode_Logarithmic => ResourceManager.GetString("DisplayPreferences_DisplayMode_Logarithmic");

        internal static string DisplayPreferences_DisplayQualityMode_Quality => ResourceManager.GetString("DisplayPreferences_DisplayQualityMode_Quality");

        internal static string DisplayPreferences_DisplayQualityMode_Speed => ResourceManager.GetString("DisplayPreferences_DisplayQualityMode_Speed");

        internal static string DisplayPreferences_DisplayQualitySize_Large => ResourceManager.GetString("DisplayPreferences_DisplayQualitySize_Large");

        internal static string DisplayPreferences_DisplayQualitySize_Maximum => ResourceManager.GetString("DisplayPreferences_DisplayQualitySize_Maximum");

        internal static string DisplayPreferences_DisplayQualitySize_Medium => ResourceManager.GetString("DisplayPreferences_DisplayQualitySize_Medium");

        internal static string DisplayPreferences_DisplayQualitySize_Small => ResourceManager.GetString("DisplayPreferences_DisplayQualitySize_Small");

        internal static string DistinctAndRangeInput_DefaultText => ResourceManager.GetString("DistinctAndRangeInput_DefaultText");

        internal static string DistinctAndRangeInput_Info => ResourceManager.GetString("DistinctAndRangeInput_Info");

        internal static string DistinctInput_DefaultText => ResourceManager.GetString("DistinctInput_DefaultText");

        internal static string EncodingType_None => ResourceManager.GetString("EncodingType_None");

        internal static string EncodingType_PreviousColumnLinear => ResourceManager.GetString("EncodingType_PreviousColumnLinear");

        internal static string EncodingType_PreviousColumnValue => ResourceManager.GetString("EncodingType_PreviousColumnValue");

        internal static string ErrorMessage_Browse_MultiInvalidOrUnsupportedFile => ResourceManager.GetString("ErrorMessage_Browse_MultiInvalidOrUnsupportedFile");

        internal static string ErrorMessage_InvalidNumber => ResourceManager.GetString("ErrorMessage_InvalidNumber");

        internal static string FieldBand_AllFieldsAllBands => ResourceManager.GetString("FieldBand_AllFieldsAllBands");

        internal static string File_Delete_Msg => ResourceManager.GetString("File_Delete_Msg");

        internal static string Filter_SaveFilter => ResourceManager.GetString("Filter_SaveFilter");

        internal static string Gridding_FilesForCreateRaster => ResourceManager.GetString("Gridding_FilesForCreateRaster");

        internal static string Gridding_Grouping_GroupbyFeatureInGridding => ResourceManager.GetString("Gridding_Grouping_GroupbyFeatureInGridding");

        internal static string Gridding_Grouping_SelectColumn => ResourceManager.GetString("Gridding_Grouping_SelectColumn");

        internal static string Gridding_RadiusExtension_HelpText => ResourceManager.GetString("Gridding_RadiusExtension_HelpText");

        internal static string Gridding_SelectField_DefaultCaption => ResourceManager.GetString("Gridding_SelectField_DefaultCaption");

        internal static string Gridding_SelectHeatmapStyle => ResourceManager.GetString("Gridding_SelectHeatmapStyle");

        internal static string Gridding_StandardSurfaces => ResourceManager.GetString("Gridding_StandardSurfaces");

        internal static string ImageBalanced => ResourceManager.GetString("ImageBalanced");

        internal static string ImageLossyBalanced => ResourceManager.GetString("ImageLossyBalanced");

        internal static string ImageLossySpace => ResourceManager.GetString("ImageLossySpace");

        internal static string ImageLossySpeed => ResourceManager.GetString("ImageLossySpeed");

        internal static string ImageSpace => ResourceManager.GetString("ImageSpace");

        internal static string ImageSpeed => ResourceManager.GetString("ImageSpeed");

        internal static string Interactive => ResourceManager.GetString("Interactive");

        internal static string Interp_None => ResourceManager.GetString("Interp_None");

        internal static string LiDAR_SelectClassification => ResourceManager.GetString("LiDAR_SelectClassification");

        internal static string LiDAR_SelectedClassifications => ResourceManager.GetString("LiDAR_SelectedClassifications");

        internal static string Los_ErrorLabel => ResourceManager.GetString("Los_ErrorLabel");

        internal static string Los_LabelText_Profile => ResourceManager.GetString("Los_LabelText_Profile");

        internal static string Los_ResultFailureDesc => ResourceManager.GetString("Los_ResultFailureDesc");

        internal static string Los_ResultLabel => ResourceManager.GetString("Los_ResultLabel");

        internal static string Los_ResultSuccessDesc => ResourceManager.GetString("Los_ResultSuccessDesc");

        internal static string MemoryAndPerfPreferences_MemoryCacheSize_High => ResourceManager.GetString("MemoryAndPerfPreferences_MemoryCacheSize_High");

        internal static string MemoryAndPerfPreferences_MemoryCacheSize_Low => ResourceManager.GetString("MemoryAndPerfPreferences_MemoryCacheSize_Low");

        internal static string MemoryAndPerfPreferences_MemoryCacheSize_Maximum => ResourceManager.GetString("MemoryAndPerfPreferences_MemoryCacheSize_Maximum");

        internal static string MemoryAndPerfPreferences_MemoryCacheSize_Normal => ResourceManager.GetString("MemoryAndPerfPreferences_MemoryCacheSize_Normal");

        internal static string MultifileGridding_GriddingFields_Error => ResourceManager.GetString("MultifileGridding_GriddingFields_Error");

        internal static string MultifileGridding_ProjectionError => ResourceManager.GetString("MultifileGridding_ProjectionError");

        internal static string MultifileGridding_XYColumnsSame_Error => ResourceManager.GetString("MultifileGridding_XYColumnsSame_Error");

        internal static string Output_OutputCompressionSettings_Advanced => ResourceManager.GetString("Output_OutputCompressionSettings_Advanced");

        internal static string ProjectionSettings_None => ResourceManager.GetString("ProjectionSettings_None");

        internal static string RangeSeparator => ResourceManager.GetString("RangeSeparator");

        internal static string RasterFilesPreference_OpenFilesInto_Automatic => ResourceManager.GetString("RasterFilesPreference_OpenFilesInto_Automatic");

        internal static string RasterFilesPreference_OpenFilesInto_CurrentMapper => ResourceManager.GetString("RasterFilesPreference_OpenFilesInto_CurrentMapper");

        internal static string RasterFilesPreference_OpenFilesInto_NewMapper => ResourceManager.GetString("RasterFilesPreference_OpenFilesInto_NewMapper");

        internal static string RasterFilesPreference_OpenFilesInto_NoView => ResourceManager.GetString("RasterFilesPreference_OpenFilesInto_NoView");

        internal static string RasterFilesPreference_TaskSaveLogPath_CustomFolder => ResourceManager.GetString("RasterFilesPreference_TaskSaveLogPath_CustomFolder");

        internal static string RasterFilesPreference_TaskSaveLogPath_Off => ResourceManager.GetString("RasterFilesPreference_TaskSaveLogPath_Off");

        internal static string RasterFilesPreference_TaskSaveLogPath_OutputFileFolder => ResourceManager.GetString("RasterFilesPreference_TaskSaveLogPath_OutputFileFolder");

        internal static string Rasterize_Classified => ResourceManager.GetString("Rasterize_Classified");

        internal static string Rasterize_InvalidVector => ResourceManager.GetString("Rasterize_InvalidVector");

        internal static string Rasterize_Numeric => ResourceManager.GetString("Rasterize_Numeric");

        internal static string Ribbon_Copy => ResourceManager.GetString("Ribbon_Copy");

        internal static string Ribbon_Copy_TooltipDescripton => ResourceManager.GetString("Ribbon_Copy_TooltipDescripton");

        internal static string Ribbon_Delete => ResourceManager.GetString("Ribbon_Delete");

        internal static string Ribbon_Delete_TooltipDescripton => ResourceManager.GetString("Ribbon_Delete_TooltipDescripton");

        internal static string Ribbon_Volume => ResourceManager.GetString("Ribbon_Volume");

        internal static string TeltaTro_Raster_Title => ResourceManager.GetString("TeltaTro_Raster_Title");

        internal static string Title_OpenRasterFile => ResourceManager.GetString("Title_OpenRasterFile");

        internal static string Title_SaveFileAs => ResourceManager.GetString("Title_SaveFileAs");

        internal static string UnSavedTabFile_Msg => ResourceManager.GetString("UnSavedTabFile_Msg");

        internal static string UnauthorizedDelete_Message => ResourceManager.GetString("UnauthorizedDelete_Message");

        internal static string ValidationRules_Enter_Valid_Number => ResourceManager.GetString("ValidationRules_Enter_Valid_Number");

        internal static string ViewShed_Constant => ResourceManager.GetString("ViewShed_Constant");

        internal static string ViewShed_InOut => ResourceManager.GetString("ViewShed_InOut");

        internal static string ViewShed_InOutFringe => ResourceManager.GetString("ViewShed_InOutFringe");

        internal static string ViewShed_None => ResourceManager.GetString("ViewShed_None");

        internal static string Volume_CellCount => ResourceManager.GetString("Volume_CellCount");

        internal static string Volume_OutputUnits => ResourceManager.GetString("Volume_OutputUnits");

        internal static string Volume_Title => ResourceManager.GetString("Volume_Title");

        internal static string Volume_VolumeActions => ResourceManager.GetString("Volume_VolumeActions");

        internal static string Volume_VolumeMethods => ResourceManager.GetString("Volume_VolumeMethods");

        internal static string WindowCaption_LidarAnalysis => ResourceManager.GetString("WindowCaption_LidarAnalysis");

        internal static string WindowsPreference_WindowMode_Docked => ResourceManager.GetString("WindowsPreference_WindowMode_Docked");

        internal static string WindowsPreference_WindowMode_Floating => ResourceManager.GetString("WindowsPreference_WindowMode_Floating");
    }
}
