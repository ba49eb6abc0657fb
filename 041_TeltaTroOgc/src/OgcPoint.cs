#if !MAPBASIC
namespace TeltaTro.Ogc
{
    internal class OgcPoint : OgcGeometry, PointMarshal
    {
        Point _point;

        public OgcPoint()
        {
            _point.Dimensions = Dimensions.Empty;
        }

        public override OgcGeometryType GeometryType
        {
            get
            {
                return OgcGeometryType.POINT;
            }
        }

        public double X 
        {
            get
            {
                return _point.X;
            }
            set
            {
                _point.X = value;
            }
        }

        public double Y 
        {
            get
            {
                return _point.Y; 
            }
            set
            {
                _point.Y = value;
            }
        }

        public double Z 
        {
            get
            {
                return _point.Z;
            }
            set
            {
                _point.Z = value;
            }
        }

        public double M 
        {
            get
            {
                return _point.M;
            }
            set
            {
                _point.M = value;
            }
        }

        public Dimensions Dimensions
        {
            get
            {
                return _point.Dimensions;
            }
            set
            {
                _point.Dimensions = value;
            }
        }
    }
}
#endif
