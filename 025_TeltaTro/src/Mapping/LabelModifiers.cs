using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using TeltaTro.Engine;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Summary description for LabelModifiers.
	/// </summary>
	[Editor(typeof(TeltaTro.Mapping.LabelModifiersEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[Serializable]
	public sealed class LabelModifiers : CollectionBase
	{
		private IList _onclearing=null;
		internal LabelModifier FindByAlias(string alias)
		{
			// The alias filter's second argument is passed as true. Only the first match in
			// forward order is returned.
			IEnumerator enm = GetEnumerator(LabelModifierFilterFactory.FilterByAlias(alias, true));
			if(!enm.MoveNext())
				return null;
			return (LabelModifier) enm.Current;
		}

		private LabelSource _source;
		private int _nameCounter = 0;
		
		private string GetNextName(string prefix)
		{
			string nextname = null;
			// Keeps counting until the formatted name matches no existing alias. With
			// "Modifier{0}" and aliases "Modifier1" and "Modifier2" taken, a counter of 0 yields
			// "Modifier3".
			do
			{
				// The prefix is used as a composite format string with the counter as {0}. The
				// counter only grows and is never reset, so removed aliases are not reused.
				nextname = string.Format(prefix, ++_nameCounter);
			}
			while(FindByAlias(nextname) != null);
			return nextname;
		}
	
		internal LabelModifiers(LabelSource source)
		{
			_source = source;
		}

		internal void Initialize()
		{
			// Each item is initialized with its current position, in forward order.
			for(int i=0;i<Count;i++)
			{
				this[i].Initialize(i);
			}
		}

		internal void Deinitialize()
		{
			// Resources are released from last to first. Each item is passed its own index.
			for(int i=Count-1;i>=0; i--)
			{
				this[i].ReleaseResources(i);
			}
		}

		/// <summary>
		/// Returns a string representation of the object, or of the TeltaTro.Mapping.LabelModifiers object
		/// </summary>
		/// <returns>The string</returns>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("[Count: {0}] ", Count);
			string format = "{0}, ";
			for (int i = 0; i < Count; i++)
			{
				if (i == Count - 1)
				{
					format = "{0}.";
				}
				builder.AppendFormat(format, this[i].ToString());
			}
			return builder.ToString();
		}

		/// <summary>
		/// Add a label modifier to this collection. 
		/// </summary>
		/// <param name="modifier">The label modifier to add to this collection.</param>
		/// <example>
		/// To add a label modifier to an existing label source:
		/// <code>
		/// LabelLayer layer = map.Layers[0] as LabelLayer;
		/// LabelSource source = layer.Sources[0] as LabelSource;
		///
		/// LabelExpressionModifier leModifier = new LabelExpressionModifier();
		/// leModifier.Expression = new BoundExpression("country.region_name");
		/// leModifier.Style.Visibility = new BoundExpression("region = 'AF'");
		/// source.Modifiers.Append(leModifier);
		/// </code>
		/// </example>
		public int Append(LabelModifier modifier)
		{
			return this.List.Add(modifier);
		}

		/// <summary>
		/// Insert a label modifier into this collection at a specified index position.
		/// </summary>
		/// <param name="index">The index into this collection at which to insert the new label modifier.</param> 
		/// <param name="modifier">The label modifier to insert.</param> 
		public void Insert(int index, LabelModifier modifier)
		{
			List.Insert(index, modifier);
		}		

		private void ValidateIndex(int index, string argumentName)
		{
			if(index < 0 || index >= InnerList.Count)
			{
				throw new ArgumentOutOfRangeException(argumentName, index,Session.Current.Resources.GetString("ArgumentOutOfRangeException", argumentName, index, 0, InnerList.Count));
			}
		}

		/// <summary>
		/// Moves an item to a specified point in the collection.
		/// </summary>
		/// <param name="from">The position of the item in the collection to move.</param>
		/// <param name="to">The position in the collection to move the item to.</param>
		public void Move(int from, int to)
		{
			// Both indexes must point at existing items, so an item cannot be moved to position
			// Count.
			ValidateIndex(from, "from");
			ValidateIndex(to, "to");

			//do the move
			object o = InnerList[from];
			// Moving works on InnerList directly, so no OnInsert or OnRemove hooks run and no
			// Added or Removed events fire.
			InnerList.RemoveAt(from);
			// "to" is the item's final index after it was removed. Moving from 0 to 2 in [A,B,C]
			// gives [B,C,A].
			InnerList.Insert(to, o);
			
			// tell the base we moved
			if(_source.Internal != null)
				_source.Internal.MoveModifier(from, to);

			//fire the event
			OnMoved(o, to);
		}

		/// <summary>
		/// Remove the first instance of the specified label modifier.
		/// </summary>
		/// <param name="modifier">The label modifier to remove</param>
		public void Remove(LabelModifier modifier)
		{
			List.Remove(modifier);
		}

		/// <summary>
		/// Determine the index position of a given label modifier.
		/// </summary>
		/// <param name="modifier">The label modifier to search for. </param>
		/// <returns>The index of the item, or -1 if not found.</returns>
		public int IndexOf(LabelModifier modifier)
		{
			return List.IndexOf(modifier);
		}

		/// <summary>
		/// Check to see if the collection of label modifiers contains a specified object.
		/// </summary>
		/// <param name="modifier">The label modifier to search for in this collection.</param> 
		/// <returns>True if the collection contains the label modifier, or false otherwise.</returns>
		/// <remarks>This method determines equality by reference, not by comparing properties.</remarks>
		public bool Contains(LabelModifier modifier)
		{
			return List.Contains(modifier);
		}

#region CollectionBase methods
		/// <summary>
		/// Null values and values that are not LabelModifier are rejected before any insert or set
		/// hook runs.
		/// </summary>
		protected override void OnValidate(object value)
		{
			if(value == null)
				throw new ArgumentNullException("value", Session.Current.Resources.GetString("ArgumentNullException", "value"));
			if(! (value is LabelModifier) )
				throw new InvalidCastException(Session.Current.Resources.GetString("InvalidCastException", value.GetType().FullName, typeof(LabelModifier).FullName));	
		}

		/// <summary>
		/// Runs before the item enters the list, so an exception here leaves the collection
		/// unchanged. oldValue is the item being replaced by a set; it is allowed to keep its own
		/// alias. A null or empty alias gets a generated one, and a null name then takes the alias.
		/// </summary>
		private void OnInsert(LabelModifier oldValue, LabelModifier newValue)
		{
			if (newValue.Alias != null)
			{
				if (newValue.Alias.Length > 0)
				{
					LabelModifier modifier = FindByAlias(newValue.Alias);
					// Comparison is by reference, so a replaced item may share its alias with the
					// item that replaces it.
					if (modifier != null && modifier != oldValue)
					{
						throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.LabelModifier.AliasNotUnique"));
					}
				}
				else
				{
					newValue.Alias = GetNextName(Session.Current.Resources.GetString("LabelModifier.Name"));
				}
			}
			else
			{
				newValue.Alias = GetNextName(Session.Current.Resources.GetString("LabelModifier.Name"));
			}
			if (newValue.Name == null)
			{
				if (newValue.Alias != null)
				{
					newValue.Name = newValue.Alias;
				}
				else
				{
					newValue.Name = GetNextName(Session.Current.Resources.GetString("LabelModifier.Name"));
				}
			}
		}
		
		protected override void OnInsert(int index, object value) 
		{
			// A new item has no predecessor, so any existing item with the same alias is treated
			// as a clash.
			OnInsert(null, value as LabelModifier);
		}
    
		/// <summary>
		/// The item is told its source and index before the Changed handler is attached and before
		/// Added fires.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{	
			((LabelModifier) value).OnInsert(_source, index);
			((LabelModifier) value).Changed += new System.EventHandler(OnItemChanged);
			OnAdded(value, index);
		}        

		/// <summary>
		/// A set is handled as a remove of the old item followed by an insert of the new one, so
		/// listeners see Removed and then Added at the same index.
		/// </summary>
		protected override void OnSet(int index, object oldValue, object newValue)
		{	
			// OnRemove does nothing, so the only check here is the alias check against oldValue.
			OnRemove(index, oldValue);
			OnInsert(oldValue as LabelModifier, newValue as LabelModifier);
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			OnRemoveComplete(index, oldValue);
			OnInsertComplete(index, newValue);
		}
    
		protected override void OnRemove(int index, object value)
		{
		}

		/// <summary>
		/// Resources are released and the Changed handler is detached before Removed fires.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			((LabelModifier) value).ReleaseResources(index);
			((LabelModifier) value).Changed -= new System.EventHandler(OnItemChanged);
			OnRemoved(value, index);
		}

		protected override void OnClear()
		{
			// CollectionBase empties InnerList before OnClearComplete runs, so a copy is needed to
			// release the cleared items.
			_onclearing = (IList) InnerList.Clone();
		}

		protected override void OnClearComplete()
		{
			if(_onclearing != null)
			{
				// Releases run from last to first, like Deinitialize, and each item gets its
				// former index.
				for(int i = _onclearing.Count -1; i >= 0; i--)
				{
					LabelModifier modifier = (LabelModifier) _onclearing[i];
					modifier.ReleaseResources(i);
					modifier.Changed -= new System.EventHandler(OnItemChanged);
				}
				
				_onclearing.Clear();
				_onclearing = null;
			}
			// RemovedAll fires once, and no Removed event fires for each cleared item.
			OnRemovedAll();
		}
#endregion

#region iterators
		/// <summary>
		/// Gets an enumerator that can iterate through this collection.
		/// </summary>
		/// <param name="reverse">Specifies whether the enumerator iterates in reverse order.</param> 
		/// <returns>A label modifier enumerator.</returns>
		public IEnumerator GetEnumerator(bool reverse)
		{
			return GetEnumerator(null, reverse);
		}

		/// <summary>
		/// Gets an enumerator that can iterate through this collection, filtered using a given filter.
		/// </summary>
		/// <param name="filter">The filter to use.</param> 
		/// <returns>A label modifier enumerator.</returns>
		public IEnumerator GetEnumerator(ILabelModifierFilter filter) 
		{
			return GetEnumerator(filter, false);
		}

		/// <summary>
		/// Gets an enumerator that can iterate through this collection, filtered using a given filter and in forward or reverse order.
		/// </summary>
		/// <param name="filter">The filter to use.</param> 
		/// <param name="reverse">Specifies whether the enumerator iterates in reverse order.</param> 
		/// <returns>A label modifier enumerator.</returns>
		public IEnumerator GetEnumerator(ILabelModifierFilter filter, bool reverse)
		{
			return new LabelModifierEnumerator(this, filter, reverse);
		}
#endregion

#region properties
		/// <summary>
		/// Returns or sets an item in this collection by position index. Returns the label modifier at a given position index, or null where no items exist.
		/// </summary>
		/// <param name="index">The index of the item to return or set.</param>
		/// <example>
		/// To get the first label modifier from the collection of label modifiers
		/// <code>
		/// LabelModifier lm = source.Modifiers[0];
		/// </code>
		/// </example>
		/// <returns>The label modifier at the specified position.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException"/>
        public LabelModifier this[int index]
		{	
			get	
			{
				return (LabelModifier) List[index];
			} 
			set 
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Returns or sets an item in this collection by alias. The label modifier with the given alias, or null if an item with that alias doesn't exist in the collection.
		/// </summary>
		/// <param name="alias">The alias of the label modifier to return or set.</param>
		/// <returns>The label modifier with the specified alias.</returns>
		public LabelModifier this[string alias]
		{
			get	
			{
				return FindByAlias(alias);
			}
			set
			{
				// A matching alias replaces that item in place through the set path. With no match
				// the value is appended, keeping any alias it already has, or getting a generated
				// one.
				IEnumerator enm = GetEnumerator(LabelModifierFilterFactory.FilterByAlias(alias, true));
				if(enm.MoveNext())
				{
					int index = this.List.IndexOf(enm.Current);
					this.List[index] = value;
				}
				else
				{
					Append(value);
				}
			}
		}
#endregion
		
#region events
		private event TeltaTro.Engine.CollectionEventHandler _itemChangedEvent;
		/// <summary>
		/// Event fired when an item in the collection is changed.
		/// </summary>
		public event TeltaTro.Engine.CollectionEventHandler ItemChanged
		{
			add
			{
				_itemChangedEvent += value;
			}
			remove
			{
				_itemChangedEvent -= value;
			}
		}

		private event TeltaTro.Engine.CollectionEventHandler _addedEvent;
		/// <summary>
		/// Event fired when an item is added to the collection.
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
		/// Event fired when an item is removed from the collection.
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

		private event TeltaTro.Engine.CollectionEventHandler _removedAllEvent;
		/// <summary>
		/// Event fired after all items are removed from the collection.
		/// </summary>
		public event TeltaTro.Engine.CollectionEventHandler RemovedAll
		{
			add
			{
				_removedAllEvent += value;
			}
			remove
			{
				_removedAllEvent -= value;
			}
		}
		
		private event TeltaTro.Engine.CollectionEventHandler _movedEvent;
		/// <summary>
		/// Event fired after an item has been moved in the collection.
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
#endregion
#region Events-Fire methods
		private void OnItemChanged(object sender, System.EventArgs events)
		{
			if(_itemChangedEvent != null)
			{
				// The index is looked up when the event fires, so it shows the item's current
				// position. It is -1 if the sender is no longer in the list.
				TeltaTro.Engine.CollectionEventArgs eventArgs = new TeltaTro.Engine.CollectionEventArgs(sender, InnerList.IndexOf(sender));
				_itemChangedEvent(this, eventArgs);
			}
		}

		private void OnAdded(object Item, int Position)
		{
			if(_addedEvent != null)
			{
				TeltaTro.Engine.CollectionEventArgs eventArgs = new TeltaTro.Engine.CollectionEventArgs(Item, Position);
				_addedEvent(this, eventArgs);
			}
		}
		private void OnRemoved(object Item, int Position)
		{
			if(_removedEvent != null)
			{
				TeltaTro.Engine.CollectionEventArgs eventArgs = new TeltaTro.Engine.CollectionEventArgs(Item, Position);
				_removedEvent(this, eventArgs);
			}
		}
		private void OnRemovedAll()
		{
			if(_removedAllEvent != null)
			{
				// Handlers get null event args here, not a CollectionEventArgs.
				_removedAllEvent(this, null);
			}
		}
		private void OnMoved(object Item, int Position)
		{
			if(_movedEvent != null)
			{
				TeltaTro.Engine.CollectionEventArgs eventArgs = new TeltaTro.Engine.CollectionEventArgs(Item, Position);
				_movedEvent(this, eventArgs);
			}
		}
#endregion

		private sealed class LabelModifierEnumerator: IEnumerator
		{
			private IEnumerator _enum;
			private ArrayList _list = new ArrayList();

			/// <summary>
			/// Takes a snapshot of the matching items at construction time. Later changes to the
			/// collection do not affect an enumerator that has already been made, and they do not
			/// invalidate it.
			/// </summary>
			internal LabelModifierEnumerator(LabelModifiers modifiers, ILabelModifierFilter filter, bool reverse)
			{
				foreach(LabelModifier o in modifiers)
				{
					if(filter == null || filter.Include(o))
					{
						if(reverse)
							_list.Insert(0, o);
						else
							_list.Add(o);
					}
				}
				_enum = _list.GetEnumerator();
			}
			
			object IEnumerator.Current 
			{
				get
				{
					return _enum.Current;
				}
			}

			bool IEnumerator.MoveNext()
			{
				return _enum.MoveNext();
			}

			void IEnumerator.Reset()
			{
				_enum.Reset();
			}
		}
	}
}
