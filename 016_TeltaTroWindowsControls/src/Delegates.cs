using System;

namespace TeltaTro.Windows.Controls
{
    #region ItemSelectedEventHandler
    /// <summary>
    /// Event handler for an item (selection) is made
    /// </summary>
    public delegate void ItemSelectedEventHandler(Object sender, AddRemoveEventArgs e);
    #endregion // ItemSelectedEventHandler
}
