using System;
using System.Collections;

using TeltaTro.Engine;

namespace TeltaTro.Routing
{
    /// <summary>
    /// AmbientSpeedOverride list type, implemented as a Collection Class.
    /// </summary>
    public class AmbientSpeedOverrideList : System.Collections.CollectionBase
    {
        #region Events
        private event TeltaTro.Engine.CollectionEventHandler _addedEvent;
        /// <summary>
        /// Event will be invoked when an item is inserted in the collection.
        /// </summary>
        public event TeltaTro.Engine.CollectionEventHandler Added
        {
            add 
            {
                _addedEvent += value; 
            }
            remove 
            {
                _addedEvent -= value; 
            }
        }

        private event TeltaTro.Engine.CollectionEventHandler _removedEvent;
        /// <summary>
        /// Event will be invoked when an item is removed from the collection.
        /// </summary>
        public event TeltaTro.Engine.CollectionEventHandler Removed
        {
            add 
            {
                _removedEvent += value; 
            }
            remove 
            {
                _removedEvent -= value; 
            }
        }

        private event TeltaTro.Engine.CollectionEventHandler _movedEvent;
        /// <summary>
        /// Event will be invoked when an item is moved to a new position in the collection.
        /// </summary>
        public event TeltaTro.Engine.CollectionEventHandler Moved
        {
            add 
            {
                _movedEvent += value; 
            }
            remove 
            {
                _movedEvent -= value; 
            }
        }

        /// <summary>
        /// Raise the OnAdded Event.
        /// </summary>
        /// <param name="Item">Added Item</param>
        /// <param name="Position">Position of the added item.</param>
        private void OnAdded(Object Item, Int32 Position)
        {
            if (_addedEvent != null)
            {
                CollectionEventArgs objControl = new CollectionEventArgs(Item, Position);
                _addedEvent(this, objControl);
            }
        }

        /// <summary>
        /// Raise the OnRemoved Event.
        /// </summary>
        /// <param name="Item">Removed Item</param>
        /// <param name="Position">Position of the removed item.</param>
        private void OnRemoved(Object Item, Int32 Position)
        {
            if (_removedEvent != null)
            {
                CollectionEventArgs objControl = new CollectionEventArgs(Item, Position);
                _removedEvent(this, objControl);
            }
        }

