/*
 * Writes the first TIN definition of a surface as a single sectioned text file: a preamble, then
 * VERT, WGTS, LABS, CTIN and TRI sections, each opened by a header carrying its entry count.
 * Boundaries from the first source block are appended to the vertex list under fresh ids above the
 * largest numeric point id. Consecutive points of each boundary are joined into CTIN segments.
 * Coordinates and elevations are converted to metres through the unit context or a default
 * converter. The iterator yields the file name at most once, and only when both points and faces
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LandXmlLib.Callbacks;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.LandXMLClasses.Surfaces.Boundaries;
using LandXmlLib.LandXMLClasses.Surfaces.Faces;
using LandXmlLib.LandXMLClasses.Surfaces.Points;
using LandXmlLib.Models;
using LandXmlLib.Unit;
using LandXmlLib.Util;

namespace LandXmlLib.Exporter
{
    class IcmSurfaceExporter : ISurfaceExporter
    {
        /// <summary>
        /// These two values open every header, after its optional name line.
        /// </summary>
        const int MagicNumber = 62536;
        const int VersionNumber = 1;

        public string Name => "surface";
        public IUnitContext UnitContext { get; set; }

        /// <summary>
        /// Writes an optional name line, the two constants, then an optional count; the call with
        /// an empty name emits the bare preamble.
        /// </summary>
        private void WriteHeader(IFileStreamWrapper outFile, string headerName="", int? count=null)
        {
            if (!String.IsNullOrEmpty(headerName))
            {
                outFile.WriteLine(headerName);
            }
            outFile.WriteLine($"{MagicNumber}");
            outFile.WriteLine($"{VersionNumber}");
            if (count != null)
            {
                outFile.WriteLine($"{count}");
            }
        }

        public IEnumerable<string> Export(Surface surface, IFileStreamFactory streamFactory, string fileName, int fileCount, IEnumerable<IFlatTreeNode> exportTree)
        {
            
            // Only the first definition and its first point and face lists are exported; if either
            // list is missing, the iterator ends without creating a file.
            SurfaceItemsType.Definition definition = surface?.GetDefinitions()?.FirstOrDefault();
            P[] points = definition?.Pnts?.FirstOrDefault()?.P;
            F[] faces = definition?.Faces?.FirstOrDefault()?.F;

            if (points == null || faces == null)
            {
                yield break;
            }

            using (IFileStreamWrapper outFile = streamFactory.CreateStream(fileName))
            {
                // A null stream from the factory ends the iterator without yielding a name.
                if (outFile == null)
                {
                    yield break;
                }

                var linearConverter = this.UnitContext?.LinearConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
                var elevConverter = this.UnitContext?.ElevationConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
                var linearUnit = this.UnitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Linear);
                var elevUnit = this.UnitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Elevation);

                WriteHeader(outFile, "");
                var boundaryList = new List<Tuple<int, double, double, double>>();

                // Non-numeric ids count as -1, so ids "1", "2", "5" start boundary ids at 6, and
                // all non-numeric ids start them at 0; an empty point array makes Max throw.
                int boundaryIdRun = points.Max(p => {
                    int result;
                    return int.TryParse(p.Id, out result) ? result : -1;
                })+1;

                    // Only the first source block's boundaries are read.
                    Boundary[] boundaries = surface?.GetSourceData()?.FirstOrDefault()?.GetBoundaries();
                int boudaryCount = 0;
                List<string> ctinLines = new List<string>(); //CTIN section lines
                if (boundaries != null)
                {
                    foreach (var boundary in boundaries)
                    {
                        // The helper passes its second coordinate first, so Item2 holds the same
                        // swapped axis order used for the vertices below.
                        PntListHelper.Export(boundary.ItemElementName, boundary.Item as string, (x, y, z) =>
                        {
                            boundaryList.Add(new Tuple<int, double, double, double>(boundaryIdRun++, linearConverter.ConvertSize(double.Parse(x, CultureInfo.InvariantCulture), linearUnit, "m"), linearConverter.ConvertSize(double.Parse(y, CultureInfo.InvariantCulture), linearUnit, "m"), elevConverter.ConvertSize(double.Parse(z, CultureInfo.InvariantCulture), elevUnit, "m")));
                        });
                        // Joins each new point to the next one within this boundary: a first
                        // boundary of three points gives segments 0-1 and 1-2 and leaves
                        // boudaryCount at 2.
                        for (int bPtIndex = boudaryCount; bPtIndex < boundaryList.Count - 1; boudaryCount++, bPtIndex++)
                        {
                            ctinLines.Add($"{boundaryList[boudaryCount].Item1}");
                            ctinLines.Add($"{boundaryList[boudaryCount + 1].Item1}");
                            ctinLines.Add($"1");
                            ctinLines.Add($"1");
                        }
                        // Steps past the boundary's last point so the next boundary, here starting
                        // at index 3, is not linked to this one.
                        boudaryCount += 1;
                    }
                }
                    
                // The VERT count must include the boundary points written after the surface
                // points.
                WriteHeader(outFile, "VERT", points.Length + boundaryList.Count);

                foreach (P pt in points)
                {
                    // Y is written before X.
                    outFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", pt.Id,
                        linearConverter.ConvertSize(pt.Y, linearUnit, "m"),
                        linearConverter.ConvertSize(pt.X, linearUnit, "m"),
                        elevConverter.ConvertSize(pt.Z, elevUnit, "m")));
                }

                foreach(var bPt in boundaryList)
                {
                    outFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", bPt.Item1, bPt.Item2, bPt.Item3, bPt.Item4));
                }

                WriteHeader(outFile, "WGTS", 0);
                WriteHeader(outFile, "LABS", 0);
                // The count written here is the number of CTIN entries, and each CTIN entry
                // is four lines.
                WriteHeader(outFile, "CTIN", ctinLines.Count / 4);
                if (ctinLines.Any())
                {
                    foreach (var ctnLine in ctinLines)
                    {
                        outFile.WriteLine(ctnLine);
                    }
                } 

                // Each face lists its three vertex indices followed by three -1 fields.
                WriteHeader(outFile, "TRI", faces.Length);

                foreach (F f in faces)
                {
                    outFile.WriteLine($"{f.FirstVertexIndex} " + 
                        $"{f.SecondVertexIndex} " +
                        $"{f.ThirdVertexIndex} " +
                        $"{-1} {-1} {-1}");
                }
                // Yielded inside the using block, so the file is closed only when the caller
                // resumes or disposes the iterator.
                yield return fileName;
            }
        }
    }
}
