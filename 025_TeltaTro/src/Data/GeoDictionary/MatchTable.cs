using System;
using System.IO;
using System.Collections.Specialized;
using TeltaTro.Engine;

namespace TeltaTro.Data.GeoDictionary
{
	/// <summary>
	/// A MatchTable is a Table object with its associated MatchFields.
	/// </summary>
	/// <remarks>
	/// In the <see cref="GeoDictionary.MatchTables"/> collection, each wordTable, featureTable, 
	/// streetTable and refineTable is associated with a MatchTable object.
	/// <para>When geocoding in <see cref="TeltaTro.Data.GeoDictionary.GeoDictionaryGeocoder"/>, 
	/// the geodictionary finds the match candidates from the Match Tables, and
	/// the Match Report contains the combined values (as specified by the
	/// value of <see cref="GeoDictionary.MatchingMode"/> property) for the fields specified in
	/// <see cref="MatchFields"/> collection of <see cref="MatchTable"/>.</para>
	/// <para>You can use the <see cref="MatchFields"/> property to get the underlying 
	/// <see cref="MatchFields"/> collection.</para>
	///	<para> The geodictionary will use the order of the <see cref="MatchField"/> in the 
	/// collection to build the match report. If you remove a match field from the collection, 
	/// the order of other match fields in the collection will be changed.</para>
	/// </remarks>
	public sealed class MatchTable : ICloneable
	{
		#region GeoDictionary Related Methods
		/// <summary>
		/// Constructs a new <see cref="MatchTable"/> object with the specified file path of Table.
		/// </summary>
		///	<param name="tablePath"> The file path of a <see cref="TeltaTro.Engine.Table"/> object.</param>
		/// <remarks>
		/// The file path may be a full path, or a relative path to the GeoDictionary, or a file title only.
		/// </remarks>
		public MatchTable(string tablePath)
		{
			_TablePath = tablePath;
			_MatchFields = new MatchFields(this);
		}
		/// <summary>
		/// Used when the collection creates the table, so the owning dictionary is set directly and
		/// not checked.
		/// </summary>
		internal MatchTable(string tablePath, GeoDictionary geoDictionary)
		{
			_GeoDictionary = geoDictionary;
			_TablePath = tablePath;
			_MatchFields = new MatchFields(this);
		}
		
		/// <summary>
		/// The copy has no dictionary, so it can be added to any MatchTables; the threshold is
		/// copied only if it was set, so an unset one still falls back to the owner's default.
		/// </summary>
		internal MatchTable(MatchTable matchTable)
		{
			// Going through the properties copies the effective description: when the source has
			// none, its file name becomes this copy's explicit description.
			TablePath=matchTable.TablePath;
			TableDescription=matchTable.TableDescription;
			RefineTableName=matchTable.RefineTableName;

			if (matchTable.IsMatchThresholdSet)
				MatchThreshold = matchTable.MatchThreshold; 

			// Maps are re-added one by one, so the copy gets its own list rather than sharing the
			// source's.
			if (matchTable.AssociatedMaps!=null)
				foreach(string associatedMap in matchTable.AssociatedMaps)
					this.AddAssociatedMap(associatedMap);
				
			_MatchFields = new MatchFields(this);
			// Each field is cloned because the originals are owned by the source table and Add
			// rejects owned fields.
			foreach(MatchField matchField in matchTable.MatchFields)
				this.MatchFields.Add(matchField.Clone());
		}

		/// <summary>
		/// Create a copy of the <see cref="MatchTable"/> object.
		/// </summary>
		/// <returns></returns>
		public MatchTable Clone()
		{
			return new MatchTable(this);
		}

		object System.ICloneable.Clone()
		{
			return Clone();
		}

		#endregion

		#region MatchField Methods

		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		public override string ToString()
		{
			return TableDescription;
		}

		/// <summary>
		/// Gets or sets the original file path of a <see cref="TeltaTro.Engine.Table"/> object. 
		/// </summary>
		/// <remarks>
		/// The original file path value may be a full path, a relative path to the parent <see cref="GeoDictionary"/>, or a file title.
		/// </remarks>
		public string TablePath
		{
			get { return _TablePath; }
			set { _TablePath = value; }
		}

