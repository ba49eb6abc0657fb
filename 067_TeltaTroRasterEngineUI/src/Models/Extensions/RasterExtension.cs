/*
 * Turns raster format entries into text for file dialogs. Each RasterExtension holds a display
 * name and a suffix, which may be a semicolon-separated list such as ".tif;.tiff". Its properties
 * turn that into a "Name (*.tif;*.tiff)" label. RasterExtensionList joins its entries into the
 * "label|pattern|label|pattern" form that a .NET file dialog Filter takes, with a separate variant
 * for writing that drops ".zip". It can also flatten every suffix into one list without
 * duplicates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.RasterEngine.IO;

namespace TeltaTro.RasterEngine.UI.Models.Extensions
{
    /// <summary>
    /// Represents Raster Extension Information
    /// </summary>
    public class RasterExtension
    {
        /// <summary>
        /// Gets or sets the Extension Text
        /// </summary>
        public string Suffix;

        /// <summary>
        /// Gets or sets the display Text
        /// </summary>
        public string Name;

        /// <summary>
        /// Gets or sets the  Raster Driver Id
        /// </summary>
        public string DriverId;

        /// <summary>
        /// Gets or sets raster driver capabilities.
        /// </summary>
        public IRasterCapabilities Capabilities;

        /// <summary>
        /// Gets Extension filterlist for an extension
        /// </summary>
        public string Filterlist
        {
            get
            {
                // Every dot gets a leading wildcard, so Name "GeoTIFF" with Suffix ".tif;.tiff"
                // yields "GeoTIFF (*.tif;*.tiff)".
                var fileType = Suffix.Replace(".", "*.");
                return $"{Name} ({fileType})";
            }
        }

        /// <summary>
        /// Gets Extension filterlist for an extension
        /// </summary>
        public string WriteFilterlist
        {
            get
            {
                var fileType = Suffix.Replace(".", "*.");
                // Only a ";*.zip" that follows another entry is removed. For example, ".ecw;.zip"
                // gives "(*.ecw)", but a suffix of just ".zip" keeps "*.zip".
                if (fileType.Contains(";*.zip"))
                {
                    fileType = fileType.Replace(";*.zip", string.Empty);
                }
                return $"{Name} ({fileType})";
            }
        }
    }

    public class RasterExtensionList : List<RasterExtension>
    {
        public string ExtensionFilter
        {
            get
            {
                // The "All" entries are skipped only when the list holds exactly two entries, so
                // an "All ..." entry plus one format leaves just that format. With any other
                // count, "All" entries stay in the filter.
                bool isAllFilterPresent = Count == 2;
                string filterText = string.Empty;
                foreach (var rasterExtension in this)
                {
                    if (isAllFilterPresent && rasterExtension.Name.StartsWith("All"))
                    {
                        continue;
                    }

                    var fileType = rasterExtension.Suffix.Replace(".", "*.");
                    // Each entry adds a label and its pattern, and entries are joined by "|". For
                    // example, two entries give "A (*.a)|*.a|B (*.b)|*.b". An empty list gives an
                    // empty string.
                    var filter = $"{rasterExtension.Name} ({fileType})|{fileType}";
                    if (filterText != string.Empty)
                    {
                        filterText = filterText + "|" + filter;
                    }
                    else
                    {
                        filterText = filter;
                    }
                }
                return filterText;
            }
        }

        public string ExtensionWriteFilter
        {
            get
            {
                // Matched on the raw suffix before wildcards are added, unlike WriteFilterlist,
                // which matches ";*.zip" afterwards.
                const string rasterSuffix = ";.zip";
                bool isAllFilterPresent = Count == 2;
                string filterText = string.Empty;
                foreach (var rasterExtension in this)
                {
                    if (isAllFilterPresent && rasterExtension.Name.StartsWith("All"))
                    {
                        continue;
                    }
                    // This strips ";.zip" from a local copy only, so the stored Suffix and
                    // later reads of Filterlist or GetAllExtensions keep it.
                    var suffix = rasterExtension.Suffix;
                    if (suffix.Contains(rasterSuffix))
                    {
                        suffix = suffix.Replace(rasterSuffix, string.Empty);
                    }
                    var fileSuffix = suffix.Replace(".", "*.");
                    var filter = $"{rasterExtension.Name} ({fileSuffix})|{fileSuffix}";
                    if (filterText != string.Empty)
                    {
                        filterText = filterText + "|" + filter;
                    }
                    else
                    {
                        filterText = filter;
                    }
                }
                return filterText;
            }
        }

        /// <summary>
        /// Splits each suffix on ';' and keeps the first occurrence of each part in list order.
        /// Parts keep their leading dot and get no wildcard. Duplicates are found by exact,
        /// case-sensitive string equality. A new list is built on every read.
        /// </summary>
        public IList<string> GetAllExtensions
        {
            get
            {
                var allSupportedExtensions = new List<string>();
                foreach (var extension in this)
                {
                    var singleExtension = extension.Suffix.Split(';');

                    foreach (var ext in singleExtension)
                    {
                        if (!allSupportedExtensions.Contains(ext))
                        {
                            allSupportedExtensions.Add(ext);
                        }
                    }
                }
                return allSupportedExtensions;
            }
        }

        /// <summary>
        /// Builds one "Name (pattern)|pattern" string per entry. Unlike ExtensionFilter, it skips
        /// no "All" entries and strips no ".zip".
        /// </summary>
        public IList<string> FilterList
        {
            get
            {
                IList<string> fileTypeFilter = new List<string>();
                foreach (var extension in this)
                {
                    var filter = extension.Suffix.Replace(".", "*.");                    
                    var strFilter = $"{extension.Name} ({filter})|{filter}";
                    fileTypeFilter.Add(strFilter);
                }
                return fileTypeFilter;
            }
        }
    }
}
