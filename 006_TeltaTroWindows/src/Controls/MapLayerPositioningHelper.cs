/*
 * Lets a caller remove, locate and reorder map layers. Remove and IndexOf find the owning
 * LayersBase through the layer's Parent. Move accepts either a Map, in which case its Layers
 * collection is used, or a LayersBase.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// This class provides specialized Map layers positioning functionality.
	/// </summary>
    internal class MapLayerPositioningHelper : ILayerPositioningHelper
	{
		/// <summary>
		/// Constructor for this class.
		/// </summary>
		public MapLayerPositioningHelper()
		{
		}

        public void Remove(object childObj)
        {
            LayersBase parentObj = GetParent(childObj);
            if (parentObj != null)
                parentObj.Remove((IMapLayer)childObj);
        }

        public int IndexOf(object childObj)
        {
            // -1 means the object is not an IMapLayer, has no parent, or is not in that
            // collection.
            int index = -1;
            LayersBase parentObj = GetParent(childObj);
            if (parentObj != null)
                index = ((IList)parentObj).IndexOf((IMapLayer)childObj);

            return index;
        }

        public void Move(object parentObj, int fromIndex, int toIndex)
        {

            // A Map is redirected to its Layers. Any other type is cast to LayersBase, which
            // throws InvalidCastException when the object is not one.
            if (parentObj is Map)
                ((Map)parentObj).Layers.Move(fromIndex, toIndex);
            else
                ((LayersBase)parentObj).Move(fromIndex, toIndex);
        }

        private LayersBase GetParent(object childObj)
        {
            LayersBase parent = null;

            IMapLayer layer = childObj as IMapLayer;
            if (layer != null)
            {
                if (layer.Parent != null)
                    parent = layer.Parent;
            }

            return parent;
        }
	}
}
