using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

using TeltaTro.Geometry;
using TeltaTro.Engine;
using TeltaTro.Data;

namespace TeltaTro.Data.Provider {
/// <summary>
/// Base for table metadata. Every optional capability reports "unknown" or "unsupported" by
/// default, so a driver only overrides what it can answer.
/// </summary>
public abstract class AbstractTableMetadata : ITableMetadata
{
    public abstract IColumns Columns{get;}
    public abstract string Description{get;}
    public abstract StringDictionary ExtendedMetadata{get;}
    public abstract IGeometryColumn DefaultGeometryColumn{get;}

    protected AbstractTableMetadata()
    {
    }

    #region Primary Key

    /// <summary>
    /// Provides the type of the primary key of the table
    ///</summary>
    public virtual KeyType PrimaryKeyType
    {
        // With an implicit key, the base offers no key columns, which is why PrimaryKeyDefinition
        // returns null.
        get
        {
            return KeyType.Implicit;
        }
    }

    /// <summary>
    /// Provides definition of the primary key of the table
    ///</summary>
    public virtual StringCollection PrimaryKeyDefinition
    {
        get
        {
            // Null, not an empty collection, means no explicit key columns are defined. Callers
            // must check for null before iterating.
            return null;
        }
    }
    #endregion // Primary Key

    #region Record Count
    /// <summary>
    /// Returns true if Count operation supported.
    ///</summary>
    public virtual bool IsCountKnown
    {
        // Callers should test this before reading Count, because the base Count always throws.
        get{return false; }
    }

    /// <summary>
    /// Returns count of records.
    ///</summary>
    public virtual long Count
    {
        // A subclass that returns true from IsCountKnown must also override this getter, or
        // callers get NotSupportedException.
        get
        {
            // Throw exception if IsCountKnown is false. Derived subclass must override this
            // method and return correct value when IsCountKnown is true
            throw new NotSupportedException(Session.Current.Resources.GetString(DataProviderMessageKey.NotImplementedInBase));
        }
    }
    #endregion // Record Count

    #region Metadata

    /// <summary>
    /// Neutral is the fallback for every attribute. The attribute name is not checked here.
    /// </summary>
    public virtual CharSet GetCharSet(string attributeName)
    {
        return CharSet.Neutral; // default, drivers should override
    }

    #endregion // Metadata

    #region GeometryColumn Metadata

    /// <summary>
    /// Provides the envelope of all the geometries for the given geometry attribute
    ///</summary>
    /// <param name="geometryAttributeName">name of the geometry attribute</param>
    public virtual Envelope GetEnvelope(string geometryAttributeName)
    {
        // Unlike Count, the geometry queries throw NotImplementedException rather than
        // NotSupportedException, so a catch for one type misses the other.
        throw new System.NotImplementedException(Session.Current.Resources.GetString(DataProviderMessageKey.NotImplementedInBase));
    }

    public virtual Envelope GetDefaultView(string geometryAttributeName)
    {
        throw new System.NotImplementedException(Session.Current.Resources.GetString(DataProviderMessageKey.NotImplementedInBase));
    }

    /// <summary>
    /// Returns true if Predominant Geometry type of the specified geometry attribute can be determined.
    ///</summary>
    public virtual bool IsPredominantGeometryTypeKnown(string geometryAttributeName)
    {
        // False tells callers not to call GetPredominantGeometryType, which throws in the base.
        return false;
    }

    /// <summary>
    /// Returns Predominant Geometry Type of the specified geometry attribute for the whole table.
    ///</summary>
    public virtual GeometryType GetPredominantGeometryType(string geometryAttributeName)
    {
        throw new System.NotImplementedException(Session.Current.Resources.GetString(DataProviderMessageKey.NotImplementedInBase));
    }

    /// <summary>
    /// Null means "not known", which is different from false ("known to have none"). The same holds
    /// for the three methods below.
    /// </summary>
    public virtual bool? HasPointGeometries(string geometryAttributeName)
    {
        return null;
    }

    public virtual bool? HasLineGeometries(string geometryAttributeName)
    {
        return null;
    }

    public virtual bool? HasAreaGeometries(string geometryAttributeName)
    {
        return null;
    }

    public virtual bool? HasTextGeometries(string geometryAttributeName)
    {
        return null;
    }

    #endregion // GeometryColumn Metadata

    /// <summary>
    /// Determines whether the underlying data source allows insert operations for any tables.
    /// </summary>
    public virtual bool SupportsInsert
    {
        // The three Supports flags default to read-only. A writable driver must override each one
        // it allows.
        get { return false; }
    }

    /// <summary>
    /// Determines whether the underlying data source allows update operations for any tables.
    /// </summary>
    public virtual bool SupportsUpdate
    {
        get { return false; }
    }

    /// <summary>
    /// Determines whether the underlying data source allows delete operations for any tables.
    /// </summary>
    public virtual bool SupportsDelete
    {
        get { return false; }
    }
}
}
