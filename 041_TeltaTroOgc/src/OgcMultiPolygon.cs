#if !MAPBASIC
namespace TeltaTro.Ogc
{
    internal class OgcMultiPolygon : OgcGeometry
    {
        PointListStack _pointListStack;
        Dimensions _dimensions;
        MultiPointLists _multiPointLists = new MultiPointLists();

        public OgcMultiPolygon(PointListStack pointListStack)
        {
            _pointListStack = pointListStack;
        }

        public override OgcGeometryType GeometryType
        {
            get
            {
                return OgcGeometryType.MULTIPOLYGON;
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
        public MultiPointLists MultiPointLists
        {
            get
            {
                return _multiPointLists;
            }
        }

        public override void Dispose()
        {
            if (!Disposed)
            {
                _multiPointLists.ReturnPointLists(_pointListStack);
                _multiPointLists = null;
            }
            base.Dispose();
        }
    }
}
#endif
