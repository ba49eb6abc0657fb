using System;
using System.Collections.Generic;
using System.Linq;


namespace TeltaTro.Types
{
    /// <summary>
    /// Provides enumeration, indexing and search listt of LayoutDesigner present in TeltaTro.
    /// </summary>
    [MapBasicExclude]
    public interface ILayoutDesignerList : IEnumerable<ILayoutDesigner>
    {
        /// <summary>
        /// Index the LayoutDesigner (Frame).
        /// Index 0 indexes the first item. Valid values range from 0 (zero) to integer expression-1 where integer expression is the value returned by the LayoutDesigners.Count property.
        /// Invalid index values cause an object not found error. 
        /// </summary>
        /// <param name="index">argument selects the LayoutDesigners (FrameControl) to return. </param>
        /// <returns>The specified (by index) LayoutDesigner (FrameControl)</returns>
        ILayoutDesigner this[int index] { get; }

        /// <summary>
        /// Returns the number of LayoutDesigners in the Frame collection, ie. How many frames TeltaTro is showing in the Layout in all pages.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Returns the index of the LayoutDesigner in the list. 
        /// </summary>
        /// <param name="item">LayoutDesigner to be searched in the List</param>
        /// <returns>The index of the LayoutDesigner in the list, or -1 if the object is not found.</returns>
        int IndexOf(ILayoutDesigner item);

        /// <summary>
        /// Returns True if the specified LayoutDessigner is in the list. Otherwise returns False.
        /// </summary>
        /// <param name="item">Entire LayoutDesigner</param>
        /// <returns>True if the specified object is in the list</returns>
        bool Contains(ILayoutDesigner item);

        /// <summary>
        /// Copys the entire list to an object.
        /// </summary>
        /// <param name="array">Object to specify to while copying the list</param>
        /// <param name="arrayIndex">Index of the TeltaTro Frames</param>
        void CopyTo(ILayoutDesigner[] array, int arrayIndex);
    }
}
