using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TeltaTro.Data.Provider.Ogc {
using TeltaTro.Geometry;

// This class is marked to allow serialization support.
[Serializable]
public class GeopackageDataSource : AbstractDataSource
{
    #region private members
    /// <summary>
    /// Set to null on close. Members that touch it afterwards must cope with null.
    /// </summary>
    private TeltaTro.DataAccessWrapper.mGeopackageDatasource _mGeopackageDatasource;
    /// <summary>
    /// True only when this wrapper itself added a reference, so removeReference pairs with exactly
    /// one addReference.
    /// </summary>
    private bool _needToRelease;
    #endregion

    #region constructors

    /// <summary>
    /// Creates a data source wrapping the specified native Geopackage data source.
    /// Adds a reference to it when addReference is true.
    /// </summary>
    internal GeopackageDataSource(TeltaTro.DataAccessWrapper.mGeopackageDatasource mGeopackageDatasource, GeopackageDataSourceDefinition datasourceDef,
        bool addReference) : base(datasourceDef)
    {
        // When addReference is false, the caller keeps ownership of the native source and closing
        // this wrapper does not release it.
        _needToRelease = addReference;
        _mGeopackageDatasource = mGeopackageDatasource;
        if (addReference && (_mGeopackageDatasource != null))
            _mGeopackageDatasource.addReference();
    }
    #endregion

    #region overrides
    /// <summary>
    /// Release associated map file if we did addReference() to retain onership
    /// and set to null.
    /// </summary>
    protected override void OnClose()
    {
        // The flag is cleared so a repeated OnClose cannot drop the reference twice.
        if (_needToRelease && (_mGeopackageDatasource != null)) {
            _mGeopackageDatasource.removeReference();
            _needToRelease = false;
        }
        _mGeopackageDatasource = null;
    }

    public override string PreferredName
    {
        get
        {
            // After close this returns null. The provider's name matching then stops treating this
            // source as open.
            if (_mGeopackageDatasource != null)
                return _mGeopackageDatasource.getPreferredDatasourceName();
            return null;
        }
    }

    /// <summary>
    /// Returns main schema for Geopackage data source.
    /// </summary>
    public override IEnumerable<string> GetSchemas()
    {
        return new string[] { "main" };
    }

    /// <summary>
    /// Returns feature table type for Geopackage data source.
    /// </summary>
    public override IEnumerable<string> GetSupportedTableTypes()
    {
        return new string[] { "Feature" };
    }

    /// <summary>
    /// Returns the names of all feature tables of the data source.
    /// </summary>
    /// <param name="schemaName">Not used.</param>
    /// <param name="tableTypes">
    /// If null or set to length zero is given, the default is used.
    /// </param>
    public override IEnumerable<IDataSourceNamedTable> GetSchemaNamedTables(string schemaName, string[] tableTypes)
    {
        // tableTypes is normalised but not used further: every feature table is returned whatever
        // types are asked for.
        if ((tableTypes == null) || (tableTypes.Length == 0)) {
            tableTypes = new string[] { "Feature" };
        }
        List<IDataSourceNamedTable> mTables = new List<IDataSourceNamedTable>();
        // Dereferences the native source directly, so calling this after close throws
        // NullReferenceException.
        List<String> featureTables = _mGeopackageDatasource.getFeatureTables();
        foreach (String tableName in featureTables) { 
            mTables.Add(new GeopackageNamedTableDefinition((GeopackageDataSourceDefinition)Definition, tableName));
        }
        return mTables;
    }

    #region Serialization support
    public GeopackageDataSource(SerializationInfo info, StreamingContext ctxt)
        : base(info, ctxt)
    {
    }

    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand,
         SerializationFormatter = true)]
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
         Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
    }
    #endregion

    #endregion
}
}
