/*
 * Lets a caller remove, locate and reorder feature style modifiers. Remove and IndexOf find the
 * collection through the modifier's own Parent. Move is instead given the owning FeatureLayer and
 * shifts an entry within its Modifiers by index.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// This class provides specialized feature style modifier positioning functionality.
	/// </summary>
    internal class FeatureModifierPositioningHelper : ILayerPositioningHelper
	{
		/// <summary>
		/// Constructor for this class.
		/// </summary>
		public FeatureModifierPositioningHelper()
		{
		}

        public void Remove(object childObj)
        {
            // A non-modifier or a detached modifier gives null here, and Remove then does nothing.
            FeatureStyleModifiers parentObj = GetParent(childObj);
            if (parentObj != null)
                parentObj.Remove((FeatureStyleModifier)childObj);
        }

        public void Move(object parentObj, int fromIndex, int toIndex)
        {
            ((FeatureLayer)parentObj).Modifiers.Move(fromIndex, toIndex);
        }

        public int IndexOf(object childObj)
        {
            // Stays -1 when the object is not a modifier or has no parent, which is the same value
            // IList.IndexOf gives for an item it cannot find.
            int index = -1;
            FeatureStyleModifiers parentObj = GetParent(childObj);
            if (parentObj != null)
                index = ((IList)parentObj).IndexOf(childObj);

            return index;
        }

        private FeatureStyleModifiers GetParent(object childObj)
        {
            // The as-cast gives null instead of throwing, so any object that is not a
            // FeatureStyleModifier returns null.
            FeatureStyleModifiers parent = null;

            FeatureStyleModifier modifier = childObj as FeatureStyleModifier;
            if (modifier != null)
            {
                if (modifier.Parent != null)
                    parent = modifier.Parent;
            }

            return parent;
        }
	}
}
