using System;
using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Data
{
	/// <summary>
	/// Represents a collection of <see cref="Column"/> objects.
	/// </summary>
	/// <remarks>Column objects are created with the <see cref="ColumnFactory"/>.</remarks>
	/// <example>Creates a CHAR column, "CustomerName," 150 bytes wide, adds it to the <see cref="Columns"/> of some table.
	///<code>
	///Column nameColumn = ColumnFactory.CreateStringColumn("CustomerName", 150);
	///table.Columns.Add(nameColumn);
	///</code>
	/// </example>
	public sealed class Columns : MarshalByRefObject, IColumns, ICloneable
	{
		/// <summary>
		/// Holds Column objects in insertion order. The position in this list is the ordinal that
		/// GetOrdinal returns.
		/// </summary>
		private ArrayList m_List;
		/// <summary>
		/// The owning table description. It stays null until assigned, and every column added here
		/// is given this reference.
		/// </summary>
		private TableInfo m_TableInfo;
		
		internal TableInfo TableInfo
		{
			set { m_TableInfo = value; }
		}

		/// <summary>
		/// Creates an empty column collection.
		/// </summary>
		public Columns()
		{
			m_List = new ArrayList();
		}
		
		/// <summary>
		/// Once the TableInfo has a Table, the structure is fixed. Every mutator calls this first,
		/// so it throws TableInfoException before anything changes.
		/// </summary>
		internal void CheckAllowSetOperation()
		{
			if(m_TableInfo != null && m_TableInfo.Table != null)
				throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfoReadOnly"), m_TableInfo);
		}

		#region Add and remove methods


		/// <summary>
		/// Appends a new <see cref="Column"/> to this collection.
		/// </summary>
		public void Add(Column column)
		{
			CheckAllowSetOperation();
			if(column == null)
				throw new ArgumentNullException("column");
			// A column may belong to only one collection, so a column that already carries a
			// TableInfo is rejected. The remove methods and Clear reset that reference, so a
			// removed column can be added elsewhere.
			if(column.TableInfo != null)
				throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.Column.Monogomous"), m_TableInfo);
			column.TableInfo = m_TableInfo;
			m_List.Add(column);
		}

		/// <summary>
		/// This skips the read-only and ownership checks because it stores a clone, and the
		/// caller's column keeps its own TableInfo. The clone's ordinal is the count before adding,
		/// which is its index afterwards; with 3 existing columns it gets ordinal 3.
		/// </summary>
		internal void AddTemporaryColumn(Column column, SourceRows sourceRows)
		{
			Column c = column.Clone();
			c.SetOrdinal(Count);
			c.TableInfo = m_TableInfo;
			c.m_SourceRows = sourceRows;
			m_List.Add(c);
		}

		/// <summary>
		/// Appends an array of <see cref="Column"/>s to this collection.
		/// </summary>
		public void Add(Column[] columns)
		{
			CheckAllowSetOperation();
			if(columns == null)
				throw new ArgumentNullException("columns");
			// Elements are checked one by one, so columns before a rejected element stay added.
			for(int i = 0; i < columns.Length; i++)
			{
				if(columns[i].TableInfo != null)
					throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.Column.Monogomous"), m_TableInfo);
				columns[i].TableInfo = m_TableInfo;
				m_List.Add(columns[i]);
			}
		}

		/// <summary>
		/// Inserts a new <see cref="Column"/> into this collection at the given index.
		/// </summary>
		public void Insert(int index, Column column)
		{
			CheckAllowSetOperation();
			if(column == null)
				throw new ArgumentNullException("column");
			if(column.TableInfo != null)
				throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.Column.Monogomous"), m_TableInfo);
			column.TableInfo = m_TableInfo;
			m_List.Insert(index, column);
		}

		/// <summary>
		/// Removes a given <see cref="Column"/> from this collection.
		/// </summary>
		public void Remove(Column column)
		{
			CheckAllowSetOperation();
			// A null column is ignored here, whereas Add throws for it.
			if(column == null)
				return;
			column.TableInfo = null;
			m_List.Remove(column);
		}

		/// <summary>
		/// Removes the <see cref="Column"/> at specified index.
		/// </summary>
		public void RemoveAt(Int32 index)
		{
			CheckAllowSetOperation();
			Column c = (Column)m_List[index];
			if(c != null)
				c.TableInfo = null;
			m_List.RemoveAt(index);
		}

		/// <summary>
		/// Removes a range of <see cref="Column"/>s from this collection.
		/// </summary>
		public void RemoveRange(Int32 index, Int32 count)
		{
			CheckAllowSetOperation();
			// The loop is bounded by Count, so only existing columns have their owner cleared
			// before ArrayList.RemoveRange validates the range.
			for(int i=index; i < index + count && i < Count; i++)
				this[i].TableInfo = null;
			m_List.RemoveRange(index, count);
		}

		/// <summary>
		/// Removes all the <see cref="Column"/>s in this collection.
		/// </summary>
		public void Clear()
		{
			CheckAllowSetOperation();
			for(int i = 0; i < m_List.Count; i++)
			{
				this[i].TableInfo = null;
			}
			m_List.Clear();
		}

		/// <summary>
		/// Used to determine if the collection contains the given <see cref="Column"/>.
		/// </summary>
		/// <remarks>This method is relatively fast.</remarks>
		public Boolean Contains(Column column)
		{
			// This is a reference comparison, so an equal but distinct Column is not found.
			foreach(Object c in m_List)
				if((Column)c == column)
					return true;
			return false;
		}

		#endregion
		#region ICollection, IList, IEnumerable implementation
		/// <summary>
		/// Gets the number of <see cref="Column"/>s in the collection.
		/// </summary>
		public int Count
		{
			get { return m_List.Count; }
		}

		/// <summary>
		/// Gets a value indicating whether access to the collection is synchronized (thread-safe).
		/// </summary>
		public Boolean IsSynchronized
		{
			get { return m_List.IsSynchronized; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		public Object SyncRoot
		{
			get { return m_List.SyncRoot; }
		}
		

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return m_List.GetEnumerator();
		}

		/// <summary>
		/// Copies the elements of the collection to an array, starting at a particular index.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			m_List.CopyTo(array, index);
		}

		/// <summary>
		/// Returns <b>true</b> if the collection cannot be modified; otherwise <b>false</b>.
		/// </summary>
		public Boolean IsReadOnly
		{
			// Uses the same condition as CheckAllowSetOperation, so it is true exactly when
			// mutators would throw.
			get
			{
				if(m_TableInfo != null && m_TableInfo.Table != null)
					return true;
				return false;
			}
		}

		#endregion
		#region Lookup methods
		IColumn IColumns.this[int index]
		{
			get { return this[index]; }
		}

		IColumn IColumns.this[string columnAlias]
		{
			get { return this[columnAlias]; }
		}

		/// <summary>
		/// Indexed property. This method allows the user to retrieve a <see cref="Column"/> by its index number.
		/// </summary>
		/// <exception cref="IndexOutOfRangeException"/>
		public Column this[Int32 index]
		{
			get
			{
				return (Column)m_List[index];
			}
			set
			{
				CheckAllowSetOperation();
				if(value.TableInfo != null)
					throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.Column.Monogomous"), m_TableInfo);
				Column old = (Column)m_List[index];
				if(old != null)
					old.TableInfo = null;
				value.TableInfo = m_TableInfo;
				m_List[index] = value;
			}
		}

		/// <summary>
		/// Indexed property. Allows the user to retrieve a <see cref="Column"/> by name.
		/// </summary>
		/// <exception cref="ArgumentException"/>
		public Column this[String columnAlias]
		{
			get
			{
				// An exact alias match (case-insensitive) wins first. Only when none exists do
				// "obj"/"MI_GEOMETRY" and "MI_STYLE" fall back to the first column of geometry or
				// style type.
				foreach(Column c in m_List)
					if(string.Compare(c.Alias, columnAlias, StringComparison.OrdinalIgnoreCase) == 0)
						return c;
				if(String.Compare(columnAlias, "obj",StringComparison.OrdinalIgnoreCase) == 0 ||
					String.Compare(columnAlias, "MI_GEOMETRY", StringComparison.OrdinalIgnoreCase) == 0)
				{
					foreach(Column c in m_List)
						if(c.DataType == MIDbType.FeatureGeometry)
							return c;
				}
				if(String.Compare(columnAlias, "MI_STYLE",StringComparison.OrdinalIgnoreCase) == 0)
				{
					foreach(Column c in m_List)
						if(c.DataType == MIDbType.Style)
							return c;
				}
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.MissingColumn", columnAlias));
				
			}
			set
			{
				CheckAllowSetOperation();
				if(value.TableInfo != null)
					throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.Column.Monogomous"), m_TableInfo);

					Int32 i = 0;
					foreach(Column c in m_List)
					{
						if(c.Alias == columnAlias)
							break;
						i++;
					}
					Column old = (Column)m_List[i];
					if(old != null)
						old.TableInfo = null;
					value.TableInfo = m_TableInfo;
					m_List[i] = value;
			}
		}

		/// <summary>
		/// Gets the index number of a <see cref="Column"/> by its alias.
		/// </summary>
		/// <returns>-1 if the alias wasn't found.</returns>
		public int GetOrdinal(string columnAlias)
		{
			// The first geometry and style positions are recorded in the same pass, so the
			// synonyms resolve without a second scan. They remain -1 when no such column exists.
			int first = -1;
			int firstStyle = -1;
			for(int i = 0; i < this.Count; i++)
			{
				Column c = (Column)m_List[i];
				if(string.Compare(c.Alias, columnAlias, StringComparison.OrdinalIgnoreCase) == 0)
					return i;
				if(first == -1 && c.DataType == MIDbType.FeatureGeometry)
					first = i;
				if(firstStyle == -1 && c.DataType == MIDbType.Style)
					firstStyle = i;
			}
			if(String.Compare(columnAlias, "obj", StringComparison.OrdinalIgnoreCase) == 0 ||
				String.Compare(columnAlias, "MI_GEOMETRY", StringComparison.OrdinalIgnoreCase) == 0)
				return first;
			if(String.Compare(columnAlias, "MI_STYLE", StringComparison.OrdinalIgnoreCase) == 0)
				return firstStyle;
			return -1;
		}
		#endregion
		#region Other methods

		/// <summary>
		/// Creates a copy of this collection.
		/// </summary>
		/// <returns>Returns a copy of this collection.</returns>
		public Columns Clone()
		{
			// Each column is cloned because Add rejects columns that already have a TableInfo. The
			// new collection has no TableInfo, so it is writable.
			Columns c = new Columns();
			foreach(Column thisCol in this)
				c.Add(thisCol.Clone());
			return c;
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}
		#endregion
		#region Internals
		/// <summary>
		/// A column counts as temporary if its type is not Physical or if it carries join
		/// information.
		/// </summary>
		private static int FindFirstTempColumnIndex(Columns  columns)
		{
			for(int i =0; i<columns.Count;i++)
			{
				if(columns[i].Temporary || columns[i].TempColumnInfo!=null)
				{
					return i;
				}		
			}

			return -1;
		}

		/// <summary>
		/// Compares only the leading columns before the first temporary one in each collection. For
		/// example, [A, B, tmp] equals [A, B]. Anything after the first temporary column is
		/// ignored, even physical columns.
		/// </summary>
		internal bool EqualsNoTempColumn(Columns columns)
		{
			if(columns==null)
				return false;


			int i1 = FindFirstTempColumnIndex(this);            
			int nColumnsThis = (i1 == -1) ? Count : i1;
			
			int i2 = FindFirstTempColumnIndex(columns);
			int nColumnsColumns = i2 == -1?columns.Count : i2;

			if(nColumnsThis != nColumnsColumns)
				return false;

			for(int i =0; i<nColumnsThis;i++)
			{
				Column c1 = columns[i];
				Column c2 = m_List[i] as Column;
				// Column.Equals compares alias without case, expression, column type, data type,
				// and width for string and decimal columns.
				if (!c1.Equals(c2))
					return false;
			}
			return true;
		}

		/// <summary>
		/// A positional comparison of every column, so the same columns in a different order are
		/// not equal.
		/// </summary>
		internal bool Equals(Columns columns)
		{
			if(columns==null)
				return false;

			if(m_List.Count!=columns.Count)
				return false;

			for(int i =0; i<m_List.Count;i++)
			{
				Column c1 = columns[i];
				Column c2 = m_List[i] as Column;
				if (!c1.Equals(c2))
					return false;
			}
            return true;

		}
		#endregion
	}
}
