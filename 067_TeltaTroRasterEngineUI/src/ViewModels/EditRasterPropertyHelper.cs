/*
 * Changes one property of a raster file, and first handles any open table that shows that raster.
 * It looks for an open table whose image file name matches the given name, ignoring case. If it
 * finds one, it asks the user whether to close the table, and closes it by its alias with a
 * MapBasic command. It then logs the request and calls RasterDatasetFactory.EditRasterProperty. If
 * the user agreed to close the table, the finally block reopens the raster in a new mapper. The
 * method returns true only when that edit call returns without throwing.
 */
using System;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;


namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Helper class to edit raster properties
    /// </summary>
    public static class EditRasterPropertyHelper
    {
        /// <summary>
        /// Static method to edit raster property information
        /// </summary>
        /// <param name="rasterFileName">Raster file name</param>
        /// <param name="rasterProperty">Raster property to edit</param>
        /// <param name="propertyValue">Raster property value</param>
        /// <param name="fieldIndex">Field index</param>
        /// <param name="bandIndex">Band index</param>
        /// <returns>true if the property was edited, false otherwise</returns>
        public static bool EditRasterInfo(string rasterFileName, RasterProperty rasterProperty, string propertyValue, uint fieldIndex = 0, uint bandIndex = 0)
        {
            var isPropEdited = false;
            var filename = rasterFileName;
            var filePath = string.Empty;
            var alias = string.Empty;

            // FirstOrDefault gives null when no open table shows this raster, and then the edit
            // goes ahead with no prompt and no reopen.
            IMiTable dTable = MiUtility.Instance.TableList.Where(v=> v.ImageFileName.ToLower().Equals(filename.ToLower())).FirstOrDefault();

            if (dTable != null)
            {
                filePath = dTable.TableFileName;
                alias = dTable.TableAlias;
            }

            bool isFileOpened = false;
            // Starts as No so that the finally block reopens nothing unless the user chose to
            // close the table.
            System.Windows.MessageBoxResult results = System.Windows.MessageBoxResult.No;

            try
            {

                if (dTable != null)
                {
                    // Stays true if the user answers No, so the edit is skipped and the method
                    // returns false.
                    isFileOpened = true;
                    results = System.Windows.MessageBox.Show(Strings.ResourceManager.GetString("FileIsOpen_CloseAndReopen"), Strings.ResourceManager.GetString("TeltaTro_Raster_Title"), System.Windows.MessageBoxButton.YesNo);
                    if (results == System.Windows.MessageBoxResult.Yes)
                    {
                        isFileOpened = false;
                        // drop table
                        MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Close Table {0}", alias));

                    }
                }

                if (!isFileOpened)
                {
                    LogUtil.WriteLog(string.Format("EditRasterProperty : rasterFileName - {0} \r\n", rasterFileName) + string.Format("rasterProperty - {0} \r\n propertyValue - {1} \r\n fieldIndex - {2} \r\n bandIndex - {3}",
                                                                                    rasterProperty,
                                                                                    propertyValue,
                                                                                    fieldIndex,
                                                                                    bandIndex));


                    // If this throws, isPropEdited stays false, and the catch block shows the
                    // property name and the message and then logs the exception.
                    TeltaTro.RasterEngine.IO.RasterDatasetFactory.EditRasterProperty(rasterFileName, rasterProperty, propertyValue, fieldIndex, bandIndex);


                    isPropEdited = true;
                }
            }
            catch (Exception ez)
            {
                System.Windows.MessageBox.Show(rasterProperty.ToString() + " : " + ez.Message, Strings.ResourceManager.GetString("TeltaTro_Raster_Title"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);

                LogUtil.WriteLog(ez);
            }
            finally
            {
                // Runs whether the edit worked or failed. The table is reopened from the raster
                // file name into a new mapper, not restored under its former alias.
                if (dTable != null && results == System.Windows.MessageBoxResult.Yes)
                {
                    MiMapBasicUtility MiBasic = new MiMapBasicUtility();
                    // open table
                    MiBasic.OpenMapWindow(filename, UI.Preferences.OpenFileInto.NewMapper);
                }
            }

            return isPropEdited;
        }
    }
}