		/// <summary>
		/// Returns the resolved full path of the <see cref="MatchTable"/>.
		/// </summary>
		/// <remarks>
		/// If the original path is not found, the GeoDictionary uses the <see cref="TeltaTro.Engine.TableSearchPath"/> to 
		/// search the file in a file/directory/library location. (E.g. MapMarker PBT).
		/// </remarks>
		/// <returns>
		/// The resolved full path is returned. 
		/// </returns>
		internal string GetFullTablePath()
		{
			// With no owning dictionary there is no base directory for relative paths, so the
			// stored path is returned unchanged.
			if (this.GeoDictionary == null)
				return _TablePath;

			string filePath;
			// The search path is consulted only when set; if it finds nothing the stored path is
			// returned as is.
			if (Session.Current.TableSearchPath != null && Session.Current.TableSearchPath.FileExists(this.GeoDictionary.PathName, TablePath, out filePath))
				return filePath;
			else
				return _TablePath;
		}

		/// <summary>
		/// Gets or sets a user defined description of this <see cref="MatchTable"/>.
		/// The default value of this property is the short name of related table.
		/// </summary>
		public string TableDescription
		{
			// A null or empty description falls back to the file name without extension, for
			// example "c:\maps\streets.tab" gives "streets".
			get 
			{
				// default TableDescription is the file name of this table
				if (_TableDescription == null || _TableDescription.Length <1)
					return Path.GetFileNameWithoutExtension(_TablePath); 
				else 
					return _TableDescription;
			}
			set { _TableDescription = value; }
 		}

		/// <summary>
		/// Gets or sets the file path of the Refine Table associated with this <see cref="MatchTable"/>.
		/// </summary>
		/// <remarks>
		/// The refine table value may be a full path, a relative path to the parent <see cref="GeoDictionary"/>, or a file title.
		/// </remarks>
		/// <seealso cref="OpenRefineTable"/>
		/// <seealso cref="GeoDictionary.RefineMatchingEnabled"/>
		public string RefineTableName
		{
			get { return _RefineTableName; }
			set { _RefineTableName = value; }
		}

		/// <summary>
		/// Gets the match fields collection.
		/// </summary>
		/// <remarks>
		/// When geocoding, the Match Report of this MatchTable contains the combined values (as specified by the
		/// value of Mode property of its GeoDictionary) for the fields specified in the MatchFields collection.
		/// You can use this collection to get or set the associated match fields in a MatchTable.
		/// </remarks>
		/// <seealso cref="TeltaTro.Data.GeoDictionary.MatchFields"/>
		public MatchFields MatchFields
		{
			get { return _MatchFields; }
		}

		/// <summary>
		/// Adds a MatchField to the end of the collection.
		/// </summary>
		/// <param name="matchField">The MatchField to be added to the MatchTable.</param>
		/// <returns>
		/// The position into which the new MatchField was inserted. 
		/// </returns>
		/// <exception cref="System.ArgumentException">
		/// The specified field is assigned to a different MatchTable or another existing match field has the same field name.
		/// </exception>
		/// <seealso cref="MatchFields"/>
		public int AddMatchField(MatchField matchField)
		{
			return _MatchFields.Add(matchField);
		}

		/// <summary>
		/// Searches this MatchTable sequentially for a MatchField.
		/// </summary>
		/// <param name="fieldName">The field name of a MatchField to find.</param>
		/// <returns>
		/// The MatchField with the specified field name. If no MatchField is found, returns null.
		/// </returns>
		public MatchField Find(string fieldName)
		{
			// Like MatchFields.Contains, the name comparison ignores case, and the first match is
			// returned.
			foreach(MatchField field in _MatchFields)
				if ( string.Compare(field.FieldName, fieldName, true) == 0 )
					return field;
			return null;
		}

		#endregion

		#region Match Threshold
		/// <summary>
		/// Gets or sets the minimum matching score that will be considered as a match candidate.
		/// </summary>
		/// <remarks>
		/// <para>When geocoding, a search value is compared to the values in the
		/// columns controlled by this table. If the matching score of a row is greater
		/// than the match threshold, this row will be returned as a match.
		/// </para>
		/// <para>When MatchThreshold property is not set, a GeoDictionary uses its
		/// own <see cref="TeltaTro.Data.GeoDictionary.GeoDictionary.DefaultMatchThreshold"/> when doing geocoding.
		/// </para>
		/// </remarks>
		public double MatchThreshold
		{
			get
			{
				// Precedence is an explicitly set value, then the owner dictionary's default, then
				// the constant 80.
				if (_IsThresholdSet)
					return _MatchThreshold; 
				else if (_GeoDictionary!=null)
					return _GeoDictionary.DefaultMatchThreshold;	
				else
					return _DefaultMatchThreshold; 
			}
			set
			{
				// Once set there is no way to unset the threshold; any value, including negative,
				// is stored as given.
				_MatchThreshold = value;
				_IsThresholdSet = true;
			}
		}

