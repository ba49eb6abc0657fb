using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using TeltaTro.Engine;

namespace TeltaTro.Data.GeoDictionary
{
	#region MatchResolver
	/// <summary>
	/// The MatchResolver class is used to detect the correct column in table
	/// to bind user's data against one or many columns of a TeltaTro table.
	/// </summary>
	public class MatchResolver
	{		
		/// <summary>
		/// The possible state when reporting a match result in a callback
		/// method.
		/// Specify the next action to take after each stage.
		/// [Continue] - continue detecting match.
		/// [Skip] - skip to next process on current stage.
		/// [Done] - done with this to go to next stage.
		/// [Cancel] - cancel this match process.
		/// </summary>
		public enum MatchProgress
		{
			/// <summary>
			/// Continue is 0, so a new MatchProgress value defaults to Continue.
			/// </summary>
			Continue = 0,
			Skip = 1,
			/// <summary>
			/// Done ends the current loop. Each enclosing loop then ends as well, because it checks
			/// the same progress value.
			/// </summary>
			Done = 2,
			Cancel = 3
		}

		#region Internal datamembers
		private bool _MatchNumericField;
		/// <summary>
		/// This sets the size of the sample for every score, and it is also the divisor when the
		/// table has at least this many rows. With the default 20, each sample value that matches
		/// is worth 5 percent.
		/// </summary>
		private int _MaxSampleDataRecords = 20;	// default to 20
		protected GeoDictionaries	m_Dictionaries;
		protected Table	m_SourceTable;
		protected	string m_SourceMatchColumn;		// match one column if not null
		protected	string m_SourceRefineColumn;		// Search within the column
		
		// The following three fields are used to bind to specific table
		protected	Table	m_BindTable;
		protected	string m_TableMatchColumn;	// match one column if not null.
		protected	Table	m_RefineTable;
		protected	string m_RefineMatchColumn;

		private ArrayList	m_MatchCandidateList;

		protected StringCollection m_SourceColumns;
		protected object[,]	m_SampleDataSheet;
		protected int	m_ActualSampleDataRecords;
		#endregion

		/// <summary>
		/// Gets or sets the GeoDictionaries object to use.
		/// </summary>
		public GeoDictionaries GeoDictionaries
		{
			get
			{
				return m_Dictionaries;
			}
			set
			{
				m_Dictionaries = value;
			}
		}

		/// <summary>
		/// Gets or sets the source table to detect.
		/// </summary>
		public Table SourceTable
		{
			get
			{
				return m_SourceTable;
			}
			set
			{
				m_SourceTable = value;
			}
		}

		/// <summary>
		/// Gets or sets the source table match column to match.
		/// If the value is null or blank, all column in the source table
		/// will be matched.
		/// </summary>
		public string SourceMatchColumn
		{
			get
			{
				return m_SourceMatchColumn;
			}
			set
			{
				m_SourceMatchColumn = value;
			}
		}

		/// <summary>
		/// Gets or sets the source table refine column to use.
		/// If the value is null or blank, no refine column will be used.
		/// </summary>
		public string SourceRefineColumn
		{
			get
			{
				return m_SourceRefineColumn;
			}
			set
			{
				m_SourceRefineColumn = value;
			}
		}

		/// <summary>
		/// Gets or sets the table to bind. 
		/// 	If this value is not null then the GeoDictionaries value should
		///		be null to avoid automatch additional columns.
		/// </summary>
		public Table BindTable
		{
			get
			{
				return m_BindTable;
			}
			set
			{
				m_BindTable = value;
			}
		}

		/// <summary>
		/// Gets or sets the bind table match column to match.
		/// If the value is null or blank, all column in the bind table
		/// will be matched.
		/// </summary>
		public string TableMatchColumn
		{
			get
			{
				return m_TableMatchColumn;
			}
			set
			{
				m_TableMatchColumn = value;
			}
		}

		/// <summary>
		///  Gets or sets the bind table refine table to use with BindTable.
		///  If the BindTable is null then this property should also be null.
		/// </summary>
		public Table RefineTable
		{
			get
			{
				return m_RefineTable;
			}
			set
			{
				m_RefineTable = value;
			}
		}

		/// <summary>
		/// Gets or sets the bind table refine column to match with SourceRefineColumn.
		/// If this property is not null then SourceRefineColumn and RefineTable
		/// property must also be non-null.
		/// </summary>
		public string RefineMatchColumn
		{
			get
			{
				return m_RefineMatchColumn;
			}
			set
			{
				m_RefineMatchColumn = value;
			}
		}

		/// <summary>
		/// Gets the match candidate list which is generated after performing AutoMatch.
		/// You can retrieve a specific candidate from this collection using the Item[] property.
		/// </summary>
		public ArrayList MatchCandidates
		{
			get
			{
				return m_MatchCandidateList;
			}
		}
		
		#region Constructors
		/// <summary>
		/// Constructs a new MatchResolver Object.
		/// </summary>
		public MatchResolver()
		{
		}
		/// <summary>
		/// Constructs a new MatchResolver Object with the MatchType flag
		/// </summary>
		/// <param name="matchNumericField">
		/// Indicate match the dBaseDecimal, SmallInt column or not.
		/// true - match these fields, false - don't match.
		/// </param>
		/// <param name="maxSampleDataRecords">
		/// Maximum records match with each run.
		/// </param>
		public MatchResolver(bool matchNumericField, int maxSampleDataRecords)
		{
			_MatchNumericField = matchNumericField;
			_MaxSampleDataRecords = maxSampleDataRecords;
		}
		#endregion

