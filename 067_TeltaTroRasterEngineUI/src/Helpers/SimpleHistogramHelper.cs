/*
 * Moves user-defined histogram break tables between a SimpleHistogramVM and XML files kept in a
 * ColorSettings folder under the user setting folder, and maps break option choices to break
 * counts. Loading and saving both build that folder path, create the folder if it is absent, and
 * ask the user for a file through FileSystemUtils dialogs filtered to colour files. Both use
 * XmlSerializer on BreakIntervalSaveFields, so the entry layout written by SaveIntervals is the
 * layout LoadIntervals hands back to the view model. Exceptions inside either method are shown in
 * an error message box rather than propagated.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using System.Text;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    using IO = System.IO;
    /// <summary>
    /// Helper class to perform common functions related to Simple Histogram.
    /// </summary>
    public static class SimpleHistogramHelper
    {
        /// <summary>
        /// Subfolder of the user setting folder that the load and save dialogs start in.
        /// </summary>
        private const string COLOR_SETTING_FOLDER_NAME = "ColorSettings";
        /// <summary>
        /// Base of the suggested save name; SaveIntervals prefixes it with the raster name and
        /// lowercases the result.
        /// </summary>
        private const string SAVE_BREAK_INTERVAL_DEFAULT_FILE_NAME = "BreakTableInfo";

        /// <summary>
        /// Loads the Break Interval from the saved xml and bind it to the table.
        /// </summary>
        /// <param name="shvm">Simple Histogram ViewModel.</param>
        public static void LoadIntervals(SimpleHistogramVM shvm)
        {
            try
            {
                string strSavedFilePath = IO.Path.Combine(PreferenceManager.GetUserSettingFolderPath(), COLOR_SETTING_FOLDER_NAME);
                // Created before browsing so that the folder passed to the dialog as its starting
                // location exists even on first use.
                if (!IO.Directory.Exists(strSavedFilePath))
                {
                    IO.Directory.CreateDirectory(strSavedFilePath);
                }

                string strSavedFilters = FileSystemUtils.ConstructFileTypeFilter(new FileSystemUtils.FileTypeFilters[] { FileSystemUtils.FileTypeFilters.COLOUR });
                string selectedFile = FileSystemUtils.BrowseFile(Strings.ResourceManager.GetString("BreakInterval_LoadIntervals"), strSavedFilters, strSavedFilePath);

                // Null means the dialog was cancelled; nothing is read and the table is left
                // unchanged.
                if (selectedFile == null)
                {
                    return;
                }

                IO.StreamReader sr = new IO.StreamReader(selectedFile);
                XmlSerializer xs = new XmlSerializer(typeof(BreakIntervalSaveFields));
                // A malformed or mismatched file makes Deserialize throw, and that exception ends
                // in the message box below.
                BreakIntervalSaveFields btv = xs.Deserialize(sr) as BreakIntervalSaveFields;
                if (btv != null)
                {
                    List<double> intervalValues = new List<double>();
                    List<Color> colorValues = new List<Color>();
                    // Each saved entry is split into parallel interval and colour lists with
                    // matching indexes. The count passed on is the number of saved entries, which
                    // for files written by SaveIntervals is one more than the number of table
                    // rows, because the first entry holds the minimum.
                    foreach (BreakIntervalSaveValues options in btv.BreakIntervalValues)
                    {
                        intervalValues.Add(options.IntervalValue);
                        colorValues.Add(options.ColorValue);
                    }

                    shvm.FillBreakTableFromGhx(intervalValues, colorValues, btv.BreakIntervalValues.Count, btv.SelectedBreakType);
                }

                sr.Close();
            }
            catch (Exception ex)
            {
                // Errors from file access, deserialization or the view model are reported to the
                // user rather than rethrown.
                MessageBox.Show(ex.Message, Strings.ResourceManager.GetString("TeltaTro_Raster_Title"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Saves the Break Interval from the histogram to the xml file.
        /// </summary>
        /// <param name="shvm">Simple Histogram ViewModel.</param>
        public static void SaveIntervals(SimpleHistogramVM shvm)
        {
            try
            {
                string strRasterFolderFilePath = IO.Path.Combine(PreferenceManager.GetUserSettingFolderPath(), COLOR_SETTING_FOLDER_NAME);
                // With no selected raster, the null-conditional gives a null name and the generic
                // default name is used.
                string fileName = IO.Path.GetFileNameWithoutExtension(shvm.ColorTableViewModel.RasterInputSelector.SelectedRaster?.FileName);

                if (!IO.Directory.Exists(strRasterFolderFilePath))
                {
                    IO.Directory.CreateDirectory(strRasterFolderFilePath);
                }

                string strSavedFilters = FileSystemUtils.ConstructFileTypeFilter(new FileSystemUtils.FileTypeFilters[] { FileSystemUtils.FileTypeFilters.COLOUR });
                string strSaveFileDefaultName;
                if (!string.IsNullOrEmpty(fileName))
                {
                    // Example: a raster file named Elev.tif suggests elev_breaktableinfo in the
                    // ColorSettings folder.
                    strSaveFileDefaultName = $"{fileName}_{SAVE_BREAK_INTERVAL_DEFAULT_FILE_NAME}".ToLower();
                }
                else
                {
                    strSaveFileDefaultName = SAVE_BREAK_INTERVAL_DEFAULT_FILE_NAME.ToLower();
                }

                string strSelectedFile = FileSystemUtils.SaveFileAs(Strings.ResourceManager.GetString("BreakInterval_SaveIntervals"), strSavedFilters, IO.Path.Combine(strRasterFolderFilePath, strSaveFileDefaultName));
                if (strSelectedFile == null)
                {
                    return;
                }

                IO.StreamWriter sw = new IO.StreamWriter(strSelectedFile);
                XmlSerializer xs = new XmlSerializer(typeof(BreakIntervalSaveFields));
                BreakIntervalSaveFields btv = new BreakIntervalSaveFields();

                // The current cut-off selection is stored alongside the intervals, so loading can
                // pass it back to the view model.
                btv.SelectedBreakType = (BreakType)shvm.ColorTableViewModel.UserDefinedBreakCutOffType.SelectedValue.Value;
                btv.BreakIntervalValues = new List<BreakIntervalSaveValues>();

                // The first saved entry is the first row's MinIntervalValue paired with that row's
                // colour. Each row then adds its own IntervalValue, so three rows save four
                // entries: the minimum, then three interval values.
                if (shvm.UserDefinedBreakIntervals != null && shvm.UserDefinedBreakIntervals.Count > 0)
                {
                    BreakIntervalSaveValues startFirstOptions = new BreakIntervalSaveValues();
                    startFirstOptions.IntervalValue = shvm.UserDefinedBreakIntervals[0].MinIntervalValue;
                    startFirstOptions.ColorValue = shvm.UserDefinedBreakIntervals[0].ColorValue;
                    btv.BreakIntervalValues.Add(startFirstOptions);
                }

                foreach (BreakTableDisplayFields displayBreaks in shvm.UserDefinedBreakIntervals)
                {
                    BreakIntervalSaveValues saveBreaks = new BreakIntervalSaveValues();
                    saveBreaks.IntervalValue = displayBreaks.IntervalValue;
                    saveBreaks.ColorValue = displayBreaks.ColorValue;
                    btv.BreakIntervalValues.Add(saveBreaks);
                }

                // The whole object is written as XML in the same shape that LoadIntervals
                // deserializes.
                xs.Serialize(sw, btv);
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.ResourceManager.GetString("TeltaTro_Raster_Title"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Gets the break interval based on the break type selected.
        /// </summary>
        /// <param name="breakOptType">Break Option.</param>
        /// <returns>Actual break interval from the break option type.</returns>
        public static int GetBreakInterval(BreakOptionsType breakOptType)
        {
            // Fixed-count options return their count: ValueBreak5 gives 5, the Mean, StdDev and
            // Natural 2 and 4 variants give 2 and 4, and ValueBreak10 gives 10.
            switch (breakOptType)
            {
                case BreakOptionsType.ValueBreak5:
                    return 5;

                case BreakOptionsType.MeanBreak2:
                case BreakOptionsType.StdDevBreak2:
                case BreakOptionsType.NaturalBreak2:
                    return 2;

                case BreakOptionsType.MeanBreak4:
                case BreakOptionsType.StdDevBreak4:
                case BreakOptionsType.NaturalBreak4:
                    return 4;

                case BreakOptionsType.ValueBreak10:
                    return 10;

                // Every N variant returns -1, which keeps it distinct from the fixed counts; any
                // option not listed here returns 0.
                case BreakOptionsType.ValueBreakN:
                case BreakOptionsType.MeanBreakN:
                case BreakOptionsType.StdDevBreakN:
                case BreakOptionsType.NaturalBreakN:
                    return -1;

                default:
                    return 0;
            }
        }
    }
}
