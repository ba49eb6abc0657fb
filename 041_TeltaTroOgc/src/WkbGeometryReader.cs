using System.Text;
#if !MAPBASIC
using System.IO;
using System.Runtime.CompilerServices;
using TeltaTro.Geometry;

namespace TeltaTro.Ogc
{
    internal class WkbGeometryReader
    {
        PointListStack _pointListStack;

        internal WkbGeometryReader(PointListStack pointListStack)
        {
            _pointListStack = pointListStack;
        }

        internal OgcGeometry ReadWkbGeometry(byte[] bytes)
        {
            using (Stream stream = new MemoryStream(bytes))
            {
                BinaryReader reader = new BinaryReader(stream);
                try
                {
                    return ReadOgcGeometry(reader);
                }
                finally
                {
                    reader.Close();
                }
            }
        }

        private ByteOrder ReadByteOrder(BinaryReader reader)
        {
            return (ByteOrder)reader.ReadByte();
        }
        private WkbGeometryType ReadWkbGeometryType(BinaryReader reader, ByteOrder byteOrder)
        {
            return (WkbGeometryType)BinaryUtils.ReadUInt32(reader, byteOrder);
        }

        private static uint ReadCount(BinaryReader reader, ByteOrder byteOrder, int minElementSize)
        {
            uint count = BinaryUtils.ReadUInt32(reader, byteOrder);
            long remaining = reader.BaseStream.Length - reader.BaseStream.Position;
            if (count > remaining / minElementSize)
                throw new EndOfStreamException();
            return count;
        }

        private Dimensions WkbGeometryType2Dimensions(WkbGeometryType wkbGeometryType)
        {
            switch (wkbGeometryType)
            {
                case WkbGeometryType.WkbPoint:
                case WkbGeometryType.WkbLineString:
                case WkbGeometryType.WkbPolygon:
                case WkbGeometryType.WkbMultiPoint:
                case WkbGeometryType.WkbMultiLineString:
                case WkbGeometryType.WkbMultiPolygon:
                case WkbGeometryType.WkbGeometryCollection:
                case WkbGeometryType.WkbPolyhedralSurface:
                case WkbGeometryType.WkbTin:
                case WkbGeometryType.WkbTriangle:
                    return Dimensions.XY;
                case WkbGeometryType.WkbPointZ:
                case WkbGeometryType.WkbLineStringZ:
                case WkbGeometryType.WkbPolygonZ:
                case WkbGeometryType.WkbMultiPointZ:
                case WkbGeometryType.WkbMultiLineStringZ:
                case WkbGeometryType.WkbMultiPolygonZ:
                case WkbGeometryType.WkbGeometryCollectionZ:
                case WkbGeometryType.WkbPolyhedralSurfaceZ:
                case WkbGeometryType.WkbTinZ:
                case WkbGeometryType.WkbTrianglez:
                    return Dimensions.XYZ;
                case WkbGeometryType.WkbPointM:
                case WkbGeometryType.WkbLineStringM:
                case WkbGeometryType.WkbPolygonM:
                case WkbGeometryType.WkbMultiPointM:
                case WkbGeometryType.WkbMultiLineStringM:
                case WkbGeometryType.WkbMultiPolygonM:
                case WkbGeometryType.WkbGeometryCollectionM:
                case WkbGeometryType.WkbPolyhedralSurfaceM:
                case WkbGeometryType.WkbTinM:
                case WkbGeometryType.WkbTriangleM:
                    return Dimensions.XYM;
                case WkbGeometryType.WkbPointZM:
                case WkbGeometryType.WkbLineStringZM:
                case WkbGeometryType.WkbPolygonZM:
                case WkbGeometryType.WkbMultiPointZM:
                case WkbGeometryType.WkbMultiLineStringZM:
                case WkbGeometryType.WkbMultiPolygonZM:
                case WkbGeometryType.WkbGeometryCollectionZM:
                case WkbGeometryType.WkbPolyhedralSurfaceZM:
                case WkbGeometryType.WkbTinZM:
                case WkbGeometryType.WkbTriangleZM:
                    return Dimensions.XYZM;

                default:
                    return Dimensions.Empty;
            }
        }

