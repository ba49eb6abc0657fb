using System;

namespace TeltaTro.Engine
{
    /// <summary>
    /// EventArgs used as the base class for all EventArgs used in collections.
    /// These EventArgs are used as the args for events when an item is added, inserted,
    /// removed, or set in a collection.  This base class provides the classes
    /// references to the object passed in to Add, Insert, Remove, or Set, as well
    /// as the position at which the action occurred.
    /// </summary>
    public class CollectionEventArgs : EventArgs
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="item">The item that was added, inserted, removed, or set.</param>
        /// <param name="position">Index at which the action was performed.</param>
        public CollectionEventArgs(Object item, int position)
        {
            _item = item;
            // Position is stored as given and not checked against the collection bounds.
            _position = position;
        }
        /// <summary>
        /// The item that was added, inserted, removed, or set.
        /// </summary>
        public object Item { get { return _item; } }
        /// <summary>
        /// Index at which the action was performed..
        /// </summary>
        public int Position { get { return _position; } }
        private object _item;
        private int _position;
    }

    /// <summary>
    /// EventArgs used as the base class for all EventArgs used in collections
    /// that have cancelable events.
    /// These EventArgs are used as the args for events when an item is about to be added, 
    /// inserted, removed, or set in a collection.
    /// This base class provides all the functionality of its parent CollectionEventArgs
    /// along with a special flag that, when passed to the event handler,
    /// sets whether the action causing the event will continue.
    /// If the flag is set true in the handler, the action continues as normal.  If it
    /// is set to false in the handler, the action being performed will not happen.
    /// </summary>
    public class CollectionCancelableEventArgs : CollectionEventArgs
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="item">The item that was added, inserted, removed, or set.</param>
        /// <param name="position">Index at which the action was performed.</param>
        public CollectionCancelableEventArgs(Object item, int position) : base(item, position) { _cancelled = false; }
        /// <summary>
        /// When passed to an event handler by a CollectionCancelableEvent, the handler
        /// can set whether the cancelable action should continue or not.
        /// </summary>
        public bool Cancel { get { return _cancelled; } set { _cancelled = value; } }
        /// <summary>
        /// The default of false lets the action go ahead unless a handler sets Cancel to true.
        /// </summary>
        private bool _cancelled = false;
    }

    /// <summary>
    /// EventArgs used by the OnPaintException event.
    /// </summary>
    public class PaintExceptionEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="e">Exception that is thrown inside OnPaint method of the MapControl.</param>
        public PaintExceptionEventArgs(Exception e)
        {
            _ex = e;
        }

        /// <summary>
        /// Property that returns the exception that is thrown inside OnPaint.
        /// </summary>
        public Exception Exception { get { return _ex; } }

        private Exception _ex;
    }
}