		/// <summary>
		/// Indicates if the <see cref="MatchThreshold"/> is set by user.
		/// </summary>
		public bool IsMatchThresholdSet
		{
			get { return _IsThresholdSet; }
		}
		#endregion

		#region Associated Maps
		/// <summary>
		/// Gets the strongly typed list of files that are associated with this MatchTable.
		/// </summary>
		public StringCollection AssociatedMaps
		{
			get { return _AssociatedMaps; }
			// The setter replaces the list directly, so duplicates in a supplied collection are
			// not checked.
			set { _AssociatedMaps = value; }
		}

		/// <summary>
		/// Adds a file title to the end of the associated maps.
		/// </summary>
		/// <param name="associatedMap">The file title of a associated map object to be added.</param>
		/// <returns>The position into which the new file title was inserted. </returns>
		/// <exception cref="System.ArgumentException">The list already contains the same file title.</exception>
		public int AddAssociatedMap(string associatedMap)
		{
			// The list is created lazily, so AssociatedMaps returns null until the first map is
			// added or a list is assigned.
			if (_AssociatedMaps == null )
				_AssociatedMaps = new StringCollection();

			// Duplicates are found without regard to case and raise an exception rather than being
			// ignored.
			if (!this.ContainsAssociatedMap(associatedMap))
				return _AssociatedMaps.Add(associatedMap);

			throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.ExistedAssociatedMap",associatedMap));
		}

		/// <summary>
		/// Removes a file title from the associated map list.
		/// </summary>
		/// <param name="associatedMap">The file title of a associated map object to be removed.</param>
		public void RemoveAssociatedMap(string associatedMap)
		{
			if ( _AssociatedMaps == null )
				return;

			// Returning right after Remove matters: changing a StringCollection while enumerating
			// it would make the next MoveNext throw.
			foreach(string name in _AssociatedMaps)
				if ( string.Compare(name, associatedMap, true) == 0 )
				{
					_AssociatedMaps.Remove(name);
					return;
				}
		}

		/// <summary>
		/// Determines whether a string is in the list of associated maps.
		/// </summary>
		/// <param name="associatedMap">The string to search for.</param>
		/// <returns>true if the list contains the specified associated map, otherwise false.</returns>
		public bool ContainsAssociatedMap(string associatedMap)
		{
			if (_AssociatedMaps == null)
				return false;

			foreach( string name in _AssociatedMaps)
				if ( string.Compare(name, associatedMap, true) == 0 )
					return true;
			return false;
		}
		#endregion
		#region Private member variables

		private GeoDictionary _GeoDictionary;
		private StringCollection _AssociatedMaps;
		private MatchFields _MatchFields;
		private bool _IsThresholdSet;
		private string _TablePath = "";
		private string _TableDescription = "";
		private string _RefineTableName = "";
		private double _MatchThreshold = -1.0;
		private const double _DefaultMatchThreshold = 80.0;
		#endregion

		/// <summary>
		/// Gets the <see cref="GeoDictionary"/> object that has this object.
		/// </summary>
		public GeoDictionary GeoDictionary
		{
			get { return _GeoDictionary; }
		}

		internal void SetGeoDictionary(GeoDictionary geoDictionary)
		{
			_GeoDictionary = geoDictionary;
		}

		/// <summary>
		/// Opens a copy of the MatchTable for read-only access.
		/// </summary>
		/// <remarks>
		/// If the original path is not found, the GeoDictionary uses the <see cref="TableSearchPath"/> to 
		/// search the file in a file/directory/library location. (E.g. MapMarker PBT)
		/// The caller of this function is reponsible to close  the returned object when finished.
		/// </remarks>
		/// <returns>The Table object for the match table. If the match table is already opened by the current process, 
		/// this method will also increase the reference count by one. The caller is responsible to remove the opened table 
		/// from the Tables collection if needed.
		/// </returns>
		public Table OpenTable()
		{
			string filePath = null;
			Catalog cat = Session.Current.Catalog;
			// An existing file at the stored path wins; otherwise the search path is tried, and as
			// a last resort the stored path is passed on so the catalog reports its own error.
			if (File.Exists(this.TablePath))
				return cat.OpenTable(this.TablePath);
			// When the table has no owning dictionary there is no PathName to search from, so this
			// step needs an owner and is skipped without one.
			if (this.GeoDictionary != null && Session.Current.TableSearchPath != null && Session.Current.TableSearchPath.FileExists(this.GeoDictionary.PathName, this.TablePath, out filePath))
				return cat.OpenTable(filePath);
			return cat.OpenTable(this.TablePath);
		}

