/*
 * Lets a caller remove, locate and reorder the label sources of a label layer. For Remove and
 * IndexOf, the layer is found from the source's Parent. Move is given the LabelLayer directly and
 * reorders its Sources by index.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// This class provides specialized label source positioning functionality.
	/// </summary>
    internal class LabelSourcePositioningHelper : ILayerPositioningHelper
	{
		/// <summary>
		/// Constructor for this class.
		/// </summary>
		public LabelSourcePositioningHelper()
		{
		}

        public void Remove(object childObj)
        {
            // Nothing is removed when the object is not a LabelSource or belongs to no layer.
            LabelLayer parentObj = GetParent(childObj);
            if (parentObj != null)
                parentObj.Sources.Remove((LabelSource)childObj);
        }

        public void Move(object parentObj, int fromIndex, int toIndex)
        {
            ((LabelLayer)parentObj).Sources.Move(fromIndex, toIndex);
        }

        public int IndexOf(object childObj)
        {
            int index = -1;
            LabelLayer parentObj = GetParent(childObj);
            if (parentObj != null)
                index = ((IList)parentObj.Sources).IndexOf(childObj);

            return index;
        }


        private LabelLayer GetParent(object childObj)
        {
            // Null means the object is not a LabelSource or its Parent is unset, and both callers
            // treat that as nothing to act on.
            LabelLayer parent = null;

            LabelSource labSource = childObj as LabelSource;
            if (labSource != null)
            {
                if (labSource.Parent != null)
                    parent = labSource.Parent;
            }

            return parent;
        }
	}
}
