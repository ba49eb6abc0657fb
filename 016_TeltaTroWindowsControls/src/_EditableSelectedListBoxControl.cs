using System;
using System.Windows.Forms;



namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// AddRemoveItem implements the IAddRemoveItem Interface
    /// </summary>
    public class AddRemoveItem : IAddRemoveItem, IComparable
    {
        /// <summary>Creates an item with the given display name and flags</summary>
		public AddRemoveItem(string displayName, bool isFixedItem, bool isRemoveableOnly, bool isExecutable)
        {
            // A null or empty display name is rejected because ToString returns it as the text
            // shown in the list.
            if (displayName == null)
                throw new ArgumentNullException("displayName");

            if (displayName.Length == 0)
                throw new ArgumentException("displayName");           
 
            _displayName = displayName;
            _isFixedItem = isFixedItem;
            _isRemoveableOnly = isRemoveableOnly;
            _isExecutable = isExecutable;

		}

        /// <summary>Returns whether this item is executable</summary>
        public bool IsExecutable()
        {
            return _isExecutable;
        }

        /// <summary>Returns whether this item is fixed</summary>
        public bool IsFixedItem()
        {
            return _isFixedItem;
        }

        /// <summary>Returns whether this item can only be removed</summary>
        public bool IsRemoveableOnly()
        {
            return _isRemoveableOnly;
        }

        /// <summary>
        /// The Execute method here does nothing
        /// </summary>
        public void Execute()
        {
            // do nothing
        }

        /// <summary>
        /// Index is the only sort key used by CompareTo; the display name and flags play no part in
        /// ordering.
        /// </summary>
        public int Index
        {
            get { return _index;  }
            set { _index = value; }
        }

        /// <summary>Returns a string representation for this object</summary>
		public override string ToString()
		{
			return _displayName;
		}

        /// <summary>Returns &lt; 0 if this instance preceeds val in the sort order; zero if this instance's index equals val; greater than zero otherwise</summary>
        public int CompareTo(object indexVal)
        {
            // Any IAddRemoveItem can be compared, not just AddRemoveItem, since only its Index is
            // read.
            if (indexVal is IAddRemoveItem)
            {
                IAddRemoveItem object2 = (IAddRemoveItem)indexVal;

                return _index.CompareTo(object2.Index);
            }
            else
            {
                throw new System.ArgumentException(TeltaTro.Windows.L10NUtils.Resources.GetString("AddRemove.NotAddRemoveItem"));
            }
        }

		/// <summary>Data Members</summary>
		private string _displayName;
        private bool _isExecutable;
        private bool _isFixedItem;
        private bool _isRemoveableOnly;
        private int _index;

	}

    /// <summary>
    /// The item is fixed at construction, while IsFixedItem can be set afterwards by a handler.
    /// </summary>
    public class AddRemoveEventArgs : System.EventArgs
    {
        /// <summary>
        /// With this constructor SelectedItem is null.
        /// </summary>
        public AddRemoveEventArgs()
            : this(null)
        {
        }

        public AddRemoveEventArgs(object item)
        {
            m_SelectedItem = item;
        }

        public object SelectedItem
        {
            get { return m_SelectedItem; }
        }

        public bool IsFixedItem
        {
            get { return m_isFixedItem; }
            set { m_isFixedItem = value; }
        }

        private object m_SelectedItem;
        private bool m_isFixedItem;
    }
}
