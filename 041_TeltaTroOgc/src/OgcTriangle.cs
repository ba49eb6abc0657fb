#if !MAPBASIC

namespace TeltaTro.Ogc
{
    internal class OgcTriangle : OgcGeometry
    {
        PointListStack _pointListStack;
        Dimensions _dimensions;
        MultiPointList _multiPointList = new MultiPointList();

        public OgcTriangle(PointListStack pointListStack)
        {
            _pointListStack = pointListStack;
        }

        public override OgcGeometryType GeometryType
        {
            get
            {
                return OgcGeometryType.TRIANGLE;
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

        public MultiPointList MultiPointList
        {
            get
            {
                return _multiPointList;
            }
        }

        public override void Dispose()
        {
            if (!Disposed)
            {
                _multiPointList.ReturnPointLists(_pointListStack);
                _multiPointList = null;
            }
            base.Dispose();
        }
    }
}
#endif