		/// <summary>
		/// Returns the current opened instance of this match table in the process, no matter read-only or read/write.
		/// </summary>
		/// <remarks>
		/// If the match table is not currently opened, an exception will occur.
		/// Note: No dependence of reference counter will be made when using this method.
		/// If the original path is not found, the GeoDictionary uses the <see cref="TableSearchPath"/> to 
		/// search the file in a file/directory/library location. (E.g. MapMarker PBT).
		/// </remarks>
		/// <returns>
		/// Returns the current Table object that is opened by current process. 
		/// </returns>
		public Table GetTable()
		{
			string filePath = null;
			Catalog cat = Session.Current.Catalog;
			// Same order of lookup as OpenTable, but the catalog is only asked for an already open
			// table and no reference is added.
			if (File.Exists(this.TablePath))
				return cat.GetTableFromPath(this.TablePath);
			if (this.GeoDictionary != null && Session.Current.TableSearchPath != null && Session.Current.TableSearchPath.FileExists(this.GeoDictionary.PathName, this.TablePath, out filePath))
				return cat.GetTableFromPath(filePath);
			return cat.GetTableFromPath(this.TablePath);
		}

		/// <summary>
		/// Opens a copy of the native table for Refine Table for read-only access.
		/// </summary>
		/// <remarks>
		/// If the original path is not found, the GeoDictionary uses the <see cref="TeltaTro.Engine.TableSearchPath"/> to 
		/// search the file in a file/directory/library location. (E.g. MapMarker PBT)
		/// If RefineTableName is not set or empty string, it will return null.
		/// This method will throw an exception if RefineTableName is used but error occurs during opening process.
		/// </remarks>
		/// <returns>
		/// The Table object for the refine table. If the refine table is already opened by the process, 
		/// a new copy of the Table will be returned. The caller is responsible to remove the newly opened table 
		/// from the Tables collection of wrapper if needed.
		/// </returns>
		public Table OpenRefineTable()
		{
			// An unset or empty refine table name gives null, never an exception.
			if (_RefineTableName==null || _RefineTableName.Length<1)
				return null;
			string filePath = null;
			Catalog cat = Session.Current.Catalog;
			if (File.Exists(_RefineTableName))
				return cat.OpenTable(_RefineTableName);
			if (this.GeoDictionary != null && Session.Current.TableSearchPath != null && Session.Current.TableSearchPath.FileExists(this.GeoDictionary.PathName, _RefineTableName, out filePath))
				return cat.OpenTable(filePath);
			return cat.OpenTable(_RefineTableName);
		}


		/// <summary>
		/// Returns the current opened instance of native table for Refine Table in current process.
		/// </summary>
		/// <remarks>
		/// If the RefineTableName is not set, it will return null.
		/// If the refine table is not currently opened, an exception will occur.
		/// Note: No dependence of reference counter will be made when using this method.
		/// If the original path is not found, the GeoDictionary uses the <see cref="TeltaTro.Engine.TableSearchPath"/> to 
		/// search the file in a file/directory/library location. (E.g. MapMarker PBT).
		/// </remarks>
		/// <returns>
		/// Returns the current Table object that is opened by current process. 
		/// </returns>
		public Table GetRefineTable()
		{
			// Same null rule and lookup order as OpenRefineTable, without opening anything.
			if (_RefineTableName==null || _RefineTableName.Length<1)
				return null;
			string filePath = null;
			Catalog cat = Session.Current.Catalog;
			if (File.Exists(_RefineTableName))
				return cat.GetTableFromPath(_RefineTableName);
			if (this.GeoDictionary != null && Session.Current.TableSearchPath != null && Session.Current.TableSearchPath.FileExists(this.GeoDictionary.PathName, _RefineTableName, out filePath))
				return cat.GetTableFromPath(filePath);
			return cat.GetTableFromPath(_RefineTableName);
		}   
	}

