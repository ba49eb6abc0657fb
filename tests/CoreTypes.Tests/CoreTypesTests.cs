using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TeltaTro.Data;
using TeltaTro.Geometry;
using Xunit;

namespace CoreTypes.Tests
{
    public class RectangleTests
    {
        [Fact]
        public void MergingStartsEmptyAndGrowsToTheUnion()
        {
            // Bounds of several layers are merged into a rectangle that starts "for merging" (WmsClient, Envelope).
            DRect mbr = new DRect();
            mbr.InitForMerging();
            mbr.MergeRects(new DRect(0, 0, 10, 5));
            Assert.Equal(new DRect(0, 0, 10, 5), mbr);
            mbr.MergeRects(new DRect(-3, 2, 4, 8));
            Assert.Equal(new DRect(-3, 0, 10, 8), mbr);

            // A layer without bounds still holds the merge-start value, and callers detect it with ==.
            DRect unset = new DRect();
            unset.InitForMerging();
            DRect other = new DRect();
            other.InitForMerging();
            Assert.True(unset == other);
            Assert.False(unset == mbr);

            LRect lr = new LRect();
            lr.InitRectForMerging();
            lr.MergeRectWithPoint(new LPoint(4, -2));
            lr.MergeRectWithPoint(new LPoint(-6, 10));
            lr.MergeRects(new LRect(0, 0, 8, 1));
            Assert.Equal(new LRect(-6, -2, 8, 10), lr);
            Assert.Equal(new LPoint(1, 4), lr.Center());
            Assert.Equal(14, lr.Width());
        }

        [Fact]
        public void CornersRunSoThatWidthAndHeightShareCornerZero()
        {
            // Rectangle.Width measures corners 0-3 and Height corners 0-1; GML closes a ring from the first four.
            DRect r = new DRect(1, 2, 7, 5);
            DPoint[] c = r.Corners();
            Assert.Equal(c[0].y, c[3].y);
            Assert.Equal(6, c[3].x - c[0].x);
            Assert.Equal(c[0].x, c[1].x);
            Assert.Equal(3, c[1].y - c[0].y);

            DPoint[] ring = new DPoint[5];
            r.GetCornersOfRect(ring);
            Assert.Equal(c, new[] { ring[0], ring[1], ring[2], ring[3] });
            Assert.Equal(new[] { new DPoint(1, 2), new DPoint(7, 5) }, r.DefiningPoints());

            DRect flipped = new DRect(7, 5, 1, 2);
            Assert.Equal(-6, flipped.Width());
            flipped.Sort();
            Assert.Equal(r, flipped);
            Assert.Equal(new DPoint(4, 3.5), r.Center());
        }

        [Fact]
        public void PointsAndRectanglesSurviveSerialization()
        {
            // Map state is serialized with info.AddValue/GetValue of these structs.
            var f = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                f.Serialize(ms, new DRect(1.5, 2, 3, 4.25));
                f.Serialize(ms, new DPoint(-1, 9));
                ms.Position = 0;
                Assert.Equal(new DRect(1.5, 2, 3, 4.25), (DRect)f.Deserialize(ms));
                Assert.True((DPoint)f.Deserialize(ms) == new DPoint(-1, 9));
            }
        }
    }

    public class CodeTests
    {
        [Fact]
        public void NamesThatCallersUseForOneKindCompareEqual()
        {
            // Callers test predominant geometry kinds and segment kinds under other names.
            Assert.Equal(GeometryType.MultiPolygon, GeometryType.Region);
            Assert.Equal(GeometryType.MultiCurve, GeometryType.Line);
            Assert.Equal(GeometryType.Point, GeometryType.CartesianPoint);
            Assert.Equal(GeometryType.LegacyText, GeometryType.Text);
            Assert.NotEqual(GeometryType.MultiPolygon, GeometryType.GridSurface);
            // LineString reports Linear, and curve code checks "!= LineString".
            Assert.Equal(CurveSegmentType.Linear, CurveSegmentType.LineString);
            Assert.NotEqual(CurveSegmentType.Linear, CurveSegmentType.Arc);
            Assert.Equal(MIDbType.Int, MIDbType.Integer);
            Assert.Equal(MIDbType.Boolean, MIDbType.Logical);
            Assert.NotEqual(MIDbType.Boolean, MIDbType.BooleanValue);
        }

        [Fact]
        public void DistanceTypesKeepTheEngineCodes()
        {
            // Geometry code casts DistanceType straight to the engine's DistCalcType (DIST_SPHERICAL 0, DIST_CARTESIAN 1).
            Assert.Equal(0, (int)DistanceType.Spherical);
            Assert.Equal(1, (int)DistanceType.Cartesian);
            Assert.True(System.Enum.IsDefined(typeof(DistanceType), DistanceType.Spheroidal));
        }
    }
}
