/*
 * Contract for per-surface exporters. SurfacesExporter sets UnitContext, shows Name in progress
 * text, and enumerates the lazily yielded file names starting at fileCount.
 */
using System.Collections.Generic;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.Models;
using LandXmlLib.Util;

namespace LandXmlLib.Exporter
{
    public interface ISurfaceExporter
    {
        IUnitContext UnitContext { get; set; }

        string Name { get; }

        IEnumerable<string> Export(Surface surface, IFileStreamFactory streamFactory, string fileName, int fileCount, IEnumerable<IFlatTreeNode> exportTree);
    }
}