        /// <summary>
        /// Raise the OnMoved Event.
        /// </summary>
        /// <param name="Item">Moved Item</param>
        /// <param name="Position">New position of this item.</param>
        private void OnMoved(Object Item, Int32 Position)
        {
            if (_movedEvent != null)
            {
                CollectionEventArgs objControl = new CollectionEventArgs(Item, Position);
                _movedEvent(this, objControl);
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public AmbientSpeedOverrideList()
        {
        }

        #region Members

        #region CollectionBase overrides

        #region OnValidate Overrides

        // Called when validating values passed into public methods.
        protected override void OnValidate(Object value)
        {
            // CollectionBase calls OnValidate for every add, insert and indexer set, so the list
            // only ever holds non-null AmbientSpeedOverride items.
            if (value == null)
                throw new ArgumentNullException("value", Session.Current.Resources.GetString("ArgumentNullException", "value"));
            if (!(value is AmbientSpeedOverride))
                throw new InvalidCastException(Session.Current.Resources.GetString("InvalidCastException", value.GetType().FullName, typeof(AmbientSpeedOverride).FullName));
        }
        #endregion
        
        #region OnInsert Overrides

        // Called on start of Insert.
        protected override void OnInsert(int index, Object value)
        {
        }

        // Called on completion of Insert.
        protected override void OnInsertComplete(int index, Object value)
        {           
            OnAdded(value, index);
        }
        #endregion
        
        #region OnSet Overrides

        // Called on start of Indexer set operation.
        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            // This calls the list's own remove and insert hooks to reuse their logic when an item
            // is replaced through the indexer.
            OnRemove(index, oldValue);
            OnInsert(index, newValue);
        }

        // Called on completion of Indexer set operation.
        protected override void OnSetComplete(int index, Object oldValue, Object newValue)
        {            
            // An indexer replacement raises Removed for the old item, then Added for the new one
            // at the same index.
            OnRemoveComplete(index, oldValue);
            OnInsertComplete(index, newValue);
        }
        #endregion
        
        #region OnRemove Overrides

        // Called on start of remove and clear.
        protected override void OnRemove(int index, Object value)
        {
        }

        // Called on completion of remove and clear.
        protected override void OnRemoveComplete(int index, Object value)
        {            
			OnRemoved(value, index);
        }

        // Called on start of clear.
        protected override void OnClear()
        {
            // This removes items one at a time through List, so a Removed event fires for each
            // item, always at index 0, before CollectionBase clears the list.
            while (Count > 0)
                List.RemoveAt(0);
        }
        #endregion
        #endregion
        
        /// <summary>
        /// Default Indexer will call List's Default Indexer which will call OnSet which will
        /// validate and call OnInsert which will call OnInsertComplete.
        /// </summary>
        public AmbientSpeedOverride this[int index] 
        {
            // The indexer is read-only, so the OnSet path can only be reached through the IList
            // interface.
            get
            {
                return (AmbientSpeedOverride)(List[index]);
            }
        }

        /// <summary>
        /// Adds an object to the end of the collection.
        /// </summary>
        /// <param name="item">The object to append to the collection.</param>
        /// <returns>The index at which the item was appended.</returns>
        public int Append(AmbientSpeedOverride item)
        {
            if (item == null) throw new ArgumentNullException("item");
            return List.Add(item);
               
        }

        /// <summary>
        /// Inserts the specified object into the collection at the specified position.
        /// </summary>
        /// <param name="index">The position at which the object is to be inserted.</param>
        /// <param name="item">The object to insert into the collection.</param>
        public void Insert(int index, AmbientSpeedOverride item)
        {
            if (item == null) throw new ArgumentNullException("item");
            List.Insert(index, item);
        }

        /// <summary>
        /// Validate the index parameter and throw an Index out of range message on error.
        /// </summary>
        /// <param name="index">Zero based index of the item.</param>
        /// <param name="argumentName">Name of the parameter that is used as index, used to throw exception.</param>
        private void ValidateIndex(int index, string argumentName)
        {
            // A valid index is from 0 to Count - 1; an empty list rejects every index.
            if (index < 0 || index >= InnerList.Count)
                throw new ArgumentOutOfRangeException(argumentName, index, Session.Current.Resources.GetString("ArgumentOutOfRangeException", argumentName, index, 0, InnerList.Count));
        }


        /// <summary>
        /// Moves the object to the new position in the collection.
        /// </summary>
        /// <param name="fromIndex">Zero based index of the item to be moved.</param>
        /// <param name="toIndex">Zero based index of the item at new position.</param>
        public void Move(int fromIndex, int toIndex)
        {
            // Both indexes are checked against the count before the removal, so toIndex may equal
            // Count - 1 but never Count.
            ValidateIndex (fromIndex, "fromIndex");
            ValidateIndex (toIndex, "toIndex");
            
            AmbientSpeedOverride item = (AmbientSpeedOverride)(this[fromIndex]);
            // InnerList is used so the move raises neither Removed nor Added; only the Moved event
            // fires, with the item's new index.
            InnerList.RemoveAt(fromIndex);
            InnerList.Insert(toIndex, item);
            
            OnMoved(item, toIndex);
        }

        /// <summary>
        /// Removes the specified object from the collection.
        /// </summary>
        /// <param name="item">The object to remove from the collection.</param>
        public void Remove(AmbientSpeedOverride item)
        {
            if (item == null) throw new ArgumentNullException("item");
            List.Remove(item);
        }

        /// <summary>
        /// Searches for the object and returns the zero-based index of the first occurrence within the collection.
        /// </summary>
        /// <param name="item">The object to locate in the collection.</param>
        /// <returns>The zero-based index of the first occurrence of the item parameter within the collection, if found; otherwise, -1.</returns>
        public int IndexOf(AmbientSpeedOverride item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Determines whether the collection contains the specified object.
        /// </summary>
        /// <param name="item">The object to locate in the collection.</param>
        /// <returns>true if the object is found in the collection; otherwise, false.</returns>
        public bool Contains(AmbientSpeedOverride item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Returns an array of RoadTypes that have been overridden by this
        /// instance of the AmbientSpeedOverrideList
        /// </summary>
        /// <returns>RoadType[] containing road types that match each 
        /// AmbientSpeedOverride instances in the list.</returns>
        public RoadType[] GetOverridenRoadTypes()
        {
            ArrayList roadTypeList = new ArrayList();

            for (int ctr = 0; ctr < InnerList.Count; ctr++)
            {
                AmbientSpeedOverride speedOverride = (AmbientSpeedOverride)this[ctr];
                // Duplicates are kept, so a road type overridden twice appears twice, in list
                // order.
                roadTypeList.Add(speedOverride.RoadType);
            }

            return (RoadType[])roadTypeList.ToArray(typeof(RoadType));
        }
        #endregion

        /// <summary>
        /// Gets the display string for this object.
        /// </summary>
        /// <returns>AmbientSpeedOverrideList as a string</returns>
        public override string ToString()
        {
            return "";
        }
    }
}
