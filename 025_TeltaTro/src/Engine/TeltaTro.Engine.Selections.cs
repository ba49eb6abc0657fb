/*
 * Holds the application's Selection objects around one native mAppSelection and tracks which
 * selection is active. When no selection is given, the active one falls back to a selection
 * aliased "Tools", created on demand. The _removeDefaultSelection flag switches that fallback off
 * during clears and forced removals. Removals pass through the CollectionBase hooks, which raise
 * Removed, release the selection's native table set, reset the active selection if needed and
 * dispose the selection. Serialization writes XML through SelectionsPersistence and redirects to
 * SelectionsDeserializer, which rebuilds a collection with SelectionsLoader. KeyList wraps an
 * mKeyList of row keys for one Table and adds set operations such as Invert.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Xml;

using TeltaTro.Data;
using TeltaTro.Persistence;
using TeltaTro.SelectionWrapper;

namespace TeltaTro.Engine
{
  /// <summary>
  /// Contains the selections that have been made in the TeltaTroâ®.NET application.
  /// </summary>
  [Serializable()]
	public sealed class Selections : CollectionBase, IList, ICollection, IEnumerable, ISerializable
	{
		/// <summary>
		/// Only ever incremented, so generated names keep increasing across the collection's
		/// lifetime even after selections are removed.
		/// </summary>
		private int        _nameCounter = 0;
		internal	mAppSelection	_mAppSelection;
		
		private Selection	_activeSelection;
		/// <summary>
		/// While true, SetActiveSelection(null) leaves no active selection instead of finding or
		/// recreating "Tools".
		/// </summary>
		private bool		_removeDefaultSelection = false;

		internal Selections(ApplicationWrapper.mMIApp app)
		{
			_mAppSelection = new mAppSelection(app);

			// Passing null makes SetActiveSelection look up, or create, the "Tools" selection.
			SetActiveSelection(null);	// ensure that there is an active selection (Tools)
		}

		internal void ClearAll()
		{
			// The flag makes OnClearComplete leave no active selection, so "Tools" is not
			// recreated after everything is removed; finally restores the flag even if a removal
			// throws.
			_removeDefaultSelection = true;
			try
			{
				Clear();
			}
			finally
			{
				_removeDefaultSelection = false;
			}
		}

        internal void ForceRemove(Selection selection)
        {
            // If the removed selection was active, the flag stops OnRemoveComplete from falling
            // back to "Tools", and the active selection becomes null.
            _removeDefaultSelection = true;
            try
            {
                Remove(selection);
            }
            finally
            {
                _removeDefaultSelection = false;
            }
        }

        internal void SetActiveSelection(Selection selection)
		{
			// Example: removing the active "Tools" normally takes it out of the list before
			// OnRemoveComplete calls here, so the lookup fails and a fresh "Tools" is created.
			if(selection == null && !_removeDefaultSelection)
			{
				selection = this["Tools"];

				if(selection == null)
					selection = CreateSelection("Tools");
			}
			
			_activeSelection = selection;
                        // A null selection leaves the native table set as it was; only a real
                        // selection is activated natively.
                        if (selection != null)
			    _mAppSelection.ActivateRSTableSet(selection._mRSTableSet);
		}

		internal Selection GetActiveSelection()
		{
			return(_activeSelection);
		}

        /// <summary>
        /// The default or active selection.
        /// </summary>
        public Selection DefaultSelection
		{
			get {return(GetActiveSelection());}
			set {SetActiveSelection(value);}
		}

		internal mAppSelection GetAppSelection()
		{
			return(_mAppSelection);
		}

		private Selection FindSelectionByAlias(string alias)
		{
			foreach(Selection s in List)
			{
				// The comparison ignores case, so "tools" finds "Tools"; the first match wins.
				if(string.Compare(s.Alias, alias, true) == 0)
					return(s);
			}

			return(null);
		}


        /// <summary>
        /// Create a unique name for unnammed selections.
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns>
		private string GetNextName(string prefix)
		{
			string nextAlias = null;
			
			do
			{
				// The prefix is a format string whose {0} takes the counter. With prefix "Sel{0}",
				// counter 0 and "Sel1" already taken, the loop tries "Sel1", then returns "Sel2".
				nextAlias = string.Format(prefix,++_nameCounter);
			}
			while(FindSelectionByAlias(nextAlias) != null);

			return(nextAlias);
		}
        /// <summary>
        /// Create an empty selection
        /// </summary>
        /// <param name="alias"></param>
        /// <returns></returns>
        public Selection CreateSelection(string alias)
        {
            return CreateSelection(alias, (string)null);
        }
        /// <summary>
        /// Create an empty selection
        /// </summary>
        /// <param name="alias"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public Selection CreateSelection(string alias, string name)
		{
			string nextName		= name;
			string nextAlias	= alias;

			// A null alias is generated and cannot clash; an explicit alias already in use, in any
			// letter case, is rejected.
			if(alias == null)
				nextAlias = GetNextName(Session.Current.Resources.GetString("Selection.Name"));
			else if(FindSelectionByAlias(alias) != null)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Engine.Selection.AliasNotUnique"));
			
			// Without a name, the selection's name is its alias.
			if(name == null)
			{
				if(nextAlias != null)
					nextName = nextAlias;
				else
					nextName = GetNextName(Session.Current.Resources.GetString("Selection.Name"));
			}

			return(new Selection(this, nextAlias, nextName));
		}
        /// <summary>
        /// Create an empty selection
        /// </summary>
        /// <returns></returns>
        public Selection CreateSelection()
		{
			return(CreateSelection(null, (string)null));
		}

        /// <summary>
        /// Create a selection from a MultiResultSetFeatureCollection.
        /// </summary>
        /// <param name="name">the alias of the new selection</param>
        /// <param name="mfc">the Multi result set feature collection</param>
        /// <returns>the new selection</returns>
        public Selection CreateSelection(string name, MultiResultSetFeatureCollection mfc)
        {
            
            // The name argument is used as the alias, so a duplicate alias throws before any
            // features are added.
            Selection sel = CreateSelection(name);
            
            if (sel != null)
                {
                    foreach (IResultSetFeatureCollection fc in mfc)
                    {
                        sel.Add(fc);
                    }
                }
                
            

            return sel;

        }

        /// <summary>
        /// Appends through InnerList, so the OnInsert hook, which rejects every insert, is not
        /// called. This is the only shown way to add a selection, and Added receives its index.
        /// </summary>
        internal void Add(Selection s)
		{
			int position = this.Count;

			// Update the list
			InnerList.Insert(position, s);

			// Send the event
			OnAdded(s, position);	
		}
		
		#region CollectionBase

		protected override void OnValidate(object value)
		{
			if(value == null)
				throw new System.ArgumentNullException("value", Session.Current.Resources.GetString("ArgumentNullException", new object[] {"value"}));
				 
			if(!(value is Selection))
				throw new System.InvalidCastException(Session.Current.Resources.GetString("InvalidCastException",new object[] {value.GetType().FullName, typeof(Selection).FullName}));
		}

		/// <summary>
		/// Any insert through the public IList view fails, including IList.Add.
		/// </summary>
		protected override void OnInsert(int index, Object value)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Replacing an element through the IList indexer fails; the public indexers are read-only.
		/// </summary>
		protected override void OnSet(int index, Object oldValue, Object newValue)
		{
			throw new System.NotSupportedException();
		}

		protected override void OnRemove(int index, object value)
		{
			if(value == null) 
				throw new System.ArgumentNullException("value");
		}

		/// <summary>
		/// Removed is raised while the selection is still whole. Its native table set is released
		/// next, then the active selection is reset if needed, and Dispose comes last.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			// Send the event
			OnRemoved(value, index);

			// Release TeltaTro resources
			Selection s = value as Selection;

			_mAppSelection.RemoveRSTableSet(s._mRSTableSet);			
			
			// if the selections are the same, clear the selection
			if(s == DefaultSelection)
			{
				SetActiveSelection(null);
			}			
			
			s.Dispose();
		}

		/// <summary>
		/// Removing from the end keeps the remaining indices valid, and each RemoveAt runs the
		/// per-item hooks, so Removed fires and Dispose runs for every selection. The previous flag
		/// value is restored rather than false, so a ClearAll still has the flag set when
		/// OnClearComplete runs.
		/// </summary>
		protected override void OnClear()
		{
			// clear from the end of the collection
			bool bStoreRemoveDefaultSelection = _removeDefaultSelection;
			_removeDefaultSelection = true;

			for(int i=List.Count-1; i >= 0; i--)
				RemoveAt(i);

			_removeDefaultSelection = bStoreRemoveDefaultSelection;
		}

		/// <summary>
		/// Outside ClearAll this recreates "Tools" as the active selection once the list is empty.
		/// </summary>
		protected override void OnClearComplete()
		{
			SetActiveSelection(null);
		}

		private CollectionEventHandler _addedEvent;

		public event CollectionEventHandler Added
		{
			add		{_addedEvent += value;}
			remove	{_addedEvent -= value;}
		}

		
		private void OnAdded(Object Item, int Position)
		{
			if (_addedEvent != null)
			{
				CollectionEventArgs e = new CollectionEventArgs(Item, Position);

				_addedEvent(this, e);
			}
		}

		private CollectionEventHandler _removedEvent;

		public event CollectionEventHandler Removed
		{
			add		{_removedEvent += value;}
			remove	{_removedEvent -= value;}
		}

		
		private void OnRemoved(Object Item, int Position)
		{
			if (_removedEvent != null)
			{
				CollectionEventArgs e = new CollectionEventArgs(Item, Position);

				_removedEvent(this, e);
			}
		}

		public void Remove(Selection selection)
		{
			List.Remove(selection);
		}


        /// <overloads>
        ///   <summary>
        ///     Gets a selection.
        ///   </summary>
        /// </overloads>
        /// <summary>
        ///     Gets a selection by collection index.
        ///     nofilter
        /// </summary>
        public Selection this[int index]
		{
			// An out-of-range index throws from the underlying list rather than returning null.
			get {return List[index] as Selection;}
		}

        /// <summary>
        /// Gets a selection by alias. nofilter
        /// </summary>
        public Selection this[string alias]
		{
			// Returns null when no alias matches, ignoring case.
			get {return FindSelectionByAlias(alias);}
		}

		#endregion
		
        #region ISerializable Members

        /// <summary>
        /// The collection is stored as one XML string under "Selections". SetType makes the
        /// formatter build a SelectionsDeserializer on load instead of a Selections.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            // Save the mapper into the XML document
            XmlDocument document = new XmlDocument();
            SelectionsPersistence mapPersist = new SelectionsPersistence(document, true);
            mapPersist.Save();

            info.AddValue("Selections", document.InnerXml);
            info.SetType(typeof(Engine.SelectionsDeserializer));
        }

        #endregion

    }

	/// <summary>
	/// Selections deserializer
	/// </summary>
	[Serializable()]
	internal sealed class SelectionsDeserializer : IObjectReference, ISerializable
	{	
        private Selections _selections;

        private SelectionsDeserializer(SerializationInfo info, StreamingContext context)
        {

            // Reads back the string written under "Selections" by Selections.GetObjectData.
            string innerXml = (string)info.GetValue("Selections", typeof(string));

            XmlDocument document = new XmlDocument();

            document.InnerXml = innerXml;

            SelectionsLoader loader = new SelectionsLoader(document);

            _selections = loader.Load();

        }

        #region IObjectReference Members

        /// <summary>
        /// The formatter substitutes this loaded collection for the deserializer object.
        /// </summary>
        public object GetRealObject(StreamingContext context)
        {
            return _selections;
        }

        #endregion

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {}

        #endregion
	}

    /// <summary>
    /// Key list
    /// </summary>
    internal sealed class KeyList : IList, ICollection, IEnumerable
	{
		
		/// <summary>
		/// The position lives inside the mKeyList, so enumerators created from the same KeyList
		/// share it, and Reset on one resets the others.
		/// </summary>
		private class KeyListEnumerator: IEnumerator
		{
			Key			_keyCurrent;
			mKeyList	_mKeyList;

			public object Current  => _keyCurrent;

            public bool MoveNext()
			{
				bool value = false;

				// A null key string from the native list marks the end of enumeration.
				string mikey = _mKeyList.GetNext();
				
				if(mikey != null)
				{
					_keyCurrent = new Key(mikey);
					value = true;
				}
				else
					value = false;				

				return(value);
			}

			public void Reset()
			{
				_mKeyList.ResetEnum();
			}

			internal KeyListEnumerator(mKeyList mkeyList)
			{
				_mKeyList = mkeyList;

				Reset();
			}
		}
			

		internal	mKeyList	_mKeyList;
        internal	Table       _table;

		
        internal KeyList(mKeyList mkeyList)
		{
			// Keeps the result of mkeyList.Clone() and finds the managed Table by looking up the
			// native table's name in the session catalog.
			_mKeyList = mkeyList.Clone();
            DataAccessWrapper.mMITable mitable = mkeyList.GetTable();
            _table = Session.Current.Catalog.GetTable(mitable.GetName());
		}

        /// <summary>
        /// This constructor keeps the given table, so members that read Table use it directly.
        /// </summary>
        internal KeyList(Table table)
		{
			_mKeyList = new mKeyList(table.InternalTable);
			_table = table;
		}		
		
		public int Count => _mKeyList.Count();

        public Table Table => _table;

        /// <summary>
        /// Anything that is not a Key returns -1 without touching the list.
        /// </summary>
        public int Add(object obj)
		{
			int retValue = -1;

			Key key = obj as Key;


			if (key != (Key) null)
				return(_mKeyList.Add(key.ToString()));

			return retValue;
		}

		/// <summary>
		/// Turns the native bool into 0 on success or -1 on failure.
		/// </summary>
		public int	Add(KeyList keyList)
		{
			return(_mKeyList.Add(keyList._mKeyList) ? 0 : -1);
		}

        public void	Clear()
		{
			_mKeyList.Clear();
		}
		
		/// <summary>
		/// Unlike Add, a non-Key argument throws ArgumentException.
		/// </summary>
		public bool	Contains(object obj)
		{
			Key key =  obj as Key;

			if( key == (Key) null)
				throw new System.ArgumentException();

			return _mKeyList.Contains(key.ToString());
		}
		
		public int	IndexOf(object obj)
		{
			Key key =  obj as Key;

			if( key == (Key) null)
				throw new System.ArgumentException();
			
			// Linear search that builds a new Key for each index and compares with Equals.
			for(int index=0;index<Count;index++)
			{
				if(key.Equals(this[index]))
					return(index);
			}

			return(-1);
		}

		/// <summary>
		/// The index is ignored and the key is appended through Add.
		/// </summary>
		public void 	Insert(int index, object obj)
		{
			Key key =  obj as Key;

			if( key == (Key) null)
				throw new System.ArgumentException();

			Add(key);
		}
		
		public void	Remove(object obj)
		{
			Key key =  obj as Key;

			if( key == (Key) null)
				throw new System.ArgumentException();

			_mKeyList.Remove(key.ToString());
		}

		public void Remove(KeyList keyList)
		{
			_mKeyList.Remove(keyList._mKeyList);
		}

		public void Remove(Key key)
		{
			_mKeyList.Remove(key.ToString());
		}


		/// <summary>
		/// An out-of-range index gives a null key, so nothing is removed.
		/// </summary>
		public void	RemoveAt(int index)
		{
            Key key = this[index];
			if(key != (Key) null)
				Remove(key);
		}
        	
		public bool Intersect(KeyList keyList)
		{
            return _mKeyList.Intersect(keyList._mKeyList);
        }

        /// <summary>
        /// Invert the selection. Any rows from the keylist table that are not 
        /// in the selection are added to the selection and any rows currently in the selection are
        /// deselected.
        /// </summary>
        /// <returns></returns>
        public bool Invert()
        {
            // Example: table keys {1,2,3,4} with {2,4} selected leaves {1,3}. The result is true
            // only when the reader is non-null; otherwise the list is unchanged. The using block
            // disposes invertList, and the connection closes in finally.
            bool retVal = false;
            using (mKeyList invertList = new mKeyList(_mKeyList.GetTable()))
            {
                MIConnection conn = new MIConnection();
                GalveTec comm = conn.CreateCommand();
                conn.Open();
                try
                {
                    // Embedded double quotes are doubled so the alias stays one quoted identifier.
                    comm.CommandText = "Select MI_Key from \"" + Table.Alias.Replace("\"", "\"\"") + "\"";
                    MIDataReader rdr = comm.ExecuteReader();
                    if (rdr != null)
                    {
                        while (rdr.Read())
                        {
                            Key key = rdr.GetKey(0);
                            if (!_mKeyList.Contains(key.ToString()))
                                invertList.Add(key.ToString());
                        }
                        _mKeyList.Clear();
                        _mKeyList.Add(invertList);
                        comm.Cancel();
                        comm.Dispose();
                        rdr.Close();
                        retVal = true;
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
            return retVal;
        }


        #region IList Members
        /// <summary>
        /// Get a key from the list of keys
        ///     index based on 1, valid index, 1...
        /// </summary>
        object IList.this[int index]
		{
			get 
			{
				// Valid indices run from 0 to Count-1; anything else returns null, and the setter
				// ignores writes.
				if(index >= 0 && index < Count)
					return new Key(_mKeyList.GetItemAt(index));

				return null;
			}
			set {}
		}

        /// <summary>
        /// Get a key from the list of keys
        ///     index based on 1, valid index, 1...
        /// </summary>
        public Key this[int index]
		{
			get
			{
				if(index >= 0 && index < Count)
					return new Key(_mKeyList.GetItemAt(index));

				return null;
			}
			set {}
		}

		public bool Equals(KeyList keyList)
		{
			bool bEquals = false;

            // Lists are equal only when table aliases and counts match and every key of the other
            // list is found here; with equal counts and no repeated keys, that means the same set.
            if (keyList.Table.Alias == this.Table.Alias && keyList.Count == this.Count)
            {
                bEquals = true;
                foreach (Key key in keyList)
                {
                    if (!_mKeyList.Contains(key.ToString()))
                    {
                        bEquals = false;
                        break;
                    }
                }
            }

			return(bEquals);
		}

		public KeyList Clone()
		{
			// Goes through the mKeyList constructor, so the copy is built from _mKeyList.Clone()
			// and its Table is looked up again in the catalog.
			return(new KeyList(_mKeyList));
		}

		public bool	IsReadOnly => false;

        public bool	IsFixedSize => false;

        public void CopyTo(Array array, int index)
		{
			// Writes key i to array[index + i], building a new Key for each entry.
			for(int i=0;i<_mKeyList.Count();++i)
			{
				Key key = new Key(_mKeyList.GetItemAt(i));
				array.SetValue(key, i + index);
			}
		}

        public object SyncRoot => this;

        public bool	IsSynchronized => false;

        public IEnumerator GetEnumerator()
		{
            return new KeyListEnumerator(_mKeyList);
		}
		
		#endregion
	}

}
