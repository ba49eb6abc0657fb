/*
 * Keeps an ordered list of IsoCost items and notifies subscribers of changes. Typed methods go
 * through the CollectionBase List view, whose hooks validate each value and, after the inner list
 * changes, raise Added or Removed with the item and its index; Move edits InnerList directly and
 * raises only Moved.
 */
using System;
using System.Collections;
using TeltaTro.L10N;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Routing
{
	/// <summary>
	/// A collection of IsoCost objects.
	/// </summary>
    public class IsoCostList : CollectionBase
    {
        /// <summary>
        /// Each backing delegate stays null until a handler subscribes, which is why the raise
        /// helpers test for null first.
        /// </summary>
        private event CollectionEventHandler _addedEvent;
        private event CollectionEventHandler _removedEvent;
        private event CollectionEventHandler _movedEvent;
        #region constructors
        public IsoCostList()
        {
        }
        public event CollectionEventHandler Added
        {
            add { _addedEvent += value; }
            remove { _addedEvent -= value; }
        }

        public event CollectionEventHandler Removed
        {
            add { _removedEvent += value; }
            remove { _removedEvent -= value; }
        }

        public event CollectionEventHandler Moved
        {
            add { _movedEvent += value; }
            remove { _movedEvent -= value; }
        }

        /// <summary>
        /// Handlers run synchronously, in subscription order, with this list as sender.
        /// </summary>
        private void OnAdded(object Item, int Position)
        {
            if (_addedEvent != null)
            {
                CollectionEventArgs e = new CollectionEventArgs(Item, Position);
                _addedEvent(this, e);
            }
        }

        private void OnRemoved(object Item, int Position)
        {
            if (_removedEvent != null)
            {
                CollectionEventArgs e = new CollectionEventArgs(Item, Position);
                _removedEvent(this, e);
            }
        }

        private void OnMoved(object Item, int Position)
        {
            if (_movedEvent != null)
            {
                CollectionEventArgs e = new CollectionEventArgs(Item, Position);
                _movedEvent(this, e);
            }
        }

        /// <summary>
        /// Runs before every insert, set and remove through List; the type test guards callers of
        /// the IList view, as the typed methods accept only IsoCost.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if (value == null)
                throw new ArgumentNullException("value", Engine.Session.Current.Resources.GetString("ArgumentNullException", "value"));

            if (!(value is IsoCost))
                throw new InvalidCastException(Engine.Session.Current.Resources.GetString("InvalidCastException", value.GetType().FullName, typeof(IsoCost).FullName));
        }

        protected override void OnInsert(int index, object value) { }

        /// <summary>
        /// Fires after the item is stored; if a handler throws, CollectionBase takes the item out
        /// again and rethrows.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            OnAdded(value, index);
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {
            OnRemove(index, oldValue);
            OnInsert(index, newValue);
        }

        /// <summary>
        /// A replacement through the IList view reports Removed for the old value, then Added for
        /// the new one, at the same index.
        /// </summary>
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            OnRemoveComplete(index, oldValue);
            OnInsertComplete(index, newValue);
        }

        protected override void OnRemove(int index, object value) { }

        protected override void OnRemoveComplete(int index, object value)
        {
            OnRemoved(value, index);
        }

        /// <summary>
        /// Empties from the front so each item raises Removed; three items give three events, all
        /// at position 0.
        /// </summary>
        protected override void OnClear() { while (Count > 0) List.RemoveAt(0); }

        public IsoCost this[int index]
        {
            get { return (IsoCost)List[index]; }
        }

        public int Append(IsoCost item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            return List.Add(item);
        }

        /// <summary>
        /// index may equal Count to append; beyond 0..Count, CollectionBase throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int index, IsoCost item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            List.Insert(index, item);
        }

        private void ValidateIndex(int index, string argumentName)
        {
            if (index < 0 || index >= InnerList.Count)
                throw new ArgumentOutOfRangeException(argumentName, index, Session.Current.Resources.GetString("ArgumentOutOfRangeException", argumentName, index, 0, InnerList.Count));
        }

        /// <summary>
        /// toIndex counts after the removal: with [A,B,C], Move(0,2) gives [B,C,A] and raises Moved
        /// for A at 2; no Added or Removed fires.
        /// </summary>
        public void Move(int fromIndex, int toIndex)
        {
            ValidateIndex(fromIndex, "fromIndex");
            ValidateIndex(toIndex, "toIndex");

            IsoCost obj = this[fromIndex];
            InnerList.RemoveAt(fromIndex);
            InnerList.Insert(toIndex, obj);
            OnMoved(obj, toIndex);
        }

        public void Remove(IsoCost item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            List.Remove(item);
        }

        /// <summary>
        /// Nulls are never stored, so a null argument yields -1 here and false from Contains.
        /// </summary>
        public int IndexOf(IsoCost item) { return List.IndexOf(item); }

        public bool Contains(IsoCost item) { return List.Contains(item); }

        public override string ToString()
        {
            return "";
        }
        #endregion // constructors
    }
}