        private OgcGeometry ReadOgcGeometry(BinaryReader reader)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            ByteOrder byteOrder = ReadByteOrder(reader);
            WkbGeometryType wkbGeometryType = ReadWkbGeometryType(reader, byteOrder);
            switch (wkbGeometryType)
            {
                case WkbGeometryType.WkbPoint:
                case WkbGeometryType.WkbPointZ:
                case WkbGeometryType.WkbPointM:
                case WkbGeometryType.WkbPointZM:
                    return ReadOgcPoint(reader, byteOrder, WkbGeometryType2Dimensions(wkbGeometryType));
                case WkbGeometryType.WkbLineString:
                case WkbGeometryType.WkbLineStringZ:
                case WkbGeometryType.WkbLineStringM:
                case WkbGeometryType.WkbLineStringZM:
                    return ReadOgcLineString(reader, byteOrder, WkbGeometryType2Dimensions(wkbGeometryType));
                case WkbGeometryType.WkbPolygon:
                case WkbGeometryType.WkbPolygonZ:
                case WkbGeometryType.WkbPolygonM:
                case WkbGeometryType.WkbPolygonZM:
                    return ReadOgcPolygon(reader, byteOrder, WkbGeometryType2Dimensions(wkbGeometryType));
                case WkbGeometryType.WkbTriangle:
                case WkbGeometryType.WkbTrianglez:
                case WkbGeometryType.WkbTriangleM:
                case WkbGeometryType.WkbTriangleZM:
                    return ReadOgcTriangle(reader, byteOrder, WkbGeometryType2Dimensions(wkbGeometryType));
                case WkbGeometryType.WkbMultiPoint:
                case WkbGeometryType.WkbMultiPointZ:
                case WkbGeometryType.WkbMultiPointM:
                case WkbGeometryType.WkbMultiPointZM:
                    return ReadOgcMultiPoint(reader, byteOrder, WkbGeometryType2Dimensions(wkbGeometryType));
                case WkbGeometryType.WkbMultiLineString:
                case WkbGeometryType.WkbMultiLineStringZ:
                case WkbGeometryType.WkbMultiLineStringM:
                case WkbGeometryType.WkbMultiLineStringZM:
                    return ReadOgcMultiLineString(reader, byteOrder, WkbGeometryType2Dimensions(wkbGeometryType));
                case WkbGeometryType.WkbMultiPolygon:
                case WkbGeometryType.WkbMultiPolygonZ:
                case WkbGeometryType.WkbMultiPolygonM:
                case WkbGeometryType.WkbMultiPolygonZM:
                    return ReadOgcMultiPolygon(reader, byteOrder, WkbGeometryType2Dimensions(wkbGeometryType));
                case WkbGeometryType.WkbGeometryCollection:
                case WkbGeometryType.WkbGeometryCollectionZ:
                case WkbGeometryType.WkbGeometryCollectionM:
                case WkbGeometryType.WkbGeometryCollectionZM:
                    return ReadOgcGeometryCollection(reader, byteOrder, WkbGeometryType2Dimensions(wkbGeometryType));
                case WkbGeometryType.WkbPolyhedralSurface:
                case WkbGeometryType.WkbPolyhedralSurfaceZ:
                case WkbGeometryType.WkbPolyhedralSurfaceM:
                case WkbGeometryType.WkbPolyhedralSurfaceZM:
                    return ReadOgcPolyHedralSurface(reader, byteOrder, WkbGeometryType2Dimensions(wkbGeometryType));
                case WkbGeometryType.WkbTin:
                case WkbGeometryType.WkbTinZ:
                case WkbGeometryType.WkbTinM:
                case WkbGeometryType.WkbTinZM:
                    return ReadOgcTin(reader, byteOrder, WkbGeometryType2Dimensions(wkbGeometryType));
                default:
                    throw new OgcException(((TeltaTro.L10N.Resources)Resources.ResourceManager).GetString(OgcMessageKey.WkbParseTypeError, ((int)wkbGeometryType).ToString()));
            }
        }