		/// <summary>
		/// If true match Dbase Decimal and SmallInt column of data type in the table.
		/// The default value is false.
		/// </summary>
		public bool MatchNumericField
		{
			get
			{
				return _MatchNumericField;
			}
			set
			{
				_MatchNumericField = value;
			}
		}
		/// <summary>
		/// Maximum match entries (sample data) to use for a match.
		/// The Default is 20.
		/// </summary>
		public int MaxSampleDataEntries
		{
			get
			{
				return _MaxSampleDataRecords;
			}
			set
			{
				_MaxSampleDataRecords = value;
			}
		}
		/// <summary>
		/// Match the source table column against the GeoDictionaries collection
		/// or the specific bind table and generate a match candidate list.
		/// 
		/// If the user provide a refine column then match against the dictionaries
		/// is a two-step process:
		/// 1) Find the list of matching dictionary and table that match the SourceMatchColumn
		/// 2) Refine this to those that also match the SourceRefineColumn
		/// </summary>
		/// <param name="sourceTable">The source table to match.</param>
		/// <param name="dictionaries">The GeoDictionaries list to match against.</param>
		/// <param name="sourceMatchColumn">The column name to match in the source table.
		///					Specify NULL to match any column.</param>
		/// <param name="sourceRefineColumn">The extra column name to use in the refine match against
		///					the GeoDictionaries table list.  
		///					Specify NULL if no refinement is necessary.</param>
		/// <param name="bindTable">The binding table to match against.</param>
		/// <param name="tableMatchColumn">The table column to match against.</param>
		/// <returns></returns>
		public bool AutoMatch(Table sourceTable, GeoDictionaries dictionaries,
			string sourceMatchColumn, string sourceRefineColumn,
			Table bindTable, string tableMatchColumn)
		{
			// Call PrepareAutomacthing
			PrepareAutomacthing(sourceTable, dictionaries,
				sourceMatchColumn, sourceRefineColumn,
				bindTable, tableMatchColumn);

			// Call CollectSourceMatchCandidateColumns
			if (CollectSourceMatchCandidateColumns() == MatchProgress.Cancel)
				return false;

			// check for any column to match
			if (m_SourceColumns.Count < 1)
				// No column to match, exit with false
				// m_SourceColumns was filled in step 1
				return false;

			// now call GetSourceSampleData
			if (GetSourceSampleData() == MatchProgress.Cancel)
				return false;

			// Call CollectMatchCandidates
			if (CollectMatchCandidates() == MatchProgress.Cancel)
				return false;

			// True means the match ran to completion. It does not mean a candidate was found,
			// because MatchCandidates may still be empty.
			return true;
		}

		
		/// <summary>
		/// Match the table column against the GeoDictionaries collection or a
		/// specific bind table and bind the result to the result table.
		/// 
		/// This acts as AutoMatch() followed by a call to BindColumns().
		/// </summary>
		/// <param name="sourceTable">The source table to match.</param>
		/// <param name="dictionaries">The GeoDictionaries list to match against.</param>
		/// <param name="sourceMatchColumn">
		///					The column name to match in the source table.
		///					Specify NULL to match any column.</param>
		/// <param name="sourceRefineColumn">
		///					The extra column name to use in the refine match against
		///					the GeoDictionaries table list.  
		///					Specify NULL if no refinement is necessary.</param>
		/// <param name="bindTable">The binding table to match against.</param>
		/// <param name="tableMatchColumn">The table column to match against.</param>
		/// <returns>A result binded table or NULL upon any error condition.</returns>
		public Table AutoMatchAndBind(Table sourceTable, GeoDictionaries dictionaries,
			string sourceMatchColumn, string sourceRefineColumn,
			Table bindTable, string tableMatchColumn)
		{
			return AutoMatchAndBind(sourceTable, dictionaries, sourceMatchColumn, sourceRefineColumn,
				bindTable, tableMatchColumn, null, BindType.Static);
		}
		
		/// <summary>
		/// Match the table column against the GeoDictionaries collection or a
		/// specific bind table and bind the result to the result table.
		/// 
		/// This acts as AutoMatch() followed by a call to BindColumns().
		/// </summary>
		/// <param name="sourceTable">The source table to match.</param>
		/// <param name="dictionaries">The GeoDictionaries list to match against.</param>
		/// <param name="sourceMatchColumn">
		///					The column name to match in the source table.
		///					Specify NULL to match any column.</param>
		/// <param name="sourceRefineColumn">
		///					The extra column name to use in the refine match against
		///					the GeoDictionaries table list.  
		///					Specify NULL if no refinement is necessary.</param>
		/// <param name="bindTable">The binding table to match against.</param>
		/// <param name="tableMatchColumn">The table column to match against.</param>
		/// <param name="bindType">The Bind type, static or dynamic.</param>
		/// <returns>A result binded table or NULL upon any error condition.</returns>
		public Table AutoMatchAndBind(Table sourceTable, GeoDictionaries dictionaries,
			string sourceMatchColumn, string sourceRefineColumn,
			Table bindTable, string tableMatchColumn, BindType bindType)
		{
			return AutoMatchAndBind(sourceTable, dictionaries, sourceMatchColumn, sourceRefineColumn,
				bindTable, tableMatchColumn, null, bindType);
		}

		/// <summary>
		/// Match the table column against the GeoDictionaries collection or a
		/// specific bind table and bind the result to the result table.
		/// 
		/// This acts as AutoMatch() followed by a call to BindColumns().
		/// </summary>
		/// <param name="sourceTable">The source table to match.</param>
		/// <param name="dictionaries">The GeoDictionaries list to match against.</param>
		/// <param name="sourceMatchColumn">
		///					The column name to match in the source table.
		///					Specify NULL to match any column.</param>
		/// <param name="sourceRefineColumn">
		///					The extra column name to use in the refine match against
		///					the GeoDictionaries table list.  
		///					Specify NULL if no refinement is necessary.</param>
		/// <param name="bindTable">The binding table to match against.</param>
		/// <param name="tableMatchColumn">The table column to match against.</param>
		/// <param name="columns">The columns to bind.</param>
		/// <returns>A result binded table or NULL upon any error condition.</returns>
		public Table AutoMatchAndBind(Table sourceTable, GeoDictionaries dictionaries,
			string sourceMatchColumn, string sourceRefineColumn,
			Table bindTable, string tableMatchColumn, Columns columns)
		{
			return AutoMatchAndBind(sourceTable, dictionaries, sourceMatchColumn, sourceRefineColumn,
				bindTable, tableMatchColumn, columns,	BindType.Static);
		}

		/// <summary>
		/// Match the table column against the GeoDictionaries collection or a
		/// specific bind table and bind the result to the result table.
		/// 
		/// This acts as AutoMatch() followed by a call to BindColumns().
		/// </summary>
		/// <param name="sourceTable">The source table to match.</param>
		/// <param name="dictionaries">The GeoDictionaries list to match against.</param>
		/// <param name="sourceMatchColumn">
		///					The column name to match in the source table.
		///					Specify NULL to match any column.</param>
		/// <param name="sourceRefineColumn">
		///					The extra column name to use in the refine match against
		///					the GeoDictionaries table list.  
		///					Specify NULL if no refinement is necessary.</param>
		/// <param name="bindTable">The binding table to match against.</param>
		/// <param name="tableMatchColumn">The table column to match against.</param>
		/// <param name="columns">The columns to bind.</param>
		/// <param name="bindType">The Bind type, static or dynamic.</param>
		/// <returns>A result binded table or NULL upon any error condition.</returns>
		public Table AutoMatchAndBind(Table sourceTable, GeoDictionaries dictionaries,
			string sourceMatchColumn, string sourceRefineColumn,
			Table bindTable, string tableMatchColumn, Columns columns, BindType bindType)
		{
			// Call AutoMatch
			if (AutoMatch(sourceTable, dictionaries, sourceMatchColumn, sourceRefineColumn,
				bindTable, tableMatchColumn))
				return BindColumns(columns, bindType);

			return null;
		}
		
