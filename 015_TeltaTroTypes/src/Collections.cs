using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace TeltaTro.Types
{
    /// <summary>
    /// A dictionary that crosses application domains by value and takes whole sets of entries.
    /// </summary>
    [Serializable]
    public class TeltaTroDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IReadOnlyDictionary<TKey, TValue>
    {
        public TeltaTroDictionary()
        {
        }

        protected TeltaTroDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public void AddRange(IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            foreach (var item in items)
            {
                this[item.Key] = item.Value;
            }
        }
    }

    /// <summary>
    /// A list that add-ins reach by reference from another application domain; it tells of
    /// changes through PropertyChanged ("Count", "Item[]").
    /// </summary>
    public abstract class TeltaTroObservableCollection<T> : CrossAppDomainObject, IReadOnlyList<T>, INotifyPropertyChanged
    {
        [NonSerialized]
        protected readonly ObservableCollection<T> _source;

        protected TeltaTroObservableCollection(IEnumerable<T> items)
        {
            _source = items == null ? new ObservableCollection<T>() : new ObservableCollection<T>(items);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual T this[int index] => _source[index];

        public int Count => _source.Count;

        public int IndexOf(T item) => _source.IndexOf(item);

        public bool Contains(T item) => _source.Contains(item);

        public void CopyTo(T[] array, int arrayIndex) => _source.CopyTo(array, arrayIndex);

        public virtual IEnumerator<T> GetEnumerator() => new TeltaTroCollectionEnumerator<T>(_source.GetEnumerator());

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal void Add(T item)
        {
            _source.Add(item);
            OnChanged();
        }

        internal bool Remove(T item)
        {
            var removed = _source.Remove(item);
            if (removed)
            {
                OnChanged();
            }
            return removed;
        }

        internal void Insert(int index, T item)
        {
            _source.Insert(index, item);
            OnChanged();
        }

        public void Clear()
        {
            _source.Clear();
            OnChanged();
        }

        /// <summary>
        /// Removes, then adds, and tells of the change once.
        /// </summary>
        internal void AddRemoveItems(List<T> addList, List<T> removeList)
        {
            foreach (var item in removeList ?? Enumerable.Empty<T>())
            {
                _source.Remove(item);
            }
            foreach (var item in addList ?? Enumerable.Empty<T>())
            {
                _source.Add(item);
            }
            OnChanged();
        }

        protected void OnChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Count"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
        }
    }

    /// <summary>
    /// An enumerator that add-ins reach by reference from another application domain.
    /// </summary>
    public class TeltaTroCollectionEnumerator<T> : CrossAppDomainObject, IEnumerator<T>
    {
        [NonSerialized]
        private readonly IEnumerator<T> _enumerator;

        public TeltaTroCollectionEnumerator(IEnumerator<T> enumerator)
        {
            _enumerator = enumerator;
        }

        public virtual T Current => _enumerator.Current;

        object IEnumerator.Current => Current;

        public bool MoveNext() => _enumerator.MoveNext();

        public void Reset() => _enumerator.Reset();
    }

    /// <summary>
    /// An observable collection that can take many items and tell of them once.
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx()
        {
        }

        public ObservableCollectionEx(IEnumerable<T> items) : base(items)
        {
        }

        /// <summary>
        /// Raised with each item that Add or Insert puts in the collection.
        /// </summary>
        public event EventHandler<T> ItemAdded;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            ItemAdded?.Invoke(this, item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Items.Add(item);
            }
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