        private void ReadPoint(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions, PointMarshal point)
        {
            point.Dimensions = dimensions;
            point.X = BinaryUtils.ReadDouble(reader, byteOrder);
            point.Y = BinaryUtils.ReadDouble(reader, byteOrder);
            if (dimensions == Dimensions.XYM)
            {
                point.M = BinaryUtils.ReadDouble(reader, byteOrder);
            }
            else if (dimensions == Dimensions.XYZ)
            {
                point.Z = BinaryUtils.ReadDouble(reader, byteOrder);
            }
            else if (dimensions == Dimensions.XYZM)
            {
                point.Z = BinaryUtils.ReadDouble(reader, byteOrder);
                point.M = BinaryUtils.ReadDouble(reader, byteOrder);
            }
        }

        private void ReadPointList(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions, PointList pointList)
        {
            uint numPoints = ReadCount(reader, byteOrder, 16);
            for (int i = 0; i < numPoints; i++)
            {
                ReadPoint(reader, byteOrder, dimensions, pointList[i]);
            }
        }

        private OgcPoint ReadOgcPoint(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions)
        {
            OgcPoint ogcPoint = new OgcPoint();
            ReadPoint(reader, byteOrder, dimensions, ogcPoint);
            return ogcPoint;
        }

        private OgcLineString ReadOgcLineString(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions)
        {
            OgcLineString ogcLineString = new OgcLineString(_pointListStack);
            ogcLineString.Dimensions = dimensions;
            ReadPointList(reader, byteOrder, dimensions, ogcLineString.PointList);
            return ogcLineString;
        }

        private OgcPolygon ReadOgcPolygon(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions)
        {
            OgcPolygon ogcPolygon = new OgcPolygon(_pointListStack);
            ogcPolygon.Dimensions = dimensions;
            uint numRings = ReadCount(reader, byteOrder, 4);
            for (int i = 0; i < numRings; i++)
            {
                PointList ogcLineString = _pointListStack.GetPointList();
                ReadPointList(reader, byteOrder, dimensions, ogcLineString);
                ogcPolygon.MultiPointList.Add(ogcLineString);
            }
            return ogcPolygon;
        }

        private OgcTriangle ReadOgcTriangle(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions)
        {
            OgcTriangle ogcTriangle = new OgcTriangle(_pointListStack);
            ogcTriangle.Dimensions = dimensions;
            uint numRings = ReadCount(reader, byteOrder, 4);
            for (int i = 0; i < numRings; i++)
            {
                PointList ogcLineString = _pointListStack.GetPointList();
                ReadPointList(reader, byteOrder, dimensions, ogcLineString);
                ogcTriangle.MultiPointList.Add(ogcLineString);
            }
            return ogcTriangle;
        }

        private OgcMultiPoint ReadOgcMultiPoint(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions)
        {
            OgcMultiPoint ogcMultiPoint = new OgcMultiPoint(_pointListStack);
            ogcMultiPoint.Dimensions = dimensions;
            uint numPoints = ReadCount(reader, byteOrder, 21);
            for (int i = 0; i < numPoints; i++)
            {
                ByteOrder subByteOrder = ReadByteOrder(reader);
                WkbGeometryType wkbGeometryType = ReadWkbGeometryType(reader, subByteOrder);
                switch (wkbGeometryType)
                {
                    case WkbGeometryType.WkbPoint:
                    case WkbGeometryType.WkbPointM:
                    case WkbGeometryType.WkbPointZ:
                    case WkbGeometryType.WkbPointZM:
                        {
                            ReadPoint(reader, subByteOrder, WkbGeometryType2Dimensions(wkbGeometryType), ogcMultiPoint[i]);
                            break;
                        }
                    default:
                        throw new OgcException(((TeltaTro.L10N.Resources)Resources.ResourceManager).GetString(OgcMessageKey.WkbExpectingWkbPoint, ((int)wkbGeometryType).ToString()));
                }
            }
            return ogcMultiPoint;
        }