		/// <summary>
		/// Bind the source table columns to the match candidate that
		/// can be changed by overriding SelectMatchCandidate().
		/// 
		/// This must be called after AutoMatch is called.
		/// 
		/// This acts as calling BindColumns(null)
		/// </summary>
		/// <returns>A table mapping the source table columns to the match table 
		/// columns.  Null is returned upon any error condition or user cancel.</returns>
		public Table BindColumns()
		{
			return BindColumns(null, BindType.Static);
		}

		/// <summary>
		/// Bind the source table columns to the match candidate which can
		/// be changed usering SelectMatchCandidate() but required columns.
		/// 
		/// This must be called after AutoMatch is called.
		/// 
		/// This acts as calling BindColumns(bindType, null)
		/// </summary>
		/// <param name="bindType">The Bind type, static or dynamic.</param>
		/// <returns>A table mapping the source table columns to the match table 
		/// columns.  Null is returned upon any error condition or user cancel.</returns>
		public Table BindColumns(BindType bindType)
		{
			return BindColumns(null, bindType);
		}

		/// <summary>
		/// Bind the source table columns to the match candidate which can
		/// be changed usering SelectMatchCandidate() but required columns.
		/// 
		/// This must be called after AutoMatch is called.
		/// 
		/// This acts as calling BindColumns(Static, columns)
		/// </summary>
		/// <param name="columns">The Columns to bind, use null to bind all columns.</param>
		/// <returns>A table mapping the source table columns to the match table 
		/// columns.  Null is returned upon any error condition or user cancel.</returns>
		public Table BindColumns(Columns columns)
		{
			return BindColumns(columns, BindType.Static);
		}

		/// <summary>
		/// Bind the source table columns to the match candidate which can
		/// be changed usering SelectMatchCandidate() but required columns.
		/// 
		/// This must be called after AutoMatch is called.
		/// </summary>
		/// <param name="columns">The Columns to bind, use null to bind all columns.</param>
		/// <param name="bindType">The Bind type, static or dynamic.</param>
		/// <returns>A table mapping the source table columns to the match table 
		/// columns.  Null is returned upon any error condition or user cancel.</returns>
		public Table BindColumns(Columns columns, BindType bindType)
		{
			// Call SelectMatchCandidate
			MatchCandidate	matchCandidate = SelectMatchCandidate();
			// A null candidate, either from an empty list or from an override, makes the result
			// null.
			if (matchCandidate != null)
				// Call AddColumns and return the result.
				return AddColumns(matchCandidate, columns, bindType);

			return null;
		}

		#region Protected Methods
		/// <summary>
		/// Get values for a column identified by columnName in the RefineSourcetable.
		/// Retrieve at most _MaxSampleDataRecords records.
		/// </summary>
		/// <param name="columnName">Name of the column to retrieve values</param>
		/// <param name="values">Values retrieved. Should be an ojbect array of size _MaxSampleDataRecords at least</param>
		/// <returns>Actual records retrieved from the column.</returns>
		protected virtual int GetSourceRefineColumnValues(string columnName, ref object[] values)
		{
			MIConnection connection = new MIConnection();
			GalveTec command = connection.CreateCommand();
			connection.Open();
			int recordsRetrieved = 0;

			try
			{
				// Simple select
				command.CommandText = "Select \"" + columnName + "\" From \"" + m_SourceTable.Alias + "\"";

				// Issue query
				MIDataReader dr = command.ExecuteReader();

				// Retrieve data
				object value = null;
				// The loop stops at whichever comes first, the sample limit or the end of the
				// rows. The values array must hold at least _MaxSampleDataRecords entries.
				for (int i = 0; i < _MaxSampleDataRecords && dr.Read(); i++)
				{
					value = dr.GetValue(0);
					values[i] = value;
					recordsRetrieved++;
				}
				// Close reader
				dr.Close();

			}
			finally
			{
				command.Dispose();
				connection.Close();
			}

			// Return actual records retrieved
			return recordsRetrieved;
		}

		#region match_candidate
		/// <summary>
		/// Sets up the match candidates to an initial state.
		/// This method is called before the match process starts.
		/// </summary>
		protected virtual void InitializeMatchCandidates()
		{
			// The list instance is reused rather than replaced, so a reference obtained earlier
			// from MatchCandidates sees the new results.
			if (m_MatchCandidateList == null)
				m_MatchCandidateList = new ArrayList();
			else
				m_MatchCandidateList.Clear();
		}

		/// <summary>
		/// MatchResolver will create a number of candidate columns in the source
		/// table to be matched to identify the data type of the column.
		/// 
		/// This method regulates which columns (or columns, if any) in the
		/// source table the MatchResolver will test in order to decide the
		/// data type.
		/// 
		/// This method may be overloaded to customize the test for different
		/// criteria onmatch.  Default criteria is to match string columns only.
		/// </summary>
		/// <returns>MatchProgress.Continue continue to the next step in the match
		/// process.
		/// MatchProgress.Cancel cancel the match process.</returns>
		protected virtual MatchProgress CollectSourceMatchCandidateColumns()
		{
			// With no column named, every string column is a candidate. Date and numeric columns
			// are added too when MatchNumericField is true.
			if (m_SourceMatchColumn == null || m_SourceMatchColumn.Length < 1)
			{
				if (m_SourceTable.TableInfo != null
					&& m_SourceTable.TableInfo.Columns != null)
				{
					foreach (Column sourceColumn in m_SourceTable.TableInfo.Columns)
					{
						if (sourceColumn.DataType == MIDbType.String
							|| (_MatchNumericField &&
								   (sourceColumn.DataType == MIDbType.Date ||
									sourceColumn.DataType == MIDbType.dBaseDecimal ||
									sourceColumn.DataType == MIDbType.Double ||
									sourceColumn.DataType == MIDbType.Float ||
									sourceColumn.DataType == MIDbType.SmallInt ||
									sourceColumn.DataType == MIDbType.Int64)
							)
						)
							m_SourceColumns.Add(sourceColumn.Alias);
					}
				}
			}
			else
				m_SourceColumns.Add(m_SourceMatchColumn);

			return MatchProgress.Continue;
		}

