/*
 * Keeps a list of UITable wrappers in step with a Catalog's open tables by handling the catalog's
 * opened and closing events. The list changes only in those handlers: a wrapper is added when a
 * visible, non-temporary table opens and removed when its table is closing, and each change raises
 * TableCountChanged. OpenTable and CloseTable call into the catalog and rely on these handlers to
 * update the list. UITable exposes a table's alias and its mappable and browsable flags, and
 * orders wrappers by alias.
 */
using System;
using System.Collections.Generic;
using TeltaTro.Engine;
using TeltaTro.Data;

namespace TeltaTro.Windows
{
	public class TableManager
	{
		private class UITableList
		{
			private System.Collections.ArrayList _uiTables = null;

			public UITableList()
			{
				_uiTables = new System.Collections.ArrayList();
			}

			public UITable this[int index]
			{
				get
				{
					return (UITable)_uiTables[index];
				}
			}

			public void Add ( UITable uiTable )
			{
				_uiTables.Add(uiTable);
			}

			public void Remove ( UITable uiTable )
			{
				if ( _uiTables.Contains(uiTable) )
					_uiTables.Remove(uiTable);
			}

			public void Clear ()
			{
				_uiTables.Clear();
			}

			public bool Contains ( UITable table )
			{
				return ( _uiTables.Contains(table) );
			}

            /// <summary>
            /// Returns the first wrapper whose Table is == to miTable, or null.
            /// </summary>
            public UITable FindMiTable(Table miTable)
            {
                System.Collections.IEnumerator enumerator = GetEnumerator();

                while(enumerator.MoveNext())
                {
                    UITable uiTable = enumerator.Current as UITable;

                    if ( uiTable != null )
                        if ( uiTable.Table == miTable )
                            return uiTable;
                }
                return null;
            }

			public System.Collections.IEnumerator GetEnumerator ()
			{
				return _uiTables.GetEnumerator();
			}

			public int Count
			{
				get
				{
					return _uiTables.Count;
				}
			}

			/// <summary>
			/// Returns null, not an empty array, when the list is empty, so TableList is null when
			/// no tables are open.
			/// </summary>
			public UITable[] ToArray()
			{
				if (_uiTables.Count == 0)
					return null;

				UITable[] uiTableArr = new UITable[_uiTables.Count];

				for ( int i = 0 ; i < _uiTables.Count ; i++ )
					uiTableArr[i] = _uiTables[i] as UITable;

				return uiTableArr;
			}

		}

		public TableManager( Catalog catalog)
		{
			if (catalog == null)
			{
				throw new System.ArgumentNullException();
			}
			_miCatalog = catalog;

			_openTables = new UITableList();

			// These subscriptions are the only way wrappers enter or leave _openTables.
			_miCatalog.TableOpenedEvent += new TableOpenedEventHandler(Catalog_TableOpenedEvent);
			_miCatalog.TableIsClosingEvent += new TableIsClosingEventHandler(Catalog_TableIsClosingEvent);
		}
		
		public int TableCount
		{
			get
			{
				return _openTables.Count;
			}
		}

		public int MappableTableCount
		{
			get
			{
				int count = 0;
				foreach (UITable table in _openTables)
				{
					if (table.Mappable)
						count++;
				}
				return count;
			}
		}

		public UITable[] TableList
		{
			get
			{
				return _openTables.ToArray();
			}
		}

