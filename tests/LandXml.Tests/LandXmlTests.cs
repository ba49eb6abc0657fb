using System.Collections.Generic;
using System.IO;
using System.Linq;
using LandXmlLib;
using LandXmlLib.Callbacks;
using LandXmlLib.Models;
using LandXMLLib;
using LandXMLLib.XMLClasses.Redx;
using Xunit;

namespace LandXml.Tests
{
    public class LandXmlTests
    {
        [Fact]
        public void SurfaceExportsPointXyz()
        {
            var context = new ReaderContext("surface.xml");
            new Api(context).CreatePointXyz();

            // Data points, then the contour at its elevation; the work files are gone.
            Assert.Equal(new[] { "100 200 10.5", "101 201 11", "5 5 7.5", "6 6 7.5" }, context.OutputLines());
            Assert.Single(context.FilesLeft());
            Assert.Equal(4, new Api(context).PointCountPointXyz());
        }

        [Fact]
        public void SurfaceExportsPolylineXyz()
        {
            var context = new ReaderContext("surface.xml");
            new Api(context).CreateIcmXyz();

            // The two TIN faces as closed rings (y x z), then the 3D breakline; the 2D one is left out.
            Assert.Equal(new[]
            {
                "0 0 1", "10 0 2", "10 10 3", "0 0 1", "ENDLINE",
                "0 0 1", "10 10 3", "0 10 4", "0 0 1", "ENDLINE",
                "1 1 5", "2 2 6", "ENDLINE",
            }, context.OutputLines());
        }

        [Fact]
        public void SurfaceExportsTin()
        {
            var context = new ReaderContext("surface.xml");
            new Api(context).CreateIcmTinFromDefinition();

            var lines = context.OutputLines();
            var vert = System.Array.IndexOf(lines, "VERT");
            // 4 surface points and the 3 boundary points numbered after them.
            Assert.Equal(new[] { "62536", "1", "7", "1 0 0 1", "2 10 0 2", "3 10 10 3", "4 0 10 4", "5 0 0 0", "6 10 0 0", "7 10 10 0" },
                lines.Skip(vert + 1).Take(10).ToArray());
            var ctin = System.Array.IndexOf(lines, "CTIN");
            Assert.Equal(new[] { "5", "6", "1", "1", "6", "7", "1", "1" }, lines.Skip(ctin + 4).Take(8).ToArray());
            Assert.Equal(new[] { "TRI", "62536", "1", "2", "1 2 3 -1 -1 -1", "1 3 4 -1 -1 -1" }, lines.Skip(lines.Length - 6).ToArray());
        }

        [Fact]
        public void PipeNetworkWithCatchmentExportsXpx()
        {
            var context = new ReaderContext("pipes.xml", "storm.xpx");
            new Api(context).CreateXpx();

            var xpx = context.OutputLines();
            Assert.Equal("DATA METRIC \"\" 0 1 \"1\"", xpx[0]);
            Assert.Equal("NODE 134 \"S1\" 2000 1000 ", xpx[1]);
            Assert.Contains("DATA Z \"S1\" 0 1 8", xpx);
            // The hydrology feature: an SCS catchment of 2 ha (20000 sq.m.) with its routing values.
            Assert.Contains("DATA R_FSCS \"S1\" 0 1 1", xpx);
            Assert.Contains("DATA R_TC \"S1\" 0 1 12.5", xpx);
            Assert.Contains("DATA R_CN \"S1\" 0 1 75", xpx);
            Assert.Contains("DATA R_WAREA \"S1\" 0 5 20000 0 0 0 0 ", xpx);
            // The outfall feature.
            Assert.Contains("DATA GATE \"S2\" 0 1 1", xpx);
            Assert.Contains("DATA DEPC \"S2\" 0 1 2", xpx);
            // The pipe: 600 mm deep in metres, inverts from the structures.
            Assert.Contains("LINK 136 \"P1\" \"S1\" \"S2\" ", xpx);
            Assert.Contains("DATA DEEP \"P1\" 0 1 0.6 ", xpx);
            Assert.Contains("DATA ZP1 \"P1\" 0 1 8.2 ", xpx);
            Assert.Contains("DATA ZP2 \"P1\" 0 1 7.5 ", xpx);
            // The catchment polygon.
            Assert.Contains("DATA 2DNODE_SCINDEX \"S1\" 0 1 1 ", xpx);
            Assert.Contains("DATA CAT_PX \"\" 0 4 0 100 100 0 ", xpx);
            Assert.Contains("DATA CAT_TVER \"\" 0 1 4 ", xpx);
        }

