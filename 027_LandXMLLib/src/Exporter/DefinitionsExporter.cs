/*
 * Writes each TIN definition of a surface to its own CSV file. It first maps point ids to points,
 * then writes every usable face as four "Y X Z faceId" lines that close the triangle.
 * Definition-type export-tree nodes are matched to definitions by position and can switch them
 * off. Export builds the shared unit converter, MapPoints fills the per-definition map, and
 * ExportFaces reads both. File names are yielded lazily as each file closes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using LandXmlLib.Callbacks;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.LandXMLClasses.Surfaces.Faces;
using LandXmlLib.LandXMLClasses.Surfaces.Points;
using LandXmlLib.Models;
using LandXmlLib.Unit;
using LandXmlLib.Util;

namespace LandXmlLib.Exporter
{
    class DefinitionsExporter : ISurfaceExporter
    {
        public IUnitContext UnitContext { get; set; }
        public string Name => "definitions";

        public IEnumerable<string> Export(Surface surface, IFileStreamFactory streamFactory, string fileName, int fileCount, IEnumerable<IFlatTreeNode> exportTree)
        {
            var definitions = surface?.GetDefinitions();
            if (definitions == null || !definitions.Any())
                yield break;

            // The converter is rebuilt from the current UnitContext each time enumeration starts.
            // ExportFaces reads this field, so it must be set before any face is written.
            _exPtConverter = new ExportPointConverter(UnitContext);

            var dataIndex = 0;
            // Only Definition nodes count here; the nth node gates the nth definition.
            var exportTreeList = exportTree?.Where(i => i.Type == "Definition").ToList() ?? new List<IFlatTreeNode>();

            foreach (var def in definitions)
            {
                // Definitions beyond the end of the node list are always exported.
                if (dataIndex < exportTreeList.Count)
                {
                    var node = exportTreeList[dataIndex++];
                    if (!(node?.Enabled ?? true)) continue;
                }

                var tinFilename = $"{fileName}{fileCount}.csv";
                // The map is fresh per definition because face vertex numbers refer only to points
                // of the same definition.
                var ptMap = new Dictionary<uint, P>();

                MapPoints(def, ptMap);

                using (IFileStreamWrapper tinFile = streamFactory.CreateStream(tinFilename))
                {
                    ExportFaces(def, ptMap, tinFile);
                }

                fileCount++;
                yield return tinFilename;
            }
        }

        /// <summary>
        /// Converts a coordinate from the chosen linear or elevation unit to metres. With no
        /// context it falls back to ICM unit records and null unit names.
        /// </summary>
        class ExportPointConverter
        {
            private IUnitConverter _linearConverter;
            private IUnitConverter _elevConverter;
            private string _linearUnit;
            private string _elevUnit;

            public ExportPointConverter(IUnitContext unitContext)
            {
                _linearConverter = unitContext?.LinearConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
                _elevConverter = unitContext?.ElevationConverter ?? new UnitConverter(UnitConverterData.IcmUnitRecords);
                _linearUnit = unitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Linear);
                _elevUnit = unitContext?.UnitChoices?.GetAsText(UnitChoicesHelper.UnitChoicesParamUnit.Elevation);
            }

            public double Convert(double value, bool isElev = false) 
                => isElev ? _elevConverter.ConvertSize(value, _elevUnit, "m") : _linearConverter.ConvertSize(value, _linearUnit, "m");
        }

        /// <summary>
        /// Holds one face's three vertices and the face number written after each of its lines.
        /// </summary>
        class ExportPoint
        {
            public uint Id { get; set; }
            public P P1 { get; set; }
            public P P2 { get; set; }
            public P P3 { get; set; }
        }

        private ExportPointConverter _exPtConverter;
        /// <summary>
        /// Keys each point by its Id, or else by its 1-based position across all Pnts groups. On a
        /// duplicate key the first point stays.
        /// </summary>
        private void MapPoints(SurfaceItemsType.Definition def, IDictionary<uint, P> ptMap)
        {
            uint autoIndex = 1;
            foreach (var pts in def.Pnts)
            {
                foreach (P p in pts.P)
                {
                    // autoIndex advances for every point, with or without an Id. Three unnamed
                    // points get keys 1, 2, 3; an unnamed point after two with Ids still gets 3.
                    var mapKey = p.Id != null ? System.Convert.ToUInt32(p.Id) : autoIndex;
                    if (!ptMap.ContainsKey(mapKey))
                    {
                        ptMap.Add(mapKey, p);
                    }
                    autoIndex++;
                }
            }
        }

        private void ExportFaces(SurfaceItemsType.Definition def, IDictionary<uint, P> ptMap, IFileStreamWrapper tinFile)
        {
            // Only written faces get a number, starting at 1, so skipped faces leave no gaps.
            uint tinIndex = 1;
            List<ExportPoint> pts = new List<ExportPoint>();
            foreach (Faces f in def.Faces)
            {
                foreach (F face in f.F)
                {
                    var i1 = (uint)face.FirstVertexIndex;
                    var i2 = (uint)face.SecondVertexIndex;
                    var i3 = (uint)face.ThirdVertexIndex;
                    if (!string.IsNullOrEmpty(face.I) && face.I == "1" || !ptMap.ContainsKey(i1) || !ptMap.ContainsKey(i2) || !ptMap.ContainsKey(i3))
                    {
                        continue;
                    }

                    var pt = new ExportPoint();
                    if (ptMap.TryGetValue(i1, out var p1) && ptMap.TryGetValue(i2, out var p2) && ptMap.TryGetValue(i3, out var p3))
                    {
                        pt.P1 = p1;
                        pt.P2 = p2;
                        pt.P3 = p3;
                    }
                    else
                    {
                        continue;
                    }

                    pt.Id = tinIndex++;
                    pts.Add(pt);
                }
            }

            // Faces are collected first and written afterwards, four lines per face.
            foreach(var p in pts)
            {
                // Y is written before X on every line.
                tinFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", _exPtConverter.Convert(p.P1.Y), _exPtConverter.Convert(p.P1.X), _exPtConverter.Convert(p.P1.Z, true), p.Id));
                tinFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", _exPtConverter.Convert(p.P2.Y), _exPtConverter.Convert(p.P2.X), _exPtConverter.Convert(p.P2.Z, true), p.Id));
                tinFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", _exPtConverter.Convert(p.P3.Y), _exPtConverter.Convert(p.P3.X), _exPtConverter.Convert(p.P3.Z, true), p.Id));
                // P1 is repeated to close the ring. A face numbered 1 with points A, B and C gives
                // the lines A, B, C, A, each ending in " 1".
                tinFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", _exPtConverter.Convert(p.P1.Y), _exPtConverter.Convert(p.P1.X), _exPtConverter.Convert(p.P1.Z, true), p.Id));
            }
        }   
    }
}
