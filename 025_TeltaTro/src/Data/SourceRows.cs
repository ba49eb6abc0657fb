using System;
using System.Collections;
using TeltaTro.AllTypeWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.Engine;

namespace TeltaTro.Data
{
	#region SourceRow
	
	/// <summary>
	/// The source row object contains 3 keys used to identify the original source row from which the 
	///  value was derived
	///   Source Record Key
	///   Refine Table Record Key
	///   Bind Table Record Key
	/// </summary>
	public sealed class SourceRow
	{
		private string m_SourceKey;
		private string m_RefineKey;
		private string m_BindKey;

		internal SourceRow(string bindKey, string sourceKey, string refineKey)
		{
			m_SourceKey = sourceKey;
			m_RefineKey = refineKey;
			m_BindKey = bindKey;
		}

		public string SourceRecordKey
		{
			get { return m_SourceKey; }
		}

		public string RefineTableRecordKey
		{
			get { return m_RefineKey; }
		}

		public string BindTableRecordKey
		{
			get { return m_BindKey; }
		}
	}
	#endregion // SourceRow
	
	#region SourceRowsEnumerator
	
	/// <summary>
	/// This is the Enumerator object used by SourceRows class.
	/// The Enumerator retrives the source information from the system table.
	///  Source Record Key
	///  Refine Table Record Key
	///  Bind Table Record Key
	/// </summary>
	public sealed class SourceRowsEnumerator : IEnumerator, IEnumerable, IDisposable
	{
		private Table m_Table;
		private string m_Column;
		private bool m_bInvalid;
		private string m_SourceRowsTableName;
		private Table m_SourceRowsTable;
		private mMISequentialCursor m_Curs;

		internal SourceRowsEnumerator(Table table, string column)
		{
			m_Curs = null;
			m_SourceRowsTable = null;

			m_Table = table;
			m_Column = column;
			// An invalid enumerator yields no rows: MoveNext returns false and Current returns
			// null.
			m_bInvalid = (table == null || column == null);

			if (!m_bInvalid)
			{
				TableSessionInfo ti = table.SessionInfo;
				if (ti == null)
				{
					m_bInvalid = true;
					return;
				}
				mMITableSessionMetadata metadata = ti.SessionMetadata;
				if (metadata == null)
				{
					m_bInvalid = true;
					return;
				}
				// Session metadata names the system table that holds the source keys for this
				// column. Null means none is recorded.
				m_SourceRowsTableName = metadata.SourceRows(column);
				if (m_SourceRowsTableName == null)
				{
					m_bInvalid = true;
					return;
				}
				m_SourceRowsTable = m_Table.Catalog.GetTable(m_SourceRowsTableName);
				if (m_SourceRowsTable == null)
				{
					m_bInvalid = true;
					return;
				}
				// The subscription lets the cursor be released when that table closes; the handler
				// unsubscribes itself.
				m_SourceRowsTable.TableIsClosingEvent += new TableIsClosingEventHandler(OnTableIsClosing);
			}
		}

		private void OnTableIsClosing(object sender, TableIsClosingEventArgs e)
		{
			if (m_Curs != null) m_Curs.Dispose();
			m_Curs = null;
			if (m_SourceRowsTable != null) m_SourceRowsTable.TableIsClosingEvent -= new TableIsClosingEventHandler(OnTableIsClosing);
			// After a close the enumerator stays invalid for good; Reset does not reopen it.
			m_bInvalid = true;
			m_SourceRowsTableName = null;
			m_SourceRowsTable = null;
		}

		/// <summary>
		/// Releases the cursor and the table subscription; the enumerator yields no rows afterwards.
		/// </summary>
		public void Dispose()
		{
			OnTableIsClosing(this, null);
		}

		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this;
		}

