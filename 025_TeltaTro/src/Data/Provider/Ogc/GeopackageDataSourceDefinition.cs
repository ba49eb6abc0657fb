using System;

namespace TeltaTro.Data.Provider.Ogc {
using TeltaTro.Geometry;
using TeltaTro.Engine;
using System.Runtime.Serialization;

// This class is marked to allow serialization support.
[Serializable]
public sealed class GeopackageDataSourceDefinition : AbstractDataSourceDefinition, ISerializable
{
    /// <summary>
    /// Equality, the hash code and serialization all depend on this value alone.
    /// </summary>
    String _connectionString;

    #region construction

    /// <summary> create an instance for the specified native Geopackage data source. </summary>
    internal GeopackageDataSourceDefinition(TeltaTro.DataAccessWrapper.mGeopackageDatasource mds)
    {
        // The path comes from the native definition, so instances created from open native sources
        // compare equal to ones built from the same path string.
        if (mds == null)
            throw new ArgumentNullException("mds");
        ConnectionString = mds.getGeopackageDatasourceDefinition().getDatabasePath();
    }

    /// <summary> create an instance for the specified Geopackage database. </summary>
    public GeopackageDataSourceDefinition(string connectionString)
    {
        // Null is rejected here, but the public setter accepts it. GetHashCode then throws on a
        // null value.
        if (connectionString == null)
            throw new ArgumentNullException("connectionString");
        ConnectionString = connectionString;
    }
    #endregion // construction

    /// <summary>
    /// Returns the <see cref="TeltaTro.Data.Provider.Ogc.GeopackageDataProvider"/> instance.
    /// </summary>
    public override IDataProvider DataProvider
    {
        get { return GeopackageDataProvider.Instance; }
    }

    public string ConnectionString
    {
        get
        {
            return _connectionString;
        }

        set
        {
            _connectionString = value;
        }
    }

    #region Overrides
    /// <summary>
    /// Indicates whether this instance is equal to a specified Geopackage data source definition.
    /// </summary>
    /// <param name="obj">A <see cref="System.Object"/> object to test for equality</param>
    /// <returns>true if this instance is equal to obj; false otherwise</returns>
    public override bool Equals(Object obj)
    {
        // This uses the overloaded ==, which calls Equals again only when both sides are non-null
        // and not the same reference. That ends in a string comparison, so there is no endless
        // recursion.
        if (this == obj)
            return true;

        GeopackageDataSourceDefinition rhs = obj as GeopackageDataSourceDefinition;
        if (rhs == null)
            return false;

        // The comparison is ordinal and case-sensitive. Two spellings of the same file path are
        // treated as different sources.
        if (_connectionString != rhs._connectionString)
            return false;

        return true;
    }

    /// <summary>
    /// Compares two given Geopackage data source definitions for equality.
    /// </summary>
    /// <param name="lhs">First instance to be compared</param>
    /// <param name="rhs">Second instance to be compared</param>
    /// <returns>true if lhs is equal to rhs</returns>
    public static bool operator ==(GeopackageDataSourceDefinition lhs, GeopackageDataSourceDefinition rhs)
    {
        // (object) casts force reference comparison and keep these null checks from calling this
        // operator again.
        if ((object)lhs == null && (object)rhs == null)
            return true;

        if ((object)lhs == null || (object)rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    /// <summary>
    /// Compares two given Geopackage data source definitions for inequality.
    /// </summary>
    /// <param name="lhs">First instance to be compared</param>
    /// <param name="rhs">Second instance to be compared</param>
    /// <returns>true if lhs is not equal to rhs</returns>
    public static bool operator !=(GeopackageDataSourceDefinition lhs, GeopackageDataSourceDefinition rhs)
    {
        return !(lhs == rhs);
    }

    /// <summary>
    /// Generates a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance</returns>
    public override int GetHashCode()
    {
        // Uses the same single field as Equals, so equal definitions hash alike.
        return ConnectionString.GetHashCode();
    }

    #endregion // Overrides

    #region ISerializable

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
        // Written after the base data. The key must match the one read in the deserializing
        // constructor.
        info.AddValue("ConnectionString", _connectionString);
    }

    /// <summary>
    /// Constructor which supports the .NET serialization mechanism. For use in infrastructure only.
    /// </summary>
    /// <param name="info">Object filled with serializable data</param>
    /// <param name="ctxt">Provides information on the source and destination context</param>
    public GeopackageDataSourceDefinition(SerializationInfo info, StreamingContext ctxt)
        : base(info, ctxt)
    {
        // The "as" cast yields null if the stored value is missing its string type.
        ConnectionString = info.GetValue("ConnectionString", typeof(string)) as string;
    }

    #endregion
}
}
