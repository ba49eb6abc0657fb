using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace TeltaTro.MelsaNex.Base
{
  /// <summary>
  /// Modification of ObservableCollection that allows sorting and supports
  /// INotifyCollectionChanged events.
  /// 
  /// This is extremely slow for updating a binding so do not use it if you
  /// plan to do frequent updates.
  /// </summary>
  /// <typeparam name="T"> The item type</typeparam>
  public class SortableObservableCollection<T> : ObservableCollection<T>
  {
    #region Constructors

    public SortableObservableCollection()
    {
    }

    public SortableObservableCollection(List<T> list)
      : base(list)
    {
    }

    public SortableObservableCollection(IEnumerable<T> collection)
      : base(collection)
    {
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// Sorts in place with Move calls so bindings receive move notifications instead of a reset.
    /// </summary>
    public void Sort<TKey>(System.Func<T, TKey> keySelector, ListSortDirection direction)
    {
      switch (direction)
      {
        case ListSortDirection.Ascending:
          {
            ApplySort(Items.OrderBy(keySelector));
            break;
          }
        case ListSortDirection.Descending:
          {
            ApplySort(Items.OrderByDescending(keySelector));
            break;
          }
      }
    }

    public void Sort<TKey>(System.Func<T, TKey> keySelector, IComparer<TKey> comparer)
    {
      ApplySort(Items.OrderBy(keySelector, comparer));
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Each item is moved to its sorted index in turn; earlier items are already placed, so later
    /// moves leave them in place.
    /// </summary>
    private void ApplySort(IEnumerable<T> sortedItems)
    {
      var sortedItemsList = sortedItems.ToList();

      foreach (var item in sortedItemsList)
      {
        // IndexOf locates items by equality, so duplicate or equal items resolve to the first
        // match.
        Move(IndexOf(item), sortedItemsList.IndexOf(item));
      }
    }

    #endregion Private Methods
  }
}
