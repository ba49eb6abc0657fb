using Ewl = TeltaTro.Engine;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Text;


namespace TeltaTro.Data
{
    /// <summary>
    /// Feature Collection that represents the Result Set from a Query.
    /// </summary>
    [Serializable()]
    internal class ResultSetFeatureCollection : IResultSetFeatureCollection, IDynamicFeatureCollection, ISerializable, ITableFeatureCollection
	{
		/// <summary>
		/// Becomes null when the table raises its closed event. Validate relies on this to detect a
		/// closed collection.
		/// </summary>
		private Table _table;
		/// <summary>
		/// Cached at construction so Alias keeps answering after the table is closed.
		/// </summary>
		private string _alias;
		/// <summary>
		/// Creates a new Feature Collection based on an internal TeltaTro Wrapper Object.
		/// </summary>
		/// <param name="mkeyList">Internal object.</param>
		internal ResultSetFeatureCollection(TeltaTro.SelectionWrapper.mKeyList mkeyList)
		{
			if (mkeyList == null)
				throw new ArgumentNullException("mkeyList");
			
			
			// The connection is needed only to create the result set. It is closed in finally, but
			// the created table is kept.
			MIConnection connection = new MIConnection();
			GalveTec command = connection.CreateCommand();
			connection.Open();
			try
			{
				// The name is wrapped in double quotes with embedded quotes doubled. For example,
				// My"Tab becomes "My""Tab".
				command.CommandText = @"Select * from """ + EscapeIdentifier(mkeyList.GetTable().GetName()) + @"""";

				Table table = command.CreateResultSet(command.Connection.Catalog.GetValidTableName(null, mkeyList.GetTable().GetName()), true);
				_table = table;
				// The members are taken from mkeyList after the result set has been created.
				_table.InternalTable.AddMembers(mkeyList);
				_alias = _table.Alias;
				// Subscribing lets OnTableClosed clear _table when the table closes.
				_table.TableClosedEvent += new TableClosedEventHandler(OnTableClosed);
			}
			finally
			{
				command.Dispose();
				connection.Close();
			}
		}

		/// <summary>
		/// Creates a new instance of ResultSetFeatureCollection.
		/// </summary>
		/// <param name="table">Table to base the feature collection on.</param>
		/// <param name="columns">Columns in table that should be in the result set; all columns are selected when null.</param>
		internal ResultSetFeatureCollection(Table table, Columns columns)
		{
			if (table == null)
				throw new ArgumentNullException("table");

			MIConnection connection = new MIConnection();
			GalveTec command = connection.CreateCommand();
			connection.Open();
			try
			{
                // Null columns select everything. Otherwise each alias is quoted; for example,
                // Name and Pop on States give: Select  "Name",  "Pop" from "States".
                if (columns == null)
                    command.CommandText = @"Select * from """ + EscapeIdentifier(table.Alias) + @"""";
                else
                {
                    StringBuilder cols = new StringBuilder("Select ");
                    bool first = true;

                    foreach (Column column in columns)
                    {
                        if (!first)
                            cols.Append(", ");
                        first = false;
                        cols.Append(@" ");
                        cols.Append("\"");
                        cols.Append(EscapeIdentifier(column.Alias));
                        cols.Append("\"");
                    }

                    cols.Append(" from ");
                    cols.Append(@"""");
                    cols.Append(EscapeIdentifier(table.Alias));
                    cols.Append(@"""");
                    command.CommandText = cols.ToString();
                }
				Table tbl = command.CreateResultSet(command.Connection.Catalog.GetValidTableName(null, table.Alias), true);
				_table = tbl;
				_alias = _table.Alias;
				_table.TableClosedEvent += new TableClosedEventHandler(OnTableClosed);
			}
			finally
			{
				command.Dispose();
				connection.Close();
			}
		}

        /// <summary>
        /// Creates a new Feature Collection from the given table alias.
        /// </summary>
        /// <param name="table">Table to create feature collection from.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when table is null.</exception>
        /// <exception cref="System.ArgumentException">Thrown when table is not a result set.</exception>
        /// <remarks>
        /// The resulting feature collection will contain members of the base table.
        /// </remarks>
        internal ResultSetFeatureCollection(Table table)
        {
            if (table == null)
                throw new ArgumentNullException("table");

            // Only result-set tables are accepted.
            if (table.TableInfo.TableType != TableType.ResultSet)
                throw new ArgumentException("table");

            // The given table is wrapped, not copied. Closing this collection closes that same
            // table.
            _table = table;
            _table.TableClosedEvent += new TableClosedEventHandler(OnTableClosed);
            _alias = _table.Alias;
        }

        /// <summary>
        /// Creates a new ResultSetFeatureCollection that is based on a result set table.
        /// </summary>
        /// <param name="tableAlias">Alias of the result set feature collection.</param>
        /// <param name="query">Query for the feature collection.</param>
        /// <param name="keyList">Key list of the members of the feature collection.</param>
        internal ResultSetFeatureCollection(string tableAlias, string query, ArrayList keyList)
        {
            if (tableAlias == null) 
                throw new ArgumentNullException("tableAlias");

            if (query == null) 
                throw new ArgumentNullException("query");

            MIConnection connection = new MIConnection();
            GalveTec command = connection.CreateCommand();
            connection.Open();
            try
            {
                // The query is executed exactly as given, so the caller must supply complete SQL.
                command.CommandText = query;
                _table = command.CreateResultSet(command.Connection.Catalog.GetValidTableName(null, tableAlias), true);
                _alias = _table.Alias;
                _table.TableClosedEvent += new TableClosedEventHandler(OnTableClosed);
                if (keyList != null)
                {
                    // Every element must be a Key. Any other type makes the foreach cast throw
                    // InvalidCastException.
                    foreach (Key key in keyList)
                        _table.AddMember(key.Value);
                }
            }
            finally
            {
                command.Dispose();
                connection.Close();
            }
        }

        /// <summary>
        /// Creates a new ResultSetFeatureCollection that is based on a result set table.
        /// </summary>
        /// <param name="tableAlias">Alias of the result set feature collection.</param>
        /// <param name="query">Query for the feature collection.</param>
        /// <param name="keyList">Key list of the members of the feature collection.</param>
        internal ResultSetFeatureCollection(string tableAlias, string query, System.Collections.Generic.List<string> keyList)
        {
            if (tableAlias == null) 
                throw new ArgumentNullException("tableAlias");

            if (query == null) 
                throw new ArgumentNullException("query");

            MIConnection connection = new MIConnection();
            GalveTec command = connection.CreateCommand();
            connection.Open();
            try
            {
                command.CommandText = query;
                _table = command.CreateResultSet(command.Connection.Catalog.GetValidTableName(null, tableAlias), true);
                _alias = _table.Alias;
                _table.TableClosedEvent += new TableClosedEventHandler(OnTableClosed);
                if (keyList != null)
                {
                    // Keys are added as given, including empty strings.
                    foreach (string key in keyList)
                        _table.AddMember(key);
                }
            }
            finally
            {
                command.Dispose();
                connection.Close();
            }
        }

        /// <summary>
        /// Doubles embedded quotes so that a name can be placed inside a quoted identifier.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            // Null passes through unchanged.
            return name == null ? null : name.Replace("\"", "\"\"");
        }

        private void OnTableClosed(object sender, TableClosedEventArgs e)
		{
			// Removing a new delegate instance works because delegates compare equal when they
			// share the same target and method.
			if (_table != null)
				_table.TableClosedEvent -= new TableClosedEventHandler(OnTableClosed);
            // After this point every member that calls Validate throws InvalidOperationException.
            _table = null;
		}

		/// <summary>
		/// Validates to ensure that the instance has not been disposed.
		/// </summary>
		private void Validate()
		{
			if (_table == null)
				throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.ClosedTable"));
		}

		#region IResultSetFeatureCollection Members

		/// <summary>
		/// Obtains the Table object that these results were created from.
		/// </summary>
		/// <returns>Base table object if the result set was created based on a base table query; null if the result
		/// set was created from a spatial or selection query.</returns>
        /// <exception cref="System.InvalidOperationException">Thrown when result set is not valid.</exception>
		/// <remarks>
		/// This can be used to create features that need to be selected into the result set.
		/// </remarks>
        public Table BaseTable
		{
			get 
			{
				Validate();
				// Null when the result set came from a spatial or selection query rather than a
				// base-table query.
				return _table.BaseTable(); 
			}
		}

		/// <summary>
		/// Closes and releases memory used by the feature collection.  This method
		/// is different from IDisposable.Dispose in that Close will release the Table
		/// used by the ResultSetFeatureCollection. 
		/// </summary>
		public void Close() 
		{
			// Does nothing when the table is already gone or closed, so calling it twice is
			// harmless.
			if (_table != null && _table.IsOpen)
				_table.Close();
		}

		#endregion

		#region IFeatureCollection Members

        /// <summary>
        /// Returns the Alias ( Title ) of the Feature Collection. 
        /// </summary>
		public string Alias
		{
			get { return _alias; }
			// The alias is fixed by the underlying table. Assigning it always throws.
			set { throw new System.InvalidOperationException(); }
		}

        /// <summary>
        /// The bounding ( Extents ) of all of the features in the Collection.
        /// </summary>
        /// <value>Envelope containing the bounds of all features in
        /// the collection.</value>
        public Envelope Envelope
		{
			get
			{
				Validate();	
				Envelope env = null;

				// Find a column with Geometry Type
				string columns = null;
				// Only the first geometry column is read. With none, the result is null.
				foreach (IColumn col in _table.TableInfo.Columns)
				{
					if (col is GeometryColumn)
					{
						columns += @"""" + EscapeIdentifier(col.Alias) + @"""";
						break;
					}
				}
				if (columns == null)
					return null;
				// The enumerator is disposed even if merging throws.
				using (IFeatureEnumerator en = _table.ExecuteReader(columns, true))
				{
					while (en.MoveNext())
					{
						Feature f = en.Current;
						// Features without geometry are skipped. env stays null if no feature has
						// any.
						if (f.Geometry != null)
						{
							if (env == null)
								env = f.Geometry.Envelope;
							else
								env.Merge(f.Geometry.Envelope);
						}
					}
				}
				return env;
			}
		}

		/// <summary>
		/// A collection of columns that represent the columns in this feature collection.
		/// </summary>
		public Columns Columns
		{
			get 
			{
				Validate();
				return _table.TableInfo.Columns; 
			}
		}
		
		/// <summary>
		/// Gets/Sets the custom properties for this object.
		/// </summary>
		/// <value>A collection of property names and their corresponding associated values.</value>
		public TeltaTro.Engine.CustomProperties CustomProperties
		{
			get
			{
                return _table.CustomProperties;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("CustomProperties");
				}
				_table.CustomProperties = value;
			}
		}

		/// <summary>
		/// Checks if the specified feature is in the <see cref="FeatureCollection"/>.
		/// </summary>
		/// <param name="feature">The feature to look for.</param>
		/// <returns>True if receiver contains 'feature'.</returns>
		public bool Contains(Feature feature)
		{
			Validate();
			
			if (feature == null)
				throw new ArgumentNullException("feature");
			
			// A feature from this same table is answered from the member list. Otherwise the table
			// decides through its key.
			if (feature.Table == _table && _table.IsMember(feature.Key.Value))
				return true;
			//check to see if this table is related to the feature
			return _table.Contains(feature.Key);
		}
		#endregion

		#region ICollection Members

		/// <summary>
		/// Adds a feature to the feature collection.
		/// </summary>
		/// <param name="feature">Feature to add to this feature collection.</param>
		public void Add(Feature feature)
		{
			Validate();
			if (feature == null)
				throw new ArgumentNullException("feature");
			
			// if feature's base table is not the same thing as base table of _table
			// barf
			if ((feature.Table != null && _table.BaseTable() == null) ||
				(feature.Table == null && _table.BaseTable() != null))
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Features.DiffTables"),"feature");
			
			// Different aliases are still accepted when both chains of BaseTable lead to the same
			// root. For example, a feature from a result set over States can be added to a
			// collection over another result set on States.
			if (feature.Table != null && _table.BaseTable() != null && feature.Table.Alias != _table.BaseTable().Alias)
			{
				Table t1 = feature.Table;
				Table t2 = _table.BaseTable();

				while (t1.BaseTable() != null)
					t1 = t1.BaseTable();
				while (t2.BaseTable() != null)
					t2 = t2.BaseTable();
				if (t1.Alias != t2.Alias)
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Features.DiffTables"),"feature");
			}
			// Membership is tracked by key only, so the feature object itself is not kept.
			Add(feature.Key);
		}

		/// <summary>
		/// Adds a collection of features to the feature collection.
		/// </summary>
		/// <param name="features">A IFeatureCollection of features to add to this feature collection.</param>
		public void Add(IFeatureCollection features)
		{
			Validate();
			if (features == null)
				throw new ArgumentNullException("features");

			// Each feature is checked separately. A failure partway leaves the earlier features
			// added.
			foreach (Feature f in features)
				Add(f);
		}

		/// <summary>
		/// Removes the feature from the feature collection.
		/// </summary>
        /// <param name="feature">Feature that should be removed from the feature collection.</param>
		public void Remove(Feature feature)
		{
			Validate();
			if (feature == null)
				throw new ArgumentNullException("feature");
			
			// if feature's base table is not the same thing as base table of _table
			// barf
			if ((feature.Table != null && _table.BaseTable() == null) ||
				(feature.Table == null && _table.BaseTable() != null))
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Features.DiffTables"),"feature");
			
			if (feature.Table != null && _table.BaseTable() != null && feature.Table.Alias != _table.BaseTable().Alias)
			{
				Table t1 = feature.Table;
				Table t2 = _table.BaseTable();
				
				while (t1.BaseTable() != null)
					t1 = t1.BaseTable();
				while (t2.BaseTable() != null)
					t2 = t2.BaseTable();
				if (t1.Alias != t2.Alias)
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Features.DiffTables"),"feature");
			}				
			Remove(feature.Key);
		}

		/// <summary>
		/// Removes a collection of features from the feature collection.
		/// </summary>
		/// <param name="features">A IFeatureCollection of Features to remove from to this feature collection.</param>
		public void Remove(IFeatureCollection features)
		{
			Validate();
			if (features == null)
				throw new ArgumentNullException("features");
			// A failure partway leaves the earlier features already removed.
			foreach (Feature f in features)
				Remove(f);
		}

		/// <summary>
		/// Removes all features from the feature collection.
		/// </summary>
		public void Clear()
		{
			Validate();
			// Empties the members of the table without closing it.
			_table.Clear();
		}

		#endregion

		internal string GetProjectionList()
		{
            // Null columns project everything. Otherwise every column is quoted and
            // comma-separated; for example, "Name", "Pop".
            if (_table.TableInfo.Columns == null)
				return "*";
			
			string projection = "";
			bool first = true;

            foreach (IColumn col in _table.TableInfo.Columns)
			{
				if (!first)
					projection += ", ";
				projection += "\"" + EscapeIdentifier(col.Alias) + "\"";
				first = false;
			}

			return projection;
		}

		#region IDynamicFeatureCollection Members

		/// <summary>
		/// Returns an enumerator that can be used to access all features in the collection.
		/// <seealso cref="FeatureEnumerator"/>
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
		{
			return this.GetFeatureEnumerator();
		}

		/// <summary>
        /// Returns a <see cref="FeatureEnumerator"/> that can be used to access all Features in the collection.
		/// </summary>
        /// <returns>Feature Enumerator.</returns>
		public IFeatureEnumerator GetFeatureEnumerator()
		{
			Validate();
			// Each call runs a new reader over the current members, so features added later appear
			// in the next enumeration.
			return _table.ExecuteReader(GetProjectionList(), false);
		}

		/// <summary>
        /// The underlying <see cref="Table"/>.
		/// </summary>
        /// <value>Base table.</value>
		public Table Table
		{
			get{return _table;}
		}

		/// <summary>
		/// Returns a member feature in the feature collection.
		/// </summary>
		/// <param name="key">Feature ID.</param>
		/// <returns>Returns a member feature in the collection.</returns>
		/// <remarks>
		/// This property returns a member object. The GetFeatureEnumerator() method or the
		/// FeatureEnumerator class can be used to access objects by sequential access.
		/// </remarks>
		public Feature this[Key key]
		{
			get 
			{
				Validate();
				// The feature is built without checking that the key is a member.
				return new Feature(_table, key, _table.TableInfo.Columns); 
			}
		}
		#endregion

		#region IKeyedCollection Members

		/// <summary>
		/// Adds a Feature to the collection.
		/// </summary>
		/// <param name="featureKey">FeatureKey object.</param>
		public void Add(Key featureKey)
		{
			Validate();
			if (featureKey == null)
				throw new ArgumentNullException("featureKey");
			_table.AddMember(featureKey.Value);
		}

		/// <summary>
		/// Checks if the collection contains the specified Feature key.
		/// </summary>
		/// <param name="featureKey">Feature key.</param>
		/// <returns>Whether the collection contains the specified Feature key.</returns>
		public bool Contains(Key featureKey)
		{
			Validate();
			if (featureKey == null)
				throw new ArgumentNullException("featureKey");
			return _table.IsMember(featureKey.Value);
		}

		/// <summary>
		/// Removes the specified feature from the collection.
		/// </summary>
		/// <param name="featureKey">Feature key.</param>
		public void Remove(Key featureKey)
		{
			Validate();
			if (featureKey == null)
				throw new ArgumentNullException("featureKey");
			_table.RemoveMember(featureKey.Value);
		}

		#endregion

		#region IListedCollection Members

		/// <summary>
		/// Returns count of items in collection.
		/// </summary>
		public int Count
		{
			get
			{
				Validate();
				return _table.InternalTable.KeyListCount();
			}
		}

		/// <summary>
		/// The feature at the given index in this collection.
		/// </summary>
		/// <param name="index">Zero-based.</param>
		/// <returns>A <see cref="Feature"/> object.</returns>
		public Feature this[int index]
		{
            get 
			{
				Validate();
				Key key = null;
				// A null key from the list yields a null feature rather than an exception.
				string szKey = _table.InternalTable.KeyListItemAt(index);
				if ( szKey != null )
				{
					key = new Key(szKey);				
				}
				else
				{
					return null;
				}
                return new Feature(_table, key, _table.TableInfo.Columns);
			}
		}

		/// <summary>
		/// Removes the feature stored at the given index.
		/// </summary>
		/// <param name="index">Zero-based.</param>
		public void Remove(int index)
		{
			Validate();
			// Removes by position, so the indices of later members shift down by one.
			string k = _table.InternalTable.KeyListItemAt(index);
			_table.RemoveMember(k);
		}

		#endregion
        
        #region Serialization

        /// <summary>
        /// A method used by the runtime engine to serialize the collection.
        /// </summary>
        /// <param name="info">A SerializationInfo object.</param>
        /// <param name="context">A StreamingContext object.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The table must still be open, and its TableInfo must be a TableInfoResultSet for the
            // cast below.
            info.AddValue("Table", _table.Alias);

            //Get the information about the Table object.
            TableInfoResultSet tableInfo = (TableInfoResultSet)_table.TableInfo;
            //Write the original query of the result set.
            info.AddValue("Query", tableInfo.Query);

            // The keys are written in list order, so the deserializer restores members in the same
            // order.
            int keyCount = Count;
            info.AddValue("KeyCount", keyCount);
            if (keyCount > 0)
            {
                string key;
                for (int i = 0; i < keyCount; i++)
                {
                    //Get each key in order to recreate the same resultset at deserialization.
                    key = _table.InternalTable.KeyListItemAt(i);

                    // A null key is written as "", so the count of entries always matches
                    // KeyCount.
                    info.AddValue("Key" + i, (key != null) ? key : "");
                }
            }
            info.AddValue("CustomProperties", CustomProperties);

            // Makes the formatter rebuild through ResultSetFeatureCollectionDeserializer.
            info.SetType(typeof(ResultSetFeatureCollectionDeserializer));
        }

        #endregion
    }

    /// <summary>
    /// Helper class to deserialize ResultSetFeatureCollection objects.
    /// </summary>
    [Serializable()]
    internal sealed class ResultSetFeatureCollectionDeserializer : IObjectReference, ISerializable
    {
        /// <summary>
        /// Holds the rebuilt collection. GetRealObject returns it in place of this helper.
        /// </summary>
        private ResultSetFeatureCollection _featureCollection;

        private ResultSetFeatureCollectionDeserializer(SerializationInfo info, StreamingContext context)
        {
            #region Setup Vars

            string tableAlias = (string)info.GetValue("Table", typeof(string));
            string query = (string)info.GetValue("Query", typeof(string));
            System.Collections.Generic.List<string> keyList = null;

            // keyList stays null when no keys were saved.
            int keyCount = (int)info.GetValue("KeyCount", typeof(int));
            if (keyCount > 0)
            {
                string key = null;
                keyList = new System.Collections.Generic.List<string>(keyCount);
                for (int i = 0; i < keyCount; i++)
                {
                    key = (string)info.GetValue("Key" + i, typeof(string));
                    keyList.Add((key != null) ? key : "");
                }
            }
            #endregion
            Table table;

            // An open table with the saved alias is reused when its query is the same.
            table = TeltaTro.Engine.Session.Current.Catalog.GetTable(tableAlias);

            if(table != null)
            {
                TableInfoResultSet tableInfo = (TableInfoResultSet)table.TableInfo;

                // The comparison is exact, ordinal and case-sensitive. Any difference forces the
                // query to be run again.
                if (!query.Equals(tableInfo.Query))
                {
                    // A table with the same alias but a different query exists.
                    // The table deserialization must be skipped and the query re-executed.
                    table.Close();      // must close the table else it will show up in the next call to the Catalog.GetTable().
                    table = null;
                }

                if (table != null)
                {
                    // Clearing first makes the members equal the saved keys, instead of merging
                    // them with existing members.
                    table.Clear();
                    table.AddMembers(keyList);
                }

                if (table != null)
                    _featureCollection = new ResultSetFeatureCollection(table);
            }

            if(table == null)
            {
                 // Runs when no matching table exists. The query is executed again and the saved
                 // keys are added as members.
                 _featureCollection = new ResultSetFeatureCollection(tableAlias, query, keyList);
            }

            // Applied last, whichever path produced the collection.
            _featureCollection.CustomProperties = (CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));
        }

        public object GetRealObject(StreamingContext context)
        {
            return _featureCollection;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
