#if !MAPBASIC
using System.Collections.Generic;

namespace TeltaTro.Ogc
{
    internal class OgcGeometryCollection : OgcGeometry
    {
        PointListStack _pointListStack;
        Dimensions _dimensions;
        List<OgcGeometry> _geometries = new List<OgcGeometry>();

        public OgcGeometryCollection(PointListStack pointListStack)
        {
            _pointListStack = pointListStack;
        }

        public override OgcGeometryType GeometryType
        {
            get
            {
                return OgcGeometryType.GEOMETRYCOLLECTION;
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

        public List<OgcGeometry> Geometries
        {
            get
            {
                return _geometries;
            }
        }

        public override void Dispose()
        {
            if (!Disposed)
            {
                foreach (OgcGeometry geometry in _geometries)
                    geometry.Dispose();
                _geometries = null;
            }
            base.Dispose();
        }
    }
}
#endif
