using System;
using System.Threading;

namespace TeltaTro.Data
{
	/// <summary>
	/// The <c>TableFilterFactory</c> returns <see cref="TeltaTro.Data.ITableFilter"/> interface based on several predicates.
	/// There are several predicates available and they can be combined to OR, AND, and negative-AND predicates as well
	/// as even more complex combinations.
	/// </summary>
	/// <include file='TeltaTro.Data.doc.xml' path='//filter[@platform="VBNET"]'/>
	public sealed class TableFilterFactory
	{
		/// <summary>
		/// Constructor is private.
		/// Users do not need to create an instance of the <see cref="TableFilterFactory"/> class.
		/// </summary>
		private TableFilterFactory() 
		{
		}

		/// <summary>
		/// Method to filter all tables.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that performs table filtering for all tables.
		/// </returns>
		public static ITableFilter FilterAllTables() 
		{ 
			return new TableFilterAllTables(); 
		}

		/// <summary>
		/// Method to filter no tables.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that performs table filtering no tables.
		/// </returns>
		public static ITableFilter FilterNoTables() 
		{ 
			return new TableFilterNoTables(); 
		}

		/// <summary>
		/// Method to filter tables that are permanent.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that performs table filtering for permanent tables.
		/// </returns>
		public static ITableFilter FilterPermanentTables() 
		{ 
			return new TableFilterPermanentTables(); 
		}

		/// <summary>
		/// Method to filter tables that are mappable.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that performs table filtering for mappable tables.
		/// </returns>
		public static ITableFilter FilterMappableTables() 
		{ 
			return new TableFilterMappableTables(); 
		}

		/// <summary>
		/// Method to filter tables that are editable.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that performs table filtering for editable tables.
		/// </returns>
		public static ITableFilter FilterEditableTables() 
		{ 
			return new TableFilterEditableTables(); 
		}

		/// <summary>
		/// Method to filter tables that the user can edit with the UI.
		/// If <see cref="TeltaTro.Data.SessionInfo.UserEdit"/> is <c>true</c> for the table,
		/// then <t>IncludeTable</t> returns <c>true</c>; otherwise <t>IncludeTable</t> returns <c>false</c>.
		/// Non-file opened tables always return <c>false</c>.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that filters tables by the <c>UserEdit</c> flag.
		/// </returns>
		public static ITableFilter FilterUserEditTables()
		{
			return new TableFilterUserEditTables();
		}

		/// <summary>
		/// Method to filter tables that the user can close with the UI.
		/// If <see cref="TeltaTro.Data.SessionInfo.UserClose"/> is <c>true</c> for the table,
		/// then <t>IncludeTable</t> returns <c>true</c>; otherwise <t>IncludeTable</t> returns <c>false</c>.
		/// Non-file opened tables always return <c>false</c>.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that filters tables by the <c>UserClose</c> flag.
		/// </returns>
		public static ITableFilter FilterUserCloseTables()
		{
			return new TableFilterUserCloseTables();
		}

		/// <summary>
		/// Method to filter tables that the user can browse with the UI.
		/// If <see cref="TeltaTro.Data.SessionInfo.UserBrowse"/> is <c>true</c> for the table,
		/// then <t>IncludeTable</t> returns <c>true</c>; otherwise <t>IncludeTable</t> returns <c>false</c>.
		/// Non-file opened tables always return <c>false</c>.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that filters tables by the <c>UserBrowse</c> flag.
		/// </returns>
		public static ITableFilter FilterUserBrowseTables()
		{
			return new TableFilterUserBrowseTables();
		}

		/// <summary>
		/// Method to filter tables that the user can add to the map with the UI.
		/// If <see cref="TeltaTro.Data.SessionInfo.UserDisplayMap"/> is <c>true</c> for the table,
		/// then <t>IncludeTable</t> returns <c>true</c>; otherwise <t>IncludeTable</t> returns <c>false</c>.
		/// Non-file opened tables always return <c>false</c>.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that filters tables by the <c>UserDisplayMap</c> flag.
		/// </returns>
		public static ITableFilter FilterUserDisplayMapTables()
		{
			return new TableFilterUserDisplayMapTables();
		}