		/// <summary>
		/// Counts mappable tables first to size the array, then fills it in list order; returns
		/// null when none are mappable.
		/// </summary>
		public UITable[] MappableTableList
		{
			get
			{
				int mappableTableCount = MappableTableCount;
				if ( mappableTableCount > 0 )
				{	
					int i = 0;
					UITable[] uiTableArr = new UITable[MappableTableCount];
					foreach ( UITable uiTable in _openTables)
						if ( uiTable.Mappable )
							uiTableArr[i++] = uiTable;
					return uiTableArr;
				}
				else
					return null;

			}

		}
		public UITable OpenTable ( string tabFile )
		{
			if (tabFile == null)
			{
				throw new System.ArgumentNullException();
			}

			if (tabFile.Length == 0)
			{
				throw new System.ArgumentException();
			}

			if (!System.IO.File.Exists(tabFile))
			{
				throw new System.IO.FileNotFoundException();
			}

			// The wrapper is not created here; Catalog_TableOpenedEvent must have added it during
			// Catalog.OpenTable. A hidden or temporary table gets no wrapper, so this throws
			// ApplicationException even though the catalog opened the table.
			Table miTable = _miCatalog.OpenTable(tabFile);
			UITable uiTable = _openTables.FindMiTable(miTable);

			if (uiTable == null)
			{
				throw new System.ApplicationException("Could not create table");
			}

			return uiTable;
		}

		public void CloseTable ( UITable uiTable )
		{
			if ( _openTables.Contains(uiTable) )
			{
				// TableClosing is raised with the UITable as sender before closing, and removal
				// from the list happens in Catalog_TableIsClosingEvent. A table that is not in the
				// list is left open.
				RaiseTableClosingEvent(uiTable);
                uiTable.Table.Close();
			}
		}

		public void CloseAll ()
		{
			// Walks from the end using the starting count. With 3 tables it closes indices 2, 1
			// and 0, so if each close removes that last entry, the indices still to visit stay
			// valid.
			int currentCount = _openTables.Count;

			for ( int i = 0 ; i < currentCount ;  i ++ )
				CloseTable(_openTables[currentCount - i - 1] );
		}

		#region private methods and event handlers

		private void Catalog_TableOpenedEvent(object sender, TableOpenedEventArgs e)
		{
			// Hidden and temporary tables are never wrapped, so they never count toward TableCount
			// or appear in the lists.
			if (!e.Table.SessionInfo.Hidden && !e.Table.TableInfo.Temporary)
			{
				UITable uiTable = new UITable(e.Table);
				_openTables.Add(uiTable);
				RaiseTableCountChangedEvent();
			}
		}

		private void Catalog_TableIsClosingEvent(object sender, TableIsClosingEventArgs e)
		{
			UITable tbl = _openTables.FindMiTable(e.Table);
			if ( tbl != null )
			{
				_openTables.Remove(tbl);
				RaiseTableCountChangedEvent();
			}
		}

		private void RaiseTableCountChangedEvent()
		{
			if (TableCountChanged != null)
			{
				TableCountChanged(this, new EventArgs());
			}
		}

		private void RaiseTableClosingEvent(UITable uiTable)
		{
			if (this.TableClosing != null)
			{
				this.TableClosing(uiTable, new System.EventArgs());
			}
		}

		#endregion private methods and event handlers

		#region events

		public event EventHandler TableCountChanged;
		internal event EventHandler TableClosing;

		#endregion events
		
		#region private fields

		private UITableList _openTables = null;
		private Catalog _miCatalog = null;
		
		#endregion private fields
	}


	public class UITable : IComparable
	{
		Table _miTable = null;

		public UITable (Table miTable)
		{
			if (miTable == null)
			{
				throw new System.ArgumentNullException();
			}

			this._miTable = miTable;
		}

        public Table Table
		{
			get
			{
				return _miTable;
			}
		}

		public bool Mappable
		{
			get
			{
				return Table.IsMappable;
			}
		}

		public bool Browsable
		{
			get
			{
				return Table.SessionInfo.UserBrowse;
			}
		}

		public override string ToString()
		{
			return _miTable.Alias;
		}

		/// <summary>
		/// Orders by alias through string.CompareTo; comparing with anything that is not a UITable,
		/// including null, throws ArgumentException.
		/// </summary>
		public int CompareTo(System.Object obj)
		{
			UITable uiTable = obj as UITable;

			if (uiTable != null)
			{
				return ToString().CompareTo(uiTable.ToString());
			}
			else
			{
				throw new System.ArgumentException();
			}
		}
	}
}
