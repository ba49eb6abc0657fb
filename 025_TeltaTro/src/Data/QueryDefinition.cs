using System;
using System.Text;
using Ewl=TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Engine;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class <see cref="QueryDefinition"/> allows the search query used by a search call to be specified.
	/// </summary>
	/// <example>
	/// This sample uses query definition to use results from the filter to build a query definiton that is used to create a query from a base table.
	/// <code>
	/// //Suppose that certain conditions have been met, and a query definition needs to be defined as below:
	/// 
	/// TeltaTro.Data.Table baseTable = TeltaTro.Engine.Session.Current.Catalog.GetTable("states");
	/// FeatureGeometry singlePointObj = new TeltaTro.Geometry.CoordService.PointAsLatLon(-85, 42); // somewhere in Michigan
	///
	/// //In this case a definition for returning all columns of a QueryFilter would be defined as follows:
	/// Geometry.Searcher queryFilter= new Geometry.Searcher();
	/// QueryDefinition queryDefinition = new QueryDefinition(queryFilter);
	///
	/// //note: do not need to specify the columns, because by default the Queryfilter will return all columns 
	/// // you can change whatever queryDefinition property you like.
	///
	/// //You can get the results the longhanded way as follows:
	/// Geometry.SearchInfo searchInfo = Geometry.SearchInfoFactory.SearchIn(singlePointObj);
	/// Geometry.Searcher searcher = new Geometry.Searcher();
	///
	/// //So it can be seen that a Query Definition can be defined from the standard search class'
	/// // set of filter classes
	/// searcher.CoordSys = TeltaTro.Engine.Session.Current.Catalog.GetTable("states").TableInfo.Coordsys;
	/// searcher.Search(of.GetSpatialTypes(), searchInfo);
	///
	/// //This code snipet is a shortcut for returning all columns [same as returned by queryDefinition] in search
	/// //It shows that you can return the search results directly as a FeatureCollection without the need
	/// // for a query definition or a search at all, all done in one with the IFilter extension
	/// //Note: the narrow point search envelope optimization is supported for all implementations of the
	/// //searchIn geometry objects
	///
	/// TeltaTro.Data.FeatureCollection onlyCorrectColumnsInQuery = otherFilter.SearchIn(baseTable.TableInfo.Columns, singlePointObj);
	///
	/// //suppose a more complex search is wanted:
	/// //querying only a certain subset from a base table 
	///
	/// //Simple query : Select * from student_base_table where name = &quot;sample&quot;
	/// //This query definition returns only the columns which are wanted for the course of the program
	///
	///query_definition = new QueryDefinition(new TeltaTro.Geometry.RectangularFilter(baseEnv, "medv between 22 and 24"));
	///query_definition.ColumnAlias = "rm,medv";
	///query_definition.OrderBy = "rm";
	///</code>
	///</example>
	public class QueryDefinition
	{
		/// <summary>
		/// Returns a new instance of <see cref="QueryDefinition"/> that can be passed to the query
		/// functions such as <see cref="Table.SearchWithin(System.Drawing.Size,TeltaTro.Data.QueryDefinition)"/>,
		/// and <see cref="MIConnection.Select(TeltaTro.Data.QueryDefinition)"/>.
		/// </summary>		
		public QueryDefinition(IQueryFilter filter)
		{
			// The filter is not checked here. GetWhereClause and SetParams dereference it, so it
			// must be set before either is called.
			_filter = filter;
		}

		/// <summary>
		/// Returns a new instance of <see cref="QueryDefinition"/> that can be passed to the query
		/// functions such as <see cref="Table.SearchWithin(System.Drawing.Size,TeltaTro.Data.QueryDefinition)"/>
		/// The columns that will be included in the query are specified; the filter sets the criteria.
		/// </summary>
		public QueryDefinition(IQueryFilter filter, params string[] columns)
		{
			_filter = filter;

			// Passing no column arguments gives a zero-length array, not null. GetColumns then
			// returns "" instead of "*".
			if (columns != null)
				_columns = columns;
		}

		/// <summary>
		/// An array of columns to return based on this Query Definition.
		/// </summary>
		public string[] Columns
		{
			get
			{
				return _columns;
			}
			set
			{
				 _columns = value;
			}
		}

		/// <summary>
		/// An array of analysis columns in the query.
		/// </summary>
		public string[] AnalysisColumns
		{
			get
			{
				return _analysisColumns;
			}
			set
			{
				 _analysisColumns = value;
			}
		}

		/// <summary>
		/// An array of columns to sort by in the query.
		/// </summary>
		public string[] OrderBy
		{
			get
			{
				return _orderBy;
			}
			set
			{
				 _orderBy = value;
			}
		}
		/// <summary>
		/// Sets columns that will be returned in the QueryDefinition.
		/// </summary>
		public void SetColumns(params string[] columns)
		{
			this._columns=columns;
		}

		/// <summary>
		/// Appends to columns that will be returned in the QueryDefinition.
		/// </summary>
		public void AppendColumns(params string[] columns)
		{
			if (_columns == null)
			{
				// The caller's array is cloned, so later changes to it do not alter the stored
				// columns.
				_columns = (string[])columns.Clone();
				return;
			}
			// Existing columns come first, followed by the appended ones. For example, 2 existing
			// plus 3 appended gives 5. Duplicates are kept.
			string[] tmp = new string[_columns.Length + columns.Length];
			System.Array.Copy(_columns, tmp, _columns.Length);
			System.Array.Copy(columns, 0, tmp, _columns.Length, columns.Length);
			_columns = tmp;
		}
		/// <summary>
		/// Appends to analysis columns that will be returned in the QueryDefinition.
		/// </summary>
		public void AppendAnalysisColumns(params string[] columns)
		{
			if (_analysisColumns == null)
			{
				_analysisColumns = (string[])columns.Clone();
				return;
			}
			// Same layout as AppendColumns: existing analysis columns first, then the new ones.
			string[] tmp = new string[_analysisColumns.Length + columns.Length];
			System.Array.Copy(_analysisColumns, tmp, _analysisColumns.Length);
			System.Array.Copy(columns, 0, tmp, _analysisColumns.Length, columns.Length);
			_analysisColumns = tmp;
		}

		/// <summary>
		/// The filter to be used in query.
		/// </summary>
		public IQueryFilter QueryFilter
		{
			get { return _filter; }
			set { _filter = value; }
		}

		/// <summary>
		/// Sets the params in the selection command.
		/// </summary>
		/// <param name="cmd">The command to set the parameters on.</param>
		public virtual void SetParams(GalveTec cmd)
		{
			_filter.SetParams(cmd);
		}

		internal bool HaveColumn(string col)
		{
			if (_columns == null)
				return false;

			for(int i = 0; i < _columns.Length; i++) 
			{
				// The comparison ignores case, so "Pop" and "pop" count as the same column.
				if (String.Compare(col, _columns[i], true) == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns column list.
		/// </summary>
		/// <param name="tableAlias">not used for this implementation</param>
		/// <param name="includeAnalysisColumns">whether analysis columns should be considered</param>
		/// <returns>list of columns</returns>
		public virtual string GetColumns(string tableAlias, bool includeAnalysisColumns)
		{
			// Reset on every call, so the flag reflects only the most recent build.
			usedAnalysisColumns = false;

			// With no explicit column list every column is selected. Analysis columns are not
			// appended and the flag stays false.
			if (_columns == null)
				return "*";
			
			StringBuilder buf = new StringBuilder("");

			bool first = true;

			for(int i = 0; i < _columns.Length; i++) 
			{
				if (! first)
					buf.Append(", ");
				
				buf.Append(_columns[i]);
				first = false;
			}

			if (includeAnalysisColumns)
			{
				if (_analysisColumns != null)
				{
					for(int i = 0; i < _analysisColumns.Length; i++) 
					{
						// Analysis columns already present in the column list are skipped. For
						// example, columns {"Name","Pop"} with analysis {"pop","Area"} give "Name,
						// Pop, Area", and the flag becomes true.
						if (! HaveColumn(_analysisColumns[i]))
						{
							usedAnalysisColumns = true;

							if (! first)
								buf.Append(", ");

							buf.Append(_analysisColumns[i]);
							first = false;
						}
					}
				}			
			}		
	
			return (buf.ToString());
		}

		/// <summary>
		/// Returns formatted list of columns to SELECT.
		/// </summary>
		/// <param name="tableAlias">Alias of the queried table.</param>
		public string GetColumns(string tableAlias)
		{
			// This overload always includes analysis columns.
			return GetColumns(tableAlias, true);
		}

		/// <summary>
		/// Returns formatted where clauses to filter the query.
		/// </summary>
		/// <param name="tableAlias">Alias of the queried table.</param>
		/// <returns>The SQL expression of the filter.</returns>
		public virtual string GetWhereClause(string tableAlias)
		{
			// The alias is ignored; the filter alone produces the expression.
			return _filter.GetSqlExpression();
		}

		/// <summary>
		/// Returns formatted order by clauses to sort the query.
		/// </summary>
		/// <param name="tableAlias">Alias of the queried table.</param>
		public virtual string GetOrderBy(string tableAlias)
		{
			// Null means there is no sort clause. An empty array yields "".
			if (_orderBy == null)
				return null;

			StringBuilder buf = new StringBuilder("");

			for(int i=0;i<_orderBy.Length;i++)
			{
				// For example, {"rm","medv"} yields "rm, medv".
				buf.Append(_orderBy[i]);
				if(i<_orderBy.Length-1)
				{
					buf.Append(", ");
				}
			}

			return (buf.ToString());
		}

		private string[] _columns;

		private string[] _analysisColumns;

		private string[] _orderBy;

		private IQueryFilter _filter;

		internal bool usedAnalysisColumns;
	}
}