		/// <summary>
		/// Uses the MIDataReader to set up the sample data sheet. 
		/// The match process will compare the data sheet against the
		/// dictionary database.
		/// </summary>
		/// <returns>MatchProgress.Continue continue to the next step in the match
		/// process.
		/// MatchProgress.Cancel cancel the match process.</returns>
		protected virtual MatchProgress GetSourceSampleData()
		{
			// Without a candidate column there is nothing to select, so the match is cancelled.
			if (m_SourceColumns.Count < 1)
				return MatchProgress.Cancel;
		
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("select ");
			// The column list is built as "select "A", "B" from "T"". Every selected column is a
			// string column, or a numeric or date column when MatchNumericField is set.
			for (int i=0; i<m_SourceColumns.Count; i++)
			{
				strBuild.Append("\"");
				strBuild.Append(m_SourceColumns[i]);
				strBuild.Append("\"");	
				if (m_SourceColumns.Count == i+1)
					strBuild.Append(" ");
				else
					strBuild.Append(", ");
			}
			strBuild.Append("from ");
			strBuild.Append("\"");
			strBuild.Append(m_SourceTable.Alias);
			strBuild.Append("\"");

			MIConnection connection = new MIConnection();
			GalveTec command = connection.CreateCommand();
			connection.Open();

			try
			{
				// set the command text
				command.CommandText = strBuild.ToString();

				// execute the reader
				MIDataReader DataReader = command.ExecuteReader();

				// create a two-dimensional array to store the reader data
				m_SampleDataSheet = new object[_MaxSampleDataRecords, DataReader.FieldCount];
	
				// get the data using the reader
				object val = null;
				m_ActualSampleDataRecords = 0;
				for (int j=0; j<_MaxSampleDataRecords && DataReader.Read(); j++)
				{
					for (int k=0; k<DataReader.FieldCount; k++)
					{
						val = DataReader.GetValue(k);
						m_SampleDataSheet[j, k] = val;
					}
					// increment the actual sample data records counter
					m_ActualSampleDataRecords++;
				}

				// close the reader
				DataReader.Close();

				// An empty source table throws instead of returning Cancel. This prevents every
				// later percentage from being computed over zero samples.
				if (m_ActualSampleDataRecords < 1)
				{
					throw new TableException(CoreEngineException.ConcatIxbemexMessage(
						Session.Current.Resources.GetString("TeltaTro.Data.NoData", m_SourceTable.Alias)));
				}

			}
			finally
			{
				command.Dispose();
				connection.Close();
			}

			return MatchProgress.Continue;
		}

