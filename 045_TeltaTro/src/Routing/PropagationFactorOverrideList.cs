/*
 * Keeps the ordered overrides that pair a RoadType with a propagation factor, with the same change
 * events as the other typed lists, and can report the overridden road types as an array. Added and
 * Removed come from the CollectionBase Complete hooks, after the inner list changes; Move
 * rearranges InnerList itself and raises only Moved; GetOverridenRoadTypes reads InnerList without
 * raising anything.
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
	/// A collection of PropagationFactorOverride objects.
	/// </summary>
    public class PropagationFactorOverrideList : CollectionBase
    {
        /// <summary>
        /// Null until a handler subscribes; the accessors below add and remove handlers on these
        /// fields.
        /// </summary>
        private event CollectionEventHandler _addedEvent;
        private event CollectionEventHandler _removedEvent;
        private event CollectionEventHandler _movedEvent;
        #region constructors
        public PropagationFactorOverrideList()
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

        private void OnAdded(object Item, int Position)
        {
            if (_addedEvent != null)
            {
                CollectionEventArgs e = new CollectionEventArgs(Item, Position);
                _addedEvent(this, e);
            }
        }

        /// <summary>
        /// Same pattern as OnAdded, but called only from OnRemoveComplete, after the item has left
        /// the list.
        /// </summary>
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
        /// Duplicate road types pass validation; the list does not check that each RoadType appears
        /// once.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if (value == null)
                throw new ArgumentNullException("value", Engine.Session.Current.Resources.GetString("ArgumentNullException", "value"));

            if (!(value is PropagationFactorOverride))
                throw new InvalidCastException(Engine.Session.Current.Resources.GetString("InvalidCastException",
                                                   value.GetType().FullName, typeof(PropagationFactorOverride).FullName));
        }

        protected override void OnInsert(int index, object value){}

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
        /// On replacement, CollectionBase restores the old value if a handler here throws.
        /// </summary>
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            OnRemoveComplete(index, oldValue);
            OnInsertComplete(index, newValue);
        }

        protected override void OnRemove(int index, object value){}

        protected override void OnRemoveComplete(int index, object value)
        {
            OnRemoved(value, index);
        }

        /// <summary>
        /// Each removal goes through List, so OnValidate, Removed and the rollback on a throwing
        /// handler apply per item; the base Clear then empties an already empty inner list.
        /// </summary>
        protected override void OnClear(){while (Count > 0) List.RemoveAt(0);}

        public PropagationFactorOverride this[int index]
        {
            get {return (PropagationFactorOverride) List[index];}
        }

        /// <summary>
        /// Added fires inside List.Add, before this returns the new index, which equals the earlier
        /// Count.
        /// </summary>
        public int Append(PropagationFactorOverride item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            return List.Add(item);
        }

        /// <summary>
        /// Added carries the given index; inserting at 0 into [X,Y] gives [new,X,Y].
        /// </summary>
        public void Insert(int index, PropagationFactorOverride item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            List.Insert(index, item);
        }

        /// <summary>
        /// The message is built from the current session's resources with the name, the bad index
        /// and the valid range bounds.
        /// </summary>
        private void ValidateIndex(int index, string argumentName)
        {
            if (index < 0 || index >= InnerList.Count)
                throw new ArgumentOutOfRangeException(argumentName, index, Session.Current.Resources.GetString("ArgumentOutOfRangeException", argumentName, index, 0, InnerList.Count));
        }

        /// <summary>
        /// Both indices are checked before anything changes, so a bad toIndex leaves the list as it
        /// was.
        /// </summary>
        public void Move(int fromIndex, int toIndex)
        {
            ValidateIndex(fromIndex, "fromIndex");
            ValidateIndex(toIndex, "toIndex");

            PropagationFactorOverride obj = this[fromIndex];
            // Direct InnerList edits bypass OnValidate and the insert and remove hooks.
            InnerList.RemoveAt(fromIndex);
            InnerList.Insert(toIndex, obj);
            OnMoved(obj, toIndex);
        }

        public void Remove(PropagationFactorOverride item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            List.Remove(item);
        }

        public int IndexOf(PropagationFactorOverride item) {return List.IndexOf(item);}

        public bool Contains(PropagationFactorOverride item) {return List.Contains(item);}

		/// <summary>
		/// Returns a new array in list order, one entry per override, duplicates kept; an empty
		/// list gives an empty array.
		/// </summary>
		public RoadType[] GetOverridenRoadTypes()
		{
			System.Collections.ArrayList roadTypes = new System.Collections.ArrayList();
			for(int i=0;i<this.InnerList.Count;i++)
			{
				PropagationFactorOverride propagationFactorOverride = this[i];
				roadTypes.Add(propagationFactorOverride.RoadType);
			}
			// ToArray with the element type builds a typed array, so the cast to RoadType[] holds.
			return (RoadType[])roadTypes.ToArray(typeof(RoadType));
		}


    /// <summary>
    /// Returns an empty string.
    /// </summary>
    /// <returns></returns>
        public override string ToString()
        {
            return "";
        }
        #endregion // constructors
    }
}