	/// <summary>
	/// Strongly typed collection of MatchTable.
	/// </summary>
	///	<remarks>
	///	<para>When you create a GeoDictionary object, it will automatically load the word tables, 
	/// feature tables and street tables with its default settings into the MatchTables collection.</para>
	///	<para>You can use this collection to iterate all match tables and/or find a specific match table.</para>
	/// </remarks>
	/// <seealso cref="GeoDictionary.MatchTables"/>
	public sealed class MatchTables : System.Collections.ICollection
	{
		/// <summary>
		/// A constructor of this class.
		/// </summary>
		/// <param name="geoDictionary">A GeoDictionary object</param>
		public MatchTables(GeoDictionary geoDictionary)
		{
			_GeoDictionary = geoDictionary;
			_TableList = new System.Collections.ArrayList();
		}
		#region Private member variables
		private GeoDictionary _GeoDictionary;
		private System.Collections.ArrayList _TableList;
		#endregion

		/// <summary>
		/// Gets the number of elements contained in the MatchTables collection. 
		/// </summary>
		public int Count
		{
			get { return _TableList.Count; }
		}

		/// <summary>
		/// Copies the elements of the collection to an Array, starting at a particular Array index.
		/// </summary>
		/// <param name="array">The one-dimensional <see cref="System.Array"/> that is the destination 
		/// of the elements copied from collection. 
		/// The <see cref="System.Array"/> must have zero-based indexing.</param>
		///	<param name="index">The zero-based index in array at which copying begins.</param>
		///	<exception cref="System.ArgumentException"> When array is an Array of objects and the elements cannot be 
		/// cast automatically to the type of the Array, OR the number of elements in the source collection is 
		/// greater than the available space from index to the end of the destination array.</exception>
		public void CopyTo(System.Array array, int index)
		{
			_TableList.CopyTo(array, index);
		}