        private OgcMultiLineString ReadOgcMultiLineString(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions)
        {
            OgcMultiLineString ogcMultiLineString = new OgcMultiLineString(_pointListStack);
            ogcMultiLineString.Dimensions = dimensions;
            uint numLineStrings = ReadCount(reader, byteOrder, 9);
            for (int i = 0; i < numLineStrings; i++)
            {
                ByteOrder subByteOrder = ReadByteOrder(reader);
                WkbGeometryType wkbGeometryType = ReadWkbGeometryType(reader, subByteOrder);
                switch (wkbGeometryType)
                {
                    case WkbGeometryType.WkbLineString:
                    case WkbGeometryType.WkbLineStringM:
                    case WkbGeometryType.WkbLineStringZ:
                    case WkbGeometryType.WkbLineStringZM:
                        {
                            PointList ogcLineString = _pointListStack.GetPointList();
                            ReadPointList(reader, subByteOrder, WkbGeometryType2Dimensions(wkbGeometryType), ogcLineString);
                            ogcMultiLineString.MultiPointList.Add(ogcLineString);
                            break;
                        }
                    default:
                        throw new OgcException(((TeltaTro.L10N.Resources)Resources.ResourceManager).GetString(OgcMessageKey.WkbExpectingWkbLineString, ((int)wkbGeometryType).ToString()));
                }
            }
            return ogcMultiLineString;
        }

        private void ReadMultiplePolygons(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions, MultiPointLists multiPointLists)
        {
            uint numPolygons = ReadCount(reader, byteOrder, 9);
            for (int i = 0; i < numPolygons; i++)
            {
                ByteOrder subByteOrder = ReadByteOrder(reader);
                WkbGeometryType wkbGeometryType = ReadWkbGeometryType(reader, subByteOrder);
                switch (wkbGeometryType)
                {
                    case WkbGeometryType.WkbPolygon:
                    case WkbGeometryType.WkbPolygonM:
                    case WkbGeometryType.WkbPolygonZ:
                    case WkbGeometryType.WkbPolygonZM:
                    case WkbGeometryType.WkbTriangle:
                    case WkbGeometryType.WkbTrianglez:
                    case WkbGeometryType.WkbTriangleM:
                    case WkbGeometryType.WkbTriangleZM:
                        {
                            MultiPointList multiPointList = new MultiPointList();
                            uint numRings = ReadCount(reader, subByteOrder, 4);
                            for (int j = 0; j < numRings; j++)
                            {
                                PointList pointList = _pointListStack.GetPointList();
                                ReadPointList(reader, subByteOrder, WkbGeometryType2Dimensions(wkbGeometryType), pointList);
                                multiPointList.Add(pointList);
                            }
                            multiPointLists.Add(multiPointList);
                            break;
                        }
                    default:
                        throw new OgcException(((TeltaTro.L10N.Resources)Resources.ResourceManager).GetString(OgcMessageKey.WkbExpectingWkbPolygon, ((int)wkbGeometryType).ToString()));
                }
            }
        }

        private OgcMultiPolygon ReadOgcMultiPolygon(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions)
        {
            OgcMultiPolygon ogcMultiPolygon = new OgcMultiPolygon(_pointListStack);
            ogcMultiPolygon.Dimensions = dimensions;
            ReadMultiplePolygons(reader, byteOrder, dimensions, ogcMultiPolygon.MultiPointLists);
            return ogcMultiPolygon;
        }

        private OgcTin ReadOgcTin(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions)
        {
            OgcTin ogcTin = new OgcTin(_pointListStack);
            ogcTin.Dimensions = dimensions;
            ReadMultiplePolygons(reader, byteOrder, dimensions, ogcTin.MultiPointLists);
            return ogcTin;
        }

        private OgcPolyHedralSurface ReadOgcPolyHedralSurface(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions)
        {
            OgcPolyHedralSurface ogcPolyHedralSurface = new OgcPolyHedralSurface(_pointListStack);
            ogcPolyHedralSurface.Dimensions = dimensions;
            ReadMultiplePolygons(reader, byteOrder, dimensions, ogcPolyHedralSurface.MultiPointLists);
            return ogcPolyHedralSurface;
        }
        private OgcGeometryCollection ReadOgcGeometryCollection(BinaryReader reader, ByteOrder byteOrder, Dimensions dimensions)
        {
            OgcGeometryCollection ogcGeometryCollection = new OgcGeometryCollection(_pointListStack);
            ogcGeometryCollection.Dimensions = dimensions;
            uint numGeometries = ReadCount(reader, byteOrder, 9);
            for (int i = 0; i < numGeometries; i++)
            {
                OgcGeometry geometry = ReadOgcGeometry(reader);
                ogcGeometryCollection.Geometries.Add(geometry);
            }
            return ogcGeometryCollection;
        }
    }
}
#endif
