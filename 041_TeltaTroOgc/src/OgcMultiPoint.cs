#if !MAPBASIC

namespace TeltaTro.Ogc
{
    internal class OgcMultiPoint : OgcGeometry
    {
        PointListStack _pointListStack;
        PointList _points;
        Dimensions _dimensions;

        public OgcMultiPoint(PointListStack pointListStack)
        {
            _pointListStack = pointListStack;
            _points = pointListStack.GetPointList();
        }

        public override OgcGeometryType GeometryType
        {
            get
            {
                return OgcGeometryType.MULTIPOINT;
            }
        }

        public Dimensions Dimensions
        {
            get
            {
                return _dimensions;
            }
            set
            {
                _dimensions = value;
            }
        }

        public int NumPoints
        {
            get
            {
                return _points.NumPoints;
            }
        }

        public PointList PointList
        {
            get
            {
                return _points;
            }
        }

        public PointMarshal this[int index]
        {
            get
            {
                return _points[index];
            }
        }

        public override void Dispose()
        {
            if (!Disposed)
            {
                _pointListStack.ReturnPointList(_points);
                _points = null;
            }
            base.Dispose();
        }
    }
}
#endif
