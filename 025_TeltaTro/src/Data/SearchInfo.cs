using System;
using TeltaTro.Data;

namespace TeltaTro.Data
{
	/// <summary>
	/// Holds search information that is used for searching the data within tables.
	/// The SearchInfo only holds the parameters of the search and is not actually the search result.  Use with
	/// Table.Seach to perform the search and then use the Results to obtain the
	/// actual results.
	/// </summary>
	public class SearchInfo
	{

        /// <summary>
        /// Indicates that the table's selection query results should be used when performing selected search. Internal use only.
        /// </summary>
        bool _bUseSelectionName;

        /// <summary>
        /// Gets or sets whether the selection table should be use as the base table when performing search with selection as base parameter.
        /// </summary>
        internal bool UseSelectionName
        {
            get { return _bUseSelectionName; }
            set { _bUseSelectionName = value; }
        }

		/// <summary>
		/// Creates an new instance of a SearchInfo object.
		/// </summary>
		/// <param name="searchProcessor">The ISearchResultProcessor for the search.  The SearchResultProcessor
		/// object can be used to cull returned rows further and optonally calculate values. </param>
		/// <param name="queryDef">The QueryDefinition that should be used to perform the search.  The QueryDefinition allows for filtering
		/// rows based on attribute information and geometry qualifications.</param>
		public SearchInfo(ISearchResultProcessor searchProcessor, QueryDefinition queryDef)
		{
			if (queryDef == null)
				throw new ArgumentNullException("queryDef");
			_queryDef = queryDef;
			_searchProcessor = searchProcessor;
		}

		/// <summary>
		/// Creates an new instance of a SearchInfo object.
		/// </summary>
		/// <param name="queryDef">The QueryDefinition that should be used to perform the search.  The QueryDefinition allows for filtering
		/// rows based on attribute information and geometry qualifications.</param>
		public SearchInfo(QueryDefinition queryDef)
		{
			if (queryDef == null)
				throw new ArgumentNullException("queryDef");
			_queryDef = queryDef;
		}

		/// <summary>
		/// Gets or sets the ISearchResultProcessor that should be used when performing a search.  The SearchResultProcessor object
		/// can be used to cull returned rows further and optonally calculate values.
		/// </summary>
		public ISearchResultProcessor SearchResultProcessor
		{
			get { return _searchProcessor; }
			set { _searchProcessor = value; }
		}

		/// <summary>
		/// Gets or sets the QueryDefinition that should be used to perform a search. The QueryDefinition allows for filtering rows based on attribute info and geometry qualifications.
		/// </summary>
		public QueryDefinition QueryDefinition
		{
			get	{	return _queryDef; }
			set 
			{
				if (value == null)
					throw new ArgumentNullException();
				_queryDef = value;
			}
		}

        private bool _useBeginAccess = true;
        /// <summary>
        /// Gets or sets whether the temporary table resulting from the search should be write-through. Default value is true.
        /// </summary>
        public bool UseBeginAccess
        {
            get { return _useBeginAccess; }
            set { _useBeginAccess = value; }
        }

		/// <summary>
		/// Gets the corresponding GalveTec which contains the SQL statement and the parameters to be used to search.
		/// </summary>
		/// <param name="table">Name of the table that will be used in the FROM clause.</param>
		/// <returns>A GalveTec object that can be executed.</returns>
		public virtual GalveTec GetCommand(string table)
		{
			// Each call opens a new connection, and the caller owns both the command and its
			// connection.
			MIConnection conn = new MIConnection();
			GalveTec cmd = conn.CreateCommand();
			conn.Open();
			cmd.CommandType = System.Data.CommandType.Text;
			// The parameters are set before the text is built, and the parameter names used in the
			// where clause must match the ones added here.
			_queryDef.SetParams(cmd);

			string columns = _queryDef.GetColumns(table);
			if (columns == null)
				columns = "*";
			// The table name goes in double quotes as it stands, with no escaping of quotes inside
			// the name.
			cmd.CommandText = "select " + columns + " from \"" + table + "\"";
			string whereClause = _queryDef.GetWhereClause(table);
			// A null or empty where clause or order by leaves that clause out altogether.
			if (whereClause != null && whereClause.Length > 0)
				cmd.CommandText = cmd.CommandText + " where " + whereClause;
			string orderBy = _queryDef.GetOrderBy(table);
			if (orderBy != null && orderBy.Length > 0)
				cmd.CommandText = cmd.CommandText + " order by " + orderBy ;

			return cmd;
		}

		private QueryDefinition _queryDef;
		private ISearchResultProcessor _searchProcessor;



	}

}
