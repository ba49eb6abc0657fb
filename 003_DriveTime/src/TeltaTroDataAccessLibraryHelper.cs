using System.IO;

namespace DriveTime
{
    /// <summary>
    /// Table files on disk.
    /// </summary>
    public static class TeltaTroDataAccessLibraryHelper
    {
        /// <summary>
        /// Deletes a table: its .tab file and the files of the same name beside it (data, map,
        /// index).
        /// </summary>
        public static void DropTable(string tablePath)
        {
            var folder = Path.GetDirectoryName(tablePath);
            var name = Path.GetFileNameWithoutExtension(tablePath);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return;
            }
            foreach (var file in Directory.GetFiles(folder, name + ".*"))
            {
                File.Delete(file);
            }
        }
    }
}