		/// <summary>
		/// Match the source table columns against the Geodictionaries or Bindtable and build a list of
		/// match candidates.
		/// 
		/// When AutoMatch is executed the Geocoder goes through a matching process to determine what matching dictionaries
		/// and/or tables match the given source table. The MatchResolver cycles through each of the colums specified in the GeoDictionaries or BindTable to
		/// determine how close a match exists. The match process also giver a percentage for how close the match is.
		/// 
		/// </summary>
		/// <returns>A progress value telling the caller to 
		/// continue the match, skip, done with this stage of match 
		/// and go to next stage, or cancel the match.</returns>
		protected virtual MatchProgress CollectMatchCandidates()
		{
			MatchProgress progress = MatchProgress.Continue;

			// Get refine column values
			object[] refineSourceValues = null;
			int refineRecordsRetrievedForSource = 0;
			double refineMatchPercentage = 0.0;
			string refineMatchColumn = null;
			// An empty refine column name is never seen here, because PrepareAutomacthing turns
			// null or blank into null.
			if (m_SourceRefineColumn != null)
			{
				refineSourceValues = new object[_MaxSampleDataRecords];
				// retrieve refine values from source table
				refineRecordsRetrievedForSource = GetSourceRefineColumnValues(m_SourceRefineColumn, ref refineSourceValues);

				//  Verifies available data in source table
				if (refineRecordsRetrievedForSource < 1)
				{
					throw new TableException(CoreEngineException.ConcatIxbemexMessage(
						Session.Current.Resources.GetString("TeltaTro.Data.NoData", m_SourceTable.Alias)));
				}
			}

			// Attach to GeoDictionaries or Bound Table
			#region Match with GeoDictionaries
			if (m_BindTable == null)
			{
				// Cycle through GeoDictionaries
				foreach(GeoDictionary geoDictionary in m_Dictionaries)
				{
					// Cycle through MatchTables
					foreach (MatchTable matchTable in geoDictionary.MatchTables)
					{
						bool openMatchTable = false;
						Table workingMatchTable = matchTable.GetTable();
						// GetTable is tried first for a table that is already open. openMatchTable
						// records whether this method opened the table itself, and therefore
						// whether it must close it.
						if (workingMatchTable == null)
						{
							workingMatchTable = matchTable.OpenTable();
							if (workingMatchTable == null)
							{
								// Failed to locate table
								continue;
							}
							openMatchTable = true;
						}

						#region RefineTable check
						// cheeck for refine table and match with m_SourceRefineColumn
						if (m_SourceRefineColumn != null)
						{
							// When refinement is requested, a match table without a refine table
							// is skipped entirely. Its own match fields are never scored.
							if (matchTable.RefineTableName == null || matchTable.RefineTableName.Length < 1)
							{
								// This means there is no refine table on this MatchTable
								if (openMatchTable)
									workingMatchTable.Close();
								continue;
							}
							bool openMatchRefineTable = false;
							Table workingRefineTable = matchTable.GetRefineTable();
							if (workingRefineTable == null)
							{
								workingRefineTable = matchTable.OpenRefineTable();
								if (workingRefineTable == null)
								{
									// Failed to locate table
									if (openMatchTable)
										workingMatchTable.Close();
									continue;
								}
								openMatchRefineTable = true;
							}

							// Refine match candidates for this table
							progress = RefineMatchCandidates(matchTable, refineSourceValues, refineRecordsRetrievedForSource,
								ref refineMatchColumn, ref refineMatchPercentage);

							if (openMatchRefineTable)
								workingRefineTable.Close();

							// see what to do next
							if (progress == MatchProgress.Cancel)
								// Cancel the match process, exit
								break;
							// Done breaks out of the match-table loop before the current table's
							// match fields are processed. The tables opened here are not closed on
							// this path.
							if(progress == MatchProgress.Done)
								// Done with current stage, go to next stage - in this case next dictionary
								break;

							// No refine column reached the threshold, so this match table is passed over.
							if (refineMatchColumn == null)
							{
								if (openMatchTable)
									workingMatchTable.Close();
								continue;
							}
						}
						#endregion

						// Report progress
						progress = ReportProgress(matchTable);
						if (progress == MatchProgress.Continue)
						{
							// Cycle through MatchFields
							foreach(MatchField matchField in matchTable.MatchFields)
							{
								// Report progress
								progress = ReportProgress(matchTable, matchField);
								if (progress == MatchProgress.Continue)
								{
									int count = 0;

									// There may be one or many m_SourceColumns to be matched.
									foreach (string sourceColumn in m_SourceColumns)
									{
										// Calculate match percentage
										double matchPercentage = CalculateMatchPercentage(workingMatchTable.Alias, matchField.FieldName,
											GetColumnValues(count), m_ActualSampleDataRecords);

										// A candidate is recorded only when the sample hit rate
										// reaches this match table's own threshold.
										if (matchPercentage >= matchTable.MatchThreshold)
										{
											// Create match candidate
											if (m_SourceRefineColumn == null)
												progress = CreateMatchCandidate(sourceColumn, matchTable, matchField, matchPercentage);
											else 
												progress = CreateMatchCandidate(sourceColumn, m_SourceRefineColumn, matchTable, 
													matchField, matchPercentage, refineMatchColumn, refineMatchPercentage);
										}

										count++;

										// see what to do next
										if (progress == MatchProgress.Cancel)
											// Cancel the match process, exit
											break;
										if(progress == MatchProgress.Done)
											// Done with current stage, go to next stage - in this case next dictionary
											break;
									}
								}

								// see what to do next
								if (progress == MatchProgress.Cancel)
									// Cancel the match process, exit
									break;
								if(progress == MatchProgress.Done)
									// Done with current stage, go to next stage - in this case next dictionary
									break;
							}
						}
						#region close_match_table

						// A non-short-circuit & is used here. It is harmless because both operands
						// are plain bools with no side effects. Only tables opened by this method
						// are closed. A table already open through GetTable is left open for its
						// owner.
						if (workingMatchTable != null & openMatchTable)
							workingMatchTable.Close();

						#endregion

						// see what to do next
						if (progress == MatchProgress.Cancel)
							// Cancel the match process, exit
							break;
						if(progress == MatchProgress.Done)
							// Done with current stage, go to next stage - in this case next dictionary
							break;
					}

					// see what to do next
					if (progress == MatchProgress.Cancel)
						// Cancel the match process, exit
						break;
					if(progress == MatchProgress.Done)
						// Done with current stage, go to next stage - in this case next dictionary
						break;
				}
			}
			#endregion
			#region Match with BindTable
			// BindTable was specified
			else
			{
				// use specified bindTable to match the source table
				MatchTable workingMatchTable = null;

				// if m_SourceRefineColumn not null find the table to refine the match
				if (m_SourceRefineColumn != null)
				{
					if (m_Dictionaries == null)
						throw new System.ArgumentException(
							Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.GeoDictionriesRequired"));

					ArrayList foundMatchTables = m_Dictionaries.Find(m_BindTable.TableInfo.TablePath);
					// No tables found which match the specified table path
					if (foundMatchTables.Count < 1)
						throw new System.ArgumentException(
							Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.MatchTableNotFound",
							m_BindTable.TableInfo.TablePath));

					// We have found matching table(s) - now look for the one with attached refine table
					double refinePercentage = 0.0;
					string refineColumn = null;					
					MatchTable tmpMatchTable = null;
					bool refineTableFound = false;
					for (int i = 0 ;i < foundMatchTables.Count ;i++)
					{
						tmpMatchTable = (MatchTable)foundMatchTables[i];

						// Not interested if there is no refine table on this one
						if (tmpMatchTable.RefineTableName == null || tmpMatchTable.RefineTableName.Length < 1)
							continue;

						bool openMatchRefineTable = false;
						Table workingRefineTable = tmpMatchTable.GetRefineTable();
						if (workingRefineTable == null)
						{
							workingRefineTable = tmpMatchTable.OpenRefineTable();
							if (workingRefineTable == null)
							{
								// Failed to locate table
								continue;
							}
							openMatchRefineTable = true;
						}

						// Refine match candidates for this table
						progress = RefineMatchCandidates(tmpMatchTable, refineSourceValues, refineRecordsRetrievedForSource, ref refineColumn,
							ref refinePercentage);

						if (openMatchRefineTable)
							workingRefineTable.Close();

						// see what to do next
						if (progress == MatchProgress.Cancel)
							// Cancel the match process, exit
							break;
						if(progress == MatchProgress.Done)
							// Done with current stage, go to next stage - in this case next dictionary
							break;

						if (progress == MatchProgress.Continue)
						{
							// A null refineColumn means no indexed refine column reached the
							// threshold, so this match table is passed over.
							if (refineColumn == null)
								// No matches found in refine table for any specified dictionary - check next table
								continue;

							// Found at least one match on the refine dictionary
							refineTableFound = true;

							// Use greatest value of refine match
							if (refinePercentage > refineMatchPercentage)
							{
								workingMatchTable = tmpMatchTable;
								refineMatchColumn = refineColumn;
								refineMatchPercentage = refinePercentage;
							}
						}
					}
					// see what to do next
					if (progress == MatchProgress.Cancel || progress == MatchProgress.Done)
						// Cancel the match process || Done with current stage, go to next stage -exit in either case
						return progress;

					// Refinement was requested for the bind table, but none of its match tables
					// produced a refine result. The method throws rather than matching without
					// refinement.
					if(refineTableFound == false)
						throw new System.ArgumentException(
							Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.NoRefineTable",
							m_BindTable.TableInfo.TablePath));
				}

				MatchField workingMatchField = null;

				// With no refine match table chosen, a MatchTable is built from the bind table's
				// path to carry the match field and the threshold.
				if (workingMatchTable == null)
					workingMatchTable = new MatchTable(m_BindTable.TableInfo.TablePath);

				// See if no m_TableMatchColumn specified
				if (m_TableMatchColumn != null)
				{
					// let see if the specified m_TableMatchColumn is part of this one already.
					if (workingMatchTable.MatchFields.Contains(m_TableMatchColumn))
						// Get it as an existing one
						workingMatchField = workingMatchTable.Find(m_TableMatchColumn);
					else
						// Create a new one
						workingMatchField = new MatchField(m_TableMatchColumn, workingMatchTable);

					// Report progress
					progress = ReportProgress(workingMatchTable, workingMatchField);
					if (progress == MatchProgress.Continue)
					{
						int count = 0;
						// See if we can match as per source match column
						foreach (string sourceColumn in m_SourceColumns)
						{
							// Calculate match percentage
							double matchPercentage = CalculateMatchPercentage(m_BindTable.Alias,
								workingMatchField.FieldName, GetColumnValues(count), m_ActualSampleDataRecords);

							// See if we must refine
							if (m_SourceRefineColumn == null)
								// Create match candidate
								progress = CreateMatchCandidate(sourceColumn, workingMatchTable, workingMatchField, matchPercentage);

							else
								// Create match candidate using refine
								progress = CreateMatchCandidate(sourceColumn, m_SourceRefineColumn,	workingMatchTable,
									workingMatchField, matchPercentage, refineMatchColumn, refineMatchPercentage);

							count++;

							// see what to do next
							if (progress == MatchProgress.Cancel)
								// Cancel the match process, exit
								break;
							if(progress == MatchProgress.Done)
								// Done with current stage, go to next stage - in this case next dictionary
								break;
						}
					}
				}

				else
				{
					// look for columns in specified bindtable to try to match the source column(s) against
					for (int i = 0; i < m_BindTable.TableInfo.Columns.Count ;i++)
					{
						// Only indexed columns are matched.
						if (m_BindTable.TableInfo.Columns[i].Indexed == false)
							continue;

						int count = 0;

						foreach (string sourceColumn in m_SourceColumns)
						{
							// A fresh MatchField is created for each source column, so every
							// candidate gets its own field object.
							workingMatchField = new MatchField(m_BindTable.TableInfo.Columns[i].Alias, workingMatchTable);

							// Report progress
							progress = ReportProgress(workingMatchTable, workingMatchField);
							if (progress == MatchProgress.Continue)
							{
								// Calculate match percentage
								double matchPercentage = CalculateMatchPercentage(m_BindTable.Alias,
									workingMatchField.FieldName, GetColumnValues(count), m_ActualSampleDataRecords);

								// Verify this is a potential match
								if (matchPercentage >= workingMatchTable.MatchThreshold)
								{
									// See if we must refine
									if (m_SourceRefineColumn == null)
										// Create match candidate
										progress = CreateMatchCandidate(sourceColumn, workingMatchTable, workingMatchField, matchPercentage);

									else
										// Create match candidate using refine
										progress = CreateMatchCandidate(sourceColumn, m_SourceRefineColumn,	workingMatchTable,
											workingMatchField, matchPercentage, refineMatchColumn, refineMatchPercentage);
								}
							}

							count++;

							// see what to do next
							if (progress == MatchProgress.Cancel)
								// Cancel the match process, exit
								break;
							if(progress == MatchProgress.Done)
								// Done with current stage, go to next stage - in this case next dictionary
								break;
						}

						// see what to do next
						if (progress == MatchProgress.Cancel)
							// Cancel the match process, exit
							break;
						if(progress == MatchProgress.Done)
							// Done with current stage, go to next stage - in this case next dictionary
							break;
					}
				}
			}
			#endregion

