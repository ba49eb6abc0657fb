#if !MAPBASIC
using System.Collections.Generic;

namespace TeltaTro.Ogc
{
    internal class MultiPointList : List<PointList>
    {
        public MultiPointList()
        {
        }

        internal void ReturnPointLists(PointListStack pointListStack)
        {
            foreach (PointList pointList in this)
                pointListStack.ReturnPointList(pointList);
        }
    }

    internal class MultiPointLists : List<MultiPointList>
    {
        public MultiPointLists()
        {
        }

        internal void ReturnPointLists(PointListStack pointListStack)
        {
            foreach (MultiPointList multiPointList in this)
                    multiPointList.ReturnPointLists(pointListStack);
        }
    }
}
#endif