		/// <summary>
		/// Method to filter tables that the user can remove from the map with the UI.
		/// If <see cref="TeltaTro.Data.SessionInfo.UserRemoveMap"/> is <c>true</c> for the table,
		/// then <t>IncludeTable</t> returns <c>true</c>; otherwise <t>IncludeTable</t> returns <c>false</c>.
		/// Non-file opened tables always return <c>false</c>.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that filters tables by the <c>UserRemoveMap</c> flag.
		/// </returns>
		public static ITableFilter FilterUserRemoveMapTables()
		{
			return new TableFilterUserRemoveMapTables();
		}

        /// <summary>
        /// Method to filter tables that the table is user mapped .
        /// If <see cref="TeltaTro.Data.SessionInfo.UserMap"/> is <c>true</c> for the table,
        /// then <t>IncludeTable</t> returns <c>true</c>; otherwise <t>IncludeTable</t> returns <c>false</c>.
        /// Non-file opened tables always return <c>false</c>.
        /// </summary>
        /// <returns>
        /// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that filters tables by the <c>UserMap</c> flag.
        /// </returns>
        public static ITableFilter FilterUserMapTables()
        {
            return new TableFilterUserMapTables();
        }

        /// <summary>
		/// Method to filter a single table.
		/// </summary>
		/// <param name="table">
		/// The type <see cref="TeltaTro.Data.Table"/> specifies the table to match.
		/// </param>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that performs table filtering for a given table.
		/// </returns>
		public static ITableFilter FilterSingleTable(Table table) 
		{ 
			return new TableFilterSingleTable(table); 
		}
        
		/// <summary>
		/// Method to filter tables by using table type.
		/// </summary>
		/// <param name="type">
		/// The enum <see cref="TeltaTro.Data.TableType"/> specifies the type of table to match.
		/// </param>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that performs table filtering for a table type.
		/// </returns>
		public static ITableFilter FilterByTableType(TableType type) 
		{ 
			return new TableFilterByTableType(type); 
		}

		/// <summary>
		/// Method to filter tables by using table alias.
		/// </summary>
		/// <param name="tableAlias">
		/// The <see cref="System.String"/> specifies the table alias to match.
		/// </param>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that performs table filtering by table alias.
		/// </returns>
		public static ITableFilter FilterByTableAlias(string tableAlias) 
		{ 
			return new TableFilterByTableAlias(tableAlias); 
		}

		/// <summary>
		/// Method to AND two table filters together.
		/// </summary>
		/// <param name="filters">
		/// The <see cref="TeltaTro.Data.ITableFilter"/> params specifies any number of filters to AND together.
		/// </param>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that ANDs two filters together.
		/// </returns>
		public static ITableFilter FilterAnd(params ITableFilter[] filters) 
		{ 
			return new FilterAndImpl(filters);
		}

		/// <summary>
		/// Method to OR two table filters together.
		/// </summary>
		/// <param name="filters">
		/// The <see cref="TeltaTro.Data.ITableFilter"/> params specifies any number of filters to OR together.
		/// </param>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that ORs two filters together.
		/// </returns>
		public static ITableFilter FilterOr(params ITableFilter[] filters) 
		{ 
			return new FilterOrImpl(filters);
		}

		/// <summary>
		/// Method to NOT a table filter.
		/// </summary>
		/// <param name="filter">
		/// The <see cref="TeltaTro.Data.ITableFilter"/> object specifies any filters to be NOTed.
		/// </param>
		/// <returns>
		/// Returns a <see cref="TeltaTro.Data.ITableFilter"/> interface that NOTs a filter.
		/// </returns>
		public static ITableFilter FilterNot(ITableFilter filter) 
		{ 
			return new FilterNotImpl(filter);
		}

