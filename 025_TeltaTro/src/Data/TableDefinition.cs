namespace TeltaTro.Data
{
  using System;
	using System.Text;
  using System.Collections.Specialized;
  using System.Diagnostics.CodeAnalysis;
  using TeltaTro.Data.Provider;
  using TeltaTro.DataAccessWrapper;
	using TeltaTro.Engine;
  using TeltaTro.Geometry;

	/// <summary>
	/// Table class that can be constructed based on a Provider.
	/// </summary>
	public class TableDefinition : TableInfo
	{
    // this is the engine table definition.
    private ITableDefinition m_tableDef;

    /// <summary>
    /// Construct a TableDefinition from a persistence provider's ITableDefinition instance.
    /// </summary>
    public TableDefinition(ITableDefinition tableDef, string tableAlias) : base("XDP", tableAlias)
    {
      if (tableDef == null)
        throw new ArgumentNullException("tableDef");

      m_tableDef = tableDef;
    }

    /// <summary>
    /// Construct an TableDefinition based on metadata.  This constructor is intended
    /// for internal use only.
    /// </summary>
    internal TableDefinition(mMITableMetadata tmd, Table table) : base(tmd, table)
    {
      mMITableSessionMetadata sesTmd = null;

      // A null tmd and a null session metadata take the same path below and throw the same error.
      if (tmd != null)
        sesTmd = tmd.GetSessionMetadata();

      if (sesTmd == null) // either tmd is null, or its session metadata is null.
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.InvalidMetadata"));

      // This must be read before the session metadata is disposed two lines down.
      m_tableDef = sesTmd.ITableDefinitionPtr as ITableDefinition;

      sesTmd.Dispose();
      sesTmd = null;
    }

    /// <summary>
    /// Exposes the provider's definition of this object.
    /// </summary>
    public ITableDefinition ITableDefinition
    {
      get { return m_tableDef; }
    }

    /// <summary>
    /// Returns TeltaTro.Data.TableType.Extensible
    /// </summary>
    public override TableType TableType
    {
      get { return TableType.Extensible; }
    }

    /// <summary>
    /// Setting this to true raises an exception.
    /// </summary>
    public override bool Temporary
    {
      set 
      {
        if (value)
          throw new System.InvalidOperationException();
      }
    }

    /// <summary>
    /// Determine whether this instance and the parameter object refer to the same table.
    /// </summary>
    /// <param name="info">Other object of this class to compare to.</param>
    /// <returns>True if the two referenced tables are the same; false, otherwise.</returns>
    public override bool Equals(TableInfo info)
    {
      if (!base.Equals(info))
        return false;

      TableDefinition td = info as TableDefinition;

      if (td == null)
        return false;

      // Only reached when base equality holds and the other object is also a TableDefinition. The
      // provider definitions then decide.
      return m_tableDef.Equals(td.m_tableDef);
    }
  }

  /// <summary>
  /// A class that has all the information about a table, except rows.  This class 
  /// shares memory with the Table it is constructed from, and a reference to this Table
  /// will be held in the Tables collection.
  /// </summary>
  public sealed class TableMetadata : TableInfo
  {
    /// <summary>
    /// The provider instance for this table's metadata.
    /// </summary>
    private ITableMetadata m_iTableMetadata;

    /// <summary>
    /// Internal constructor.  No public constructor is provided.  Use this class
    /// by requesting a non-null Table.Metadata property.
    /// </summary>
    internal TableMetadata(mMITableMetadata tmd, Table table) : base(tmd, table)
    {
      mMITableSessionMetadata sesTmd = null;
      if (tmd != null)
        sesTmd = tmd.GetSessionMetadata();

      if (sesTmd == null)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.InvalidMetadata"));

      // The provider table is required because the metadata below comes from it.
      ITable tp = sesTmd.ITablePtr as ITable;
      if (tp == null)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.NullITable"));

      // The metadata reference is kept before the session object is disposed.
      m_iTableMetadata = tp.Metadata;

      sesTmd.Dispose();
      sesTmd = null;
    }

    public override TableType TableType
    {
      get { return TableType.Extensible; }
    }

    /// <summary>
    /// Setting temporarily is disallowed.
    /// </summary>
    public override bool Temporary
    {
      set 
      {
        if (value)
          throw new System.InvalidOperationException();
      }
    }

    /// <summary>
    /// Determine whether this instance and the parameter object refer to the same table.
    /// </summary>
    /// <param name="info">Other object of this class to compare to.</param>
    /// <returns>True if the two referenced tables are the same; false, otherwise.</returns>
    public override bool Equals(TableInfo info)
    {
      if (!base.Equals(info))
        return false;
      TableMetadata tmd = info as TableMetadata;
      // A TableMetadata compares its provider metadata, while a TableDefinition compares
      // definitions. Any other TableInfo is not equal, even when base equality holds.
      if (tmd != null)
      return this.m_iTableMetadata.Equals(tmd.m_iTableMetadata);

      TableDefinition td = info as TableDefinition;
      if (td != null)
        return this.ITableDefinition.Equals(td.ITableDefinition);
      
      return false;
    }

    /// <summary>
    /// Exposes internal provider structures for information about a TableInfo/Table.
    /// </summary>
    public ITableMetadata ITableMetadata
    {
      get { return m_iTableMetadata; }
    }

    /// <summary>
    /// Exposes internal provider structures for Table definition.
    /// </summary>
    public ITableDefinition ITableDefinition
    {
      // This is read live from the owning Table every time rather than cached, unlike
      // ITableMetadata.
      get { return Table.ITable.Definition; }
    }

    /// <summary>
    /// Effectively overrides TableInfo.KeyType so we don't have to invoke
    /// a DataAccess call to return it.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "KeyType", Justification = "Reviewed. Suppression is OK here.")]
    public override KeyType KeyType
    {
      get
      {
        return m_iTableMetadata.PrimaryKeyType;
      }
    }

    /// <summary>
    /// Duplicates TableInfo.KeyColumns
    /// Effectively overrides TableInfo.KeyColumns so we don't have to invoke
    /// two Dataaccess calls to return it.
    /// </summary>
    public override StringCollection KeyColumns
    {
      get
      {
        // The provider collection is copied into a new one, so callers can change the result
        // freely. A null definition gives an empty collection.
        StringCollection rsc = m_iTableMetadata.PrimaryKeyDefinition;
        StringCollection sc = new StringCollection();
        if (rsc != null)
        {
          foreach (string columnAlias in rsc)
            sc.Add(columnAlias);
        }
        return sc;
      }
    }
  }
}
