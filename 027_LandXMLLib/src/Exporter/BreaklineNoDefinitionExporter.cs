/*
 * Writes each source data's 3D breaklines of a surface to its own space-separated CSV file and
 * yields each file name after that file is closed. Export walks the surface's source data in order
 * and pulls each breakline array. Breaklines are matched by position against the export tree, with
 * Definition nodes removed, and disabled ones are skipped. Every coordinate is converted to metres
 * with the unit context's converters, and one row is written per point. A single counter, idx, is
 * shared by the source-data loop and the tree lookups.
 */
using System;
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
    /// <summary>
    /// Only PntList3D breaklines reach the output; breaklines of other point types are passed over
    /// without using up an id.
    /// </summary>
    internal class BreaklineNoDefinitionExporter : ISurfaceExporter
    {
        /// <summary>
        /// When true, each row gets a fourth column holding the breakline's 1-based id, which
        /// IcmPolylineConsolidatorExporter needs to split rows into polylines; when false, rows
        /// hold only x y z.
        /// </summary>
        private readonly bool _willExportId;

        public BreaklineNoDefinitionExporter(bool willExportId = false)
        {
            _willExportId = willExportId;
        }

        /// <summary>
        /// May be null: the converters then fall back to a new converter built from IcmUnitRecords,
        /// and the source unit names become null.
        /// </summary>
        public IUnitContext UnitContext { get; set; }

        public string Name => "breakline";

        /// <summary>
        /// Iterator method: nothing runs and no file is created until the result is enumerated.
        /// fileCount is a local copy, so the caller's counter is not advanced; with fileName "bl"
        /// and fileCount 3 the names are bl3.csv, bl4.csv and so on.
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

            // Incremented before each source data is handled, so the first tree lookup uses index
            // 1, not 0, and every breakline checked against the tree advances it one more.
            int idx = 0;
            // Definition nodes are dropped before lookups start; a null tree gives an empty list,
            // and then every breakline is exported.
            var exportTreeList = exportTree?.Where(i => i.Type != "Definition")?.ToList() 
                                                          ?? new List<IFlatTreeNode>();
            foreach (var sourceData in allSourceData)
            {
                ++idx;

                Breakline[] breaklines = sourceData.GetBreaklines();
                // A null array skips the source data without creating a file or advancing
                // fileCount, while an empty array still creates and yields an empty file.
                if (breaklines == null)
                {
                    continue;
                }

                // Breaklines are exported to their own tin or csv files where the WHOLE breakline object is contained in one file and exported to a file.
                var tinFilename = $"{fileName}{fileCount}.csv";
                using (var tinFile = streamFactory.CreateStream(tinFilename))
                {
                    int breaklineId = 1;
                    foreach (var breakline in breaklines)
                    {
                        if (idx < exportTreeList.Count)
                        {
                            var node = exportTreeList[idx++];
                            // A null node makes the negation null, which ?? turns into false, so
                            // the breakline is exported; only an Enabled of false skips it.
                            if(!node?.Enabled ?? false)
                            {
                                continue;
                            }
                        }

                        // only export pnt3d coords
                        if (breakline.ItemElementName == PointDType.PntList3D)
                        {
                            var pntList3D = breakline.Item as string;
                            // Empty lists are skipped before the id is advanced, so ids stay
                            // contiguous over the breaklines actually written.
                            if (string.IsNullOrEmpty(pntList3D))
                            {
                                continue;
                            }

                            IUnitConverter linearConverter = UnitContext?.LinearConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
                            IUnitConverter elevConverter = UnitContext?.ElevationConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
                            string linearUnit = UnitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Linear);
                            string elevUnit = UnitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Elevation);

                            // Expects whole x y z triples separated by any whitespace; a
                            // trailing partial triple makes the parse run past the end of
                            // the array.
                            var coordStrings = pntList3D.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                            // Tokens i, i+1 and i+2 form one point, so "1 2 3 4 5 6" gives two
                            // rows.
                            for (int i = 0; i < coordStrings.Length; i += 3)
                            {
                                // Values are parsed and written with the invariant culture, so "."
                                // is always the decimal separator.
                                double x = linearConverter.ConvertSize(Double.Parse(coordStrings[i + 0], CultureInfo.InvariantCulture), linearUnit, "m");
                                double y = linearConverter.ConvertSize(Double.Parse(coordStrings[i + 1], CultureInfo.InvariantCulture), linearUnit, "m");
                                double z = elevConverter.ConvertSize(Double.Parse(coordStrings[i + 2], CultureInfo.InvariantCulture), elevUnit, "m");

                                // With ids on, the converted point (1.5, 2, 10) of the second
                                // written breakline becomes "1.5 2 10 2".
                                tinFile.WriteLine(_willExportId ? string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", x, y, z, breaklineId)
                                                                : string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", x, y, z));
                            }
                            ++breaklineId;
                        }
                    }
                }

                // Counted only once the stream has been closed by the using block, so the name is
                // yielded for a finished file.
                ++fileCount;
                yield return tinFilename;
            }
        }
    }
}
