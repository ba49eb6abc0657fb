using System.Linq;
using LandXmlLib.LandXMLClasses.Surfaces.Boundaries;
using LandXmlLib.LandXMLClasses.Surfaces.Breaklines;

namespace LandXmlLib.LandXMLClasses.Surfaces
{
    public class Surfaces
    {
        public Surface[] Surface { get; set; }
    }

    /// <summary>
    /// A Surface; Items holds its SourceData and Definition children in document order.
    /// </summary>
    public class Surface
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public object[] Items { get; set; }

        public SurfaceItemsType.Definition[] GetDefinitions() => Items?.OfType<SurfaceItemsType.Definition>().ToArray();

        public SurfaceItemsType.SourceData[] GetSourceData() => Items?.OfType<SurfaceItemsType.SourceData>().ToArray();
    }

    /// <summary>
    /// The kinds of item a Surface holds.
    /// </summary>
    public static class SurfaceItemsType
    {
        /// <summary>
        /// The TIN of a surface: its point lists and face lists.
        /// </summary>
        public class Definition
        {
            public object[] Items { get; set; }

            public Points.Pnts[] Pnts => Items?.OfType<Points.Pnts>().ToArray();

            public Faces.Faces[] Faces => Items?.OfType<Faces.Faces>().ToArray();
        }

        /// <summary>
        /// The data a surface was built from. Each Get method returns null when the source data
        /// has no element of that kind.
        /// </summary>
        public class SourceData
        {
            public object[] Items { get; set; }

            public Boundary[] GetBoundaries() => Items?.OfType<Boundaries.Boundaries>().FirstOrDefault()?.Boundary;

            public Breakline[] GetBreaklines() => Items?.OfType<Breaklines.Breaklines>().FirstOrDefault()?.Breakline;

            public Contours.Contour[] GetContours() => Items?.OfType<Contours>().FirstOrDefault()?.Items;

            public DataPoints[] GetDataPoints()
            {
                var dataPoints = Items?.OfType<DataPoints>().ToArray();
                return dataPoints != null && dataPoints.Length > 0 ? dataPoints : null;
            }
        }
    }

    public class Contours
    {
        public Contour[] Items { get; set; }

        /// <summary>
        /// A contour line: its elevation and its 2D points.
        /// </summary>
        public class Contour
        {
            public double Elev { get; set; }
            public string PntList2D { get; set; }
        }
    }

    /// <summary>
    /// A DataPoints group; each PntList3D child is one entry of DataPointsPntList3D.
    /// </summary>
    public class DataPoints
    {
        public string Name { get; set; }
        public string Desc { get; set; }
        public DataPointsPntList3D[] DataPointsPntList3D { get; set; }
    }

    public class DataPointsPntList3D
    {
        public string[] PntList3D { get; set; }
    }
}
