using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TeltaTro.RasterEngine.OM;

namespace TeltaTro.RasterEngine.Models
{
    /// <summary>
    /// Projection manager class to operate on the projections information 
    /// </summary>
    public class ProjectionManager
    {
        /// <summary>
        /// Fixed en-US culture, so text written to the projection file does not follow the user's
        /// locale.
        /// </summary>
        static CultureInfo US_CULTURE = new CultureInfo("en-US");
        /// <summary>
        /// Dictionary of the projection catory and the correponding array of projection information.
        /// </summary>
        public static Dictionary<string, ProjectionInfo[]> projectionMap = new Dictionary<string, ProjectionInfo[]>();

        /// <summary>
        /// List of projection categories.
        /// </summary>
        public static List<string> headers = new List<string>();

        /// <summary>
        /// Loads TeltaTro projections.
        /// </summary>
        /// <returns>Array of ProjectionInfo</returns>
        public static ProjectionInfo[] LoadTeltaTroProjections()
        {
            // Reads the projection file from the program directory and also fills projectionMap
            // and headers.
            return LoadProjectionFile(MiMapBasicUtility.GetTeltaTroDataFilePath(MapBasicEnums.TELTATRO_DATAFILE_PATH.TELTATRO_PATH_PROGRAM_DIRECTORY));
        }

        /// <summary>
        /// Loads the ProjectionInfo from the file
        /// </summary>
        /// <param name="projectionFile">the projection file to read</param>
        /// <returns>Array of ProjectionInfo</returns>
        public static ProjectionInfo[] LoadProjectionFile(string projectionFile)
        {
            // list gathers every entry in file order for the return value; projs gathers only the
            // current category and is flushed into projectionMap at the next header.
            List<ProjectionInfo> list = new List<ProjectionInfo>();
            List<ProjectionInfo> projs = new List<ProjectionInfo>();
            string currentCategory = null;

            CultureInfo cultProvider = US_CULTURE;
            ProjectionInfo projInfo;
            char[] sep = { ',' };
            char[] projsep = { '"' };

            if (File.Exists(projectionFile))
            {
                using (TextReader tr = new StreamReader(projectionFile, Encoding.Default))
                {
                    string line;
                    while ((line = tr.ReadLine()) != null)
                    {
                        // Splitting on quotes turns "Name", 1, 2 into ["", "Name", ", 1, 2"].
                        // Fewer than three pieces means there is no quoted text, so the line is
                        // skipped.
                        string[] groupHeader = line.Split(projsep);
                        if (groupHeader == null || groupHeader.Length <= 2)
                            continue;

                        string projCategory = groupHeader[1];
                        // The quoted text is removed before splitting on commas, so commas inside
                        // the name never create extra fields.
                        string[] projInfo_values = line.Replace(projCategory, "").Split(sep);

                        //Category like "---Canada---"
                        if (projCategory.Contains("---"))
                        {
                            // Removes three characters from each end, e.g. "---Canada---" becomes
                            // "Canada". A quoted header shorter than six characters throws here.
                            projCategory = projCategory.Substring(3, projCategory.Length - 3);
                            projCategory = projCategory.Substring(0, projCategory.Length - 3);

                            // A new header closes the previous category. Entries read before the
                            // first header are not flushed here; they stay in projs and are stored
                            // under the first category.
                            if (currentCategory != null && headers.Count > 0)
                            {
                                //Duplicate 
                                if (!projectionMap.ContainsKey(currentCategory))
                                {
                                    projectionMap.Add(currentCategory, projs.ToArray());
                                }
                                projs = new List<ProjectionInfo>();
                            }
                            currentCategory = projCategory.Trim();
                            if (!headers.Contains(projCategory.Trim()))
                            {
                                headers.Add(projCategory.Trim());
                            }
                        }
                        else if (projInfo_values.Length > 2)
                        {
                            // Drops the first field, the leftover quotes. For example, "UTM", 8,
                            // 33 becomes "", 8, 33 after the removal, and [" 8", " 33"] is passed
                            // on.
                            string[] projectionDataString = new string[projInfo_values.Length - 1];
                            Array.Copy(projInfo_values, 1, projectionDataString, 0, projectionDataString.Length);
                            projInfo = new ProjectionInfo(projCategory, projectionDataString);
                            if (projInfo != null)
                            {
                                list.Add(projInfo);
                                projs.Add(projInfo);
                            }
                        }
                    }

                    // The last category has no following header, so it is flushed here at end of
                    // file.
                    if (currentCategory != null && !projectionMap.ContainsKey(currentCategory))
                    {
                        projectionMap.Add(currentCategory, projs.ToArray());
                    }
                }
            }
            // Empty when the file does not exist.
            return list.ToArray();
        }