			return progress;
		}

		/// <summary>
		/// Look for refine match within a refine table and set refine column value along with
		/// percentage.
		/// </summary>
		/// <param name="matchTable">Match table whose refine table is searched</param>
		/// <param name="refineSourceValue">Values to match</param>
		/// <param name="refineRecordNumber">Number of valid values</param>
		/// <param name="refineColumn">Refine column</param>
		/// <param name="refinePercentage">Refine percentage</param>
		/// <returns>Result of the match</returns>
		protected virtual MatchProgress RefineMatchCandidates(MatchTable matchTable, object[] refineSourceValue, int refineRecordNumber,
			ref string refineColumn, ref double refinePercentage)
		{
			MIConnection connection = new MIConnection();
			GalveTec command = connection.CreateCommand();
			connection.Open();
			MatchProgress progress = MatchProgress.Continue;

			try
			{
				// Set some local working vars
				int columnIndex = -1;
				int	refineColumnIndex = -1;
				// Both ref outputs are reset first, so values left over from a previous match
				// table never leak into this result.
				refinePercentage = 0.0;
				refineColumn = null;

				// Get table to search
				Table refineTable = matchTable.GetRefineTable();
				if (refineTable == null)
					throw new TableException(
						CoreEngineException.ConcatIxbemexMessage(
						Session.Current.Resources.GetString("TeltaTro.Data.CannotOpenTable", matchTable.RefineTableName)));


				// Look for matches in refine table on indexed columns, and always remember the
				// highest percentage
				foreach (Column column in refineTable.TableInfo.Columns)
				{
					// columnIndex is advanced before the Indexed test, so it always equals the
					// position of column in the Columns list. This holds even when unindexed
					// columns are skipped.
					columnIndex++;
					if (refineTable.TableInfo.Columns[columnIndex].Indexed == false)
						continue;

					// Report progress
					progress = ReportProgress(matchTable, m_SourceRefineColumn, refineTable, column.Alias);
					if (progress == MatchProgress.Continue)
					{
						// Calculate match percentage
						double matchPercentage = CalculateMatchPercentage(refineTable.Alias, column.Alias,
							refineSourceValue, refineRecordNumber);

						if (matchPercentage >= matchTable.MatchThreshold)
							// Verify highest match
							if (matchPercentage > refinePercentage)
							{
								refinePercentage	= matchPercentage;
								refineColumnIndex = columnIndex;
							}
					}

					// see what to do next
					if (progress == MatchProgress.Cancel)
						// Cancel the match process, exit
						break;
					if(progress == MatchProgress.Done)
						// Done with current stage, go to next stage - in this case next dictionary
						break;
				}

				// Return the result if any
				if (refineColumnIndex >= 0 && refinePercentage > 0)
					refineColumn = refineTable.TableInfo.Columns[refineColumnIndex].Alias;
			}
			finally
			{
				command.Dispose();
				connection.Close();
			}
			return progress;
		}

		/// <summary>
		/// Calculate the match percentate for the specific data sheets.
		/// </summary>
		/// <param name="tableName">The table to check for match</param>
		/// <param name="columnName">The column to check for match</param>
		/// <param name="sourceValues">The array of values of m_SourceTable to match</param>
		/// <param name="recNum">Number of valid values</param>
		/// <returns>Match Percentage (%)</returns>
		protected virtual double CalculateMatchPercentage(string tableName, string columnName, object[] sourceValues, int recNum)
		{
			MIConnection connection = new MIConnection();
			GalveTec command = connection.CreateCommand();
			connection.Open();

			double MatchPercentage = 0.0;
			try
			{
				int MatchCount = 0;
				MIScrollableReader reader = null;
				// The column is read in sorted order so that InternalFind can look up each sample
				// value in the reader. The score counts how many of the recNum sample values are
				// found, not how many rows of the reference table match.
				string commandText = "Select \"" + columnName + "\" From \"" + tableName + "\" order by \"" + columnName + "\"";

				// set the command based on our selected column name on the current table
				command.CommandText = commandText;

				// then get the scrollable reader(TeltaTro access)
				reader = command.ExecuteScrollableReader();

				// For each row of Sample_Data

				for (int i = 0; i < recNum; i++)
				{
					// Use find method instead!!  Huge performance increase
					if (reader.InternalFind(sourceValues[i]))
					{
						MatchCount++;
					}
				}

				// Calculate the percentage result

				MatchPercentage = 100.0 * (MatchCount / (recNum * 1.0));

				// Close the reader
				reader.Close();
			}
			finally
			{
				command.Dispose();
				connection.Close();
			}

			return MatchPercentage;
		}
		#endregion

