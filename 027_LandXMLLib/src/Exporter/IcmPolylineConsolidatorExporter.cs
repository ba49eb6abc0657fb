/*
 * Merges breakline rows from several files into one polyline file, writing each point as "x y z"
 * and an ENDLINE line after each polyline. Files are read in the given order. A row starts a new
 * polyline when its fourth column, the polyline id, differs from the last accepted row's, or when
 * it is the first accepted row of a file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;


namespace LandXmlLib.Exporter
{
    internal class IcmPolylineConsolidatorExporter : IConsolidatorExporter
    {
        public void ConsolidateAndExport(string[] filesToBeConsolidated, string outFileName)
        {
            // Creates or overwrites outFileName.
            using (StreamWriter writer = new StreamWriter(outFileName))
            {
                // -1 means no polyline has been started yet.
                int prevPolyId = -1;
                foreach (var file in filesToBeConsolidated)
                {
                    using (StreamReader reader = new StreamReader(file))
                    {
                        // A file's first row always starts a new polyline, so a polyline never
                        // carries on across a file boundary.
                        var firstRow = true;
                        while (!reader.EndOfStream)
                        {
                            var line = reader.ReadLine();
                            if (string.IsNullOrEmpty(line))
                            {
                                continue;
                            }

                            // Splits on spaces and tabs and drops empty tokens, so runs of
                            // separators count as one.
                            var nodes = line.Split(new[] { ' ', '\t' }).Select(r => r.Trim()).Where(r => !string.IsNullOrEmpty(r)).ToList();
                            // Rows with fewer than four tokens, such as x y z rows written without
                            // an id, are dropped.
                            if (nodes.Count < 4)
                            {
                                continue;
                            }

                            // The first three tokens must parse as invariant-culture numbers and
                            // the fourth as an int. The parsed numbers are discarded, and the
                            // original token text is what gets written.
                            if (!(Double.TryParse(nodes[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double _) && 
                                  Double.TryParse(nodes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double _) && 
                                  Double.TryParse(nodes[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double _)) ||
                                !Int32.TryParse(nodes[3], out var polyId))
                            {
                                continue;
                            }

                            // Rows "1 2 3 1", "4 5 6 1" and "7 8 9 2" give "1 2 3", "4 5 6",
                            // ENDLINE, "7 8 9" and the final ENDLINE.
                            if (prevPolyId != polyId || firstRow)
                            {
                                if (prevPolyId != -1)
                                {
                                    writer.WriteLine("ENDLINE");
                                }
                                prevPolyId = polyId;
                                firstRow = false;
                            }

                            var concated = nodes[0] + " " + nodes[1] + " " + nodes[2];
                            writer.WriteLine(concated);
                        }
                    }
                }

                // Closes the last polyline; it is written even when no row was accepted, leaving a
                // file with only ENDLINE.
                writer.WriteLine("ENDLINE");
            }
        }
    }
}
