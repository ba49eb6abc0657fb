using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Models.Extensions;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// The engine's drivers as the dialogs offer them: which can write a field type, the file
    /// dialog text of their formats, and which suffixes can be read.
    /// </summary>
    public static class RasterFileDriverUtil
    {
        /// <summary>
        /// Drivers that can create files, with the "Name (*.ext)|*.ext" filter text of their formats.
        /// </summary>
        public static IList<RasterDriver> GetAllWriteFormatsDrivers(out string extensionDescription)
        {
            List<RasterDriver> drivers = RasterDriverUtil.Drivers.Where(d => d.Capabilities.SupportsCreate).ToList();
            extensionDescription = Describe(drivers);
            return drivers;
        }

        /// <summary>
        /// Drivers that can create files holding fields of <paramref name="fieldType"/>. With
        /// <paramref name="checkMultipleFieldBand"/>, a filter mode taking more than one field or band
        /// keeps only the drivers that store several fields or bands.
        /// </summary>
        public static IList<RasterDriver> GetAllWriteFormatsDrivers(RasterFieldType fieldType, out string extensionDescription,
            bool checkMultipleFieldBand = false, FieldBandFilterMode mode = FieldBandFilterMode.Any)
        {
            List<RasterDriver> drivers = RasterDriverUtil.Drivers
                .Where(d => d.Capabilities.SupportsCreate && RasterExtensionManager.SupportsFieldType(d.Capabilities, fieldType))
                .Where(d => !checkMultipleFieldBand || mode != FieldBandFilterMode.Custom
                            || (d.Capabilities.SupportsMultipleField && d.Capabilities.SupportsMultipleBand))
                .ToList();
            extensionDescription = Describe(drivers);
            return drivers;
        }

        /// <summary>The description of the driver, as the file type of a raster.</summary>
        public static string GetFileTypeFromDriver(string driverId)
        {
            return RasterDriverUtil.GetDriverCapabilities(driverId).Description;
        }

        /// <summary>The name of the driver's format.</summary>
        public static string Getfileformat(string driverId)
        {
            return RasterDriverUtil.GetDriverCapabilities(driverId).Name;
        }

        /// <summary>
        /// Whether some driver reads files with this suffix (".tif" or "tif").
        /// </summary>
        public static bool IsExtensionValid(string extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }

            string suffix = extension.StartsWith(".") ? extension : "." + extension;
            try
            {
                return RasterDriverUtil.Drivers.Any(d => (d.Capabilities.ExtensionList ?? string.Empty)
                    .Split(';').Any(e => string.Equals(e.Trim(), suffix, StringComparison.OrdinalIgnoreCase)));
            }
            catch (RasterException)
            {
                return false;
            }
        }

        private static string Describe(IEnumerable<RasterDriver> drivers)
        {
            var entries = drivers.Select(d => string.Format("{0} (*{1})|*{1}", d.Capabilities.Name, d.Capabilities.Extension)).ToList();
            if (entries.Count > 1)
            {
                string all = string.Join(";", drivers.Select(d => "*" + d.Capabilities.Extension));
                entries.Insert(0, string.Format("All Raster Formats ({0})|{0}", all));
            }

            return string.Join("|", entries);
        }
    }
}
