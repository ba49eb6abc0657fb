/*
 * Holds the limits an output file must meet: allowed field types, extended field types, file
 * extensions, band layout, and suggested file name and driver ids. Most setters raise a change
 * notification under the property's own name. OutputSelector in this document receives it as
 * "OutputConstraints." plus that name and recomputes its file name, driver id, extension and
 * output settings. SuggestedFileName is computed on each read from the stored name, SupportedExts
 * and OperationName.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.UI.Models.Raster;
using System.IO;
using System.Linq;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    public class OutputSelectorConstraints : NotifyPropertyBase
    {
        private RasterFieldType[] _supportedFieldTypes;
        private FileExtensions[] _supportedExts;
        private string _suggestedFileName;
        private string _inputFileDriverId;
        private string _suggestedDriverId;
        private ExtendedFieldType[] _extFieldType;
        private RasterTypeByFieldBand _rasterTypeByFieldBand;

        //Refer History options having all supported raster extensions
        public ExtendedFieldType[] ExtFieldTypes
        {
            get
            {
                return _extFieldType;
            }
            set
            {
                _extFieldType = value;
                // OutputSelector copies the value into its output settings only when it holds
                // exactly one entry other than None.
                NotifyPropertyChanged("ExtFieldTypes");
            }
        }
        public RasterFieldType[] SupportedFieldTypes
        {
            get
            {
                return _supportedFieldTypes;
            }
            set
            {
                _supportedFieldTypes = value;
                // When non-empty, OutputSelector preselects the first entry as the output field
                // type.
                NotifyPropertyChanged("SupportedFieldTypes");
            }
        }

        public FileExtensions[] SupportedExts
        {
            get
            {
                return _supportedExts;
            }
            set
            {
                _supportedExts = value;
                // OutputSelector falls back to .mrr and the MI_MRR driver only when this is null
                // or empty and no driver matches.
                NotifyPropertyChanged("SupportedExts");
            }
        }


        public RasterTypeByFieldBand RasterTypeByFieldBand
        {
            get
            {
                return _rasterTypeByFieldBand;
            }
            set
            {
                _rasterTypeByFieldBand = value;
                NotifyPropertyChanged("RasterTypeByFieldBand");
            }
        }

        public string SuggestedFileName
        {
            get
            {
                // Null or empty yields an empty string, which OutputSelector then treats as having
                // no file name.
                if (string.IsNullOrEmpty(_suggestedFileName))
                {
                    return string.Empty;
                }

                var ext = System.IO.Path.GetExtension(_suggestedFileName);
                // The leading dot is dropped so the extension can be compared case-insensitively
                // with the enum member names.
                var outputExt = ext.Length > 0 ? ext.Substring(1) : string.Empty;
                if (SupportedExts != null && SupportedExts.Length > 0)
                {
                    //check if the supported ext list contains the current ext.
                    var founded = SupportedExts.Any(v => string.Equals(v.ToString(), outputExt, System.StringComparison.OrdinalIgnoreCase));
                    // Example: the stored name C:\data\dem.tif with SupportedExts {mrr, tiff}
                    // gives tif, which matches neither, so ext becomes .mrr; with OperationName
                    // Clip the result is C:\data\dem_Clip.mrr.
                    if (!founded)
                    {
                        //update the ext with the 1st ext
                        ext = "." + SupportedExts.FirstOrDefault().ToString();
                    }
                }

                if (string.IsNullOrEmpty(OperationName))
                {
                    return string.Format("{0}\\{1}{2}", Path.GetDirectoryName(_suggestedFileName),
                        Path.GetFileNameWithoutExtension(_suggestedFileName), ext);
                }
                else
                {
                    return string.Format("{0}\\{1}_{2}{3}",
                        Path.GetDirectoryName(_suggestedFileName),
                        Path.GetFileNameWithoutExtension(_suggestedFileName),
                        OperationName,
                        ext);
                }
            }
            set
            {
                _suggestedFileName = value;
                NotifyPropertyChanged("SuggestedFileName");
            }
        }

        public string InputFileDriverId
        {
            get
            {
                return _inputFileDriverId;
            }
            set
            {
                _inputFileDriverId = value;
                NotifyPropertyChanged("InputFileDriverId");
            }
        }

        public string SuggestedDriverId
        {
            get { return _suggestedDriverId; }
            set
            {
                // Assigning the same id again raises no notification, so OutputSelector does not
                // redo its driver and extension update.
                if (_suggestedDriverId != value)
                {
                    _suggestedDriverId = value;
                    NotifyPropertyChanged("SuggestedDriverId");
                }
            }
        }

        /// <summary>
        /// Setting this raises no notification; it only takes effect the next time
        /// SuggestedFileName is read.
        /// </summary>
        public string OperationName { get; set; }
    }
}
