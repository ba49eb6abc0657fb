/*
 * Maintains a named, styled set of selected features, one ResultSetFeatureCollection per table,
 * backed by an mRSTableSet. Add and Remove calls push keys into the table set or pull them out of
 * it. List entries are appended and dropped in OnSelectionChanged when the table set reports a
 * table's keys as selected or deselected; direct insertion and replacement throw. Each entry's
 * table is watched so that closing the table removes the entry, and the composite style is kept in
 * step with the table set's drawing tools through SyncStyle. Serialization writes XML and leaves
 * rebuilding to SelectionDeserializer.
 */
using TeltaTro.Data;
using TeltaTro.Persistence;
using TeltaTro.SelectionWrapper;
using TeltaTro.StylesWrapper;
using System;
using System.Runtime.Serialization;
using System.Xml;

namespace TeltaTro.Engine
{
	[Serializable]
	public sealed class Selection : MultiResultSetFeatureCollection, ISerializable
	{
		/// <summary>
		/// Backing table set. Every key change and drawing setting goes through it, and it must
		/// exist before Style is first read.
		/// </summary>
		internal mRSTableSet _mRSTableSet;

		private string _name;

		private TeltaTro.Styles.CompositeStyle _style;

		/// <summary>
		/// Listeners for added and removed entries, invoked by OnAdded and OnRemoved with the entry
		/// and its index.
		/// </summary>
		private event CollectionEventHandler _addedEvent;

		private event CollectionEventHandler _removedEvent;

