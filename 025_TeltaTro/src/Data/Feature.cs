namespace TeltaTro.Data
{
  using System;
  using System.Collections;
  using System.Collections.Specialized;
  using System.Diagnostics.CodeAnalysis;
  using System.Text;

  using TeltaTro.Data.Common;
  using TeltaTro.DataAccessWrapper;
  using TeltaTro.Engine;

  /// <summary>
  /// Resource keys for messages raised by Feature.
  /// </summary>
  internal class FeatureMessageKey
  {
    public static string FeatureNotFound = "TeltaTro.Data.FeatureNotFound";
    public static string NoGeometryColumn = "TeltaTro.Data.Feature.NoGeometryColumn";
    public static string NoStyleColumn = "TeltaTro.Data.Feature.NoStyleColumn";
    public static string ErrorUpdating = "TeltaTro.Data.Feature.ErrorUpdating";
    public static string TypeNotHandled = "TeltaTro.Data.Feature.TypeNotHandled";
    public static string IncorrectAttributeType = "TeltaTro.Data.Feature.IncorrectAttributeType";
    public static string NotNullable = "TeltaTro.Data.Feature.NotNullable";
    public static string AttributeValueIsNull = "TeltaTro.Data.Feature.AttributeValueIsNull";
    public static string UnconvertableType = "TeltaTro.Data.Feature.UnconvertableType";
    public static string FeatureNotTransient = "TeltaTro.Data.Feature.FeatureNotTransient";
  }

  /// <summary>
  /// Exception class for handling errors in Feature.
  /// </summary>
  public class FeatureException : System.ApplicationException
	{
    private Table _table;
    private Key _key;
    
    /// <summary>
    /// Generic constructor.  Avoid this use whenever possible.
    /// </summary>
    public FeatureException()
    {
    }
    
    /// <summary>
    /// Constructor when a message is supplied.  Avoid this use whenever possible.
    /// </summary>
    /// <param name="message">The message to display.</param>
    public FeatureException(string message) : base(message)
    {
    }
    
    /// <summary>
    /// Constructor when a message is supplied.  This is the preferred constructor to use.
    /// </summary>
    /// <param name="message">The message to display.</param>
    /// <param name="table">The Table the exception references.</param>
    /// <param name="key">The key in the table which the exception references.</param>
    public FeatureException(string message, Table table, Key key) : base(message)
    {
      _table = table;
      _key = key;
    }
    
    /// <summary>
    /// Constructor when inner exception is supplied
    /// </summary>
    /// <param name="message">Message to display</param>
    /// <param name="inner">Inner exception</param>
    public FeatureException(string message, System.Exception inner) : base(message, inner)
    {
    }
    
    /// <summary>
    /// Constructor when a message is supplied.  This is the preferred constructor to use.
    /// </summary>
    /// <param name="message">The message to display.</param>
    /// <param name="table">The Table the exception references.</param>
    /// <param name="key">The key in the table which the exception references.</param>
    /// <param name="inner">Inner exception</param>
    public FeatureException(string message, Table table, Key key, System.Exception inner) 
      : base(message, inner)
    {
      _table = table;
      _key = key;
    }

    /// <summary>
    /// Constructor used during deserialization
    /// </summary>
    protected FeatureException(
      System.Runtime.Serialization.SerializationInfo info, 
      System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    } 

    /// <summary>
    /// Returns the Table associated with the exception.
    /// </summary>
    public Table Table
    {
      get{return _table;}
    }

    /// <summary>
    /// Returns the Key associated with the exception.
    /// </summary>
    public Key Key
    {
      get{return _key;}
    }
	}

  /// <summary>
  /// Arguments to pass to <see cref="TeltaTro.Data.FeatureChangedEventHandler"/> from SimpleFeature.
  /// </summary>
  public class FeatureChangedEventArgs : System.EventArgs
  {
    /// <summary>
    /// Stays -1 only when the instance is not built through the constructor.
    /// </summary>
    private int _index = -1;

    /// <summary>
    /// Construct with an index of position to change.  Do not call this from user code.
    /// </summary>
    /// <param name="index">The index of the column that is changing.</param>
    public FeatureChangedEventArgs(int index) => _index = index;

    /// <summary>
    /// Return the index of the column that is changing.
    /// </summary>
    public int Index => _index;
  }

  /// <summary>
  /// Represents the definition of a Feature.  This class can be constructed independently
  /// from a Feature, so you can create geometries consisting of no real columns but a geometry column.
  /// </summary>
  public class FeatureMetadata : IFeatureMetadata
  {
    private IColumns _columns;
    private TableInfo _tableInfo; // the table where we came from...we don't care about Table just yet.
    private bool _determinedColumns;

    internal FeatureMetadata(IColumns columns) : this(null, columns)
    {}

    internal FeatureMetadata(TableInfo tableInfo) : this(tableInfo, null)
    {}
    
    private int _geometryColumn = -1;
    private int _styleColumn = -1;

    /// <summary>
    /// Copy constructor copies metadata from other FeatureMetadata.
    /// </summary>
    /// <param name="metadata">Other FeatureMetadata to copy from.</param>
    internal FeatureMetadata(FeatureMetadata metadata)
    {
      _columns = metadata.Columns;
      _tableInfo = metadata._tableInfo;
      _geometryColumn = metadata.GeometryIndex;
      _styleColumn = metadata.StyleIndex;
      _determinedColumns = metadata._determinedColumns;
    }

    internal FeatureMetadata(TableInfo tableInfo, IColumns columns)
    {
      // At least one source must be given. When both are given, the explicit columns win and the
      // table is kept only for key information.
      if (tableInfo == null && columns == null)
        throw new ArgumentNullException("tableInfo && columns");

      _tableInfo = tableInfo;
      
      if (columns != null)
      {
        _columns = columns;
        return;
      }
      
      // at this point you have _tableInfo not null and columns null.
      // so get that COW-derived-cloned column, and then serve it out.
      _columns = _tableInfo.Columns;
    }

    /// <summary>
    /// Returns the columns of this metadata.
    /// </summary>
    public IColumns Columns {get {return _columns;}}

    /// <summary>
    /// Returns the primary key type of this metadata.
    /// </summary>
    public KeyType PrimaryKeyType
    {
      get 
      {
        // With no table, the key type is Implicit and the key definition is empty.
        if (_tableInfo != null)
          return _tableInfo.KeyType;

        // If key behavior is not defined for a FeatureMetadata; that is, it isn't connected to a table,
        // it will return Implicit as a default value.
        return KeyType.Implicit;
      }
    }

    /// <summary>
    /// Returns the primary key definition of this metadata.
    /// </summary>
    public StringCollection PrimaryKeyDefinition
    {
      get{ 
        StringCollection sc = new StringCollection();
        if (_tableInfo != null)
          sc = _tableInfo.KeyColumns;
        return sc;
      }
    }

    // reviewed as a method instead of a property.  See FxCop Issue CA1721.
    private void DetermineColumns()
    {
      if (!_determinedColumns)
      {
        for (int i=0;i<Columns.Count;i++)
        {
          if (Columns[i].DataType == MIDbType.FeatureGeometry && 
              _geometryColumn == -1)
            _geometryColumn = i;
          else if (Columns[i].DataType == MIDbType.Style &&
                   _styleColumn == -1)
            _styleColumn = i;
        } // for
        _determinedColumns = true;
      } // if
    }

    /// <summary>
    /// Returns the index of the geometry column for this metadata.
    /// </summary>
    public int GeometryIndex
    {
      get
      {
        DetermineColumns();
        return _geometryColumn;
      }
      set 
      {
        // The index must be in range and must point to a column of the matching type, otherwise
        // the setter throws.
        if (value < 0 || value>= Columns.Count)
          throw new IndexOutOfRangeException();

        if (Columns[value].DataType != MIDbType.FeatureGeometry)
          throw new System.InvalidCastException();

        // The scan runs before the assignment so that a later lazy scan cannot overwrite the
        // chosen index.
        DetermineColumns();
        _geometryColumn = value;
      }
    }

    /// <summary>
    /// Returns the index of the style column for this metadata.
    /// </summary>
    public int StyleIndex
    {
      get
      {
        DetermineColumns();
        return _styleColumn;
      }
      set 
      {
        if (value < 0 || value >= Columns.Count)
          throw new IndexOutOfRangeException();

        if (Columns[value].DataType != MIDbType.Style)
          throw new System.InvalidCastException();

        DetermineColumns();
        _styleColumn = value;
      }
    }

    /// <summary>
    /// Returns the column index associated with the alias.
    /// </summary>
    /// <param name="alias">The alias of the column we are looking for an index for.</param>
    /// <returns>The index of the column with alias "alias".</returns>
    public int GetOrdinal(string alias)
    {
      return _columns.GetOrdinal(alias);
    }
  }

  /// <summary>
  /// Represents an object that can be displayed in a table, or on a map layer.
  /// </summary>
  public class Feature : IFeature, System.ICloneable
	{
    #region Data members
    private FeatureMetadata _featureMetadata;
    private SimpleFeature _simpleFeature;
    private Table _table;
    private Key _key;
    private bool _loaded;
    private bool _dirty;
    private bool[] _dirtyValues;
    private bool _isTransient;

    private event FeatureChangedEventHandler _changedEvent;
    #endregion

    #region Constructors
    /// <summary>
    /// Copy constructor for Feature.  You should avoid calling this.
    /// </summary>
    /// <param name="other">The other Feature to copy from.</param>
    public Feature(Feature other)
    {
      if (other == null)
        return;

      _featureMetadata = other.Metadata;
      // The source must have a SimpleFeature, because this line dereferences it. A null source
      // leaves an empty, unloaded feature.
      _simpleFeature = other._simpleFeature.Clone();
      SimpleFeatureChangedEventAdd();
      if (other.Table != null)
        _table = other.Table;
      if (other.Key != null)
        _key = other.Key.Clone();
      _loaded = other._loaded;
      _dirty = other._dirty;
      if (other._dirtyValues != null)
        _dirtyValues = (bool[])other._dirtyValues.Clone();
    }

    /// <summary>
    /// Constructs a feature from a Table and a Key.  This is the main constructor for obtaining
    /// table features.
    /// </summary>
    /// <param name="table">The Table object to refer to.</param>
    /// <param name="key">The Key in the Table to represent.</param>
    public Feature(Table table, Key key) : this(table, key, (Columns)null)
    {
    }

    /// <summary>
    /// Creates a feature from a table and key, apending support for Columns... which I need for SpatialView, and possibly others.  
    /// May be merged into one constructor in VectorLayer.  Optimizes SimpleFeatureMetadata when handling FeatureCollections.
    /// </summary>
    /// <param name="table">The Table the feature belongs(or should belong) to.</param>
    /// <param name="key">The Key in the Table that defines the location of the feature.</param>
    /// <param name="columns">Columns that this feature should have - should match with the columns of the supplied key.</param>
    public Feature(Table table, Key key, Columns columns)
    {
      if (table == null)
        throw new ArgumentNullException("table");
      
      _table = table;
      _key = key;

      if (columns != null)
        this._featureMetadata = new FeatureMetadata(table.TableInfo, columns);
      else
        this._featureMetadata = new FeatureMetadata(table.TableInfo);

      SimpleFeatureMetadata sfmd = new SimpleFeatureMetadata(_featureMetadata.Columns);
      // The primary key definition is set explicitly, because SimpleFeatureMetadata built from
      // columns alone does not carry it.
      sfmd.PrimaryKeyDefinition = _featureMetadata.PrimaryKeyDefinition;

      // The feature starts unloaded. Values arrive only when LoadIfNeeded runs.
      _simpleFeature = new SimpleFeature(sfmd, _key, IsReadOnly);
      SimpleFeatureChangedEventAdd();
    }
    
    /// <summary>
    /// Constructor primarily used by Maker objects to create a feature in memory.
    /// </summary>
    /// <param name="geometry">The geometry this feature consists of.</param>
    /// <param name="style">A valid style object with CoordSys unset.</param>
    public Feature(TeltaTro.Geometry.FeatureGeometry geometry, TeltaTro.Styles.Style style)
    {
      Columns columns = new Columns();
      // weed out a null geometry.
      GeometryColumn geometryColumn = geometry != null ? new GeometryColumn("obj", 
        geometry.CoordSys) : new GeometryColumn("obj");
      columns.Add(geometryColumn);
      columns.Add(new Column("MI_Style", MIDbType.Style));
      _featureMetadata = new FeatureMetadata(columns);
      _simpleFeature = new SimpleFeature(columns);
      SimpleFeatureChangedEventAdd();

      // The geometry and style indexes come from the lazy scan of the two columns just added, so
      // they are 0 and 1. These sets raise no dirty flag because _loaded is still false.
      attributeFromObject(_featureMetadata.GeometryIndex, geometry);
      attributeFromObject(_featureMetadata.StyleIndex, style);

      // _loaded is set last so the initial values do not count as edits.
      _loaded = true;
    }
    
    /// <summary>
    /// Shared code (hoisted into a method) that adds a changed delegate, but removes it first
    /// before adding it.
    /// </summary>
    protected void SimpleFeatureChangedEventAdd()
    {
      // Removing before adding keeps exactly one subscription even when this runs more than once
      // on the same SimpleFeature.
      _simpleFeature.Changed -= 
        new FeatureChangedEventHandler(SimpleFeatureChangedEventHandler);
      _simpleFeature.Changed += 
        new FeatureChangedEventHandler(SimpleFeatureChangedEventHandler);
    }

    /// <summary>
    /// Constructs a feature from a set of columns, but with appropriate default values (0 for numbers, etc).
    /// </summary>
    /// <param name="columns">The columns of the feature you want to create.</param>
    public Feature(Columns columns) : this(columns, null)
    {
    }
    
    /// <summary>
    /// Constructs a feature from a set of columns, but also takes an array of values, and assigns them to the
    /// feature.  Useful for creating in-memory features with values already.  Table features are never pre-populated
    /// so this is not used by table features.
    /// </summary>
    /// <param name="columns">The columns that make up this feature.</param>
    /// <param name="values">The values that make up this feature - must be in column order (ordinal).</param>
    public Feature(Columns columns, object[] values)
    {
      if (columns == null)
        throw new ArgumentNullException("columns");
      _featureMetadata = new FeatureMetadata(columns);
      _simpleFeature = new SimpleFeature(columns);
      SimpleFeatureChangedEventAdd();
      // The values must be in column order and hold at least Columns.Count entries. A null array
      // leaves the defaults in place.
      SetFromValues(values);
      _loaded = true;
    }
    
    /// <summary>
    /// Constructor used for building features from a DataReader obtained from Command.ExecuteReader.  You will
    /// not likely call this explicitly.
    /// </summary>
    /// <param name="table">The Table the feature belongs to.</param>
    /// <param name="key">The Key that represents the feature's position in the table.</param>
    /// <param name="reader">The data reader opened for this feature.  Should be a newly advanced
    /// DataReader that is ahead of this record.</param>
    public Feature(Table table, Key key, MIDataReader reader)
		{
			if(key == null)
				throw new ArgumentNullException("key");
			if(reader == null)
				throw new ArgumentNullException("reader");
			this._table = table;
			this._key = key;

			if(this._table != null)
        this._featureMetadata = new FeatureMetadata(table.TableInfo, reader.Columns);
			else
        this._featureMetadata = new FeatureMetadata(reader.Columns);
			
			// must explicitly set PKD -- default to FeatureMetadata PKD when _table is null (point array)
			SimpleFeatureMetadata sfmd = new SimpleFeatureMetadata(reader.Columns);
			sfmd.PrimaryKeyDefinition = this._featureMetadata.PrimaryKeyDefinition;
			_simpleFeature = new SimpleFeature(sfmd, _key, IsReadOnly);
			SimpleFeatureChangedEventAdd();
			SetFromReader(reader);
      // A transient feature can later be refilled in place through ReplaceTransientFeature.
      _isTransient = reader.UsesTransients;
		}

    internal void ReplaceTransientFeature(Table table, Key key, MIDataReader reader)
    {
      // Only transient features may be refilled. The metadata is kept, so the reader must have the
      // same columns as before.
      if (_isTransient)
      {
        if (key == null)
          throw new ArgumentNullException("key");
        if (reader == null)
          throw new ArgumentNullException("reader");
        this._table = table;
        this._key = key;
        _loaded = false;
        SetFromReader(reader);
      }
      else
        throw new FeatureException(Session.Current.Resources.GetString(FeatureMessageKey.FeatureNotTransient), _table, _key);
    }
    #endregion

    #region Internals
    // does not set edited, it's supposed to reset to unedited state.

    /// <summary>
    /// Main workhorse method that populates a Feature from a DataReader's column values.
    /// </summary>
    /// <param name="reader">DataReader to read values from</param>
    internal void SetFromReader(MIDataReader reader)
    {
      // The array is sized by this feature's columns. SetFromValues then reads exactly that many
      // values.
      object[] ar = new object[this.Columns.Count];
      reader.GetValues(ar);
      SetFromValues(ar);
      _loaded = true;
    }

    /// <summary>
    /// Supporting method to populate a Feature with values.
    /// </summary>
    /// <param name="values">Array of values to populate the Feature with.</param>
    internal void SetFromValues(object[] values)
    {
      // Cleared first so loaded values start clean. Assignments made before _loaded is true raise
      // no dirty flags.
      this.Edited = false;
      if(values == null)
        return;
      for(int i = 0; i < this.Columns.Count; i++)
        AttributeUtils.AttributeFromObject(_simpleFeature.Attributes[i], values[i]);
    }

    /// <summary>
    /// Returns a comma-separated list of column names.
    /// </summary>
    internal string GetCols(bool ignoreReadOnly)
    {
      StringBuilder cols = new StringBuilder();
      int count = this.Columns.Count;
      bool first = true;
      for (int i = 0; i < count; i++)
      {
        Column col = this.Columns[i];
        // With ignoreReadOnly set, read-only columns are left out. A column expression is used as
        // written, and plain aliases are double-quoted.
        if(!ignoreReadOnly || !col.ReadOnly)
        {
          if(!first)
            cols.Append(", ");
          if(col.ColumnExpression != null && col.ColumnExpression.Length > 0)
            cols.Append(col.ColumnExpression);
          else
            cols.Append("\"" + col.Alias + "\"");
          first = false;
        }
      }
      return cols.ToString();
    }
    
    /// <summary>
    /// This  method will go to the Table and get a one-item datasource (quick, scan-based)
    /// if this instance has not been loaded yet.  
    /// Users otherwise must call Load to trigger the data access, and GetDirty to check.
    /// </summary>
    internal void LoadIfNeeded()
    {
      if(_loaded)
        return;
      // Features without both a table and a key are never fetched, so they stay unloaded and
      // OnLoad is not called.
      if(IsTableFeature)
      {
        MIConnection connection = new MIConnection();
        GalveTec command = connection.CreateCommand();
        connection.Open();
        MIDataReader reader = null;
        try
        {
          // The key is passed as a parameter, while the table alias is put into the SQL text
          // inside double quotes.
          command.CommandText = "select " + GetCols(false) + " from \"" + _table.Alias + "\"" + " where MI_Key = myKey";
          command.Parameters.Add("myKey", this._key);
          reader = command.ExecuteReader();
          // Only the first row is used. If there is no row, the method throws and _loaded stays
          // false.
          if (reader.Read())
            SetFromReader(reader);
          else
            throw new FeatureException(Session.Current.Resources.GetString(FeatureMessageKey.FeatureNotFound), _table, _key);
        }
        finally
        {
          if(reader != null)
            reader.Close();
          reader = null; // remove from temp to avoid slowing down the GC.
          command.Dispose();
          connection.Close();
        }
        OnLoad();
      }
    }

    internal void SetKey(Key key)
    {
      // A null key throws here, because the key is dereferenced to clone it.
      this._key = key.Clone();
    }
    #endregion

    internal Feature()
    {
    }

    private void SimpleFeatureChangedEventHandler(object sender, FeatureChangedEventArgs e)
    {
      OnChanged(e.Index);
    }

    /// <summary>
    /// Called when a column is changed and raises the changed event handler.
    /// </summary>
    /// <param name="position">The ordinal position of the column that is changed.</param>
    protected void OnChanged(int position)
    {
      // Changes made while loading, or before the first load, raise no event and mark nothing
      // dirty.
      if(_loaded)
      {
        if (_changedEvent != null)
        {
          FeatureChangedEventArgs f = new FeatureChangedEventArgs(position);
          _changedEvent(this, f);
        }
        SetDirty(position, true);
        _dirty = true;
      }
    }

    /// <summary>
    /// Called when a Feature is completely loaded.  Overridable for overriding classes.
    /// </summary>
    protected virtual void OnLoad()
    {
    }

    /// <summary>
    /// Called when a Feature is discarded, normally by calling DiscardEdits.  Overridable 
    /// for overriding classes.
    /// </summary>
    protected virtual void OnDiscard()
    {
    }

    #region Public properties
    /// <summary>
    /// Raised whenever any column is modified in this Feature.
    /// </summary>
    public event FeatureChangedEventHandler Changed
    {
      add{_changedEvent += value;}
      remove{_changedEvent -= value;}
    }

    /// <summary>
    /// Gets the Metadata that describes this feature.
    /// </summary>
    public FeatureMetadata Metadata{get{return this._featureMetadata;}}
    
    IFeatureMetadata IFeature.Metadata
    {
      get{ return Metadata;}
    }

    /// <summary>
    /// Gets the list of Columns that make up this Feature.
    /// </summary>
    public Columns Columns 
    {
      get
      {
        return (Columns)this._featureMetadata.Columns;
      }
    }

    /// <summary>
    /// Returns the zero-based ordinal of the column indicated by the alias parameter.
    /// </summary>
    /// <param name="columnAlias">The alias of the column to return the index for.</param>
    public int GetOrdinal(string columnAlias)
    {
      return this._featureMetadata.GetOrdinal(columnAlias);
    }

    /// <summary>
    /// Returns the Columns index of the column that holds the geometry.
    /// </summary>
    public int GeometryIndex
    {
      // Loading comes first, so a table feature hits the database even when only an index is read.
      get{LoadIfNeeded(); return _featureMetadata.GeometryIndex;}
      set{LoadIfNeeded(); _featureMetadata.GeometryIndex = value;}
    }

    /// <summary>
    /// Returns the Columns index of the column that holds the style.
    /// </summary>
    public int StyleIndex
    {
      get{LoadIfNeeded(); return _featureMetadata.StyleIndex;}
      set{LoadIfNeeded(); _featureMetadata.StyleIndex = value;}
    }
    
    /// <summary>
    /// Gets the display/description for this Feature.  Currently always returns null.
    /// </summary>
    public string Description
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Returns true iff the object that holds this Feature is a Transient object.  This is an
    /// in-memory object that holds the Transient.
    /// </summary>
    public bool IsTransient
    {
      get{return _isTransient;}
    }

    /// <summary>
    /// Returns true if the table holding this Feature is read only.
    /// </summary>
    public bool IsReadOnly
    {
      get{return false;}
    }

    /// <summary>
    /// Returns true iff this instance has a Table and Key, not transiently or temporarily.,
    /// as in being a member of a FeatureCollection.
    /// </summary>
    public bool IsTableFeature
    {
      get
      {
        if (_table!=null)
          return _key!=null;
        return false;
      }
    }

    /// <summary>
    /// The Table this feature is based on.  Is set to null by the
    /// transform utility.
    /// </summary>
    public Table Table
    {
      get{return _table;}
      set{_table = value;}
    }

    /// <summary>
    /// Gets the Key for this feature.
    /// </summary>
    public Key Key
    {
      get{return _key;}
    }
    
    IKey IFeature.Key
    {
      get{return Key;}
    }

    /// <summary>
    /// Enables access to the attributes of this feature, normally to avoid
    /// creating transforms or changing the order or reference of this feature.
    /// </summary>
    public IAttributeValues Attributes
    {
      get{LoadIfNeeded(); return this._simpleFeature.Attributes;}
    }
    
    IAttributeValues IFeature.Attributes
    {
      get{ return Attributes;}
    }
    #endregion

    #region Public indexers
    /// <summary>
    /// Gets or sets the geometry of the underlying feature. Each attribute value 
    /// is marshalled to the System.Object equivalent (like getting a value from 
    /// a DataRow).  Editing/setting marshalls back to the Attribute type.
    /// </summary>
    public TeltaTro.Geometry.FeatureGeometry Geometry
    {
      get
      {
        LoadIfNeeded();
        if (GeometryIndex == -1)
          return null;
        return attributeAsObject(GeometryIndex) as TeltaTro.Geometry.FeatureGeometry;
      }
      set
      {
        LoadIfNeeded();
        // Setting the geometry needs a geometry column and throws without one, while the getter
        // just returns null.
        if (GeometryIndex == -1)
          throw new FeatureException(Session.Current.Resources.GetString(FeatureMessageKey.NoGeometryColumn));
        attributeFromObject(GeometryIndex, value);
      }
    }

    /// <summary>
    /// Gets or sets the style of the underlying feature. Each attribute value is 
    /// marshalled to the System.Object equivalent (like getting a value from a DataRow).
    /// Editing/setting marshalls back to the Attribute type.
    /// </summary>
    public TeltaTro.Styles.Style Style
    {
      get
      {
        LoadIfNeeded();
        if (StyleIndex == -1)
          return null;
        return attributeAsObject(StyleIndex) as TeltaTro.Styles.Style;
      }
      set
      {
        LoadIfNeeded();
        // Setting the style needs a style column and throws without one, while the getter returns
        // null.
        if (StyleIndex == -1)
          throw new FeatureException(Session.Current.Resources.GetString(FeatureMessageKey.NoStyleColumn));
        attributeFromObject(StyleIndex, value);
      }
    }
    
    /// <summary>
    /// Gets or sets the attribute of the underlying feature. Each attribute value is 
    /// marshalled to the System.Object equivalent (like getting a value from a DataRow).
    /// Editing/setting marshalls back to the Attribute type.
    /// </summary>
    public object this[int index]
    {
      get
      {
        LoadIfNeeded();
        // wasn't wrapped with lock(this) because lock(this) is an antipattern.  Instead
        // the accessors should be protected.
        return attributeAsObject(index);
      }
      set
      {
        LoadIfNeeded();
        attributeFromObject(index, value);
      }
    }

    /// <summary>
    /// Exposed as protected for patterns in databinding and SpatialView among others,
    /// who can use a clone and still have access.
    /// </summary>
    protected object attributeAsObject(int index)
    {
      // The index is checked against this feature's columns before any attribute is touched.
      if (index < 0 || index >= Columns.Count)
        throw new IndexOutOfRangeException();

      return AttributeUtils.AttributeAsObject(_simpleFeature.Attributes[index]);
    }

    /// <summary>
    /// Exposed as protected for patterns in databinding and SpatialView among others,
    /// who can use a clone and still have access.
    /// </summary>
    protected void attributeFromObject(int index, object value)
    {
      if(index < 0 || index >= Columns.Count)
        throw new IndexOutOfRangeException();

      AttributeUtils.AttributeFromObject(_simpleFeature.Attributes[index], value);
    }
        
    /// <summary>
    /// Gets or sets the attribute of the underlying feature. Each attribute value is 
    /// marshalled to the System.Object equivalent (like getting a value from a DataRow).
    /// Editing/setting marshalls back to the Attribute type.
    /// </summary>
    public object this[string index]
    {
      get
      {
        LoadIfNeeded();
        return this[this.Columns.GetOrdinal(index)];
      }
      set
      {
        LoadIfNeeded();
        this[this.Columns.GetOrdinal(index)] = value;
      }
    }
    #endregion

    #region Internal dirtyness flags
    private void InitializeDirty()
    {
      // A new bool array already starts all false.
      _dirtyValues = new bool[Columns.Count];
      for(int i = 0; i < Columns.Count; i++)
        _dirtyValues[i] = false;
    }

    private bool GetDirty(int index)
    {
      if(_dirtyValues == null)
        InitializeDirty();
      // The index is not checked here. The callers range-check it, or rely on GetOrdinal.
      return _dirtyValues[index];
    }

    private void SetDirty(int index, bool dirtyValue)
    {
      if(_dirtyValues == null)
        InitializeDirty();
      _dirtyValues[index] = dirtyValue;
    }

		/// <summary>
		/// Returns whether or not any column of this Feature has been edited.  This flag
    /// is reset when Update() is called explicitly.
		/// </summary>
    public bool Edited
    {
      get
      {
        return this._dirty;
      }
      set
      {
        this._dirty = value;
        // Sets every column flag to the same value as the overall flag.
        for(int i = 0; i < this.Columns.Count; i++)
          this.SetDirty(i, value); 
      }
    }

		/// <summary>
		/// Returns true iff a particular column has been edited, or calls Load()
    /// will not rebuild the column.
		/// </summary>
		/// <param name="index">The ordinal position (zero-based) of the column to test for editing.</param>
		/// <returns>True if the column indicated by the parameter has been edited.</returns>
    public bool IsEdited(int index)
    {
      LoadIfNeeded();
      if(index < 0 || index >= Columns.Count)
        throw new IndexOutOfRangeException();
      return GetDirty(index);
    }

		/// <summary>
		/// Returns true iff a particular column has been edited, or calls Load()
    /// will not rebuild the column.
		/// </summary>
		/// <param name="index">The alias of the column to test for editing.</param>
		/// <returns>True if the column indicated by the parameter has been edited.</returns>
    public bool IsEdited(string index)
    {
      LoadIfNeeded();
      int offset = Columns.GetOrdinal(index);
      return GetDirty(offset);
    }

		/// <summary>
		/// Discards edits made to this Feature and rebuilds underlying columns with values from the underlying Table.
		/// </summary>
    public void DiscardEdits()
    {
      if(!IsTableFeature)
        throw new InvalidOperationException();
      // Marking the feature unloaded makes the next access read it again from the table. Edits
      // stay in memory until that happens.
      this._loaded = false;
      OnDiscard();
      this.Edited = false;
    }
    
    /// <summary>
    /// Calls DiscardEdits, then reloads the columns with values from the underlying Table.
    /// </summary>
    public void Load()
    {
      // Throws for features that are not table features, because DiscardEdits requires a table and
      // key.
      this.DiscardEdits();
      this.LoadIfNeeded();
    }

    #endregion

    #region Public methods
		/// <summary>
		/// Update the Feature in the underlying Table.
		/// </summary>
    public void Update()
    {
      Update(false);
    }

		/// <summary>
		/// Update the Feature in the underlying Table.
		/// </summary>
		/// <param name="updateEditedColumnsOnly">Set this to true to update only the columns that have been edited...</param>
    public void Update(bool updateEditedColumnsOnly)
    {
      if(!IsTableFeature)
        throw new InvalidOperationException();
      try
      {
        // Dirty flags are cleared only after a successful update. On failure, the edits stay
        // marked and the error is wrapped.
        _table.UpdateFeature(this, updateEditedColumnsOnly);
        this.Edited = false;
      }
      catch(Exception ex)
      {
        throw new FeatureException(
          Session.Current.Resources.GetString(FeatureMessageKey.ErrorUpdating), 
          _table, 
          _key,
          ex);
      }
    }

    /// <summary>
    /// Clones the Feature.
    /// </summary>
    /// <returns>A clone of the current Feature.</returns>
    public Feature Clone()
    {
      return new Feature(this);
    }

    IFeature IFeature.Clone()
    {
      return Clone();
    }

		object System.ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Compares features based on table/key pair.
		/// </summary>
		public override bool Equals(object obj)
		{
			Feature f = obj as Feature;
			if (f == null)
				return false;
			// Table features are equal when they have the same root base table and equal keys.
			// Features without a table compare by column count and values. A table feature never
			// equals a non-table feature.
			if (this.IsTableFeature && f.IsTableFeature)
			{
				// handles cases where the Key is equal but references two different
				// tables.  For example, TransformUtility transform on the Table in the external
				// store (e.g. XDP) will set the table to null.  OR, comparing a table
				// on a live store vs. a table found in a collection.
				// WARNING: if a transform migrates back INTO a Table, you will get weird results
				// because this Feature and the store Feature will refer to the same Key but not the same Table.
				if(!object.ReferenceEquals(this.Table, f.Table))
				{
					// The names are swapped: thisBase starts from the other feature. The
					// comparison is symmetric, so the result is the same.
					Table thisBase = f.Table;
					Table thatBase = this.Table;
					while(thisBase.BaseTable() != null)
						thisBase = thisBase.BaseTable();
					while(thatBase.BaseTable() != null)
						thatBase = thatBase.BaseTable();
					if(!object.ReferenceEquals(thisBase, thatBase))
						return false;
				}
			    return this.Key == f.Key;
			}
			else if (!this.IsTableFeature && !f.IsTableFeature)
				// if the feature does not referance a table then compare the samples of data.
				return this.Columns.Count == f.Columns.Count & this._simpleFeature.Equals(f._simpleFeature);
			return false;
		}

		/// <exclude />
		public override int GetHashCode()
		{
			// Table features hash by key, other features by column count, matching Equals.
			if (this.IsTableFeature)
				return this._key.GetHashCode();
			return this._featureMetadata != null ? this.Columns.Count : 0;
		}

  	/// <summary>
		/// Provides a string that represents this feature.  This
		/// is mainly for debug use, where being able to identify features
		/// in a collection is useful for finding bugs.  Note that the output
		/// is Table.Alias + "." + Key.ToString();
		/// </summary>
		public override string ToString()
		{
			if (this._table!=null && this._key!=null)
				return this._table.Alias + "." + this._key.ToString();
			else
				return "";
		}
    #endregion
	}

  /// <summary>
  /// Wraps the collection's plain enumerator. Dispose does nothing, and Current casts each item to
  /// Feature.
  /// </summary>
  internal class FeatureCollectionEnumerator : IFeatureEnumerator
  {
    IEnumerator _enum;

    internal FeatureCollectionEnumerator(FeatureCollection fc)
    {
      _enum = fc.GetEnumerator();
    }

    #region IFeatureEnumerator Members

    Feature IFeatureEnumerator.Current
    {
      get
      {
        return (Feature) _enum.Current;
      }
    }

    #endregion

    #region IEnumerator Members

    object IEnumerator.Current
    {
      get
      {
        return _enum.Current;
      }
    }

    public bool MoveNext()
    {
      return _enum.MoveNext();
    }

    public void Reset()
    {
      _enum.Reset();
    }

    public IEnumerator GetEnumerator()
    {
      return _enum;
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
    }

    #endregion
  }

  /// <summary>
  /// A collection of Features.
  /// </summary>
  [Serializable]
  public class FeatureCollection : System.Collections.CollectionBase, IDynamicFeatureCollection
  {
    private Columns _columns;
    private string _alias;
		
    // Allows for a "credits" item or a optional statistics notice item to appear in/after the gml <featurecollection> or <To/FromGeomCollection> items.
    internal CustomProperties _customProperties;

    /// <summary>
    /// Construct with Columns... can be null iff it is FigureMaker usage.  Required for Serialization.
    /// </summary>
    public FeatureCollection(Columns columns)
    {
      _columns = columns;
    }

    /// <summary>
    /// Default subscript accessor.
    /// </summary>
    public Feature this[int index]
    {
      get
      {
        return (Feature)this.List[index];
      }
      set
      {
        this.List[index] = value;
      }
    }

    /// <summary>
    /// Add.
    /// </summary>
    public int Add(Feature value)
    {
      return this.List.Add(value);
    }

    /// <summary>
    /// IndexOf.
    /// </summary>
    public int IndexOf(Feature value)
    {
      return this.List.IndexOf(value);
    }

    /// <summary>
    /// Insert.
    /// </summary>        
    public void Insert(int index, Feature value)
    {
      this.List.Insert(index, value);
    }

    /// <summary>
    /// Remove.
    /// </summary>
    public void Remove(Feature value)
    {
      this.List.Remove(value);
    }
    
    /// <summary>
    /// Contains.
    /// </summary>        
    public bool Contains(Feature value)
    {
      // If value is not of type Feature, this will return false.
      return this.List.Contains(value);
    }

    /// OnValidate Enforces type safety for the FeatureCollection class.
    /// <inherit/>
    /// <exclude/>
    protected override void OnInsert(int index, object value)
    {
      // This check requires the exact type, so subclasses of Feature are rejected.
      if (value.GetType() != Type.GetType("TeltaTro.Data.Feature"))
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongType"), "value");
    }

    /// OnValidate Enforces type safety for the FeatureCollection class.
    /// <inherit/>
    /// <exclude/>
    protected override void OnRemove(int index, object value)
    {
      if (value.GetType() != Type.GetType("TeltaTro.Data.Feature"))
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongType"), "value");
    }

    /// OnValidate Enforces type safety for the FeatureCollection class.
    /// <inherit/>
    /// <exclude/>
    protected override void OnSet(int index, object oldValue, object newValue)
    {
      // A null new value throws NullReferenceException here, before the type check can run.
      if (newValue.GetType() != Type.GetType("TeltaTro.Data.Feature"))
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongType"), "newValue");
    }

    /// OnValidate Enforces type safety for the FeatureCollection class.
    /// <inherit/>
    /// <exclude/>
    protected override void OnValidate(object value)
    {
      if (value == null)
        throw new ArgumentNullException();
      if (value.GetType() != Type.GetType("TeltaTro.Data.Feature"))
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.Feature.WrongType"), "value");
    }

    //--------------------------------------------------------------	
    //  Public NON collection base Methods or Properties
    //--------------------------------------------------------------	
   
    /// <summary>
    /// Get or set the alias.
    /// </summary>
    public string Alias
    {
      get { return this._alias; }
      set { this._alias = value; }
    }
    /// <summary>
    /// Returns a TeltaTro.Geometry.Envelope instance describing 
    /// the bounds of the collection.
    /// </summary>
    public TeltaTro.Geometry.Envelope Envelope
    {
      get
      {
        TeltaTro.Geometry.Envelope envelope = null;
        using(IFeatureEnumerator ie = GetFeatureEnumerator())
        {
          while(ie.MoveNext())
          {
            Feature f = ie.Current;
            // Features without geometry are skipped, so an empty collection, or one without any
            // geometry, returns null.
            if (f.Geometry!=null)
              if (envelope == null)
                envelope = f.Geometry.Envelope;
              else
                envelope.Merge(f.Geometry.Envelope);
          }
        }
        return envelope;
      }
    }

    /// <summary>
    /// Returns the Columns (metadata) for all features in this collection.
    /// Column definitions are guaranteed to be the same for all features in
    /// the collection.
    /// </summary>
    public Columns Columns
    {
      get
      {
        return this._columns;
      }
    }
    
    /// <summary>
    /// Returns the CustomProperties for this FeatureCollection, which can be arbitrary name/value pairs.
    /// </summary>
    public CustomProperties CustomProperties
    {
      get
      {
        if (this._customProperties == null)
          this._customProperties = new CustomProperties();
        return this._customProperties;
      }
      set
      {
        if (value == null)
        throw new ArgumentNullException("CustomProperties");
        this._customProperties = value;
      }
    }
    
    #region Explicit interfaces

    #region IFeatureCollection implementations
    
    bool IFeatureCollection.Contains(Feature feature)
    {
      return this.List.Contains(feature);
    }

    void IFeatureCollection.Add(Feature feature)
    {
      this.List.Add(feature);
    }
    /// Adds the contents of another IFeatureCollection to the current IFeatureCollection.
    /// <param name="features">other feature collection</param>
    public void Add(IFeatureCollection features)
    {
      if(features == null)
        throw new ArgumentNullException("features");
      foreach(Feature item in features)
        this.List.Add(item);
    }
    
    void IFeatureCollection.Remove(Feature feature)
    {
      this.List.Remove(feature);
    }
    /// Removes the contents of another IFeatureCollection from the current IFeatureCollection
    /// <param name="features">other feature collection</param>
    public void Remove(IFeatureCollection features)
    {
      if(features == null)
        throw new ArgumentNullException("features");
      foreach(Feature item in features)
        this.List.Remove(item);
    }
    /// Retrieves a feature enumerator.  Be sure to dispose the enumerator
    /// using the dispose pattern.
    /// <returns>A non-null IFeatureEnumerator instance.</returns>
    public IFeatureEnumerator GetFeatureEnumerator()
    {
      return new FeatureCollectionEnumerator(this);
    }

    #endregion

    #region IDynamicFeatureCollection implementations

    int IDynamicFeatureCollection.Count
    {
      get
      {
        return this.Count;
      }
    }

    void IDynamicFeatureCollection.Remove(int index)
    {
      // The item is removed by equality, not by index, so an earlier equal feature may be removed
      // instead.
      Remove((Feature)List[index]);
    }
    /// <exclude/>
    public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      // Columns are needed for the GML publish step that follows.
      if (_columns == null)
        throw new System.Runtime.Serialization.SerializationException(Session.Current.Resources.GetString("TeltaTro.Data.FCSerializeNeedsColumns"));
      System.IO.MemoryStream ms = new System.IO.MemoryStream();
      System.Xml.XmlTextWriter w = new System.Xml.XmlTextWriter(ms, System.Text.Encoding.UTF8);
      TeltaTro.Data.GmlHandlerFactory.PublishFeatureCollection("http://www.teltatro.com/mxp", w, this);
      info.AddValue("FeatureCollection", ms.ToArray());
      int count = Count;
      info.AddValue("FeatureCount", count);
      if (count > 0)
      {
        Feature f = (Feature)List[0];
        // The table alias is taken only from the first feature, and every feature is assumed to
        // share that table.
        info.AddValue("FeatureTable", f.Table != null ? f.Table.Alias : "");
        for (int i = 0; i < count; i++)
        {
          f = (Feature)List[i];
          // Keys and edited flags are stored per feature under indexed names, such as FeatureKey0
          // and FeatureEdited0. A null key is stored as an empty string.
          info.AddValue("FeatureKey" + i.ToString(), f.Key != null ? f.Key.ToString() : "");
          info.AddValue("FeatureEdited" + i.ToString(), f.Edited);
        }
      }
      // Reading CustomProperties creates an empty set if none exists yet.
      info.AddValue("CustomProperties", CustomProperties);
      // Deserialization goes through FeatureCollectionDeserializer, not through this class.
      info.SetType(typeof(TeltaTro.Data.FeatureCollectionDeserializer));      
    }

    #endregion
    #endregion
  } // FeatureCollection

} // namespace TeltaTro.Data
