/*
 * Extension helpers for strings, lists and histogram bins: whitespace stripping, numbered output
 * file names, render-style node names, ordered list equality and bin range tests.
 * AppendSuffixToFileName relies on RemoveAllWhiteSpace to normalise the title before searching for
 * it in the name.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TeltaTro.RasterEngine.UI.Models;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.IO;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    public static class ExtensionHelper
    {
        /// <summary>
        /// Throws on a null string; the builder is sized to the input because the output can only
        /// be shorter.
        /// </summary>
        public static string RemoveAllWhiteSpace(this string str)
        {
            StringBuilder sBuilder = new StringBuilder(str.Length);

            foreach (var ch in str) { if (!char.IsWhiteSpace(ch)) sBuilder.Append(ch); }

            return sBuilder.ToString();
        }

        /// <summary>
        /// Puts the lowercased, space-free title after the name and counts up on repeats. For
        /// dem.tif and title "Hill Shade" the result is dem_hillshade.tif. Passing that back gives
        /// dem_hillshade1.tif, because the name equals the bare suffixed form and number stays 0.
        /// Passing dem_hillshade1.tif gives dem_hillshade2.tif.
        /// </summary>
        public static string AppendSuffixToFileName(this string fileName, string title, string appender = "_")
        {
            string newFileName = string.Empty;
            title = title.RemoveAllWhiteSpace().ToLower();
            string name = Path.GetFileNameWithoutExtension(fileName);
            string dir = Path.GetDirectoryName(fileName);
            string extn = Path.GetExtension(fileName);

            string test = "_" + title;
            bool hasDefaultSuffix = (name != null && name.IndexOf(test, System.StringComparison.Ordinal) > -1);

            if (name != null)
            {
                int startindex = hasDefaultSuffix ? name.IndexOf(test, System.StringComparison.Ordinal) : name.Length;
                string prefix = name.Substring(0, startindex);
                newFileName = string.Format("{0}{1}{2}", prefix, appender, title);
                if (hasDefaultSuffix)
                {
                    int number = 0;
                    if (!name.Equals(newFileName))
                        int.TryParse(name.Substring(newFileName.Length, name.Length - newFileName.Length), out number);
                    newFileName = string.Format("{0}{1}{2}{3}", prefix, appender, title, number + 1);
                }
            }
            return Path.Combine(dir, newFileName + extn);
        }

        public static string GhxNodeName(this RenderStyleType val)
        {
            string nodeName = val.ToString();
            if (val.Equals(RenderStyleType.Classified))
                nodeName = "Palette";
            return nodeName;
        }
        /// <summary>
        /// True when both lists have the same count and each pair at the same index is equal by
        /// Equals, with null matching only null; a null list throws.
        /// </summary>
        public static bool Matches<T>(this List<T> list1, List<T> list2)
        {
            if (list1.Count != list2.Count)
            {
                return false;
            }
            return !list1.Where((t, i) => t == null ? list2[i] != null : !t.Equals(list2[i])).Any();
        }

        public static bool Contains(this HistogramBin bin, double value)
        {
            // Half-open range: a value equal to Top belongs to the next bin, not this one.
            return value >= bin.Bottom && value < bin.Top ;
        }
    }
}
