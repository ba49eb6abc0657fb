#if !MAPBASIC
namespace TeltaTro.Ogc
{
    internal class OgcLineString : OgcGeometry
    {
        PointListStack _pointListStack;
        PointList _points;
        Dimensions _dimensions;

        public OgcLineString(PointListStack pointListStack)
        {
            _pointListStack = pointListStack;
            _points = _pointListStack.GetPointList();
        }

        public override OgcGeometryType GeometryType
        {
            get
            {
                return OgcGeometryType.LINESTRING;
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

        public PointList PointList 
        {
            get
            {
                return _points;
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