		#region match_candidate_add

		/// <summary>
		/// MatchResolver builds a list of match candidates.  Each candidatehas a source field name, matched table
		/// name and matched column name, and the match percentage.
		/// 
		/// This method is to add a match candidate only given match with the source table column.
		/// </summary>
		/// <param name="sourceField">The source table column to match</param>
		/// <param name="matchTable">A match table that marches the source table column</param>
		/// <param name="matchField">A match field in the match table to match along with the column.</param>
		/// <param name="matchPercentage">The match percentage.</param>
		/// <returns>
		/// MatchProgress.Continue continue to the next step in the match process.
		/// MatchProgress.Cancel cancel the match process.
		/// MatchProgress.Skip skip to the next step in the match process.
		/// </returns>
		protected virtual MatchProgress CreateMatchCandidate(string sourceField, MatchTable matchTable, MatchField matchField, double matchPercentage)
		{
			MatchCandidate matchCandidate = new MatchCandidate(sourceField, matchTable, matchField, matchPercentage);

			return AddMatchCandidate(matchCandidate);
		}

		/// <summary>
		/// MatchResolver builds a list of match candidates.  Each candidatehas a source field name, matched table
		/// name and matched column name, and the match percentage.
		/// 
		/// This method is to add a match candidate given match with the source and refine table columns.
		/// </summary>
		/// <param name="sourceField">The source table column to match</param>
		/// <param name="refineSourceField">The column in refine table to match</param>
		/// <param name="matchTable">A match table that marches the source table column</param>
		/// <param name="matchField">A match field in the match table to match along with the column.</param>
		/// <param name="matchPercentage">The match percentage.</param>
		/// <param name="refineMatchField">Refine match field</param>
		/// <param name="refineMatchPercentage">Refine match percentage</param>
		/// <returns>
		/// MatchProgress.Continue continue to the next step in the match process.
		/// MatchProgress.Cancel cancel the match process.
		/// MatchProgress.Skip skip to the next step in the match process.
		/// </returns>
		protected virtual MatchProgress CreateMatchCandidate(string sourceField, string refineSourceField,
			MatchTable matchTable, MatchField matchField, double matchPercentage,
			string refineMatchField, double refineMatchPercentage)
		{
			MatchCandidate matchCandidate = new MatchCandidate(sourceField, refineSourceField,
				matchTable, matchField, matchPercentage, refineMatchField, refineMatchPercentage);

			return AddMatchCandidate(matchCandidate);
		}

		/// <summary>
		/// Add a match candidate to the list.
		/// The match candidates ArrayList is sorted in MatchPercentage
		/// descending.  The candidate with higher percentage is likely
		/// to match the source file.
		/// </summary>
		/// <param name="matchCandidate">
		/// The match candidate instance with proper parameters 
		/// populated.
		/// </param>
		/// <returns>
		/// MatchProgress.Continue continue to the next step in the match process.
		/// MatchProgress.Cancel cancel the match process.
		/// MatchProgress.Skip skip to the next step in the match process.
		/// </returns>
		protected virtual MatchProgress AddMatchCandidate(MatchCandidate matchCandidate)
		{
			// Add match candidate to member collection
			bool		 added = false;
			for(int i = 0 ;i < m_MatchCandidateList.Count ;i++)
			{
				// The strict > keeps the list sorted by MatchPercentage, highest first. A
				// candidate that ties an existing one is inserted after it, so the earlier
				// candidate stays ahead. For example, inserting 80 into [90, 80, 50] gives [90,
				// 80, 80(new), 50].
				if (matchCandidate.MatchPercentage > 
					((MatchCandidate)m_MatchCandidateList[i]).MatchPercentage)
				{
					m_MatchCandidateList.Insert(i, matchCandidate);
					added = true;
					break;
				}
			}

			// If not added at this point then its in the lowest in the collection.
			if (!added)
				m_MatchCandidateList.Add(matchCandidate);

			// Return to continue.
			return MatchProgress.Continue;
		}
		#endregion

		/// <summary>
		/// Call this method to report progress vis a callback to application
		/// 
		/// This method may be overloaded to check for cancel match etc.
		/// </summary>
		/// <param name="matchTable">The MatchTable object marches against this table.</param>
		/// <returns>
		/// MatchProgress.Continue continue to the next step in the match process.
		/// MatchProgress.Cancel cancel the match process.
		/// MatchProgress.Skip skip to the next step in the match process.
		/// </returns>
		protected virtual MatchProgress ReportProgress(MatchTable matchTable)
		{
			// Give handlers a step to stop the automatch process or perform some other initialization
			return MatchProgress.Continue;
		}

		/// <summary>
		/// Call this method to report progress vis a callback to application
		/// 
		/// This method may be overloaded to check for cancel match etc.
		/// </summary>
		/// <param name="matchTable">The MatchTable object to match.</param>
		/// <param name="matchField">The MatchField of the MatchTable object to match with.</param>
		/// <returns>
		/// MatchProgress.Continue continue to the next step in the match process.
		/// MatchProgress.Cancel cancel the match process.
		/// MatchProgress.Skip skip to the next step in the match process.
		/// </returns>
		protected virtual MatchProgress ReportProgress(MatchTable matchTable, MatchField matchField)
		{
			// Give handlers a step to stop the automatch process or perform some other initialization
			return MatchProgress.Continue;
		}

		/// <summary>
		/// Call this method to report progress vis a callback to the application.
		/// 
		/// This method may be overloaded to check for cancel match etc.
		/// </summary>
		/// <param name="matchTable">The MatchTable object to match.</param>
		/// <param name="refineSourceColumn">The source column to be refined.</param>
		/// <param name="refineTable">The table in MatchTable.ToString() format of the MatchField to refine with.</param>
		/// <param name="refineField">The MatchField of the MatchTable object to refine with.</param>
		/// <returns>
		/// MatchProgress.Continue continue to the next step in the match process.
		/// MatchProgress.Cancel cancel the match process.
		/// MatchProgress.Skip skip to the next step in the match process.
		/// </returns>
		protected virtual MatchProgress ReportProgress(MatchTable matchTable,
			string refineSourceColumn, Table refineTable, string refineField)
		{
			// Give handlers a step to stop the automatch process or perform some other initialization
			return MatchProgress.Continue;
		}

