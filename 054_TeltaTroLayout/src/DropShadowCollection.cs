/*
 * Stores drop-shadow settings for layout items in a plain list, one entry per key string, and
 * every lookup scans that list from the start. Add inserts a new entry or updates an existing one.
 * The query methods fall back to no shadow and zero offsets when a key is absent, so callers do
 * not need to check that the key exists first.
 */
using System.Collections;
using TeltaTro.Data;

namespace TeltaTro.Layout
{
    /// <summary>
    /// One shadow entry. Modify changes its fields in place rather than replacing the object.
    /// </summary>
    internal class DropShadowItem
    {
        internal string _keyString;
        internal double _xOffset;
        internal double _yOffset;
        internal bool   _visible;
        public DropShadowItem(string keyString, double xOffset, double yOffset, bool visible)
        {
            _keyString = keyString;
            _xOffset = xOffset;
            _yOffset = yOffset;
            _visible = visible;
        }
    }

    internal class DropShadowCollection : CollectionBase
    {
        internal DropShadowCollection()
        {
        }

        internal void Add(string keyString, double xOffset, double yOffset, bool visible )
        {
            // If the key already exists, the entry is updated in place instead of a second one
            // being appended, so each key string appears at most once in the list.
            if (this[keyString] != null) 
            {
                Modify(keyString, xOffset, yOffset, true);
                return;
            }
            DropShadowItem drop = new DropShadowItem(keyString, xOffset, yOffset, visible);
            List.Add(drop);
        }

        internal void Remove(string keyString)
        {
            DropShadowItem item = this[keyString];
            if (item != null) List.Remove(item);
        }

        internal void Modify(string keyString, double xOffset, double yOffset, bool visible)
        {
            // An unknown key is ignored and no entry is created.
            DropShadowItem item = this[keyString];
            if (item != null)
            {
                item._xOffset = xOffset;
                item._yOffset = yOffset;
                item._visible = visible;
            }
        }
        internal bool HasDropShadow(string keyString) 
        {
            DropShadowItem item = this[keyString];
            return (item != null && item._visible);
        }
        internal double HorizontalOffset(string keyString) 
        {
            DropShadowItem item = this[keyString];
            return item != null ? item._xOffset : 0;
        }
        internal double VerticalOffset(string keyString) 
        {
            DropShadowItem item = this[keyString];
            return item != null ? item._yOffset : 0;
        }
        /// <summary>
        /// Linear search using string equality, so matching is case-sensitive and ordinal. It
        /// returns null when no entry matches.
        /// </summary>
        internal DropShadowItem this[string keyString]
        {
            get
            {
                foreach (DropShadowItem item in List)
                {
                    if (item._keyString == keyString) return item;
                }
                return null;
            }
            set 
            {
            }
        }
    }
}