		#region TableFilterAllTables Class Implementation
		/// <summary>
		/// Matches every table regardless of its state.
		/// </summary>
		private class TableFilterAllTables : ITableFilter
		{
			internal TableFilterAllTables() {}
			public bool IncludeTable(Table table) { return true; }
		}
		#endregion

		#region TableFilterNoTables Class Implementation
		private class TableFilterNoTables : ITableFilter
		{
			internal TableFilterNoTables() {}
			public bool IncludeTable(Table table) { return false; }
		}
		#endregion

		#region TableFilterPermanentTables Class Implementation
		private class TableFilterPermanentTables : ITableFilter
		{
			internal TableFilterPermanentTables() {}
			/// <summary>
			/// Temporary tables are excluded; TableInfo is read without a null check, so it must be
			/// set.
			/// </summary>
			public bool IncludeTable(Table table) { return !table.TableInfo.Temporary; }
		}
		#endregion

		#region TableFilterEditableTables Class Implementation
		private class TableFilterEditableTables : ITableFilter
		{
			internal TableFilterEditableTables() {}
			/// <summary>
			/// A table with no SessionInfo is treated as editable, the reverse of the user-flag
			/// filters below.
			/// </summary>
			public bool IncludeTable(Table table) { return (table.SessionInfo != null) ? !table.SessionInfo.ReadOnly
				: true; }
		}
		#endregion

		#region TableFilterMappableTables Class Implementation
		private class TableFilterMappableTables : ITableFilter
		{
			internal TableFilterMappableTables() {}
			/// <summary>
			/// Defers entirely to the table's own IsMappable value.
			/// </summary>
			public bool IncludeTable(Table table) { return table.IsMappable; }
		}
		#endregion

		#region TableFilterUserEditTables Class Implementation
		private class TableFilterUserEditTables : ITableFilter
		{
			internal TableFilterUserEditTables() {}
			/// <summary>
			/// A table with no SessionInfo is excluded; only an explicit UserEdit flag lets it
			/// through.
			/// </summary>
			public bool IncludeTable(Table table) { return (table.SessionInfo != null) ? table.SessionInfo.UserEdit
				: false; }
		}
		#endregion

		#region TableFilterUserCloseTables Class Implementation
		private class TableFilterUserCloseTables : ITableFilter
		{
			internal TableFilterUserCloseTables() {}
			/// <summary>
			/// A table with no SessionInfo is excluded; only an explicit UserClose flag lets it
			/// through.
			/// </summary>
			public bool IncludeTable(Table table) { return (table.SessionInfo != null) ? table.SessionInfo.UserClose
				: false; }
		}
		#endregion

		#region TableFilterUserBrowseTables Class Implementation
		private class TableFilterUserBrowseTables : ITableFilter
		{
			internal TableFilterUserBrowseTables() {}
			/// <summary>
			/// A table with no SessionInfo is excluded; only an explicit UserBrowse flag lets it
			/// through.
			/// </summary>
			public bool IncludeTable(Table table) { return (table.SessionInfo != null) ? table.SessionInfo.UserBrowse
				: false; }
		}
		#endregion

		#region TableFilterUserDisplayMapTables Class Implementation
		private class TableFilterUserDisplayMapTables : ITableFilter
		{
			internal TableFilterUserDisplayMapTables() {}
			/// <summary>
			/// A table with no SessionInfo is excluded; only an explicit UserDisplayMap flag lets
			/// it through.
			/// </summary>
			public bool IncludeTable(Table table) { return (table.SessionInfo != null) ? table.SessionInfo.UserDisplayMap
				: false; }
		}
		#endregion

