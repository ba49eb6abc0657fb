using System;
using System.IO;

namespace TeltaTro.VectorTiling
{
    /// <summary>
    /// Stores tiles as cacheDir\level\tile_level_col_row plus the extension, with one lock for
    /// reads and writes.
    /// </summary>
    public static class TileCache
    {
        /// <summary>
        /// The lock is per process, so it only serializes file access within this application.
        /// </summary>
        private static object ReadWriteLock = new object();

        /// <summary>
        /// Gets tile name
        /// </summary>
        /// <param name="level">Level</param>
        /// <param name="row">Row</param>
        /// <param name="col">Column</param>
        /// <returns>Tile name</returns>
        public static string GetTileName(int level, int row, int col, string imgExtension)
        {
            // include underscore between each name
            return "tile" + '_' + level.ToString() + '_' + 
                col.ToString() + '_' + row.ToString() + imgExtension;
        }

        /// <summary>
        /// Adds a trailing backslash when it is missing, so "c:\cache" and "c:\cache\" give the
        /// same folder.
        /// </summary>
        private static string GetCacheFolder(int level, string cacheDir)
        {
            if (!cacheDir.EndsWith("\\"))
                cacheDir += "\\";
            return cacheDir + level.ToString() + "\\";
        }

        /// <summary>
        /// Gets tile path
        /// </summary>
        /// <param name="level">Level</param>
        /// <param name="row">Row</param>
        /// <param name="col">Column</param>
        /// <returns>Tile path</returns>
        public static string GetTilePath(int level, int row, int col, string cacheDir, string imgExtension)
        {
            return GetCacheFolder(level, cacheDir) + GetTileName(level, row, col, imgExtension);
        }

        public static bool TileExists(string tilePath)
        {
            return File.Exists(tilePath);
        }

        public static byte[] GetImageStream(int level, int row, int col, string cacheDir, string imgExtension)
        {
            return GetTileStream(GetTilePath(level, row, col, cacheDir, imgExtension));
        }

        /// <summary>
        /// Gets tile stream from file system
        /// </summary>
        /// <param name="tilePath">Tile path</param>
        /// <returns>Tile stream</returns>
        public static byte[] GetTileStream(string tilePath)
        {
            byte[] result = null;
            try
            {
                lock (ReadWriteLock)
                {
                    result = File.ReadAllBytes(tilePath);
                }
            }
            catch (Exception)
            {
                //do nothing
            }
            return result;
        }

        /// <summary>
        /// Saves tile
        /// </summary>
        /// <param name="tile">Tile</param>
        /// <param name="path">Tile path</param>
        /// <param name="level">Level</param>
        /// <param name="cacheDir">Cache directory</param>
        public static void SaveTile(byte[] tile, string path, int level, string cacheDir)
        {
            // An existing tile is left as it is; the existence check happens outside the lock, so
            // two writers can both pass it.
            if (!TileExists(path))
            {
                lock (ReadWriteLock)
                {
                    string cacheFolder = string.Empty;
                    try
                    {
                        cacheFolder = GetCacheFolder(level, cacheDir);
                        if (!Directory.Exists(cacheFolder))
                            Directory.CreateDirectory(cacheFolder);
                        File.WriteAllBytes(path, tile);
                    }
                    catch (Exception)
                    {
                        //do nothing
                    }
                }
            }
        }

        /// <summary>
        /// Deletes tiles on file system for given zoom level
        /// </summary>
        /// <param name="level">Zoom level</param>
        public static void ClearCache(int level, string cacheDir, string imgExtension)
        {
            string cacheFolder = GetCacheFolder(level, cacheDir);
            // Deletes the cache directory of the given level only.
            try
            {
                Directory.Delete(cacheFolder,true);
            }
            catch(Exception)
            {
                //do nothing
            }
        }

        /// <summary>
        /// Deletes tiles on file system for given zoom level and bounds
        /// </summary>
        /// <param name="level">Zoom level</param>
        /// <param name="minRow">Minimum row for analyzed area</param>
        /// <param name="minCol">Minimum column for analyzed area</param>
        /// <param name="maxRow">Maximum row for analyzed area</param>
        /// <param name="maxCol">Maximum column for analyzed area</param>
        public static void ClearCache(int level, int minRow, int minCol, int maxRow, int maxCol, string cacheDir, string imgExtension)
        {
            // maxRow and maxCol are exclusive, so minRow equal to maxRow deletes nothing.
            for (int row = minRow; row < maxRow; row++)
            {
                for (int col = minCol; col < maxCol; col++)
                {
                    string path = GetTilePath(level, row, col, cacheDir, imgExtension);
                    try
                    {
                        File.Delete(path);
                    }
                    catch (Exception)
                    {
                        //do nothig
                    }
                }
            }
        }
    }
}
