using System;
using System.Collections;
using TeltaTro.L10N;
using TeltaTro.Engine;

#region Namespace Documentation

namespace TeltaTro.Routing
{
#endregion
	/// <summary>
	/// A list of <see cref="RouteSegment" /> objects.
	/// </summary>
	public class RouteSegmentList : CollectionBase
	{
		/// <summary>
		/// Backing delegates for the internal Added, Removed and Moved events; each stays null
		/// until a handler subscribes.
		/// </summary>
		private event CollectionEventHandler _addedEvent;
		private event CollectionEventHandler _removedEvent;
		private event CollectionEventHandler _movedEvent;

		#region Constructors and Destructor
		
		internal RouteSegmentList() 
		{ 
		}

		#endregion

		internal event CollectionEventHandler Added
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

		internal event CollectionEventHandler Removed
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

		internal event CollectionEventHandler Moved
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

		#region Internal Event Callers

		/// <summary>
		/// Raised after an insert completes, and by OnSetComplete after a replacement.
		/// </summary>
		internal void OnAdded(object Item, int Position) 
		{
			if (_addedEvent!=null) 
			{
				CollectionEventArgs args = new CollectionEventArgs(Item, Position);
				_addedEvent(this,args);
			}
		}

		void OnRemoved(object Item, int Position) 
		{
			if (_removedEvent!=null) 
			{
				CollectionEventArgs args = new CollectionEventArgs(Item, Position);
				_removedEvent(this,args);
			}
		}

		void OnMoved(object Item, int Position) 
		{
			if (_movedEvent!=null) 
			{
				CollectionEventArgs args = new CollectionEventArgs(Item, Position);
				_movedEvent(this,args);
			}
		}

		#endregion Internal Event Callers
		#region Properties
		/// <summary>
		/// Gets a RouteSegment by index from the collection of RouteSegment objects.
		/// </summary>
		/// <param name="index">The index of the RouteSegment to retrieve.</param>
		/// <value>The RouteSegment at the specified index.</value>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an attempt has been made to set 
		/// a row at an invalid index.</exception>
		public RouteSegment this[int index] 
		{
			get { return (RouteSegment)List[index]; }
		}

		#endregion

		#region Internal Methods

		internal int Append(RouteSegment segment)
		{
			if (segment==null) throw new ArgumentNullException("segment");

			return List.Add(segment);
		}

		internal void Insert(int index, RouteSegment segment)
		{
			if (segment==null) throw new ArgumentNullException("segment");

			List.Insert(index,segment);
		}

		/// <summary>
		/// Accepts 0 through Count-1, so both indexes given to Move must name existing items.
		/// </summary>
		void ValidateIndex(int index, string argumentName)
		{
			if (index < 0 || index >= InnerList.Count)
				throw new ArgumentOutOfRangeException(
					argumentName, 
					index,
					TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentOutOfRangeException", argumentName, index, 0, InnerList.Count));
		}

		/// <summary>
		/// Uses InnerList, so only Moved is raised. toIndex refers to the list after the removal:
		/// moving index 0 to 2 in A,B,C,D gives B,C,A,D.
		/// </summary>
		internal void Move(int fromIndex, int toIndex) 
		{
			ValidateIndex(fromIndex, "fromIndex");
			ValidateIndex(toIndex, "toIndex");

			RouteSegment val = this[fromIndex];
			InnerList.RemoveAt(fromIndex);
			InnerList.Insert(toIndex, val);

			OnMoved(val, toIndex);
		}

		internal void Remove(RouteSegment segment)
		{
			if (segment==null) throw new ArgumentNullException("segment");

			List.Remove(segment);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the zero-based index of the first occurrence of value within 
		/// the entire collection.
		/// </summary>
		/// <param name="segment">Segment to locate in the collection.</param>
		/// <returns>The zero-based index of the first occurrence of value within the entire collection, if 
		/// found; otherwise, -1.</returns>
		public int IndexOf(RouteSegment segment) { return List.IndexOf(segment); }

		/// <summary>
		/// Determines whether a value is in the <see cref="RouteSegmentList" />.
		/// </summary>
		/// <param name="segment">Segment to locate in the collection.</param>
		/// <returns>true if the value is found in the collection; otherwise, false.</returns>
		public bool Contains(RouteSegment segment) { return List.Contains(segment); }

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		#endregion

		#region CollectionBase

		#region Validate

		/// <src>collection_base_05</src>
		protected override void OnValidate(Object value) 
		{			
			// The list only ever holds non-null RouteSegment objects.
			if (value == null)
				throw new ArgumentNullException("value", Session.Current.Resources.GetString("ArgumentNullException","value"));
			if (!(value is RouteSegment))
				throw new InvalidCastException(Session.Current.Resources.GetString("InvalidCastException",value.GetType().FullName,typeof(RouteSegment).FullName));
		}

		#endregion

		#region Insert

		/// <src>collection_base_03</src>
		protected override void OnInsert(int index, Object value) 
		{
		}

		/// <src>collection_base_03</src>
		protected override void OnInsertComplete(int index, Object value) => OnAdded(value,index);
		#endregion

		#region Set

		/// <src>collection_base_06</src>
		protected override void OnSet(int index, Object oldValue, Object newValue) 
		{
			OnRemove(index, oldValue);
			OnInsert(index, newValue);
		}

		/// <src>collection_base_06</src>
		protected override void OnSetComplete(int index, Object oldValue, Object newValue) 
		{ 
			OnRemoveComplete(index, oldValue);
			OnInsertComplete(index,newValue);
		}

		#endregion

		#region Remove

		/// <src>collection_base_04</src>
		protected override void OnRemove(int index, Object value) 
		{
		}

		/// <src>collection_base_04</src>
		protected override void OnRemoveComplete(int index, Object value)
		{
			OnRemoved(value,index);
		}

		#endregion

		#region OnClear

		/// <src>collection_base_07</src>
		protected override void OnClear() 
		{
			// Removing items from the front one at a time raises Removed for every segment, each
			// at index 0.
			while (Count > 0)  
			{
				List.RemoveAt(0);
			}
		}

		#endregion

		#endregion
	}
}
