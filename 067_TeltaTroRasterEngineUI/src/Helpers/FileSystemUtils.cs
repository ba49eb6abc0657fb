using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    /// <summary>
    /// File dialog filters, file dialogs and write-permission checks of the raster dialogs.
    /// </summary>
    public static class FileSystemUtils
    {
        /// <summary>
        /// The kinds of file the raster dialogs browse for.
        /// </summary>
        public enum FileTypeFilters
        {
            ALL,
            TAB,
            LAS,
            CSV,
            ASC,
            KER,
            COLOUR
        }

        private static readonly Dictionary<FileTypeFilters, Tuple<string, string>> Filters =
            new Dictionary<FileTypeFilters, Tuple<string, string>>
            {
                { FileTypeFilters.ALL, Tuple.Create("All Files", "*.*") },
                { FileTypeFilters.TAB, Tuple.Create("TAB Files", "*.tab") },
                { FileTypeFilters.LAS, Tuple.Create("LAS Files", "*.las;*.laz") },
                { FileTypeFilters.CSV, Tuple.Create("CSV Files", "*.csv") },
                { FileTypeFilters.ASC, Tuple.Create("ASCII Files", "*.asc;*.txt") },
                { FileTypeFilters.KER, Tuple.Create("Kernel Files", "*.ker") },
                { FileTypeFilters.COLOUR, Tuple.Create("Colour Setting Files", "*.xml") }
            };

        /// <summary>
        /// A file dialog filter with one "Name (patterns)|patterns" entry per kind, in the order
        /// given. With more than one kind and <paramref name="includeAllSupported"/>, an entry
        /// for all of them comes first.
        /// </summary>
        public static string ConstructFileTypeFilter(FileTypeFilters[] filters, bool includeAllSupported = true)
        {
            var entries = new List<string>();
            if (includeAllSupported && filters.Length > 1)
            {
                string all = string.Join(";", filters.Select(f => Filters[f].Item2));
                entries.Add(string.Format("All Supported Files ({0})|{0}", all));
            }

            entries.AddRange(filters.Select(f => string.Format("{0} ({1})|{1}", Filters[f].Item1, Filters[f].Item2)));
            return string.Join("|", entries);
        }

        /// <summary>
        /// Asks for a file to open; null when the user cancels.
        /// </summary>
        public static string BrowseFile(string title, string filters, string initialDirectory)
        {
            var dialog = new OpenFileDialog { Title = title, Filter = filters, InitialDirectory = initialDirectory };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        /// <summary>
        /// Asks for a file to save to, starting from <paramref name="filePath"/>; null when the
        /// user cancels.
        /// </summary>
        public static string SaveFileAs(string title, string filters, string filePath)
        {
            var dialog = new SaveFileDialog
            {
                Title = title,
                Filter = filters,
                InitialDirectory = Path.GetDirectoryName(filePath),
                FileName = Path.GetFileName(filePath)
            };
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        /// <summary>
        /// Whether the file (or, when <paramref name="isFile"/> is false, the directory) can be
        /// written: an existing file must not be read-only, and its directory must take a new file.
        /// </summary>
        public static bool HasWritePermission(string path, bool isFile)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (!isFile)
            {
                return IsDirectoryWritable(path, false);
            }

            if (File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                return false;
            }

            return IsDirectoryWritable(Path.GetDirectoryName(path), false);
        }

        /// <summary>
        /// Whether a file can be created in the directory, found by creating and deleting one.
        /// With <paramref name="throwOnError"/> the failure is thrown instead of returning false.
        /// </summary>
        public static bool IsDirectoryWritable(string directory, bool throwOnError)
        {
            try
            {
                string probe = Path.Combine(directory, Path.GetRandomFileName());
                using (new FileStream(probe, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                }

                return true;
            }
            catch (Exception)
            {
                if (throwOnError)
                {
                    throw;
                }

                return false;
            }
        }
    }
}
