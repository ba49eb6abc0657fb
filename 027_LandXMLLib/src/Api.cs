/*
 * Wraps a lazily built LandXML reader around a caller-supplied reader context and turns its
 * contents into outputs: XPX files, merged XYZ point or polyline files, a TIN file, point counts,
 * unit choice lists and a visibility-marked tree of surfaces. Every public operation first reads
 * the Reader property. That property builds the reader from the current context on first use, and
 * returns null when there is no context or when loading reported errors; the operation then does
 * nothing. Load errors build up in ErrorMessages. Output goes to the context's OutFileName, and
 * file exports write intermediate DTM files that are deleted after use.
 */
using LandXMLLib;
using LandXmlLib.XPX;
using LandXmlLib.Exporter;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.Models;
using LandXmlLib.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LandXmlLib
{
    public class Api
    {
        /// <summary>
        /// Collects the non-blank error lines reported while building the reader; nothing here
        /// removes entries, so messages from repeated failed loads pile up.
        /// </summary>
        public IList<string> ErrorMessages { get; }

        private IReaderContext _readerContext = null;
        public IReaderContext ReaderContext
        {
            get
            {
                return _readerContext;
            }
            set
            {
                // Replacing the context drops the cached reader, so the next Reader access
                // rebuilds it from the new context instead of serving data from the old one.
                _reader = null;
                _readerContext = value;
            }
        }


        private LandXmlReader _reader;
        public Api(IReaderContext readerContext)
        {
            ErrorMessages = new List<string>();
            // Goes through the property setter, so the reader cache starts empty and nothing is
            // read until Reader is first accessed.
            ReaderContext = readerContext;
        }

        public LandXmlReader Reader
        {
            get
            {
                // Built once and cached; a failed build leaves the cache null, so the next access
                // tries again and appends its messages again.
                if (_reader == null)
                {
                    if (ReaderContext != null)
                    {
                        _reader = new LandXmlReader(ReaderContext);
                        // Any reported error counts as a failed load: the text is split on CR and
                        // LF, blank lines are dropped, each remaining line is copied to
                        // ErrorMessages, and the reader is discarded so callers see null.
                        if (_reader.ErrorMessages.Length > 0)
                        {
                            foreach (var message in _reader.ErrorMessages.ToString().Split(new[] { '\n', '\r' }).Where(x => !string.IsNullOrEmpty(x.Trim())))
                            {
                                ErrorMessages.Add(message);
                            }
                            _reader = null;
                        }
                    }
                }
                return _reader;
            }
        }

        /// <summary>
        /// Writes XPX output to the context's OutFileName from the loaded data, using separate
        /// writers for nodes, links and subcatchments.
        /// </summary>
        public void CreateXpx()
        {
            if (Reader == null)
            {
                return;
            }

            XpxNodeWriter XpxNodeWriter = new XpxNodeWriter();
            XpxLinkWriter XpxLinkWriter = new XpxLinkWriter();
            XpxSubcatchmentWriter XpxSubcatchmentWriter = new XpxSubcatchmentWriter();
            var writer = new XpxWriter(XpxNodeWriter, XpxLinkWriter, XpxSubcatchmentWriter);
            writer.FromLandXml(Reader, _readerContext.OutFileName);
        }

        /// <summary>
        /// Fills choices with the selectable unit names, then picks the indices that match the
        /// loaded file's units.
        /// </summary>
        public void CreateUnitSelection(IUnitChoices choices)
        {
            if (choices == null)
            {
                return;
            }

            // The elevation arrays hold just two entries each, while the linear arrays hold every
            // member of their enum; the name lists below keep the same order, so an index into
            // these arrays is also an index into the matching name list.
            var imperialLinears = EnumUtil.GetAll<LandXMLClasses.Units.ImperialUnits.ImperialEnum.ImperialLinear>();
            var imperialElevations = EnumUtil.GetAll(
                    LandXMLClasses.Units.Types.ElevationType.feet,
                    LandXMLClasses.Units.Types.ElevationType.miles);

            var metricLinears = EnumUtil.GetAll<LandXMLClasses.Units.MetricUnits.MetricEnum.MetricLinear>();
            var metricElevations = EnumUtil.GetAll(
                    LandXMLClasses.Units.Types.ElevationType.meter,
                    LandXMLClasses.Units.Types.ElevationType.kilometer);

            choices.ImperialLinearUnit = imperialLinears.Select(x => x.ToString()).ToList();
            choices.ImperialElevationUnit = imperialElevations.Select(x => x.ToString()).ToList();
            choices.MetricLinearUnit = metricLinears.Select(x => x.ToString()).ToList();
            choices.MetricElevationUnit = metricElevations.Select(x => x.ToString()).ToList();
            choices.MetricImperial = new List<string>() { "Metric", "Imperial" };
            choices.ElevationUnit = 0;
            choices.LinearUnit = 2;
            choices.IsMetric = true;

            // Defaults are set before this check, so the caller gets populated lists, metric,
            // elevation index 0 and linear index 2 even when no file could be loaded.
            if (Reader == null)
            {
                return;
            }

            var units = Reader.GetUnits();

            // A unit missing from its list gives IndexOf -1, which falls back to index 0; an
            // imperial elevation in miles gives 1, and feet or any other value gives 0. If Units
            // holds neither unit kind, the metric defaults stay.
            if (units?.Item is LandXMLClasses.Units.ImperialUnits.ImperialUnits imperial)
            {
                var index = Array.IndexOf(imperialElevations, imperial.ElevationUnit);
                choices.ElevationUnit = index == -1 ? 0 : index;
                index = Array.IndexOf(imperialLinears, imperial.LinearUnit);
                choices.LinearUnit = index == -1 ? 0 : index;
                choices.IsMetric = false;
            }
            else
            if (units?.Item is LandXMLClasses.Units.MetricUnits.MetricUnits metric)
            {
                var index = Array.IndexOf(metricElevations, metric.ElevationUnit);
                choices.ElevationUnit = index == -1 ? 0 : index;
                index = Array.IndexOf(metricLinears, metric.LinearUnit);
                choices.LinearUnit = index == -1 ? 0 : index;
                choices.IsMetric = true;
            }
        }

        /// <summary>
        /// Adds a level-1 entry per surface, level-2 entries for each definition and source-data
        /// block, and level-3 entries for each boundary, breakline, contour and data-point item,
        /// then hides parents with no visible children.
        /// </summary>
        public void CreateDfsTree(IFlatTree tree)
        {
            if (Reader == null || tree == null)
            {
                return;
            }

            foreach (var item in Reader.GetSurfaces().SelectMany(ss => ss.Surface))
            {
                var surfaceCount = 0;
                // The name falls back to Description, then to a numbered placeholder.
                var surfaceNode = tree.AddEntry(1, item.Name ?? item.Description ?? $"Surface_{++surfaceCount}", "Surface");
                // visSurface spans every source-data block of this surface, and visAddNode records
                // visible definition entries; together they decide whether the surface stays
                // visible.
                var visSurface = false;
                var visAddNode = false;
                foreach (var subItem in item.Items)
                {
                    if (subItem is LandXMLClasses.Surfaces.SurfaceItemsType.Definition def)
                    {
                        var node = tree.AddEntry(2, $"Definition", "Definition");
                        visAddNode |= node.Visible;
                    }
                    else
                    if (subItem is LandXMLClasses.Surfaces.SurfaceItemsType.SourceData sd)
                    {
                        var sourceDataNode = tree.AddEntry(2, $"Source Data", "Source Data");
                        // subCount is shared by all four child kinds, so placeholder numbers run
                        // on across them: an unnamed boundary followed by an unnamed breakline
                        // become Boundary_1 and Breakline_2.
                        var subCount = 0;
                        //Boundary
                        var boundsData = sd.GetBoundaries();
                        if (boundsData != null)
                        {
                            foreach (var bdata in boundsData)
                            {
                                var bndNode = tree.AddEntry(3, $"{bdata.Name ?? bdata.Desc ?? $"Boundary_{++subCount}"}", "Boundaries");
                                visSurface |= bndNode.Visible;
                            }
                        }

                        //Breakline
                        var brkData = sd.GetBreaklines();
                        if (brkData != null)
                        {
                            foreach (var bdata in brkData)
                            {
                                // The point list's element name tells 2D from 3D, and that choice
                                // becomes the entry's category.
                                var is2D = bdata.ItemElementName == LandXMLClasses.Geometry.Points.Enums.PointDType.PntList2D;
                                var bndNode = tree.AddEntry(
                                    3,
                                    $"{bdata.Name ?? bdata.Desc ?? $"Breakline_{++subCount}"}",
                                    $"Breakline {(is2D ? "2D" : "3D")}");
                                visSurface |= bndNode.Visible;
                            }
                        }

                        //Contour
                        var contourData = sd.GetContours();
                        if (contourData != null)
                        {
                            foreach (var bdata in contourData)
                            {
                                // Contours always get a numbered name, with no name or description
                                // fallback.
                                var bndNode = tree.AddEntry(
                                    3,
                                    $"Contour_{++subCount}",
                                    $"Contour");
                                visSurface |= bndNode.Visible;
                            }
                        }

                        //DataPoints
                        var dpData = sd.GetDataPoints();
                        if (dpData != null)
                        {
                            foreach (var bdata in dpData)
                            {
                                var bndNode = tree.AddEntry(3, $"{bdata.Name ?? bdata.Desc ?? $"Data Points_{++subCount}"}", "Data Points");
                                visSurface |= bndNode.Visible;
                            }
                        }

                        // Because visSurface is not reset per block, a later source-data block
                        // stays visible if an earlier block in the same surface had a visible
                        // child.
                        sourceDataNode.Visible = visSurface;
                    }
                }

                if (surfaceNode != null)
                {
                    // The surface is hidden only when neither a definition entry nor any
                    // source-data child is visible.
                    if (!(visSurface || visAddNode))
                    {
                        surfaceNode.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Exports the surfaces to temporary DTM files, merges them into OutFileName with the given
        /// consolidator, then deletes the temporaries; it needs a non-empty InpFileName as well as
        /// a loaded reader.
        /// </summary>
        private void CreateXyzFromLandXml(IConsolidatorExporter consExporter, SurfacesExporter.Mode mode)
        {
            if (Reader == null || ReaderContext == null || string.IsNullOrEmpty(ReaderContext.InpFileName))
            {
                return;
            }
            var exporter = new SurfacesExporter(mode, ReaderContext.ExportTree, ReaderContext);
            var distFactory = new DefaultFileStreamFactory();
            exporter.Export(Reader, distFactory, ReaderContext);
            consExporter.ConsolidateAndExport(exporter.DtmFilenames.ToArray(), ReaderContext.OutFileName);
            foreach (var item in exporter.DtmFilenames)
            {
                System.IO.File.Delete(item);
            }
        }

        /// <summary>
        /// Runs the same export as the XYZ writers but into LineNumberAuditStreamFactory streams
        /// instead of files, then sums the Count of each audit context's value; two contexts
        /// holding 10 and 5 give 15. A non-null Reader implies a context, since clearing the
        /// context also clears the reader.
        /// </summary>
        private int PointCountFromLandXml(SurfacesExporter.Mode mode)
        {
            var result = 0;
            if (Reader == null)
            {
                return 0;
            }
            var exporter = new SurfacesExporter(mode, ReaderContext.ExportTree, ReaderContext);
            var distFactory = new LineNumberAuditStreamFactory();
            exporter.Export(Reader, distFactory, ReaderContext);
            var content = distFactory.AuditContexts.ToList();
            // Aggregate throws on an empty sequence, so the no-context case stays at 0 here.
            if (content.Any())
            {
                result = content.Select(c => c.Value.Count).Aggregate((x, y) => x + y);
            }
            return result;
        }

        /// <summary>
        /// The point and polyline variants differ only in export mode and consolidator.
        /// </summary>
        public void CreatePointXyz() => CreateXyzFromLandXml(new PointConsolidatorExporter(), SurfacesExporter.Mode.IcmPtXyz);

        public void CreateIcmXyz() => CreateXyzFromLandXml(new IcmPolylineConsolidatorExporter(), SurfacesExporter.Mode.IcmLineXyz);

        public int PointCountPointXyz() => PointCountFromLandXml(SurfacesExporter.Mode.IcmPtXyz);
        public int PointCountIcmXyz() => PointCountFromLandXml(SurfacesExporter.Mode.IcmLineXyz);

        /// <summary>
        /// Exports TIN data to temporary files but copies only the first one, line by line, into
        /// OutFileName; every temporary file, the first included, is then deleted. With three
        /// temporary files, only the first reaches the output.
        /// </summary>
        public void CreateIcmTinFromDefinition()
        {
            if (Reader == null)
            {
                return;
            }
            var exporter = new SurfacesExporter(SurfacesExporter.Mode.IcmTin, ReaderContext.ExportTree, ReaderContext);
            var distFactory = new DefaultFileStreamFactory();
            exporter.Export(Reader, distFactory, ReaderContext);
            var isFirst = true;
            foreach (var item in exporter.DtmFilenames)
            {
                if (isFirst)
                {
                    using (var output = new System.IO.StreamWriter(ReaderContext.OutFileName))
                    {
                        using (var input = new System.IO.StreamReader(item))
                        {
                            while (!input.EndOfStream)
                            {
                                output.WriteLine(input.ReadLine());
                            }
                        }
                    }
                    isFirst = false;
                }
                System.IO.File.Delete(item);
            }
        }
    }
}
