using System;
using System.Collections.ObjectModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// An observable collection that also reports each added item by itself.
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public event EventHandler<T> ItemAdded;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            ItemAdded?.Invoke(this, item);
        }
    }
}
