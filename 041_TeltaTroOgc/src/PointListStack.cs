#if !MAPBASIC
using System.Collections.Generic;

namespace TeltaTro.Ogc
{
    internal class PointListStack
    {
        Stack<PointList> _cache;

        public PointListStack()
        {
        }

        public PointList GetPointList()
        {
            if (_cache != null && _cache.Count > 0)
            {
                PointList pointList = _cache.Pop();
                pointList.Reset();
                return pointList;
            }
            return new PointList();
        }
        public void ReturnPointList(PointList pointList)
        {
            if (_cache == null)
                _cache = new Stack<PointList>();
            _cache.Push(pointList);
        }
    }
}
#endif
