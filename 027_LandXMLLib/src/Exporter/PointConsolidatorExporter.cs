/*
 * Concatenates the given text files line by line, in array order, into one output file, which is
 * created or overwritten; each line is rewritten with the writer's newline.
 */
using System.IO;
using LandXmlLib.Models;

namespace LandXmlLib.Exporter
{
    class PointConsolidatorExporter : IConsolidatorExporter
    {
        public void ConsolidateAndExport(string[] filesToBeConsolidated, string outFileName)
        {
            using (StreamWriter outputFile = new StreamWriter(outFileName))
            {
                foreach (var file in filesToBeConsolidated)
                {
                    using (StreamReader readFile = new StreamReader(file))
                    {
                        while (!readFile.EndOfStream)
                        {
                            outputFile.WriteLine(readFile.ReadLine());
                        }
                    }
                }
            }
        }
    }
}
