using System;
using System.IO;
using System.Text;

namespace TeltaTro.VectorTiling
{
    /// <summary>
    /// The error log of the tile cache and the tile server: a text file in a folder of the server's setup.
    /// </summary>
    public static class ErrorLog
    {
        private const string LOG_FILE_NAME = "ErrorLog.txt";

        /// <summary>
        /// True when a file can be made and removed in the folder.
        /// </summary>
        public static bool HasWriteAccessToFolder(string folder)
        {
            try
            {
                string probe = Path.Combine(folder, Path.GetRandomFileName());
                using (File.Create(probe))
                {
                }
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Appends the message, with the time, to the log file in the folder.
        /// </summary>
        public static void WriteErrorLog(string message, string folder, Encoding encoding)
        {
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, LOG_FILE_NAME), DateTime.Now.ToString("s") + " " + message + Environment.NewLine, encoding);
        }
    }
}