		/// <summary>
		/// Reading returns the entry as an IResultSetFeatureCollection; assigning an entry is
		/// refused.
		/// </summary>
		public override IResultSetFeatureCollection this[int index]
		{
			get
			{
				return (IResultSetFeatureCollection)base.List[index];
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Watches the new entry's table so that closing it removes the entry, then notifies
		/// _addedEvent listeners.
		/// </summary>
		private void OnAdded(object Item, int Position)
		{
			if (Item is IResultSetFeatureCollection resultSetFeatureCollection)
			{
				resultSetFeatureCollection.Table.TableIsClosingEvent += OnTableIsClosing;
			}
			if (this._addedEvent != null)
			{
				CollectionEventArgs e = new CollectionEventArgs(Item, Position);
				this._addedEvent(this, e);
			}
		}

		/// <summary>
		/// Mirror of OnAdded: stops watching the entry's table, then notifies _removedEvent
		/// listeners.
		/// </summary>
		private void OnRemoved(object Item, int Position)
		{
			if (Item is IResultSetFeatureCollection resultSetFeatureCollection)
			{
				resultSetFeatureCollection.Table.TableIsClosingEvent -= OnTableIsClosing;
			}
			if (this._removedEvent != null)
			{
				CollectionEventArgs e = new CollectionEventArgs(Item, Position);
				this._removedEvent(this, e);
			}
		}

		/// <summary>
		/// Unsubscribes first, then removes the entry found by the table's alias. Remove reaches
		/// OnRemoved, which unsubscribes again; removing a handler that is already gone has no
		/// effect.
		/// </summary>
		private void OnTableIsClosing(object sender, TableIsClosingEventArgs e)
		{
			if (sender is Table table)
			{
				table.TableIsClosingEvent -= OnTableIsClosing;
				this.Remove(this[table.Alias]);
			}
		}

		/// <summary>
		/// The table set is created before SetDefaultStyle because Style reads its drawing tools.
		/// The selection is then registered with Selections, and only after that does it subscribe
		/// to change callbacks.
		/// </summary>
		internal Selection(Selections selections, string alias)
		{
			_mRSTableSet = selections._mAppSelection.CreateRSTableSet();
			SetDefaultStyle();
			_name = null;
			Alias = alias;
			selections.Add(this);
			_mRSTableSet.OnSelectionChanged += OnSelectionChanged;
		}

		internal Selection(Selections selections, string alias, string name)
		{
			_mRSTableSet = selections._mAppSelection.CreateRSTableSet();
			SetDefaultStyle();
			_name = name;
			Alias = alias;
			selections.Add(this);
			_mRSTableSet.OnSelectionChanged += OnSelectionChanged;
		}

		internal Selection(string alias, string name)
		{
			_mRSTableSet = Session.Current.Selections._mAppSelection.CreateRSTableSet();
			SetDefaultStyle();
			_name = name;
			Alias = alias;
			Session.Current.Selections.Add(this);
			_mRSTableSet.OnSelectionChanged += OnSelectionChanged;
		}

		internal Selection(string alias)
		{
			_mRSTableSet = Session.Current.Selections._mAppSelection.CreateRSTableSet();
			SetDefaultStyle();
			_name = null;
			Alias = alias;
			Session.Current.Selections.Add(this);
			_mRSTableSet.OnSelectionChanged += OnSelectionChanged;
		}

		/// <summary>
		/// Stand-alone selection that is not registered with Selections. Subscribing before AddTo
		/// lets the initial keys arrive through OnSelectionChanged and fill the entry list.
		/// </summary>
		internal Selection(mKeyListSet keyListSet)
		{
			_mRSTableSet = Session.Current.Selections._mAppSelection.CreateStandAloneRSTableSet();
			SetDefaultStyle();
			_name = null;
			_mRSTableSet.OnSelectionChanged += OnSelectionChanged;
			_mRSTableSet.AddTo(keyListSet);
		}

		/// <summary>
		/// Reads Style, which creates it on first use, sets a red interior with pattern 51, and
		/// assigns it back so the setter runs SyncStyle. The casts throw InvalidCastException if
		/// the interior is not a SimpleInterior.
		/// </summary>
		private void SetDefaultStyle()
		{
			TeltaTro.Styles.CompositeStyle compositeStyle = Style;
			((TeltaTro.Styles.SimpleInterior)compositeStyle.AreaStyle.Interior).ForeColor = System.Drawing.Color.Red;
			((TeltaTro.Styles.SimpleInterior)compositeStyle.AreaStyle.Interior).Pattern = 51;
			Style = compositeStyle;
		}

		/// <summary>
		/// Unhooks both subscriptions before disposing the table set; members that use _mRSTableSet
		/// cannot be used afterwards.
		/// </summary>
		internal void Dispose()
		{
			if (_style != null)
			{
				_style.Changed -= OnStyleChanged;
				_style = null;
			}
			if (_mRSTableSet != null)
			{
				_mRSTableSet.OnSelectionChanged -= OnSelectionChanged;
				_mRSTableSet.Dispose();
			}
			_mRSTableSet = null;
		}

		/// <summary>
		/// Copies entry i to array position index + i; Array.SetValue throws if the target array is
		/// too short.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			for (int i = 0; i < Count; i++)
			{
				array.SetValue(this[i], i + index);
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public event SelectionChangedEventHandler SelectionChangedEvent;

		/// <summary>
		/// Created lazily from the table set's current drawing tools. The setter rejects null,
		/// moves the Changed subscription from the old style to the new one, and pushes the new
		/// style at once through SyncStyle.
		/// </summary>
		public TeltaTro.Styles.CompositeStyle Style
		{
			get
			{
				if (_style == null)
				{
					_style = new TeltaTro.Styles.CompositeStyle(_mRSTableSet.GetDrawingTools());
					_style.Changed += OnStyleChanged;
				}
				return _style;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				if (_style != null)
				{
					_style.Changed -= OnStyleChanged;
				}
				_style = value;
				SyncStyle();
				_style.Changed += OnStyleChanged;
			}
		}

		/// <summary>
		/// Visible, Editable and HideTables pass straight through to the table set and keep no
		/// state here.
		/// </summary>
		public bool Visible
		{
			get
			{
				return _mRSTableSet.Visible();
			}
			set
			{
				_mRSTableSet.Visible(value);
			}
		}

		public bool Editable
		{
			get
			{
				return _mRSTableSet.Editable();
			}
			set
			{
				_mRSTableSet.Editable(value);
			}
		}

		public bool HideTables
		{
			get
			{
				return _mRSTableSet.HideTables();
			}
			set
			{
				_mRSTableSet.HideTables(value);
			}
		}

		/// <summary>
		/// Accepts only result-set collections; any other type raises ArgumentException with a
		/// localized message.
		/// </summary>
		public override int Add(IFeatureCollection value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			if (!(value is IResultSetFeatureCollection resultSetFeatureCollection))
			{
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongTypeRSFC"), "value");
			}
			return Add(resultSetFeatureCollection);
		}

		public override int Add(IResultSetFeatureCollection features)
		{
			if (features == null)
			{
				throw new ArgumentNullException();
			}
			// Takes the keys from features.Table but adds them against features.BaseTable. The key
			// list is needed only for this call and is disposed right after it.
			mKeyList mKeyList = features.Table.InternalTable.KeyList();
			int result = _mRSTableSet.AddTo(features.BaseTable.InternalTable, mKeyList);
			mKeyList.Dispose();
			return result;
		}

		/// <summary>
		/// Adds a table to the set only when no entry exists yet for the base table; returns false
		/// for null input or an existing entry.
		/// </summary>
		internal bool InsertInternal(IResultSetFeatureCollection features)
		{
			if (features != null && this[features.BaseTable] == null)
			{
				return _mRSTableSet.InsertRSTable(features.Table.InternalTable);
			}
			return false;
		}

		/// <summary>
		/// Removes keys without raising _removedEvent, unlike RemoveInternal.
		/// </summary>
		internal void RemoveKeysInternal(IResultSetFeatureCollection features)
		{
			if (features == null)
			{
				throw new ArgumentException();
			}
			mKeyList mKeyList = features.Table.InternalTable.KeyList();
			_mRSTableSet.RemoveFrom(features.BaseTable.InternalTable, mKeyList, makeeditable: true);
			mKeyList.Dispose();
		}

		/// <summary>
		/// Adds each entry's keys in turn and returns the result of the last AddTo, so an empty
		/// source selection yields -1.
		/// </summary>
		public int Add(Selection selection)
		{
			if (selection == null)
			{
				throw new ArgumentNullException();
			}
			int result = -1;
			foreach (IResultSetFeatureCollection item in selection)
			{
				mKeyList mKeyList = item.Table.InternalTable.KeyList();
				result = _mRSTableSet.AddTo(item.BaseTable.InternalTable, mKeyList);
				mKeyList.Dispose();
			}
			return result;
		}

		/// <summary>
		/// Adds the key list against the table that the key list itself reports.
		/// </summary>
		internal int Add(KeyList keylist)
		{
			if (keylist == null)
			{
				throw new ArgumentNullException();
			}
			return _mRSTableSet.AddTo(keylist._mKeyList.GetTable(), keylist._mKeyList);
		}

		/// <summary>
		/// Insertion and replacement through the collection API are refused; entries are appended
		/// only in OnSelectionChanged, through InnerList.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Engine.Selection.InsertNotSupported"));
		}

		protected override void OnInsertComplete(int index, object value)
		{
			throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Engine.Selection.InsertNotSupported"));
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
			throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Engine.Selection.InsertNotSupported"));
		}

		/// <summary>
		/// Removal through the collection API still notifies listeners and unwatches the table.
		/// OnRemoveComplete then drops the table from the table set.
		/// </summary>
		protected override void OnRemove(int index, object value)
		{
			OnRemoved(value, index);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			if (value is IResultSetFeatureCollection resultSetFeatureCollection)
			{
				_mRSTableSet.RemoveRSTable(resultSetFeatureCollection.Table.InternalTable);
			}
		}

		/// <summary>
		/// Walks from the last index down: with three entries it removes index 2, then 1, then 0.
		/// Entries that leave the list during the loop therefore do not shift the indices still to
		/// be visited.
		/// </summary>
		protected override void OnClear()
		{
			for (int remaining = Count; remaining > 0; remaining--)
			{
				RemoveInternal(this[remaining - 1]);
			}
		}

		/// <summary>
		/// Removes every entry's keys with makeeditable false and raises no removal events, unlike
		/// OnClear, which goes through RemoveInternal.
		/// </summary>
		internal void ClearWithoutClosingTables()
		{
			foreach (IResultSetFeatureCollection item in this)
			{
				mKeyList mKeyList = item.Table.InternalTable.KeyList();
				_mRSTableSet.RemoveFrom(item.BaseTable.InternalTable, mKeyList, makeeditable: false);
				mKeyList.Dispose();
			}
		}

		/// <summary>
		/// Removes only entries whose feature count is zero, scanning backward for the same reason
		/// as OnClear.
		/// </summary>
		internal void CloseEmptyTables()
		{
			for (int remaining = Count; remaining > 0; remaining--)
			{
				IResultSetFeatureCollection resultSetFeatureCollection = this[remaining - 1];
				if (resultSetFeatureCollection.Count == 0)
				{
					RemoveInternal(resultSetFeatureCollection);
				}
			}
		}

		/// <summary>
		/// Listeners are notified with the entry's current index before its keys leave the table
		/// set.
		/// </summary>
		private void RemoveInternal(IResultSetFeatureCollection features)
		{
			if (features == null)
			{
				throw new ArgumentException();
			}
			OnRemoved(features, IndexOf(features));
			mKeyList mKeyList = features.Table.InternalTable.KeyList();
			_mRSTableSet.RemoveFrom(features.BaseTable.InternalTable, mKeyList, makeeditable: true);
			mKeyList.Dispose();
		}

		public override void Remove(IResultSetFeatureCollection value)
		{
			RemoveInternal(value);
		}

		/// <summary>
		/// A null Name yields an empty string.
		/// </summary>
		public override string ToString()
		{
			if (Name == null)
			{
				return "";
			}
			return Name;
		}

		/// <summary>
		/// Callback from the table set. With a table and bSelect true, it appends an entry for that
		/// table, informs the catalog and raises the added event at the new last index. With
		/// bSelect false, it removes the first entry for that table and stops the loop at once
		/// because the list has just changed. A null table skips this list upkeep.
		/// </summary>
		private void OnSelectionChanged(mKeyList pmKeyList, bool bSelect, TeltaTro.DataAccessWrapper.mMITable pmTable)
		{
			if (!(pmTable == null))
			{
				Table table = Session.Current.Catalog.GetTable(pmTable);
				if (bSelect)
				{
					base.InnerList.Add(new ResultSetFeatureCollection(table));
					Session.Current.Catalog.InformCatalog(table);
					OnAdded(this[Count - 1], Count - 1);
				}
				else
				{
					foreach (IResultSetFeatureCollection item in this)
					{
						if (item.Table == table)
						{
							OnRemoved(item, IndexOf(item));
							base.InnerList.Remove(item);
							break;
						}
					}
				}
			}
			// Handlers run only for a non-empty key list. Features is closed after the handlers
			// return, even if one throws, so handlers must not keep it.
			if (pmKeyList.Count() <= 0 || this.SelectionChangedEvent == null)
			{
				return;
			}
			SelectionChangedEventArgs e = new SelectionChangedEventArgs(pmKeyList, bSelect);
			try
			{
				this.SelectionChangedEvent(this, e);
			}
			finally
			{
				e.Features.Close();
			}
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			SyncStyle();
		}

		/// <summary>
		/// Reads the table set's drawing tools, lets the style write its settings into them and
		/// stores them back; does nothing before a style exists.
		/// </summary>
		private void SyncStyle()
		{
			if (_style != null)
			{
				mToolSettings drawingTools = _mRSTableSet.GetDrawingTools();
				_style.GetmToolSettings(drawingTools);
				_mRSTableSet.SetDrawingTools(drawingTools);
			}
		}

		/// <summary>
		/// Stores the selection as an XML string plus its CustomProperties. SetType makes the
		/// formatter build a SelectionDeserializer instead of a Selection on load.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			XmlDocument xmlDocument = new XmlDocument();
			new SelectionPersistence(xmlDocument, xmlDocument, this).Save();
			info.AddValue("Selection", xmlDocument.InnerXml);
			info.AddValue("CustomProperties", base.CustomProperties);
			info.SetType(typeof(SelectionDeserializer));
		}
	}
}
