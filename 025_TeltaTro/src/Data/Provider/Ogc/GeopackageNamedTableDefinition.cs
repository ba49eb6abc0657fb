using System;

namespace TeltaTro.Data.Provider.Ogc {
using TeltaTro.Geometry;
using TeltaTro.Engine;
using System.Runtime.Serialization;

/// <summary>
/// A table is identified by its data source definition plus the table name.
/// </summary>
[Serializable]
public sealed class GeopackageNamedTableDefinition : AbstractTableDefinition, ISerializable, IDataSourceNamedTable
{
    #region private members
    private string _tableName;
    #endregion

    /// <summary>
    /// Null names are rejected because equality and the hash code read the name.
    /// </summary>
    public GeopackageNamedTableDefinition(GeopackageDataSourceDefinition datasourceDefinition, string tableName) : base(datasourceDefinition)
	{
        if (tableName == null)
            throw new ArgumentNullException("tableName");
        _tableName = tableName;
	}

    #region IDataSourceNamedTable interface

    public override IDataProvider DataProvider => GeopackageDataProvider.Instance;

    // Geopackage tables internaly have no schema name, so "main" is returned.
    public string SchemaName => "main";

    public string TableName => _tableName;
    #endregion
    #region Overrides

    /// <summary>
    /// Tests the equality of this instance with a specifed <see cref="System.Object"/>.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to test for equality.</param>
    /// <returns>true if this instance is equal to the specified System.Object</returns>
    public override bool Equals(Object obj)
    {
        if (this == obj)
            return true;

        GeopackageNamedTableDefinition rhs = obj as GeopackageNamedTableDefinition;
        if (rhs == null)
            return false;

        // Names are compared ordinally and case-sensitively.
        if (_tableName != rhs._tableName)
            return false;

        // The casts pick the definition's == operator, which compares connection strings rather
        // than references.
        if ((GeopackageDataSourceDefinition)DataSourceDefinition != (GeopackageDataSourceDefinition)rhs.DataSourceDefinition)
            return false;

        return true;
    }

    /// <summary>
    /// Compares two given GeopackageNamedTableDefinition for equality.
    /// </summary>
    /// <param name="lhs">First instance to be compared</param>
    /// <param name="rhs">Second instance to be compared</param>
    /// <returns>true if lhs is equal to rhs</returns>
    public static bool operator ==(GeopackageNamedTableDefinition lhs, GeopackageNamedTableDefinition rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
            return true;

        if ((object)lhs == null || (object)rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    /// <summary>
    /// Compares two given GeopackageNamedTableDefinition for inequality.
    /// </summary>
    /// <param name="lhs">First instance to be compared</param>
    /// <param name="rhs">Second instance to be compared</param>
    /// <returns>true if lhs is not equal to rhs</returns>
    public static bool operator !=(GeopackageNamedTableDefinition lhs, GeopackageNamedTableDefinition rhs)
    {
        return !(lhs == rhs);
    }

    /// <summary>
    /// Generates a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance</returns>
    public override int GetHashCode()
    {
        // Uses the name only. Tables with the same name in different packages share a hash code
        // but still differ under Equals.
        return TableName.GetHashCode();
    }

    #endregion // Overrides

    #region ISerializable

    /// <summary>
    /// Constructor which supports the .NET serialization mechanism. For use in
    /// infrastructure only.
    /// </summary>
    /// <param name="info">Object filled with serializable data</param>
    /// <param name="ctxt">Provides information on the source and destination context
    /// for the stream when serialized.</param>
    public GeopackageNamedTableDefinition(SerializationInfo info, StreamingContext ctxt)
        : base(info, ctxt)
    {
        // The "TableName" key must match the one written in GetObjectData.
        _tableName = info.GetValue("TableName", typeof(string)) as string;
    }

    /// <summary>
    /// Prepares and converts instance values into a form that can be used for
    /// serialization.
    /// </summary>
    /// <param name="info"><see cref="SerializationInfo"/> holding value to serialize.</param>
    /// <param name="context">Source and destination context
    /// for the stream when serialized.</param>
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand,
         SerializationFormatter = true)]
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
         Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
        info.AddValue("TableName", _tableName);
    }

    #endregion
}
}
