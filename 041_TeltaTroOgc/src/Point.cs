#if !MAPBASIC
namespace TeltaTro.Ogc
{
    internal struct Point
    {
        double _x;
        double _y;
        double _z;
        double _m;
        Dimensions _dimensions;

        public double X 
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        public double Y 
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        public double Z 
        {
            get
            {
                return _z;
            }
            set
            {
                _z = value;
            }
        }

        public double M 
        {
            get
            {
                return _m;
            }
            set
            {
                _m = value;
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

        #region "Override Object.Equals, GetHashCode(), operator==, operator!="
        public override int GetHashCode()
        {
            return (int)_x ^ (int)_y ^ (int)_z ^ (int)_m ^ (int)_dimensions;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Point))
                return false;
            return Equals((Point)obj);
        }

        public bool Equals(Point other)
        {
            return _dimensions == other._dimensions && _x == other._x && _y == other._y && _z == other._z && _m == other._m;
        }

        public static bool operator ==(Point point1, Point point2)
        {
            return point1.Equals(point2);
        }

        public static bool operator !=(Point point1, Point point2)
        {
            return !point1.Equals(point2);
        }
        #endregion
    }
}
#endif
