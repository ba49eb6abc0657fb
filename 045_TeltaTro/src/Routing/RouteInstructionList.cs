using System;
using System.Collections;
using TeltaTro.L10N;
using TeltaTro.Engine;

#region Namespace Documentation

namespace TeltaTro.Routing
{
#endregion

	/// <summary>
	/// A collection of routing instructions for a route section.
	/// </summary>
	public class RouteInstructionList : CollectionBase
	{
		/// <summary>
		/// Backing delegates for the internal Added, Removed and Moved events; each stays null
		/// until a handler subscribes.
		/// </summary>
		private event CollectionEventHandler _addedEvent;
		private event CollectionEventHandler _removedEvent;
		private event CollectionEventHandler _movedEvent;

		#region Constructors and Destructor
		
		internal RouteInstructionList() 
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
		/// Raised after an insert completes, and by OnSetComplete after a replacement, with the new
		/// item and its index.
		/// </summary>
		internal void OnAdded(object Item, int Position) 
		{
			if (_addedEvent!=null) 
			{
				CollectionEventArgs args = new CollectionEventArgs(Item, Position);
				_addedEvent(this,args);
			}
		}

		/// <summary>
		/// Raised after a removal completes and, on replacement, for the old item at the same
		/// index.
		/// </summary>
		void OnRemoved(object Item, int Position) 
		{
			if (_removedEvent!=null) 
			{
				CollectionEventArgs args = new CollectionEventArgs(Item, Position);
				_removedEvent(this,args);
			}
		}

		/// <summary>
		/// Only Move raises this; the list's own insert and remove paths never do.
		/// </summary>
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
		/// Gets a RouteInstruction by index from the collection of RouteInstruction objects.
		/// </summary>
		/// <param name="index">The index of the RouteInstruction to retrieve.</param>
		/// <value>The RouteInstruction at the specified index.</value>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when an attempt has been made to set 
		/// a row at an invalid index.</exception>
		public RouteInstruction this[int index] 
		{
			get { return (RouteInstruction)List[index]; }
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Returns the index at which the instruction was added, as IList.Add does.
		/// </summary>
		internal int Append(RouteInstruction instruction)
		{
			if (instruction==null) throw new ArgumentNullException("instruction");

			return List.Add(instruction);
		}

		internal void Insert(int index, RouteInstruction instruction)
		{
			if (instruction==null) throw new ArgumentNullException("instruction");

			List.Insert(index,instruction);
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
		/// Works on InnerList, which skips the CollectionBase hooks, so a move raises only Moved
		/// and never Added or Removed. The item is removed before it is reinserted, so toIndex
		/// refers to the shortened list: moving index 0 to 2 in A,B,C,D gives B,C,A,D.
		/// </summary>
		internal void Move(int fromIndex, int toIndex) 
		{
			ValidateIndex(fromIndex, "fromIndex");
			ValidateIndex(toIndex, "toIndex");

			RouteInstruction val = this[fromIndex];
			InnerList.RemoveAt(fromIndex);
			InnerList.Insert(toIndex, val);

			OnMoved(val, toIndex);
		}

		internal void Remove(RouteInstruction instruction)
		{
			if (instruction==null) throw new ArgumentNullException("instruction");

			List.Remove(instruction);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the zero-based index of the first occurrence of value within 
		/// the entire collection.
		/// </summary>
		/// <param name="instruction">Instruction to locate in the collection.</param>
		/// <returns>The zero-based index of the first occurrence of value within the entire collection, if 
		/// found; otherwise, -1.</returns>
		public int IndexOf(RouteInstruction instruction) { return List.IndexOf(instruction); }

		/// <summary>
		/// Determines whether a value is in the <see cref="RouteInstructionList" />.
		/// </summary>
		/// <param name="instruction">Instruction to locate in the collection.</param>
		/// <returns>true if the value is found in the collection; otherwise, false.</returns>
		public bool Contains(RouteInstruction instruction) { return List.Contains(instruction); }

		/// <summary>
		/// Converts the value of this object to its equivalent string representation.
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
			// Every insert and replace through List goes through this check, so the list only ever
			// holds non-null RouteInstruction objects.
			if (value == null)
				throw new ArgumentNullException("value", Session.Current.Resources.GetString("ArgumentNullException","value"));
			if (!(value is RouteInstruction))
				throw new InvalidCastException(Session.Current.Resources.GetString("InvalidCastException",value.GetType().FullName,typeof(RouteInstruction).FullName));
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
			// A replacement is treated as a removal followed by an insertion at the same index.
			OnRemove(index, oldValue);
			OnInsert(index, newValue);
		}

		/// <src>collection_base_06</src>
		protected override void OnSetComplete(int index, Object oldValue, Object newValue) 
		{ 
			// Listeners see a Removed for the old value, then an Added for the new one, rather
			// than a separate replace event.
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
			// Removing items one at a time from the front, instead of letting the base class clear
			// the inner list, raises Removed for every item, each at index 0.
			while (Count > 0)  
			{
				List.RemoveAt(0);
			}
		}

		#endregion

		#endregion
	}
}
