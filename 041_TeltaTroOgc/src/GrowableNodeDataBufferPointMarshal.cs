#if !MAPBASIC
using TeltaTro.Geometry;

namespace TeltaTro.Ogc
{
    internal class GrowableNodeDataBufferPointMarshal : PointMarshal
    {
        GrowableNodeDataBuffer _buffer;
        int _index;

        public GrowableNodeDataBufferPointMarshal(GrowableNodeDataBuffer buffer, int index)
        {
            _buffer = buffer;
            _index = index;
        }

        internal int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        public double X 
        { 
            get 
            { 
                return _buffer.Points[_index].x; 
            } 
            set 
            { 
                _buffer.Points[_index].x = value;
            }
        }

        public double Y 
        { 
            get 
            {
                return _buffer.Points[_index].y; 
            } 
            set 
            { 
                _buffer.Points[_index].y = value; 
            } 
        }

        public double Z 
        { 
            get 
            { 
                return _buffer.Z[_index]; 
            } 
            set 
            { 
                _buffer.Z[_index] = value; 
            }
        }

        public double M 
        { 
            get 
            { 
                return _buffer.M[_index]; 
            } 
            set 
            { 
                _buffer.M[_index] = value; 
            } 
        }

        public Dimensions Dimensions 
        { 
            get 
            {
                if (_buffer.HasZ && _buffer.HasM)
                    return Dimensions.XYZM;
                else if (_buffer.HasZ)
                    return Dimensions.XYZ;
                else if (_buffer.HasM)
                    return Dimensions.XYM;
                else
                    return Dimensions.XY;
            }
            set
            {
                switch (value)
                {
                    case Dimensions.XYZM:
                        _buffer.HasZ = true;
                        _buffer.HasM = true;
                        break;
                    case Dimensions.XYZ:
                        _buffer.HasZ = true;
                        _buffer.HasM = false;
                        break;
                    case Dimensions.XYM:
                        _buffer.HasZ = false;
                        _buffer.HasM = true;
                        break;
                    default:
                        _buffer.HasZ = false;
                        _buffer.HasM = false;
                        break;
                }
            }
        }
    }
}
#endif
