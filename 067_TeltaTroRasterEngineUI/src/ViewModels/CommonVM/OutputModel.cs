/*
 * Splits a full output path into its file name, name without extension, directory and extension,
 * and recomputes all four whenever FileName gets a new non-empty value.
 */
using System.IO;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    public class OutputModel
    {
        private string _fileName;
        /// <summary>
        /// A null or empty path returns early and leaves every property null, not empty.
        /// </summary>
        public OutputModel(string outputFileName = null)
        {
            if (string.IsNullOrEmpty(outputFileName)) return;
            Name = Path.GetFileName(outputFileName);
            DisplayName = Path.GetFileNameWithoutExtension(outputFileName);
            Directory = Path.GetDirectoryName(outputFileName);
            FileName = outputFileName;
            Extension = Path.GetExtension(outputFileName);
        }

        public string Name { get; set; }
        public string DisplayName { get; set; }

        public string Directory { get; set; }

        public string FileName
        {
            get
            {
                return _fileName;
            }
            // For example, "maps/grid.tab" gives Name "grid.tab", DisplayName "grid", Directory
            // "maps" and Extension ".tab". Assigning the same path again changes nothing, null or
            // empty resets all five to empty strings, and DriverId is not touched.
            set
            {
                if (!string.IsNullOrEmpty(value) && _fileName != value)
                {
                    _fileName = value;
                    Name = Path.GetFileName(_fileName);
                    DisplayName = Path.GetFileNameWithoutExtension(_fileName);
                    Directory = Path.GetDirectoryName(_fileName);
                    Extension = Path.GetExtension(_fileName);
                }
                if (string.IsNullOrEmpty(value))
                {
                    _fileName = string.Empty;
                    Name = string.Empty;
                    DisplayName = string.Empty;
                    Directory = string.Empty;
                    Extension = string.Empty;
                }
            }
        }

        public string Extension { get; set; }

        public string DriverId { get; set; }
    }
}   
