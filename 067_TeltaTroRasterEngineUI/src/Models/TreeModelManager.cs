/*
 * GetTreeModel returns a new, empty list of group items on every call.
 */
using System;
using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.Models
{
    public class TreeModelManager
    {
        public IList<DragableGroupItem> GetTreeModel()
        {
            var random = new Random(3);

            var groupList = new List<DragableGroupItem>();

            return groupList;
        }
    }
}
