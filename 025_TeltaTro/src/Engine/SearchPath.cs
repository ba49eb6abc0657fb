using System;
using System.Globalization;
using System.IO;

namespace TeltaTro.Engine
{
    /// <summary>
    /// The Location Searching class. 
    /// </summary>
    public class SearchPath
    {
        private string[] _paths;

        /// <summary>
        /// Constructor
        /// </summary>
        public SearchPath()		
        {
            // An empty string sets an empty path array rather than a null one. Path then returns
            // "" and the search loops find nothing.
            Path = "";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SearchPath(string path)  
        {
            Path = path;
        }
        protected string[] Paths 
        {
            get
            {
                return _paths;
            }
            set
            {
                _paths = value;
            }
        }
        /// <summary>
        /// Find a file on Search Path.
        /// </summary>
        /// <param name="relativeFilePath">The file name to find</param>
        /// <returns>True if the file was found, false otherwise</returns>
        /// <remarks>
        /// Attempts to find the <i>relativeFilePath</i> parameter
        /// relative to the Search Path directories.
        /// </remarks>
        public virtual bool FileExists(string relativeFilePath)
        {
            string foundFullfilePath;
            return FileExists(relativeFilePath, out foundFullfilePath);
        }
        /// <summary>
        /// Find a file on Search Path.
        /// </summary>
        /// <param name="relativeFilePath">The file name to find</param>
        /// <param name="foundFullFilePath">The full file path to the found file</param>
        /// <returns>True if the file was found, false otherwise</returns>
        /// <remarks>
        /// Attempts to find the <i>relativeFilePath</i> parameter
        /// relative to the Search Path directories.
        /// If the file is found on the Search Path, its full path is returned
        /// in <i>foundFullFilePath</i>, otherwise it is <i>null</i>. 
        /// </remarks>
        public virtual bool FileExists(string relativeFilePath, out string foundFullFilePath)
        {
            foundFullFilePath = null;

            if (_paths == null)
                return false;

            foreach(string aPath in _paths)
            {
                // This is plain concatenation, not Path.Combine. It relies on the Path setter
                // having added a trailing separator to each entry.
                if (System.IO.File.Exists(aPath + relativeFilePath))
                {
                    foundFullFilePath = aPath + relativeFilePath;
                    return true;
                }
            }
            return false;            
        }
        /// <summary>
        /// Search for a file on the search path
        /// </summary>
        /// <param name="referencePath">The path used as 
        /// the reference path for finding the file on the
        /// Search path.</param>
        /// <param name="filePath">The file path to find on
        /// Search path relative to the reference path.</param>
        /// <param name="foundPath">The path where the file
        /// was found</param>
        /// <param name="foundFullFilePath">The full file
        /// path of the found file</param>
        /// <returns>True if the file was found, false otherwise</returns>
        public virtual bool FileExists(string referencePath, string filePath, out string foundPath, out string foundFullFilePath)
        {
            foundPath = null;

            // An existing rooted filePath wins before the reference path or search path is tried.
            if (System.IO.Path.IsPathRooted(filePath) && System.IO.File.Exists(filePath))
            {
                foundPath = System.IO.Path.GetDirectoryName(filePath);
                foundFullFilePath = filePath;
                return true;
            }
            foundFullFilePath = filePath;
            // look under the reference path
            if (referencePath != null && referencePath.Length > 0)
            {
                // GetDirectoryName returns null for a root such as "C:\". In that case the
                // reference path itself is used as the directory.
                string path = System.IO.Path.GetDirectoryName(referencePath);
                if (path == null)
                    path = referencePath;
                foundFullFilePath = System.IO.Path.Combine(path, filePath);
            }
            if (System.IO.Path.IsPathRooted(foundFullFilePath) && System.IO.File.Exists(foundFullFilePath))
            {
                // On this branch foundPath is the reference path as it was passed in, not its
                // directory.
                foundPath = referencePath;
                return true;
            }

            foundFullFilePath = null;
            if (_paths == null)
                return false;
            // Look on the search path
            foreach(string aPath in _paths)
            {
                if (System.IO.File.Exists(aPath + filePath))
                {
                    foundPath = aPath;
                    foundFullFilePath = aPath + filePath;
                    return true;
                }
            }    

            return false;
        }
        /// <summary>
        /// Search for a file on the search path
        /// </summary>
        /// <param name="referencePath">The path used as 
        /// the reference path for finding the file on the
        /// Search path.</param>
        /// <param name="filePath">The file path to find on
        /// Search path relative to the reference path.</param>
        /// <param name="foundFullFilePath">The full file
        /// path of the found file</param>
        /// <returns>True if the file was found, false otherwise</returns>
        public virtual bool FileExists(string referencePath, string filePath, out string foundFullFilePath)
        {
            string foundPath = null;
            return FileExists(referencePath, filePath, out foundPath, out foundFullFilePath);
        }

        /// <summary>
        /// Find relative paths that will make filepath refer to fullFilepath
        /// </summary>
        /// <param name="referencePath">Reference path that filepaths can be 
        /// relative to</param>
        /// <param name="fullFilePath">Complete filepath to find a path to</param>
        /// <param name="foundRelativefilePath">Relative filepath that maps to 
        /// fullfilepath</param>
        /// <param name="foundPath">The path that maps to the found 
        /// filepath</param>
        /// <returns>true if a path was found mapping to fullFilepath, false 
        /// otherwise </returns>
        public virtual bool FindRelativePath(string referencePath, string fullFilePath, out string foundRelativefilePath, out string foundPath)
        {
            if (fullFilePath == null)
                throw new ArgumentNullException("fullFilePath");

            // This rejects paths that neither start with a backslash nor have a drive colon at
            // index 1. Strings shorter than two characters are not checked.
            if (fullFilePath.Length > 1 && fullFilePath[0] != '\\' && fullFilePath[1] != ':')
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Engine.TableSearchPath.BadFullPath"));

            if (referencePath != null && CalcRelativePath(referencePath, fullFilePath, out foundRelativefilePath))
            {
                foundPath = referencePath;
                return true;
            }

            if (_paths != null)
            {
                foreach (string singlePath in _paths)
                {
                    if (singlePath != null && CalcRelativePath(singlePath, fullFilePath, out foundRelativefilePath))
                    {
                        foundPath = singlePath;
                        return true;
                    }
                }
            }

            foundRelativefilePath = fullFilePath;
            foundPath = null;
            return false;
        }
        /// <summary>
        /// Walks up the reference path one folder at a time, adding "..\" for each step, until
        /// fullFilePath starts with it. For example, reference "C:\a\b" and full "C:\a\c\f.txt"
        /// give "..\c\f.txt". The comparison ignores case, using the current culture.
        /// </summary>
        public static bool CalcRelativePath(string referencePath, string fullFilePath, out string foundRelativefilePath)
        {
            if (referencePath == null)
                throw new ArgumentNullException("referencePath");
            if (fullFilePath == null)
                throw new ArgumentNullException("fullFilePath");

            if (fullFilePath.Length > 1 && fullFilePath[0] != '\\' && fullFilePath[1] != ':')
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Engine.TableSearchPath.BadFullPath"));

            foundRelativefilePath = fullFilePath;

            if (referencePath.Length > 0)
            {
                string path = referencePath.ToLower(CultureInfo.CurrentCulture);
                string retpath = "";
                int pos = -1;      
                
                // A trailing backslash stops "C:\ab" from matching a reference of "C:\a".
                if (path.Length > 0 && !path.EndsWith("\\"))
                    path += "\\";

                bool rootReferencePath = false;
                int pathLen = 0;
                do
                {
                    pathLen = path.Length;
                    if (fullFilePath.ToLower(CultureInfo.CurrentCulture).StartsWith(path))
                    {
                        foundRelativefilePath = retpath + fullFilePath.Substring(pathLen);
                        return true;
                    }
                    else
                    {
                        if (pathLen > 0)
                            path = path.Remove(pathLen - 1, 1);
                        pos = path.LastIndexOf('\\');
                        if (pos >= 0)
                        {
                            retpath += "..\\";
                            path = path.Remove(pos + 1, path.Length - pos - 1);
                            // Stops when only a UNC prefix "\\" is left, so a server share is
                            // never climbed past.
                            if (path == "\\\\")
                                rootReferencePath = true;
                        }
                    }
                } while (pos >= 0 && !rootReferencePath);
            }

            return false;
        }        

        /// <summary>
        /// Removes numSlash folder names that come before position pos - 1. Returns null if there
        /// are not enough backslashes, so the caller can keep the original path.
        /// </summary>
        private static string RemovedSubDir(string path, int pos, int numSlash)
        {
            int i = pos - 2;
            for (; i >= 0 && numSlash > 0; i--)
            {
                if (path[i] == '\\')
                    numSlash--;
            }

            if (numSlash > 0)
                return null;

            return path.Substring(0, i + 1) + path.Substring(pos - 1, path.Length - (pos - 1));
        }

        /// <summary>
        /// Collapses "dir\..\" pairs, working from the last ".." backwards. For example,
        /// "C:\a\b\..\c" becomes "C:\a\c". If there are more ".." than folders, the input is
        /// returned unchanged.
        /// </summary>
        public static string NormalizedPath(string path)
        {
            if (path == null)
                return null;
            int lastPos = path.LastIndexOf("..");
            if (lastPos == -1)
                return path;
            
            string tmpPath = string.Copy(path);
            if (lastPos + 3 > tmpPath.Length)
                tmpPath += "\\";
            // Skips the three characters "..\" this assumes. Runs of ".." exactly three characters
            // apart are counted together in numRemovedDir.
            tmpPath = tmpPath.Substring(0, lastPos) + tmpPath.Substring(lastPos + 3, tmpPath.Length - (lastPos + 3));
            int numRemovedDir = 1;
            
            int lastRemovedPos = lastPos;
            for (int pos = tmpPath.LastIndexOf(".."); pos > 0; pos = tmpPath.LastIndexOf(".."))
            {
                if (lastRemovedPos - pos == 3)
                {
                    numRemovedDir++;
                    lastRemovedPos = pos;
                    tmpPath = tmpPath.Substring(0, lastRemovedPos) + tmpPath.Substring(lastRemovedPos + 3, tmpPath.Length - (lastRemovedPos + 3));
                }
                else
                {
                    tmpPath = RemovedSubDir(tmpPath, lastRemovedPos, numRemovedDir);
                    if (tmpPath == null)
                        return path;
                    lastRemovedPos = tmpPath.LastIndexOf("..");
                    if (lastRemovedPos > 0)
                    {
                        numRemovedDir = 1;
                        tmpPath = tmpPath.Substring(0, lastRemovedPos) + tmpPath.Substring(lastRemovedPos + 3, tmpPath.Length - (lastRemovedPos + 3));
                    }
                    else
                        numRemovedDir = 0;
                }
            }
            if (numRemovedDir > 0)
            {
                tmpPath = RemovedSubDir(tmpPath, lastRemovedPos, numRemovedDir);
                if (tmpPath == null)
                    return path;
            }

            return tmpPath;
        }
        /// <summary>
        /// The "path" string gets from and inserted into the
        /// Search path.
        /// </summary>
        public string Path 
        {
            get 
            {
                if (_paths == null)
                    return "";
                return string.Join(System.IO.Path.PathSeparator.ToString(), _paths);
            }
            set 
            {	
                if (value != null)
                {
                    string[] oldPaths = _paths;
                    // Entries are separated by Path.PathSeparator, which is ';' on Windows. Empty
                    // entries are kept but never validated.
                    _paths = value.Split(System.IO.Path.PathSeparator);
                    for (int i = 0; i < _paths.Length; i++)
                    {
                        if (_paths[i].Length > 0)
                        {
                            if (!System.IO.Path.IsPathRooted(_paths[i]))
                            {
                                string errorMsg = Session.Current.Resources.GetString("TeltaTro.Engine.TableSearchPath.NoRelativePath", new object[]{_paths[i]});
                                // On a relative entry the previous array is restored before
                                // throwing, so a failed assignment leaves the search path
                                // unchanged.
                                _paths = oldPaths;
                                throw (new ArgumentException(errorMsg, "Path"));
                            }

                            if (_paths[i].Length > 0 &&
                                !_paths[i].EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) &&
                                !_paths[i].EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString()))
                            {
                                // Each entry ends with a separator so that FileExists can
                                // concatenate a file name directly.
                                _paths[i] += System.IO.Path.DirectorySeparatorChar.ToString();
                            }
                        }
                    }
                }
                else
                _paths = null;
            }
        }
        public override string ToString()
        {
            return Path;
        }

    }
}
