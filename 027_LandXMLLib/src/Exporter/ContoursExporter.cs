/*
 * Streams each source-data block's contour polylines into its own numbered point file, converting
 * plan coordinates and elevations to metres. Export is a lazy iterator, so nothing is read or
 * written until the caller enumerates it, and each name it yields refers to a file that is already
 * closed. One counter walks the flattened export tree in step with the data. It takes one node per
 * source block and one per contour, so the tree must list each block followed by its contours.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.Models;
using LandXmlLib.Util;
using LandXmlLib.Unit;

namespace LandXmlLib.Exporter
{
    class ContoursExporter : ISurfaceExporter
    {
        public IUnitContext UnitContext { get; set; }

        public string Name => "contours";

        public IEnumerable<string> Export(Surface surface, IFileStreamFactory streamFactory, string fileName, int fileCount, IEnumerable<IFlatTreeNode> exportTree)
        {
            SurfaceItemsType.SourceData[] sourceData = surface?.GetSourceData();
            if (sourceData == null || !sourceData.Any())
            {
                yield break;
            }

            int treeExportCount = 0;
            // Definition nodes are dropped so the list indices line up only with source blocks and
            // their contours; a null tree gives an empty list, which exports every contour.
            var exportTreeList = exportTree?.Where(i => i.Type != "Definition").ToList() ?? new List<IFlatTreeNode>();

            foreach (SurfaceItemsType.SourceData sd in sourceData)
            {
                treeExportCount++; // this would count the DataSource.

                // A block without a contour array has already taken its tree node above, but it
                // produces no file and does not advance fileCount.
                if (!(sd.GetContours() is Contours.Contour[] contours))
                {
                    continue;
                }

                // For fileName "out" and fileCount 3 the first file is out3.csv and the next file
                // produced is out4.csv.
                string tinFilename = $"{fileName}{fileCount}.csv";
                using (IFileStreamWrapper tinFile = streamFactory.CreateStream(tinFilename))
                {
                    var linearConverter = this.UnitContext?.LinearConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
                    var elevConverter = this.UnitContext?.ElevationConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
                    var linearUnit = this.UnitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Linear);
                    var elevUnit = this.UnitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Elevation);

                    foreach (Contours.Contour contour in contours)
                    {
                        // filter by export tree..
                        if (treeExportCount < exportTreeList.Count)
                        {
                            // Each contour takes one node whether or not it is exported; once the
                            // list runs out, the remaining contours are exported unconditionally.
                            var node = exportTreeList[treeExportCount++];
                            
                            // A null node counts as enabled.
                            if (!(node?.Enabled ?? true))
                            {
                                continue; // exported is disabled, continue.
                            }
                        }

                        if (String.IsNullOrEmpty(contour.PntList2D))
                        {
                            continue;
                        }

                        // Whitespace-separated values are read as x y pairs; an odd count throws
                        // IndexOutOfRange on the last pair.
                        string[] coordStrings = contour.PntList2D.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < coordStrings.Length; i += 2)
                        {
                            double x = linearConverter.ConvertSize(double.Parse(coordStrings[i], CultureInfo.InvariantCulture), linearUnit, "m");
                            double y = linearConverter.ConvertSize(double.Parse(coordStrings[i + 1], CultureInfo.InvariantCulture), linearUnit, "m");
                            // Every vertex takes the contour's single elevation, so all lines for
                            // one contour carry the same z.
                            double z = elevConverter.ConvertSize(contour.Elev, elevUnit, "m");
                            // Lines are space-separated despite the .csv name, with
                            // invariant-culture decimals.
                            tinFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", x, y, z));
                        }
                    }
                }

                // Yielded after the using block, so the file is flushed and closed before the
                // caller sees its name.
                yield return tinFilename;

                fileCount++;
            }
        }
    }
}
