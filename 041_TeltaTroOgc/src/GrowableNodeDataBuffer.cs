#if !MAPBASIC
namespace TeltaTro.Ogc
{
    internal class GrowableNodeDataBuffer
    {
        TeltaTro.Geometry.DPoint[] _dpnts;
        bool _hasM;
        double[] _m;
        bool _hasZ;
        double[] _z;
        int _size = -1;

        public GrowableNodeDataBuffer(int initialSize)
        {
            _dpnts = new TeltaTro.Geometry.DPoint[initialSize];
            _z = new double[initialSize];
            _m = new double[initialSize];
            Reset();
        }

        public void Grow(int growAmount)
        {
            if (_size + growAmount >= _dpnts.Length)
            {
                int newSize = _dpnts.Length + growAmount +10;
                TeltaTro.Geometry.DPoint[] newDPnts = new TeltaTro.Geometry.DPoint[newSize];
                double[] newZ = new double[newSize];
                double[] newM = new double[newSize];
                for (int i = 0; i < _size; i++)
                {
                    newDPnts[i] = _dpnts[i];
                    newZ[i] = _z[i];
                    newM[i] = _m[i];
                }
                _dpnts = newDPnts;
                _z = newZ;
                _m = newM;
            }
            _size += growAmount;
        }

        public void Reset()
        {
            _hasM = false;
            _hasZ = false;
            _size = 0;
        }

        public int Size
        {
            get
            {
                return _size;
            }
        }

        public TeltaTro.Geometry.DPoint[] Points
        {
            get
            {
                return _dpnts;
            }
        }

        public bool HasZ
        {
            get
            {
                return _hasZ;
            }
            set
            {
                _hasZ = value;
            }
        }

        public bool HasM
        {
            get
            {
                return _hasM;
            }
            set
            {
                _hasM = value;
            }
        }
        
        public double[] Z
        {
            get
            {
                return _z;
            }
        }

        public double[] M
        {
            get
            {
                return _m;
            }
        }
    }
}
#endif
