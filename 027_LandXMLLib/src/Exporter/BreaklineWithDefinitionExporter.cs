/*
 * Writes each source data's 2D and 3D breaklines of a surface to its own space-separated CSV file,
 * one row per point ending in a breakline id, and yields each file name after the file is closed.
 * It follows the same path as BreaklineNoDefinitionExporter: source data in order, breakline
 * arrays, a position-based match against the export tree with Definition nodes removed, and
 * conversion of coordinates to metres. It differs by writing y before x, by writing the id column
 * for both point types, and by giving 2D breaklines a negative id so the two kinds can be told
 * apart.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LandXmlLib.Callbacks;
using LandXmlLib.LandXMLClasses.Geometry.Points.Enums;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.LandXMLClasses.Surfaces.Breaklines;
using LandXmlLib.Models;
using LandXmlLib.Util;
using LandXmlLib.Unit;

namespace LandXmlLib.Exporter
{
    internal class BreaklineWithDefinitionExporter : ISurfaceExporter
    {
        public IUnitContext UnitContext { get; set; }

        /// <summary>
        /// Same name as BreaklineNoDefinitionExporter, so the name alone does not tell which
        /// exporter wrote a file.
        /// </summary>
        public string Name => "breakline";

        /// <summary>
        /// Iterator method: no file is created until the result is enumerated. fileCount is a local
        /// copy, and names run fileName+fileCount, e.g. bl3.csv then bl4.csv.
        /// </summary>
        public IEnumerable<string> Export(
                LandXmlLib.LandXMLClasses.Surfaces.Surface surface,
                IFileStreamFactory streamFactory,
                string fileName,
                int fileCount,
                IEnumerable<IFlatTreeNode> exportTree)
        {
            var allSourceData = surface?.GetSourceData();
            // A null surface, null source data or an empty sequence yields no file names.
            if (allSourceData == null || !allSourceData.Any())
            {
                yield break;
            }

            // Advanced once per source data before use and once per breakline checked against the
            // tree, so lookups start at index 1.
            int idx = 0;
            // A null tree gives an empty list, which lets every breakline through.
            var exportTreeList = exportTree?.Where(i => i.Type != "Definition")?.ToList()
                                                          ?? new List<IFlatTreeNode>();
            foreach (var sourceData in allSourceData)
            {
                ++idx;

                Breakline[] breaklines = sourceData.GetBreaklines();
                // A null array skips the source data with no file and no fileCount change, while
                // an empty array still yields an empty file.
                if (breaklines == null)
                {
                    continue;
                }

                // In a ICM Tin file, ' ' is the column seperator for the rows, and rows are seperated by new line.
                // Breaklines are exported to their own tin or csv files where the WHOLE breakline object is contained in one file and exported to a file.
                var tinFilename = $"{fileName}{fileCount}.csv";
                using (var tinFile = streamFactory.CreateStream(tinFilename))
                {
                    // Resolved once per file here. A null UnitContext gives fallback converters
                    // and null unit names.
                    IUnitConverter linearConverter = UnitContext?.LinearConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
                    IUnitConverter elevConverter = UnitContext?.ElevationConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
                    string linearUnit = UnitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Linear);
                    string elevUnit = UnitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Elevation);

                    // 1-based id, advanced for each breakline that passes the tree check and is
                    // not an empty list, including breaklines that are neither 2D nor 3D, so the
                    // written ids can have gaps.
                    int id = 1;
                    foreach (var breakline in breaklines)
                    {
                        if (idx < exportTreeList.Count)
                        {
                            var node = exportTreeList[idx++];
                            // A null node is exported, because the null result of the negation
                            // becomes false; only Enabled == false skips.
                            if (!node?.Enabled ?? false)
                            {
                                continue;
                            }
                        }
                        
                        // 2D breaklines are written with a negative id and a zero elevation.
                        if (breakline.ItemElementName == PointDType.PntList2D)
                        {
                            var pntList2D = breakline.Item as string;
                            if (string.IsNullOrEmpty(pntList2D))
                            {
                                continue;
                            }

                            // Expects whitespace-separated x y pairs; an odd count runs past the
                            // end of the array.
                            var coordStrings = pntList2D.Trim().Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
                            // Pairs are read two tokens at a time: "1 2 3 4" gives two rows.
                            for (int i = 0; i < coordStrings.Length; i += 2)
                            {
                                double x = linearConverter.ConvertSize(double.Parse(coordStrings[i + 0], CultureInfo.InvariantCulture), linearUnit, "m");
                                double y = linearConverter.ConvertSize(double.Parse(coordStrings[i + 1], CultureInfo.InvariantCulture), linearUnit, "m");
                                // The third breakline's converted point x=10, y=20 is written "20
                                // 10 0 -3".
                                tinFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} 0 {2}", y, x, -id)); 
                            }
                        }
                        else if (breakline.ItemElementName == PointDType.PntList3D)
                        {
                            var pntList3D = breakline.Item as string;
                            if (string.IsNullOrEmpty(pntList3D))
                            {
                                continue;
                            }

                            var coordStrings = pntList3D.Trim().Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < coordStrings.Length; i += 3)
                            {
                                double x = linearConverter.ConvertSize(double.Parse(coordStrings[i + 0], CultureInfo.InvariantCulture), linearUnit, "m");
                                double y = linearConverter.ConvertSize(double.Parse(coordStrings[i + 1], CultureInfo.InvariantCulture), linearUnit, "m");
                                double z = elevConverter.ConvertSize(double.Parse(coordStrings[i + 2], CultureInfo.InvariantCulture), elevUnit, "m");

                                // 3D rows keep a positive id: the converted point (10, 20, 5) of
                                // breakline 3 becomes "20 10 5 3".
                                tinFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", y, x, z, id));
                            }
                        }
                        ++id;
                    }
                }

                // Counted only after the using block has closed the stream, so each yielded name
                // refers to a finished file.
                ++fileCount;
                yield return tinFilename;
            }
        }
    }
}