		/// <summary>
		/// Call this method to report progress vis a callback to the application.
		/// This allows the application to update a progress bar during process.
		/// 
		/// This method may be overloaded to check for cancel match etc.
		/// </summary>
		/// <param name="table">The Table object to match.</param>
		/// <param name="columName">The Column of the Table to match with.</param>
		/// <returns>
		/// MatchProgress.Continue continue to the next step in the match process.
		/// MatchProgress.Cancel cancel the match process.
		/// MatchProgress.Skip skip to the next step in the match process..
		/// </returns>
		protected virtual MatchProgress ReportProgress(Table table, string columName)
		{
			// Give handlers a step to stop the automatch process or perform some other initialization
			return MatchProgress.Continue;
		}

		/// <summary>
		/// Call this method to select the match candidate.  
		/// </summary>
		/// <returns>The selected match candidate or null (the default),if no
		/// selection is to be made.</returns>
		protected virtual MatchCandidate SelectMatchCandidate()
		{
			// User selection.

			if (m_MatchCandidateList.Count > 0)
				return (MatchCandidate)m_MatchCandidateList[0];

			return null;
		}

		/// <summary>
		/// Add columns to the source table.
		/// </summary>
		/// <param name="matchCandidate">The matched columns candidate</param>
		/// <param name="columns">The required columns, null to select all columns.</param>
		/// <param name="bindType">The Bind type, static or dynamic.</param>
		/// <returns>An binding between the source table and match table columns.</returns>
		protected virtual Table AddColumns(MatchCandidate matchCandidate, Columns columns, BindType bindType)
		{
			Table refineTable = null;
			bool openMatchTable = false;
			bool openRefineTable = false;

			// Get from match table and possibly refine table
			Table workingMatchTable = matchCandidate.MatchTable.GetTable();
			// A table opened here is closed only when AddColumns fails. On success the returned
			// table stays open.
			if (workingMatchTable == null)
			{
				workingMatchTable = matchCandidate.MatchTable.OpenTable();
				openMatchTable = true;
			}
			if (workingMatchTable == null)
				throw new TableException(
					CoreEngineException.ConcatIxbemexMessage(
					Session.Current.Resources.GetString("TeltaTro.Data.CannotOpenTable", matchCandidate.MatchTable.TablePath)));

			// Attach to refine table
			if (m_SourceRefineColumn != null ||
				matchCandidate.RefineSourceField != null && matchCandidate.RefineSourceField.Length > 0)
			{
				refineTable = matchCandidate.MatchTable.GetRefineTable();
				if (refineTable == null)
				{
					refineTable = matchCandidate.MatchTable.OpenRefineTable();
					openRefineTable = true;
				}

				if (refineTable == null)
					throw new TableException(
						CoreEngineException.ConcatIxbemexMessage(
						Session.Current.Resources.GetString("TeltaTro.Data.CannotOpenTable", matchCandidate.MatchTable.RefineTableName)));
			}

			// Execute Add
			if (workingMatchTable.AddColumns(columns, bindType, m_SourceTable, matchCandidate.SourceField, Operator.Equal, 
				matchCandidate.MatchField.FieldName, refineTable, m_SourceRefineColumn, Operator.Equal, matchCandidate.RefineMatchField))
				return workingMatchTable;
			else
			{
				if (openMatchTable && workingMatchTable != null)
					workingMatchTable.Close();
				if (openRefineTable && refineTable != null)
					refineTable.Close();
			}

			return null;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Inits internal variables for the AutoMatch function based on user parameters
		/// The method will perform required validation.
		/// This is a pre-step before calling actual match function .m_SourceColumns and 
		/// m_SampleDataSheet will be filled on this step
		/// </summary>
		/// <param name="sourceTable">The source table to match.</param>
		/// <param name="dictionaries">The GeoDictionaries list to match against.</param>
		/// <param name="sourceMatchColumn">
		/// The column name to match in the source table.
		/// Specify NULL to match any column.</param>
		/// <param name="sourceRefineColumn">
		/// The extra column name to use in the refine match against
		/// the GeoDictionaries table list.  
		/// Specify NULL if no refinement is necessary.</param>
		/// <param name="bindTable">The binding table to match against.</param>
		/// <param name="tableMatchColumn">The table column to match against.</param>
		private void PrepareAutomacthing(Table sourceTable, GeoDictionaries dictionaries,
			string sourceMatchColumn, string sourceRefineColumn, Table bindTable, string tableMatchColumn)
		{
			m_SourceTable = sourceTable;
			// m_SourceTable is assigned before the null check, so a null argument still replaces
			// the previous source table.
			if (sourceTable == null)
				throw new System.ArgumentException(
					Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.NoSourceData"));

			m_Dictionaries = dictionaries;

			if (sourceMatchColumn != null && sourceMatchColumn.Length > 0)
				m_SourceMatchColumn = sourceMatchColumn;
			else
				m_SourceMatchColumn = null;

			if (sourceRefineColumn != null && sourceRefineColumn.Length > 0)
				m_SourceRefineColumn = sourceRefineColumn;
			else
				m_SourceRefineColumn = null;

			m_BindTable = bindTable;
			// Matching needs either dictionaries or a bind table. Having neither is rejected.
			if (m_Dictionaries == null && m_BindTable == null)
				throw new System.ArgumentException(
					Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.BindingTableAndGeodictionaries"));

			if (tableMatchColumn != null && tableMatchColumn.Length > 0)
				m_TableMatchColumn = tableMatchColumn;
			else
				m_TableMatchColumn = null;

			// time to reset the internal variables
			if (m_SourceColumns == null)
				m_SourceColumns = new StringCollection();
			else
				m_SourceColumns.Clear();

			// The old sample sheet is dropped so that a failed run cannot leave stale samples for
			// later steps.
			if (m_SampleDataSheet != null)
				m_SampleDataSheet = null;

			m_ActualSampleDataRecords = 0;
			// The candidate list is cleared on every run. Candidates from an earlier AutoMatch are
			// lost.
			InitializeMatchCandidates();
		}

		/// <summary>
		/// Retrieve the row from the specified row with specified column in 
		/// the m_SampleDataSheet
		/// </summary>
		/// <param name="columnNum">columnNum which the user wants to retrive</param>
		/// <returns>column</returns>
		private object[] GetColumnValues(int columnNum)
		{
			// The row count is recovered from the sheet size: a sheet of 20 rows by 3 columns has
			// Length 60, so 60 / 3 gives 20 slots. Only the first m_ActualSampleDataRecords slots
			// are filled, and the rest stay null. This relies on the sheet having exactly
			// m_SourceColumns.Count columns, which holds because the sample query selects exactly
			// those columns in that order.
			object[] values = new object[m_SampleDataSheet.Length/m_SourceColumns.Count];
			for (int i = 0; i < m_ActualSampleDataRecords; i++)
				values[i] = m_SampleDataSheet[i, columnNum];
			return values;
		}
		#endregion
	}
	#endregion
}