		/// <summary>
		/// Gets a value indicating whether access to the collection is synchronized (thread-safe).
		/// </summary>
		bool System.Collections.ICollection.IsSynchronized
		{
			get { return _TableList.IsSynchronized; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		object System.Collections.ICollection.SyncRoot
		{
			get { return _TableList.SyncRoot; }
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		/// <returns>An IEnumerator instance that can iterate through the elements of the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _TableList.GetEnumerator();
		}

		/// <summary>
		/// Adds a <see cref="MatchTable" /> to the end of the collection.
		/// </summary>
		/// <param name="matchTable">The <see cref="MatchTable" /> to be added to the collection.</param>
		/// <returns>The position into which the new <see cref="MatchTable" /> element was inserted.</returns>
		/// <exception cref="System.ArgumentException">The specified object is assigned to a different GeoDictionary or 
		/// belongs to another object in the collection.
		/// </exception>
		public int Add( MatchTable matchTable)
		{
			// A table belongs to at most one dictionary; duplicates by path are matched without
			// regard to case.
			if (matchTable.GeoDictionary != null)
				throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.OwnedMatchTable"));
			if (this.Contains(matchTable.TablePath))
				throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.ExistedMatchTablePath",matchTable.TablePath));

			matchTable.SetGeoDictionary(_GeoDictionary);
			return _TableList.Add(matchTable);
		}

		/// <summary>
		/// Replaces an old <see cref="MatchTable" /> with a new <see cref="MatchTable" />, or adds the new one 
		/// to the end of the collection if the old one is not found.
		/// </summary>
		/// <param name="oldMatchTable">A <see cref="MatchTable" /> to be replaced.</param>
		/// <param name="newMatchTable">A <see cref="MatchTable" /> for replacement.</param>
		/// <returns>The position into which the new <see cref="MatchTable" /> element was inserted.</returns>
		/// <exception cref="System.ArgumentException">The new specified object is assigned to a different 
		/// GeoDictionary or belongs to another object in the collection.
		/// </exception>
		public int Replace( MatchTable oldMatchTable, MatchTable newMatchTable )
		{
			int index = this.IndexOf( oldMatchTable );
			// Replacing skips the ownership and duplicate checks that Add and the indexer apply,
			// and the old table keeps its dictionary reference.
			if( index >= 0 )
			{
				newMatchTable.SetGeoDictionary(_GeoDictionary);
				_TableList[index] = newMatchTable;
				return index;
			}
		
			// If the old table is not present, by reference, this falls back to Add with all its
			// checks.
			return this.Add( newMatchTable );
		}

		/// <summary>
		/// Constructs a <see cref="MatchTable" /> object with the specific file path and adds it to the end of the collection.
		/// </summary>
		/// <param name="tablePath">The file path of a <see cref="TeltaTro.Engine.Table"/> object.</param>
		/// <returns>The position into which the new <see cref="MatchTable" /> element was inserted.</returns>
		/// <exception cref="System.ArgumentException">Another object in the collection has the same file path.</exception>
		public int Add(string tablePath)
		{
			if (this.Contains(tablePath))
				throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.ExistedMatchTablePath", tablePath));
			// The created table is owned by this collection's dictionary from the start.
			MatchTable point = new MatchTable(tablePath, _GeoDictionary);
			return _TableList.Add(point);
		}

		/// <summary>
		/// Removes a <see cref="MatchTable" /> from the collection.
		/// </summary>
		/// <param name="value">The <see cref="MatchTable" /> to be removed from the collection.</param>
		public void Remove(MatchTable value)
		{
			// Removal is by reference and leaves the removed table's dictionary set, so Add will
			// reject it later.
			_TableList.Remove(value);
		}

		/// <summary>
		/// Removes an item at a specific position in the collection.
		/// </summary>
		/// <param name="index">The index position of the value in the collection.</param>
		public void RemovedAT( int index)
		{
			_TableList.RemoveAt(index);
		}

		/// <summary>
		/// Removes an item with the specified file path from the collection
		/// </summary>
		/// <param name="tablePath">The file path of the item to be removed.</param>
		public void Remove(string tablePath)
		{
			int i;
			int iCount = this.Count;
			// Only the first path match, ignoring case, is removed; the break keeps the stale
			// count from reading past the end.
			for(i=0;i<iCount;++i)
				if ( string.Compare(this[i].TablePath, tablePath, true) == 0 )
				{
					_TableList.RemoveAt(i);
					break; 
				}
		}

		/// <summary>
		/// Removes all elements from the collection.
		/// </summary>
		public void Clear()
		{
			_TableList.Clear();
		}

		/// <summary>
		/// Determines whether the collection contains a specific value.
		/// </summary>
		/// <param name="value">The <see cref="MatchTable" /> to search for.</param>
		/// <returns>true if collection contains the specified value, otherwise false.</returns>
		public bool Contains(MatchTable value)
		{
			return Contains(value.TablePath);
		}

		/// <summary>
		/// Determines whether the collection contains a specific value.
		/// </summary>
		/// <param name="tablePath">The file path of a <see cref="TeltaTro.Engine.Table"/> object</param>
		/// <returns>true if collection contains the specified value, otherwise false.</returns>
		public bool Contains(string tablePath)
		{
			int i;
			int iCount = this.Count;
			for(i=0;i<iCount;++i)
				if ( string.Compare(this[i].TablePath, tablePath, true) == 0 )
					return true;
			
			return false;
		}

		internal int Index(string tablePath)
		{
			int i;
			int iCount = this.Count;
			// Path lookup ignoring case, unlike IndexOf, which compares by reference.
			for(i=0;i<iCount;++i)
				if ( string.Compare(this[i].TablePath, tablePath, true) == 0 )
					return i;
			
			return -1;
		}

		/// <summary>
		/// Returns the position of the specified <see cref="MatchTable" />. 
		/// </summary>
		/// <param name="value">The <see cref="MatchTable" /> to search for.</param>
		/// <returns>The position of the specified value if found.  Otherwise returns -1.</returns>
		public int IndexOf(MatchTable value)
		{
			return _TableList.IndexOf(value);
		}

		/// <summary>
		/// Gets or sets an item with the specified position in the collection.
		/// </summary>
		public MatchTable this[int index]
		{
			get { return _TableList[index] as MatchTable; }
			set 
			{
				if (value.GeoDictionary != null)
					throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.OwnedMatchTable"));
				// The check includes the entry at this index, so reassigning a table with the same
				// path at its own slot throws.
				if (this.Contains(value.TablePath))
					throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.ExistedMatchTablePath", value.TablePath));

				value.SetGeoDictionary(_GeoDictionary);
				_TableList[index] = value;
			}
		}


		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("[Count: {0}] ", this.Count);

			string format = "{0}, ";
			for (int i=0; i < this.Count; i++)
			{
				// The last entry ends with a period, for example "[Count: 2] a, b."; each table
				// prints as its description.
				if (i == this.Count-1)
				{
					format = "{0}.";
				}
				sb.AppendFormat(format, this[i].ToString());
			}

			return sb.ToString();
		}
	}
}