        [Fact]
        public void SurfaceTreeListsTheSurfaceItems()
        {
            var tree = new FlatTree();
            new Api(new ReaderContext("surface.xml")).CreateDfsTree(tree);

            Assert.Equal(new[]
            {
                "1 Ground Surface", "2 Source Data Source Data", "3 Edge Boundaries", "3 Ridge Breakline 3D",
                "3 Kerb Breakline 2D", "3 Contour_1 Contour", "3 Survey Data Points", "2 Definition Definition",
            }, tree.Nodes.Select(n => $"{n.Level} {n.Name} {n.Type}"));
        }

        [Fact]
        public void CancelledReadGivesNoReader()
        {
            var context = new ReaderContext("surface.xml") { Callback = new CancellingCallback() };
            var api = new Api(context);
            api.CreatePointXyz();

            Assert.Null(api.Reader);
            Assert.Contains("User cancelled!", api.ErrorMessages);
            Assert.False(File.Exists(context.OutFileName));
        }

        [Fact]
        public void UnitChoicesFollowTheFile()
        {
            var choices = new UnitChoices();
            new Api(new ReaderContext("units.xml")).CreateUnitSelection(choices);

            Assert.False(choices.IsMetric);
            Assert.Equal(new[] { "foot", "USSurveyFoot", "inch", "mile" }, choices.ImperialLinearUnit);
            Assert.Equal(new[] { "feet", "miles" }, choices.ImperialElevationUnit);
            Assert.Equal(1, choices.LinearUnit);
            Assert.Equal(1, choices.ElevationUnit);
        }

        [Fact]
        public void RainfallProfileIsRead()
        {
            var file = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "rainfall.xml");

            Assert.True(new RedxXMLReader().InitRedxXML(file, out RainfallProfile profile));
            Assert.Equal("Design storm", profile.Title);
            Assert.Equal(1, profile.StartDateSet);
            Assert.Equal(0, profile.StartTimeSet);
            Assert.Equal(5, profile.TimeStep);
            Assert.Equal(3, profile.RainfallEntries);
            Assert.Equal(new[] { 5, 10 }, profile.RainfallData.Select(d => d.RainfallDuration));
            Assert.Equal(new[] { 1.5, 2.5 }, profile.RainfallData[0].RainDrops.Select(r => r.RainDepth));
        }

        [Fact]
        public void MalformedFileGivesTheReadersError()
        {
            var context = new ReaderContext("malformed.xml", "out.xpx");
            var api = new Api(context);
            api.CreateXpx();

            Assert.Null(api.Reader);
            Assert.Contains(api.ErrorMessages, m => m.Contains("Units"));
            Assert.False(File.Exists(context.OutFileName));
        }

        private class CancellingCallback : IProgressBarCallback
        {
            public void SetMessage(string message)
            {
            }

            public void OnSetPos(int pos)
            {
            }

            public bool CheckAndResolveSanity() => false;
        }

        private class FlatTree : IFlatTree
        {
            public List<IFlatTreeNode> Nodes { get; } = new List<IFlatTreeNode>();

            public IFlatTreeNode AddEntry(int level, string name, string type, bool enabled = true)
            {
                var node = new Node { Level = level, Name = name, Type = type, Enabled = enabled, Visible = true };
                Nodes.Add(node);
                return node;
            }
        }

        private class Node : IFlatTreeNode
        {
            public int Level { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
            public bool Enabled { get; set; }
            public bool Visible { get; set; }
        }

        private class UnitChoices : IUnitChoices
        {
            public IList<string> MetricImperial { get; set; }
            public IList<string> MetricLinearUnit { get; set; }
            public IList<string> MetricElevationUnit { get; set; }
            public IList<string> ImperialLinearUnit { get; set; }
            public IList<string> ImperialElevationUnit { get; set; }
            public bool IsMetric { get; set; }
            public int LinearUnit { get; set; }
            public int ElevationUnit { get; set; }
        }
    }
}
