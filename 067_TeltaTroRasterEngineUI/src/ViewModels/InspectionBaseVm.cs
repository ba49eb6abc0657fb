/*
 * Adds the current map selection to a vector-file dropdown as a temporary polygon table, or
 * removes earlier selection entries when no table comes back. SetPolygonFile writes the table into
 * the user's temp directory, falling back to the system temp path. It then updates the dropdown's
 * items and selection in place.
 */
using System.IO;
using TeltaTro.RasterEngine.OM;
using System.Collections.Generic;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.Common;
using System.Linq;
using System;
using TeltaTro.RasterEngine.Operations;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Base class for applying filter in inspection window
    /// </summary>
    public class InspectionBaseVm : BaseVm
    {
        /// <summary>
        /// Set values of vector files dropdown including imported files from map selection.
        /// </summary>
        /// <param name="VectorFiles"></param>
        public void SetPolygonFile(BrowseableDropDownVm VectorFiles)
        {
            MiSelectionUtility miSelectionUtility = new MiSelectionUtility();

            // A configured directory gets a trailing backslash so a file name can be appended to
            // it; Path.GetTempPath already ends with a separator.
            String tempDirectory = RasterConfig.GetUserPreferences().Common.TempDirectory;
            if (string.IsNullOrWhiteSpace(tempDirectory))
            {
                tempDirectory = Path.GetTempPath();
            }
            else
                tempDirectory += "\\";

            // A null or empty result means no table was created, which sends control to the
            // removal branch.
            string polyfile = miSelectionUtility.CreateTempTableFromSelection(0, -1, tempDirectory);

            if (!string.IsNullOrEmpty(polyfile))
            {
                // The full path is the key used for the duplicate check, and the file name without
                // extension is what the dropdown shows.
                KeyValuePair<string, string> importedFileSelection = new KeyValuePair<string, string>(polyfile, Path.GetFileNameWithoutExtension(polyfile));

                string name = polyfile.Substring(0, polyfile.Length - 5);
                // A newly added entry is not selected. An entry that is already present is
                // selected, but only when the dropdown currently has no selection.
                if (!VectorFiles.ItemSource.Any(p => p.Key == polyfile))
                {
                    VectorFiles.ItemSource.Add(importedFileSelection);
                }
                else
                {
                    if (string.IsNullOrEmpty(VectorFiles.SelectedValue.Value) || VectorFiles.SelectedIndex == -1)
                    {
                        VectorFiles.SelectedValue = importedFileSelection;
                        // IndexOf compares key and display name together.
                        int index = VectorFiles.ItemSource.IndexOf(importedFileSelection);
                        VectorFiles.SelectedIndex = index;
                    }
                }
            }
            else
            {
                // Entries whose display name contains this text are removed. The matches are
                // copied with ToArray first, because removing items while the Where query still
                // enumerates the collection would throw InvalidOperationException.
                string partName = "Selection";

                //  Remove 'Selection' from the dropdown. This will allow get selection to be pressed after movement.
                foreach (var v in VectorFiles.ItemSource.Where(v => v.Value.Contains(partName)).ToArray())
                {
                    VectorFiles.ItemSource.Remove(v);
                }
            }
        }
    }
}