        /// <summary>
        /// Saves Projections to the file
        /// </summary>
        /// <param name="projectionFile"> the projection file to write the information to </param>
        /// <param name="projections">Array of ProjectionInfo</param>
        /// <returns>Returns true on success, false on failure</returns>
        public static bool SaveProjections(string projectionFile, ProjectionInfo[] projections)
        {
            // Any exception gives false, including the null writer CreateText returns on failure.
            // On an exception the writer is not closed.
            bool success = false;
            CultureInfo cultProvider = US_CULTURE;
            try
            {
                StreamWriter sw = CreateText(projectionFile);
                foreach (ProjectionInfo p in projections)
                {
                    sw.Write(String.Format(cultProvider, p.ToProjectionParamsString()));
                    sw.Write(sw.NewLine);
                }
                sw.Close();
                success = true;
            }
            catch
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Loads Matching ProjectionInfo
        /// </summary>
        /// <param name="projectionFile">the projection file to read</param>
        /// <param name="strMatchDescription">the criteria against which ProjecitonInfo should match.</param>
        /// <returns></returns>
        public static ProjectionInfo[] LoadMatchingProjections(string projectionFile, string strMatchDescription)
        {
            List<ProjectionInfo> list = new List<ProjectionInfo>();
            CultureInfo cultProvider = US_CULTURE;
            ProjectionInfo projInfo;
            char[] sep = { ',' };
            char[] projsep = { '"' };
            string projDescription;
            int projNum = -1;
            if (File.Exists(projectionFile))
            {
                // This reader uses the iso-latin encoding that CreateText writes with, not the
                // Encoding.Default used in LoadProjectionFile.
                using (TextReader tr = new StreamReader(projectionFile, Encoding.GetEncoding("iso-8859-1")))
                {
                    string line;
                    while ((line = tr.ReadLine()) != null)
                    {
                        string[] groupHeader = line.Split(projsep);
                        if (groupHeader == null || groupHeader.Length <= 2)
                            continue;

                        projDescription = groupHeader[1];
                        projNum = -1; // -1 means not specified
                        // A trailing \p number is split off, e.g. "Name\p26" gives "Name" and 26.
                        // A \p at index 0, or one followed by text that does not parse, leaves the
                        // description whole and the number at -1.
                        int slashPIndex = projDescription.LastIndexOf("\\p");
                        if (slashPIndex > 0)
                        {
                            // we have a \p specified. extract it from the description.
                            if (!Int32.TryParse(projDescription.Substring(slashPIndex + 2), out projNum))
                            {
                                projNum = -1;
                            }
                            else
                            {
                                projDescription = projDescription.Substring(0, slashPIndex);
                            }
                        }
                        else
                        {
                            projNum = -1;
                        }

                        // A null criterion matches every line. Otherwise the comparison ignores
                        // case.
                        if (strMatchDescription == null || string.Compare(projDescription, strMatchDescription, true) == 0)
                        {
                            string[] projInfo_values = line.Replace(projDescription, "").Split(sep);
                            if (projInfo_values.Length > 2)
                            {
                                string[] projectionDataString = new string[projInfo_values.Length - 1];
                                Array.Copy(projInfo_values, 1, projectionDataString, 0, projectionDataString.Length);
                                projInfo = new ProjectionInfo(projDescription, projNum, projectionDataString);
                                if (projInfo != null)
                                {
                                    list.Add(projInfo);
                                }
                            }
                        }
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Create a StreamWriter to write the file.
        /// </summary>
        /// <param name="filename">name to create</param>
        /// <returns>StreamWriter on sucess. null on failure</returns>
        public static StreamWriter CreateText(string filename)
        {
            StreamWriter sw = null;
            try
            {
                // Open a StreamWriter with iso-latin encoding to handle special 
                // characters (umlauts, accents, etc.)
                sw = new StreamWriter(new FileStream(filename, FileMode.Create), Encoding.GetEncoding("iso-8859-1"));
            }
            catch
            {
                sw = null;
            }
            return sw;
        }

        /// <summary>
        /// Get the projection categories.
        /// </summary>
        public static string[] ProjectionHeaders
        {
            get
            {
                // Returns a copy, so callers cannot change headers through it.
                return headers.ToArray();
            }
        }

        /// <summary>
        /// Get the ObservableCollection of the coordinate systems available with the passed in projection category
        /// </summary>
        /// <param name="projectionKey"> The projection category</param>
        /// <returns> List of coordinate systems with the passed in projection category</returns>
        public static ObservableCollection<string> GetProjectionSubCategories(string projectionKey)
        {
            ObservableCollection<string> projList = new ObservableCollection<string>();
            if (projectionMap.ContainsKey(projectionKey))
            {
                foreach (ProjectionInfo pinfo in projectionMap[projectionKey])
                {
                    projList.Add(pinfo.Description);
                }
            }
            return projList;
        }

        /// <summary>
        /// Get the selected project category
        /// </summary>
        public static string SelectedProjection
        {
            get
            {
                // Throws when no category has been loaded.
                return headers[0];
            }
        }

        /// <summary>
        /// Get the selected project sub category
        /// </summary>
        public static string SelectedSubProjection
        {
            get
            {
                // First entry of the first category. Throws when nothing is loaded.
                return projectionMap[headers[0]][0].Description;
            }
        }

        /// <summary>
        /// Get the projection string for the passed in projection categories
        /// </summary>
        /// <param name="projectioncat">The selected projection category</param>
        /// <param name="projectionSubCat"> the selected projection sub category</param>
        /// <returns> Projection string on success. Empty string on failure</returns>
        public static string GetProjectionString(string projectioncat, string projectionSubCat)
        {
            string strProjection = string.Empty;
            // An unknown category throws KeyNotFoundException. The subcategory must match exactly,
            // case included, and no match gives an empty string.
            foreach (ProjectionInfo pinfo in projectionMap[projectioncat])
            {
                if (pinfo.Description.Equals(projectionSubCat))
                {
                    strProjection = pinfo.ToCoordSysString();
                    break;
                }
            }

            return strProjection;
        }

        /// <summary>
        /// Get the Unit Code for the selected projections
        /// </summary>
        /// <param name="projectioncat">selected projection category</param>
        /// <param name="projectionSubCat">selected projection sub-category</param>
        /// <param name="projUnitCode">unit code</param>
        /// <returns>true on success. False on Failure.</returns>
        public static bool TryGetProjectionUnitCode(string projectioncat, string projectionSubCat, out UnitCode projUnitCode)
        {
            // clear the projection units.
            projUnitCode = UnitCode.Meters;
            if (projectionMap.ContainsKey(projectioncat))
            {
                foreach (ProjectionInfo pinfo in projectionMap[projectioncat])
                {
                    if (pinfo.Description.Equals(projectionSubCat))
                    {
                        projUnitCode = pinfo.UnitCode;
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Get the projection sub category
        /// </summary>
        /// <param name="coOrdinateSysString">the coordinate system string</param>
        /// <returns>projection sub-category</returns>
        public static string GetProjectSubCategory(string coOrdinateSysString)
        {
            if (!string.IsNullOrEmpty(coOrdinateSysString))
                return MiMapBasicUtility.SelectProjectionInfo(coOrdinateSysString.Replace("\"", "\"\""));
            else
                return string.Empty;
        }

        /// <summary>
        /// Get the projection Category
        /// </summary>
        /// <param name="subcategory">projection sub category</param>
        /// <returns>projection category</returns>
        public static string GetProjectCategory(string subcategory)
        {
            if (!string.IsNullOrEmpty(subcategory))
            {
                // Quotes become spaces and matching is by prefix. The category is found by array
                // reference, and the first match in dictionary order wins.
                string name = subcategory.Replace("\"", " ");
                foreach (ProjectionInfo[] projectioninfo in projectionMap.Values)
                {
                    foreach (ProjectionInfo info in projectioninfo)
                    {
                        if (info.Description.StartsWith(name))
                        {
                            var item = projectionMap.FirstOrDefault(c => c.Value == projectioninfo);
                            return item.Key;
                        }
                    }
                }
                return string.Empty;
            }
            else
                return string.Empty;
        }
    }
}
