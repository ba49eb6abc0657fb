/*
 * Holds an ordered list of IsoDistanceDefinition items and raises Added, Removed and Moved as it
 * changes. Inserts and removals pass through CollectionBase, which calls OnValidate first and the
 * Complete hooks after the inner list is updated; those hooks turn each change into an event with
 * the item and its position.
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
	/// A collection of IsoDistanceDefinition objects.
	/// </summary>
    public class IsoDistanceDefinitionList : CollectionBase
    {
        /// <summary>
        /// The public events below only forward subscriptions here; raising happens solely through
        /// the private helpers.
        /// </summary>
        private event CollectionEventHandler _addedEvent;
        private event CollectionEventHandler _removedEvent;
        private event CollectionEventHandler _movedEvent;
        #region constructors
        public IsoDistanceDefinitionList()
        {}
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
        /// Skips building event arguments when nobody listens; otherwise every handler gets the
        /// item and its index.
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
        /// A null value fails here with a localized message from the current session's resources,
        /// before the list is touched.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if (value == null)
                throw new ArgumentNullException("value", Engine.Session.Current.Resources.GetString("ArgumentNullException", "value"));

            if (!(value is IsoDistanceDefinition))
                throw new InvalidCastException(Engine.Session.Current.Resources.GetString("InvalidCastException",
                                                   value.GetType().FullName, typeof(IsoDistanceDefinition).FullName));
        }

        protected override void OnInsert(int index, object value){}

        protected override void OnInsertComplete(int index, object value)
        {
            OnAdded(value, index);
        }

        /// <summary>
        /// Routes a replacement through the empty remove and insert hooks, keeping set in step with
        /// single inserts and removes.
        /// </summary>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            OnRemove(index, oldValue);
            OnInsert(index, newValue);
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            OnRemoveComplete(index, oldValue);
            OnInsertComplete(index, newValue);
        }

        protected override void OnRemove(int index, object value){}

        /// <summary>
        /// Fires once the item is gone, so the index given is where it used to be; a throwing
        /// handler makes CollectionBase put the item back.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            OnRemoved(value, index);
        }

        /// <summary>
        /// Clear reports each item through Removed before the base class clears the now-empty inner
        /// list.
        /// </summary>
        protected override void OnClear(){while (Count > 0) List.RemoveAt(0);}

        /// <summary>
        /// No setter here; replacing an item needs the IList view. An index outside 0..Count-1
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public IsoDistanceDefinition this[int index]
        {
            get {return (IsoDistanceDefinition) List[index];}
        }

        public int Append(IsoDistanceDefinition item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            return List.Add(item);
        }

        public void Insert(int index, IsoDistanceDefinition item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            List.Insert(index, item);
        }

        /// <summary>
        /// Accepts only positions of existing items, 0 to Count-1, so Move cannot target the slot
        /// past the last item.
        /// </summary>
        private void ValidateIndex(int index, string argumentName)
        {
            if (index < 0 || index >= InnerList.Count)
                throw new ArgumentOutOfRangeException(argumentName, index, Session.Current.Resources.GetString("ArgumentOutOfRangeException", argumentName, index, 0, InnerList.Count));
        }

        public void Move(int fromIndex, int toIndex)
        {
            ValidateIndex(fromIndex, "fromIndex");
            ValidateIndex(toIndex, "toIndex");

            // The item is removed first, then reinserted; with [A,B,C], Move(2,0) yields [C,A,B]
            // and Moved reports C at 0.
            IsoDistanceDefinition obj = this[fromIndex];
            InnerList.RemoveAt(fromIndex);
            InnerList.Insert(toIndex, obj);
            OnMoved(obj, toIndex);
        }

        /// <summary>
        /// List.Remove validates, then drops the first item equal to this one; an item not in the
        /// list makes CollectionBase throw ArgumentException.
        /// </summary>
        public void Remove(IsoDistanceDefinition item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            List.Remove(item);
        }

        public int IndexOf(IsoDistanceDefinition item) {return List.IndexOf(item);}

        public bool Contains(IsoDistanceDefinition item) {return List.Contains(item);}

        public override string ToString()
        {
            return "";
        }
        #endregion // constructors
    }
}
