#if !MAPBASIC
namespace TeltaTro.Ogc
{
    internal class PointList
    {
        GrowableNodeDataBufferPointMarshal _marshal;
        GrowableNodeDataBuffer _buffer = new GrowableNodeDataBuffer(100);

        internal PointList()
        {
            _marshal = new GrowableNodeDataBufferPointMarshal(_buffer, 0);
        }

        internal void Reset()
        {
            _buffer.Reset();
        }

        public int NumPoints
        {
            get
            {
                return _buffer.Size;
            }
        }

        public GrowableNodeDataBuffer NodeBuffer
        {
            get
            {
                return _buffer;
            }
        }

        public PointMarshal this[int index] 
        {
            get
            {
                if (index >= _buffer.Size)
                    _buffer.Grow(1);
                _marshal.Index = index;
                return _marshal;
            }
        }
    }
}
#endif
