/*
 * Writes each DataPoints block found in a surface's source data to its own CSV file, with one "x y
 * z" line in metres for each coordinate triple. File names are yielded one at a time as each file
 * is closed. Export-tree nodes that are not of type Definition gate the individual point lists by
 * position. A running index advances for each source, each block, each 3D list and each gated
 * list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using LandXmlLib.Callbacks;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.Models;
using LandXmlLib.Unit;
using LandXmlLib.Util;

namespace LandXmlLib.Exporter
{
    class DataPointsExporter : ISurfaceExporter
    {
        public IUnitContext UnitContext { get; set; }
        public string Name => "datapoints";

        public IEnumerable<string> Export(Surface surface, IFileStreamFactory streamFactory, string fileName, int fileCount, IEnumerable<IFlatTreeNode> exportTree)
        {
            // This is an iterator, so nothing runs until the caller enumerates it. A null surface
            // or one with no source data yields no files.
            var sourceData = surface?.GetSourceData();
            if (sourceData == null || !sourceData.Any())
                yield break;

            var dataIndex = 0;
            var exportTreeList = exportTree?.Where(i => i.Type != "Definition").ToList() ?? new List<IFlatTreeNode>();
            // With no unit context, a converter built from the ICM unit records is used for each
            // axis. The unit names then stay null.
            IUnitConverter linearConverter = UnitContext?.LinearConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
            IUnitConverter elevConverter = UnitContext?.ElevationConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
            // These unit names are the fromUnit argument of every conversion below.
            string linearUnit = UnitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Linear);
            string elevUnit = UnitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Elevation);

            foreach (SurfaceItemsType.SourceData sd in sourceData)
            {
                dataIndex++;

                var dataPoints = sd.GetDataPoints();
                if (dataPoints == null || dataPoints.Length == 0)
                    continue;

                foreach (var dataPoint in dataPoints)
                {
                    dataIndex++;
                    
                    // The name is the base name plus the running count, e.g. fileName "C:\out\s"
                    // with fileCount 3 gives "C:\out\s3.csv".
                    var tinFilename = $"{fileName}{fileCount}.csv";
                    using (IFileStreamWrapper tinFile = streamFactory.CreateStream(tinFilename))
                    {
                        foreach (var pt3D in dataPoint.DataPointsPntList3D)
                        {
                            dataIndex++;

                            foreach (var list in pt3D.PntList3D)
                            {
                                if (dataIndex < exportTreeList.Count)
                                {
                                    var node = exportTreeList[dataIndex++];
                                    // A null node counts as enabled; a disabled node skips only
                                    // this point list.
                                    if (!(node?.Enabled ?? true)) continue;
                                }
                                if (string.IsNullOrEmpty(list))
                                    continue;
                                // Coordinates come in x y z triples separated by any whitespace; "1
                                // 2 3 4 5 6" yields two output lines.
                                var coordStrings = list.Trim().Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
                                for (var i = 0; i < coordStrings.Length; i += 3)
                                {
                                    // Parsing uses the invariant culture, so "1.5" reads the same
                                    // under any locale. X and y go through the linear converter, z
                                    // through the elevation converter.
                                    var x = linearConverter.ConvertSize(double.Parse(coordStrings[i], CultureInfo.InvariantCulture), linearUnit, "m");
                                    var y = linearConverter.ConvertSize(double.Parse(coordStrings[i + 1], CultureInfo.InvariantCulture), linearUnit, "m");
                                    var z = elevConverter.ConvertSize(double.Parse(coordStrings[i + 2], CultureInfo.InvariantCulture), elevUnit, "m");
                                    tinFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", x, y, z));
                                }
                            }
                        }
                    }

                    // This local counter only names the next file. The caller keeps its own count
                    // of the yielded names.
                    fileCount++;
                    // The yield comes after the using block, so the file is already disposed when
                    // its name reaches the caller.
                    yield return tinFilename;
                }
            }
        }
    }
}