		/// <summary>
		/// Returns the source row at the current position, or null if the enumerator
		/// is invalid or has no current row.
		/// </summary>
		public SourceRow Current
		{
			get
			{
				if (m_bInvalid || m_Curs == null || m_Curs.EndOfData())
					return null;
				string bind = null;
				string source = null;
				string refine = null;
				mAllTypeVector at = m_Curs.AllTypes();
				// Column order in the source-rows table is source key, bind key, then an optional
				// refine key.
				source = at.get_At(0).AllTypeToString(TeltaTro.AllTypeWrapper.AllType.ALLTYPE_PRECISION.ALLTYPE_NEWDEFAULT, true);
				if (source == null)
					throw new InvalidCastException(CoreEngineException.ConcatIxbemexMessage("Current"));
				bind = at.get_At(1).AllTypeToString(TeltaTro.AllTypeWrapper.AllType.ALLTYPE_PRECISION.ALLTYPE_NEWDEFAULT, true);
				if (bind == null)
					throw new InvalidCastException(CoreEngineException.ConcatIxbemexMessage("Current"));
				// Refine stays null for two-column tables.
				if (m_Curs.GetColumnCount() > 2) // Not single attribute case - single attribute will just build source without refine
				{
					refine = at.get_At(2).AllTypeToString(TeltaTro.AllTypeWrapper.AllType.ALLTYPE_PRECISION.ALLTYPE_NEWDEFAULT, true);
					if (refine == null)
						throw new InvalidCastException(CoreEngineException.ConcatIxbemexMessage("Current"));
				}
				return new SourceRow(bind, source, refine);
			}
		}

		public bool MoveNext()
		{
			// End of data is sticky; Reset must be called to rewind before enumerating again.
			if (m_bInvalid || (m_Curs != null && m_Curs.EndOfData()))
				return false;

			// Open the cursor on first use.
			if (m_Curs == null)
				Reset();

			if (m_Curs == null)
				return false;

			if (m_Curs.FetchNext())
				return !m_Curs.EndOfData();
			else
				return false;
		}

		public void Reset()
		{
			if (m_bInvalid)
				return;
			if (m_Curs != null)
			{
				m_Curs.Rewind();
				return;
			}

			// Embedded double quotes are doubled so the name stays a single quoted SQL identifier.
			// For example, a"b becomes "a""b".
			string tableName = m_SourceRowsTableName.Replace("\"", "\"\"");
			string sql = "SELECT \"" + tableName + "\".* FROM \"" + tableName + "\"";
			mMIDataAccessEngine engine = m_Table.Catalog.Engine;
			mMISQLStatement prepared = null;
			if (engine != null && engine.SQLEngine() != null)
				prepared = engine.SQLEngine().Prepare(sql, null);

			if (prepared != null)
			{
				// Disposing the statement right after opening the cursor assumes the cursor does
				// not depend on it staying alive.
				m_Curs = prepared.ExecuteSequentialCursor();
				prepared.Dispose();
				prepared = null;
			}
			// If the engine or preparation is unavailable, the enumerator becomes permanently
			// invalid.
			if (m_Curs == null)
				m_bInvalid = true;
		}
	}
	#endregion // SourceRowsEnumerator

	#region SourceRows
	/// <summary>
	///	Object to retrieve source information from the system table.
	/// </summary>
	public sealed class SourceRows : IEnumerable
	{
		internal Table m_Table;
		internal string m_Column;

		internal SourceRows(Table table, string column)
		{
			m_Table = table;
			m_Column = column;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public SourceRowsEnumerator GetEnumerator()
		{
			// Each enumeration gets a new enumerator, which opens its own cursor.
			return new SourceRowsEnumerator(m_Table, m_Column);
		}
		/// <summary>
		/// Returns the Table
		/// </summary>
		public Table Table
		{
			get { return m_Table; }
		}
		/// <summary>
		/// Returns the column name
		/// </summary>
		public string Column
		{
			get { return m_Column; }
		}
	}
	#endregion // SourceRows
}
