/*
 * Decides whether a path should be treated as a directory, and finds the user's personal documents
 * folder.
 */
using System;
using System.IO;

namespace Lanbevel.NOAAStormGenerator.Presentation.Infrastructure
{
    public static class DirectoryHelper
    {
        public static bool IsDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
                return true;

            // A path that exists as neither a directory nor a file counts as a directory; only an
            // existing path has its attributes read.
            return !Directory.Exists(path) && !File.Exists(path) ||
                   (File.GetAttributes(path) & FileAttributes.Directory) ==
                   FileAttributes.Directory;
        }

        public static string GetMyDocumentsPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
    }
}