		#region TableFilterUserRemoveMapTables Class Implementation
		private class TableFilterUserRemoveMapTables : ITableFilter
		{
			internal TableFilterUserRemoveMapTables() {}
			/// <summary>
			/// A table with no SessionInfo is excluded; only an explicit UserRemoveMap flag lets it
			/// through.
			/// </summary>
			public bool IncludeTable(Table table) { return (table.SessionInfo != null) ? table.SessionInfo.UserRemoveMap
				: false; }
		}
		#endregion

        #region TableFilterUserMapTables Class Implementation
        private class TableFilterUserMapTables : ITableFilter
        {
            internal TableFilterUserMapTables() { }
            public bool IncludeTable(Table table)
            {
                // A table with no SessionInfo is excluded; only an explicit UserMap flag lets it
                // through.
                return (table.SessionInfo != null) ? table.SessionInfo.UserMap
                    : false;
            }
        }
        #endregion

		#region TableFilterSingleTable Class Implementation
		private class TableFilterSingleTable : ITableFilter
		{
			private Table m_theTable;
			internal TableFilterSingleTable(Table table) { m_theTable = table; }
			/// <summary>
			/// Compares by reference, so a different Table object for the same data does not match.
			/// </summary>
			public bool IncludeTable(Table table) {return (table == m_theTable);}
		}
		#endregion

		#region TableFilterByTableType Class Implementation
		private class TableFilterByTableType : ITableFilter
		{
			private TableType m_theType;
			internal TableFilterByTableType(TableType type) { m_theType = type; }
			/// <summary>
			/// Matches only the exact TableType value held by the table's TableInfo.
			/// </summary>
			public bool IncludeTable(Table table) {return (table.TableInfo.TableType == m_theType);}
		}
		#endregion

		#region TableFilterByTableAlias Class Implementation
		private class TableFilterByTableAlias : ITableFilter
		{
			private string m_Alias;
			internal TableFilterByTableAlias(string tableAlias) { m_Alias = tableAlias; }
			/// <summary>
			/// The alias match ignores case and uses the current thread's culture, so the result
			/// can vary with the culture setting.
			/// </summary>
			public bool IncludeTable(Table table) {return (String.Compare(table.Alias, m_Alias, true, Thread.CurrentThread.CurrentCulture) == 0);}
		}
		#endregion

		#region  FilterAndImpl Class Implementation
		/// <summary>
		/// Short-circuits on the first filter that rejects the table, so later filters are not
		/// evaluated.
		/// </summary>
		private class FilterAndImpl : ITableFilter
		{
			private ITableFilter[] _filters;

			internal FilterAndImpl(params ITableFilter[] filters)
			{
				this._filters = filters;
			}
			public bool IncludeTable(Table table)
			{
				// An empty filter array includes every table; a null array throws when enumerated.
				foreach (ITableFilter newFilter in _filters)
				{
					if (!newFilter.IncludeTable(table))
						return false;
				}
				return true;
			}
		}
		#endregion

		#region FilterOrImpl Class Implementation
		/// <summary>
		/// Short-circuits on the first filter that accepts the table, so later filters are not
		/// evaluated.
		/// </summary>
		private class FilterOrImpl : ITableFilter
		{
			private ITableFilter[] _filters;

			internal FilterOrImpl(params ITableFilter[] filters)
			{
				this._filters = filters;
			}
			public bool IncludeTable(Table table)
			{
				// An empty filter array excludes every table; a null array throws when enumerated.
				foreach (ITableFilter newFilter in _filters)
				{
					if (newFilter.IncludeTable(table))
						return true;
				}
				return false;
			}
		}
		#endregion

		#region FilterNotImpl Class Implementation
		private class FilterNotImpl : ITableFilter
		{
			private ITableFilter _filter;

			internal FilterNotImpl(ITableFilter filter)
			{
				this._filter = filter;
			}
			public bool IncludeTable(Table table)
			{
				// Inverts the wrapped filter's result; a null inner filter throws here.
				return !(this._filter.IncludeTable(table));
			}
		}
		#endregion
	}
}
