using System.Collections;
using System.Collections.Generic;

namespace TeltaTro.Types
{
    /// <summary>
    /// Works like ITeltaTroControlCollection but has no ControlType argument, so it creates only one
    /// kind of item.
    /// </summary>
    public interface ITeltaTroGalleryGroupCollection : IList<ITeltaTroControl>
    {
        ITeltaTroControl Create(string name,
            string caption = null);

        ITeltaTroControl Add(string name,
            string caption = null);

        ITeltaTroControl Insert(int index,
            string name,
            string caption = null);

        bool Remove(string name);

        ITeltaTroControl this[string name]
        {
            get;
        }
    }
}
