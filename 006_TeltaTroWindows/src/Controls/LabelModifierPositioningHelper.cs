/*
 * Lets a caller remove, locate and reorder label modifiers. Remove and IndexOf reach the owning
 * LabelSource through the modifier's Parent and act on its Modifiers list. Move receives the
 * LabelSource itself and shifts an entry from one index to another.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// This class provides specialized label modifier positioning functionality.
	/// </summary>
    internal class LabelModifierPositioningHelper : ILayerPositioningHelper
	{
		/// <summary>
		/// Constructor for this class.
		/// </summary>
		public LabelModifierPositioningHelper()
		{
		}

        public void Remove(object childObj)
        {
            LabelSource parentObj = GetParent(childObj);
            if (parentObj != null)
                parentObj.Modifiers.Remove((LabelModifier)childObj);
        }

        public void Move(object parentObj, int fromIndex, int toIndex)
        {
            ((LabelSource)parentObj).Modifiers.Move(fromIndex, toIndex);
        }

        public int IndexOf(object childObj)
        {
            // Stays -1 unless the object is a LabelModifier that is attached to a parent.
            int index = -1;
            LabelSource parentObj = GetParent(childObj);
            if (parentObj != null)
                index = ((IList)parentObj.Modifiers).IndexOf(childObj);

            return index;
        }

        private LabelSource GetParent(object childObj)
        {
            LabelSource parent = null;

            LabelModifier modifier = childObj as LabelModifier;
            if (modifier != null)
            {
                // Parent is cast to LabelSource, so a parent of any other type throws
                // InvalidCastException here instead of giving null.
                if (modifier.Parent != null)
                    parent = (LabelSource)modifier.Parent;
            }

            return parent;
        }
	}
}
