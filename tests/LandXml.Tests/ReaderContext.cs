using System.Collections.Generic;
using System.IO;
using System.Text;
using LandXmlLib.Callbacks;
using LandXmlLib.Models;

namespace LandXml.Tests
{
    /// <summary>
    /// The reader context that the host hands the library: input and output names, message
    /// buffers, and no unit choices or converters (values pass unconverted).
    /// </summary>
    internal class ReaderContext : IReaderContext
    {
        public ReaderContext(string dataFile, string outName = "out.txt")
        {
            var folder = Path.Combine(Path.GetTempPath(), "landxml-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            InpFileName = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", dataFile);
            OutFileName = Path.Combine(folder, outName);
        }

        public string OutFileName { get; set; }
        public string InpFileName { get; set; }
        public string LogFileName { get; set; }
        public StringBuilder WarningMessages { get; } = new StringBuilder();
        public StringBuilder ErrorMessages { get; } = new StringBuilder();
        public IList<IFlatTreeNode> ExportTree { get; set; }
        public IProgressBarCallback Callback { get; set; }
        public IUnitChoices UnitChoices { get; set; }
        public IUnitConverter LinearConverter { get; set; }
        public IUnitConverter ElevationConverter { get; set; }

        public string[] OutputLines() => File.ReadAllLines(OutFileName);

        public string[] FilesLeft() => Directory.GetFiles(Path.GetDirectoryName(OutFileName));
    }
}
