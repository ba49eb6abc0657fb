/*
 * Exports every surface of a LandXML reader through a list of exporters fixed by the chosen Mode.
 * For each surface it derives a base file name and picks out the export-tree nodes that belong to
 * that surface. It then runs the exporters in order, sharing one file counter. Produced file names
 * go into DtmFilenames or GullyBreaklineFilenames, and progress is reported after each
 * surface-exporter step.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using LandXmlLib.Callbacks;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.Models;
using LandXmlLib.Util;

using LandXMLLib;

namespace LandXmlLib.Exporter
{
    public class SurfacesExporter
    {
        public enum Mode
        {
            XpXyz,
            IcmPtXyz,
            IcmLineXyz,
            IcmTin
        }

        /// <summary>
        /// These lists are filled by Export and cleared at the start of each call.
        /// </summary>
        public IList<string> DtmFilenames { get; }
        public IList<string> GullyBreaklineFilenames { get; }

        private IList<IFlatTreeNode> ExportTree { get; }
        private IList<SurfaceExporters> Exporters { get; }

        private IUnitContext UnitContext { get; }

        public SurfacesExporter(Mode exportMode = Mode.XpXyz, IList<IFlatTreeNode> exportTree = null, IUnitContext unitContext = null)
        {
            DtmFilenames = new List<string>();
            GullyBreaklineFilenames = new List<string>();
            ExportTree = exportTree;
            UnitContext = unitContext;

            switch (exportMode)
            {
                case Mode.XpXyz:
                    // Order matters because the gates read the running file count.
                    // Breakline-with-definition runs only if definitions already wrote files, and
                    // its output goes to the gully list. Otherwise fc is still 0 and the
                    // no-definition breaklines go to the DTM list. So exactly one of the two runs.
                    Exporters = new List<SurfaceExporters>
                    {
                        new SurfaceExporters(new DefinitionsExporter(), DtmFilenames),
                        new SurfaceExporters(new BreaklineWithDefinitionExporter(), GullyBreaklineFilenames, fc => fc > 0),
                        new SurfaceExporters(new BreaklineNoDefinitionExporter(false), DtmFilenames, fc => fc == 0),
                        new SurfaceExporters(new DataPointsExporter(), DtmFilenames),
                        new SurfaceExporters(new ContoursExporter(), DtmFilenames)
                    };
                    break;
                case Mode.IcmLineXyz:
                    Exporters = new List<SurfaceExporters>
                    {
                        new SurfaceExporters(new DefinitionsExporter(), DtmFilenames),
                        new SurfaceExporters(new BreaklineNoDefinitionExporter(true), DtmFilenames)
                    };
                    break;
                case Mode.IcmPtXyz:
                    Exporters = new List<SurfaceExporters>
                    {
                        new SurfaceExporters(new DataPointsExporter(), DtmFilenames),
                        new SurfaceExporters(new ContoursExporter(), DtmFilenames)
                    };
                    break;
                case Mode.IcmTin:
                    Exporters = new List<SurfaceExporters>
                    {
                        new SurfaceExporters(new IcmSurfaceExporter(), DtmFilenames)
                    };
                    break;
            }
        }

        public void Export(LandXmlReader reader, IFileStreamFactory streamFactory, IReaderContext context)
        {
            // With no parsed LandXML nothing is cleared or written.
            if (reader.LandXml == null) return;

            DtmFilenames.Clear();
            GullyBreaklineFilenames.Clear();

            // Each surface's numbered fallback name is built from the output name. For example,
            // "C:\out\result.csv" gives "C:\out\result_1.csv" for the first such surface.
            string folderName = Path.GetDirectoryName(context.OutFileName),
                originalName = Path.GetFileNameWithoutExtension(context.OutFileName),
                ext = Path.GetExtension(context.OutFileName),
                fileNameFormat = originalName + "_{0}" + ext;
            var surfaces = reader.GetSurfaces();
            var surfaceIndex = 0;
            double c = 0;
            // There is one progress step per surface-exporter pair: 2 surfaces and 5 exporters
            // give 10 steps.
            double count = surfaces.SelectMany(s => s.Surface).Count() * Exporters.Count;

            foreach (var ls in surfaces)
            {
                foreach (var s in ls.Surface)
                {
                    // The surface name is used only if it stays inside the output folder.
                    // Otherwise the next numbered name is used, and only then does surfaceIndex
                    // advance.
                    var fileName = string.IsNullOrEmpty(s.Name) || string.IsNullOrEmpty(folderName) || !IsInsideFolder(folderName, s.Name)
                        ? Path.Combine(folderName ?? string.Empty, string.Format(fileNameFormat, ++surfaceIndex))
                        : Path.Combine(folderName, s.Name);

                    var exportTreeList = new List<IFlatTreeNode>();
                    var surfaceCollect = false;
                    if (ExportTree != null)
                    {
                        // Collect export items that are only contained in this surface
                        foreach (var node in ExportTree)
                        {
                            // The tree is flat. For [Surface A, n1, n2, Surface B, n3], surface A
                            // gets [n1, n2], because collecting stops at B, and surface B gets
                            // [n3].
                            if (node.Name != s.Name && node.Type == "Surface")
                            {
                                if (surfaceCollect)
                                    break;
                                continue;
                            }

                            if (!surfaceCollect)
                                surfaceCollect = node.Name == s.Name && node.Type == "Surface";
                            else
                                exportTreeList.Add(node);
                        }
                    }

                    // The counter restarts for each surface and is shared by reference, so the
                    // exporters of one surface never reuse a number.
                    var fileCount = 0;

                    foreach (var exporters in Exporters)
                    {
                        var callback = context.Callback;
                        if (callback != null)
                        {
                            callback.SetMessage($"Exporting {exporters.Exporter.Name}...");
                            // In the 10-step example, the third call reports 30.
                            callback.OnSetPos((int)(100 * ++c / count));
                        }

                        // Exporter instances are reused across surfaces, so the context is
                        // reassigned before each run.
                        exporters.Exporter.UnitContext = UnitContext;
                        exporters.Export(s, streamFactory, fileName, ref fileCount, exportTreeList);
                    }
                }
            }
        }

        private static bool IsInsideFolder(string folderName, string name)
        {
            // The trailing separator stops "C:\out" from matching "C:\outer\x".
            var basePath = Path.GetFullPath(folderName).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(folderName, name));
            // The comparison ignores case. Names that climb out with ".." or are rooted elsewhere
            // fail it.
            return fullPath.StartsWith(basePath, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Pairs an exporter with the list that receives its file names and an optional gate on the
        /// running file count.
        /// </summary>
        class SurfaceExporters
        {
            public ISurfaceExporter Exporter { get; }

            private readonly IList<string> _outputContainer;
            private readonly System.Func<int, bool> _condition;

            public SurfaceExporters(ISurfaceExporter exporter, IList<string> outputContainer, System.Func<int, bool> condition = null)
            {
                Exporter = exporter;
                _outputContainer = outputContainer;
                _condition = condition;
            }

            public void Export(Surface s, IFileStreamFactory streamFactory, string fileName, ref int fileCount, IEnumerable<IFlatTreeNode> exportTree)
            {
                // The gate sees the count left by the exporters that ran earlier for this surface.
                if (_condition != null && !_condition.Invoke(fileCount)) return;

                // Enumerating drives the lazy export. Each yielded name bumps the shared counter
                // and is recorded.
                foreach (var f in Exporter.Export(s, streamFactory, fileName, fileCount, exportTree))
                {
                    ++fileCount;
                    _outputContainer.Add(f);
                }
            }
        }
    }
}
